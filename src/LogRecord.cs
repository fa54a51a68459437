/*
 * A serializable log entry holding an integer id, a category id, a category name and the message
 * text. Both strings default to empty.
 */
namespace Tool.Form
{

    #region Log

    /// <summary>
    /// 日志
    /// </summary>
    [System.Serializable]
    public class LogRecord 
    {
        #region  Log基础属性
        
        private int _logid;
        /// <summary>
        /// 日志ID
        /// </summary>
        public int LogId
        {
            set { _logid = value; }
            get { return _logid; }
        }
        
        /// <summary>
        /// The values 0 and 1 are a convention only, since nothing stops other ints from being
        /// stored.
        /// </summary>
        private int _logcategoryid;
        /// <summary>
        /// 日志分类ID 0=正常日志  1=错误
        /// </summary>
        public int LogCategoryId
        {
            set { _logcategoryid = value; }
            get { return _logcategoryid; }
        }
        
        /// <summary>
        /// Kept apart from LogCategoryId, and nothing keeps the name in step with the id.
        /// </summary>
        private string _logcategoryname="";
        /// <summary>
        /// 名称
        /// </summary>
        public string LogCategoryName
        {
            set { _logcategoryname = value; }
            get { return _logcategoryname; }
        }
        
        /// <summary>
        /// Empty by default; messages of any length are stored unchanged.
        /// </summary>
        private string _logmessage="";
        /// <summary>
        /// 日志内容
        /// </summary>
        public string LogMessage
        {
            set { _logmessage = value; }
            get { return _logmessage; }
        }
        #endregion  Log基础方法
        
    }

    #endregion

}

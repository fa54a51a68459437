/*
 * Records one failed load: an integer id, the URL that failed and the local path where its content
 * should have been saved. Both strings start empty rather than null.
 */
namespace Tool.Form
{

    #region LoadFail

    /// <summary>
    /// 加载错误
    /// </summary>
    [System.Serializable]
    public class LoadFail 
    {
        #region  LoadFail基础属性
        
        /// <summary>
        /// Defaults to 0; nothing here assigns or checks uniqueness.
        /// </summary>
        private int _failid;
        /// <summary>
        /// 错误ID
        /// </summary>
        public int FailId
        {
            set { _failid = value; }
            get { return _failid; }
        }
        
        /// <summary>
        /// Any string is accepted; the URL is not parsed or validated.
        /// </summary>
        private string _failurl="";
        /// <summary>
        /// 获取失败的URL路径
        /// </summary>
        public string FailUrl
        {
            set { _failurl = value; }
            get { return _failurl; }
        }
        
        private string _failpath="";
        /// <summary>
        /// 在本地应当保存的位置
        /// </summary>
        public string FailPath
        {
            set { _failpath = value; }
            get { return _failpath; }
        }
        #endregion  LoadFail基础方法
        
    }

    #endregion

}

/*
 * Serializable record of a link that does not exist, with an id, its URL and its intended local
 * path.
 */
namespace Tool.Form
{

    #region NoExists

    /// <summary>
    /// 不存在链接
    /// </summary>
    [System.Serializable]
    public class NoExists 
    {
        #region  NoExists基础属性
        
        /// <summary>
        /// Defaults to 0, and no uniqueness is enforced.
        /// </summary>
        private int _noexistsid;
        /// <summary>
        /// 错误链接ID
        /// </summary>
        public int NoExistsId
        {
            set { _noexistsid = value; }
            get { return _noexistsid; }
        }
        
        /// <summary>
        /// Starts empty rather than null, and no format check is made.
        /// </summary>
        private string _noexistsurl="";
        /// <summary>
        /// 错误链接地址
        /// </summary>
        public string NoExistsUrl
        {
            set { _noexistsurl = value; }
            get { return _noexistsurl; }
        }
        
        /// <summary>
        /// Like the URL, this string is stored exactly as assigned.
        /// </summary>
        private string _noexistspath="";
        /// <summary>
        /// 本地应当保存的位置
        /// </summary>
        public string NoExistsPath
        {
            set { _noexistspath = value; }
            get { return _noexistspath; }
        }
        #endregion  NoExists基础方法
        
    }

    #endregion

}

namespace Tool.Form
{

    #region Links
    
    /// <summary>
    /// 链接缓存
    /// </summary>
    [System.Serializable]
    public class UrlItem 
    {
        
        /// <summary>
        /// A new Guid is made for every instance, including each deserialized one before stored
        /// values are applied, so it distinguishes records even when the URLs are equal.
        /// </summary>
        public System.Guid Guid { get; set; } = System.Guid.NewGuid();

        #region  Links基础属性
        
        private string _urlhref="";
        /// <summary>
        /// 链接地址
        /// </summary>
        public string UrlHref
        {
            set { _urlhref = value; }
            get { return _urlhref; }
        }
        
        private string _urlfilepath="";
        /// <summary>
        /// 远程文件路径
        /// </summary>
        public string UrlFilePath
        {
            set { _urlfilepath = value; }
            get { return _urlfilepath; }
        }
        
        private string _urlfilename="";
        /// <summary>
        /// 本地文件名一般原来是三级目录以上的地址替换而来
        /// </summary>
        public string UrlFileName
        {
            set { _urlfilename = value; }
            get { return _urlfilename; }
        }
        
        /// <summary>
        /// Empty when no per-link encoding is recorded, unlike Config, which starts from a
        /// ConfigForm default.

        /// </summary>
        private string _urlEncoding="";
        public string UrlEncoding
        {
            set { _urlEncoding = value; }
            get { return _urlEncoding; }
        }
        #endregion  Links基础方法
        
    }
    #endregion

}

/*
 * Serializable settings for saving pages: a save path, folders for each asset type, read and save
 * encodings, a UTF-8 BOM flag and an integer user-agent choice. Each property is a plain get and
 * set over its backing field, with no validation or normalization, so null or any string is stored
 * as given. Defaults come from the field initializers, which run when an instance is constructed.
 */
namespace Tool.Form
{

    #region Website

    
    /// <summary>
    /// Binary serialization stores the private fields rather than the properties, so renaming a
    /// backing field changes the stored shape.
    /// </summary>
    [System.Serializable]
    public class Config 
    {
        #region  Website基础属性
        
        /// <summary>
        /// Starts empty, unlike the asset folders below, which start with a "/static/" default.
        /// </summary>
        private string _savepath = "";
        /// <summary>
        /// 保存路径
        /// </summary>
        public string Path
        {
            set { _savepath = value; }
            get { return _savepath; }
        }
        
        /// <summary>
        /// Folder defaults start and end with "/", as in "/static/flash/"; a value set without a
        /// trailing slash is kept unchanged.
        /// </summary>
        private string _flashfilepath = "/static/flash/";
        /// <summary>
        /// Flash存储位置
        /// </summary>
        public string FlashFilePath
        {
            set { _flashfilepath = value; }
            get { return _flashfilepath; }
        }
        
        private string _cssfilepath = "/static/css/";
        /// <summary>
        /// Css文件存储位置
        /// </summary>
        public string CssFilePath
        {
            set { _cssfilepath = value; }
            get { return _cssfilepath; }
        }
        
        private string _jsfilepath = "/static/js/";
        /// <summary>
        /// Js存储位置
        /// </summary>
        public string JsFilePath
        {
            set { _jsfilepath = value; }
            get { return _jsfilepath; }
        }
        
        private string _backgroundimagefilepath = "/static/images/";
        /// <summary>
        /// 背景图片存储位置
        /// </summary>
        public string BackgroundImageFilePath
        {
            set { _backgroundimagefilepath = value; }
            get { return _backgroundimagefilepath; }
        }
        
        private string _pictruefilepath = "/static/picture/";
        /// <summary>
        /// 图片文件位置
        /// </summary>
        public string PictureFilePath
        {
            set { _pictruefilepath = value; }
            get { return _pictruefilepath; }
        }
        
        private string _fontpath = "/static/fonts/";
        /// <summary>
        /// 字体存储位置
        /// </summary>
        public string FontPath
        {
            set { _fontpath = value; }
            get { return _fontpath; }
        }
        
        /// <summary>
        /// Defaults come from ConfigForm at construction time; changing ConfigForm later does not
        /// alter instances already created.
        /// </summary>
        private string _Encoding = ConfigForm.AutoEncoding;
        /// <summary>
        /// 转码
        /// </summary>
        public string Encoding
        {
            set { _Encoding = value; }
            get { return _Encoding; }
        }

        /// <summary>
        /// Like _Encoding, this takes its value from ConfigForm.SameEncoding when the instance is
        /// built.
        /// </summary>
        private string _saveencoding = ConfigForm.SameEncoding;
        /// <summary>
        /// 保存编码
        /// </summary>
        public string SaveEncoding
        {
            set { _saveencoding = value; }
            get { return _saveencoding; }
        }

        /// <summary>
        /// False unless set.
        /// </summary>
        private bool _utf8bom;
        /// <summary>
        /// Utf8文件是否带BOM头
        /// </summary>
        public bool Utf8Bom
        {
            set { _utf8bom = value; }
            get { return _utf8bom; }
        }

        /// <summary>
        /// Defaults to 0, and no range check is made, so any int is stored.
        /// </summary>
        private int _useragent;
        /// <summary>
        /// 解析User-Agent
        /// </summary>
        public int UserAgent
        {
            set { _useragent = value; }
            get { return _useragent; }
        }
        #endregion  Website基础方法
        
    }

    #endregion

}

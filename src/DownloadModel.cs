using System;
using System.Collections.Generic;

namespace Tool.Form
{
    /// <summary>
    /// One download: the pages, the folders of each kind of file, and how it reports its progress.
    /// </summary>
    public class DownloadModel
    {
        public List<PageModel> _Lists { get; set; }

        /// <summary>
        /// 保存地址 and the site's host: the root of every file of this download.
        /// </summary>
        public string _rootWebSite { get; set; }

        public int _Timeout { get; set; }

        public string _DirectoryBackground { get; set; }

        public string _DirectoryCss { get; set; }

        public string _DirectoryFlash { get; set; }

        public string _DirectoryJs { get; set; }

        public string _DirectoryPicture { get; set; }

        public string _DirectoryFonts { get; set; }

        /// <summary>
        /// The background and font folders as a stylesheet names them.
        /// </summary>
        public string _CssBackground { get; set; }

        public string _CssFonts { get; set; }

        public bool RemovePreload { get; set; }

        public string UserAgent { get; set; }

        public DownloadCollections Collections { get; set; } = new DownloadCollections();

        public Action<DownloadModel, string> ReportMessage { get; set; }

        public Action<DownloadModel, string, int> ReportMessageProgress { get; set; }

        public Action<DownloadModel, string, int, ProgressAction> ReportMessageProgressAction { get; set; }

        public Action<string> MsgToolTip { get; set; }
    }
}

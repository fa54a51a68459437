using System.Configuration;

namespace Tool.Form
{
    /// <summary>
    /// The main window's title and the formats of the program's web addresses. The site's address
    /// is the setting Site.
    /// </summary>
    public static class Stv
    {
        private static readonly string Site = ConfigurationManager.AppSettings["Site"];

        /// <summary>
        /// Main window title; {0} is Cfg.V.
        /// </summary>
        public static readonly string Rq = "网页离线保存工具 v{0}";

        /// <summary>
        /// The title that Step2 asks of the window it runs in: the main window's.
        /// </summary>
        public static readonly string Ld = Rq;

        /// <summary>
        /// 整站下载; {0} is Cfg.V.
        /// </summary>
        public static readonly string Ig = Site + "site-download.html?v={0}";

        /// <summary>
        /// 软件官网; {0} is Cfg.V.
        /// </summary>
        public static readonly string Go = Site + "?v={0}";

        public static readonly string Ml = Site + "help/cookie.html";

        public static readonly string Mu = Site + "help/weixin.html";

        public static readonly string Vt = Site + "help/https-404.html";

        public static readonly string Or = Site + "help/login-page.html";

        public static readonly string Xf = Site + "help/https-certificate.html";

        /// <summary>
        /// The update check; {0} is one update server's base address.
        /// </summary>
        public static readonly string Nc = "{0}api/version/check";
    }
}

using System.Configuration;

namespace Tool.Form
{
    /// <summary>
    /// The main window's title and the formats of the program's web addresses. The site's address
    /// is the setting Site.
    /// </summary>
    public static class AppText
    {
        private static readonly string Site = ConfigurationManager.AppSettings["Site"];

        /// <summary>
        /// Main window title; {0} is Cfg.Version.
        /// </summary>
        public static readonly string Title = "网页离线保存工具 v{0}";

        /// <summary>
        /// 整站下载; {0} is Cfg.Version.
        /// </summary>
        public static readonly string SiteDownloadUrl = Site + "site-download.html?v={0}";

        /// <summary>
        /// 软件官网; {0} is Cfg.Version.
        /// </summary>
        public static readonly string HomeUrl = Site + "?v={0}";

        public static readonly string CookieHelpUrl = Site + "help/cookie.html";

        public static readonly string WeixinHelpUrl = Site + "help/weixin.html";

        public static readonly string Https404HelpUrl = Site + "help/https-404.html";

        public static readonly string LoginPageHelpUrl = Site + "help/login-page.html";

        public static readonly string HttpsCertificateHelpUrl = Site + "help/https-certificate.html";

        /// <summary>
        /// The update check; {0} is one update server's base address.
        /// </summary>
        public static readonly string VersionCheckUrl = "{0}api/version/check";
    }
}

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Tool.Form;

namespace Tool
{
    /// <summary>
    /// The program's version, its encoding choices, its update servers and the settings of the
    /// running download.
    /// </summary>
    public static class Cfg
    {
        public const string Version = "1.0.0";

        private static readonly string[] Encodings = { "utf-8", "gbk", "gb2312", "gb18030", "big5" };

        /// <summary>
        /// Settings of the running download; DownloadProcess sets it.
        /// </summary>
        public static InitModel InitModel { get; set; }

        /// <summary>
        /// Website encodings; the first one means the encoding is read from the site.
        /// </summary>
        public static List<string> GetWebsiteEncodings()
        {
            return new[] { "自动获取" }.Concat(Encodings).ToList();
        }

        /// <summary>
        /// Save encodings; the first one means the website's own encoding is kept.
        /// </summary>
        public static List<string> GetSaveEncodings()
        {
            return new[] { "与网站编码一致" }.Concat(Encodings).ToList();
        }

        /// <summary>
        /// The update servers' base addresses, from the setting UpdateServers (separated by ";").
        /// </summary>
        public static string[] UpdateServers()
        {
            return (ConfigurationManager.AppSettings["UpdateServers"] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}

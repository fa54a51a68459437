using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Tool.Form
{
    /// <summary>
    /// Points a page's references of each kind at their local files (relativePath + name) and adds
    /// those files to obj.Collections.hashTable (absolute address to local path).
    /// </summary>
    public class LinkRewriter
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private static readonly Regex RegPicture = new Regex(RegexPattern.Picture, Options);
        private static readonly Regex RegScript = new Regex(RegexPattern.Script, Options);
        private static readonly Regex RegLink = new Regex(RegexPattern.Link, Options);
        private static readonly Regex RegFlash = new Regex(RegexPattern.Flash, Options);
        private static readonly Regex RegBackground = new Regex(RegexPattern.Background, Options);
        private static readonly Regex RegStyle = new Regex(RegexPattern.Style, Options);
        private static readonly Regex RegCssUrl = new Regex(RegexPattern.CssUrl, Options);
        private static readonly Regex RegLeftAlone = new Regex("^(#|data:|javascript:)", RegexOptions.IgnoreCase);

        public static string GetHtmlBackground(DownloadModel obj, string content, string baseHref, string relativePath)
        {
            Func<string, string> background = url => LocalPath(obj, url, baseHref, FileType.gif, obj._DirectoryBackground, relativePath);
            content = Rewrite(content, RegBackground, background);
            return Rewrite(content, RegStyle, style => Rewrite(style, RegCssUrl, background));
        }

        public static string GetHtmlPicture(DownloadModel obj, string content, string baseHref, string relativePath)
        {
            return Rewrite(content, RegPicture, url => LocalPath(obj, url, baseHref, FileType.gif, obj._DirectoryPicture, relativePath));
        }

        public static string GetHtmlFlash(DownloadModel obj, string content, string baseHref, string relativePath)
        {
            return Rewrite(content, RegFlash, url => LocalPath(obj, url, baseHref, FileType.swf, obj._DirectoryFlash, relativePath));
        }

        public static string GetHtmlScript(DownloadModel obj, string content, string baseHref, string relativePath)
        {
            return Rewrite(content, RegScript, url => LocalPath(obj, url, baseHref, FileType.js, obj._DirectoryJs, relativePath));
        }

        /// <summary>
        /// Stylesheets; each one met for the first time is also read in pageCode, its pictures and
        /// fonts pointed at their folders, and saved, so that it is not fetched again raw.
        /// </summary>
        public static string GetHtmlLink(DownloadModel obj, string content, string baseHref, string relativePath, Encoding pageCode)
        {
            return Rewrite(content, RegLink, url =>
            {
                var fileName = FileName(obj, url, baseHref, FileType.css, obj._DirectoryCss, out string uri, out bool isNew);
                if (isNew)
                {
                    var css = HttpHelper.GetRequestContent(uri, pageCode ?? Cfg.InitModel.DefaultEncoding);
                    if (css != "")
                    {
                        css = Rewrite(css, RegCssUrl, cssUrl =>
                        {
                            var isFont = Enum.TryParse(Path.GetExtension(cssUrl.Split('?', '#')[0]).TrimStart('.').ToLower(), out FileType type) && type >= FileType.woff && type <= FileType.svg;
                            return isFont ? LocalPath(obj, cssUrl, uri, type, obj._DirectoryFonts, obj._CssFonts)
                                : LocalPath(obj, cssUrl, uri, FileType.gif, obj._DirectoryBackground, obj._CssBackground);
                        });
                        FileHelper.CreateFile(obj._rootWebSite + obj._DirectoryCss + fileName, css, true);
                    }
                }
                return fileName == null ? null : relativePath + fileName;
            });
        }

        private static string LocalPath(DownloadModel obj, string url, string baseHref, FileType type, string folder, string relativePath)
        {
            var fileName = FileName(obj, url, baseHref, type, folder, out _, out _);
            return fileName == null ? null : relativePath + fileName;
        }

        /// <summary>
        /// The local name of one reference, whose file is added to the table under its absolute
        /// address (uri); null when the reference stays as it is. isNew tells whether the address
        /// was met for the first time.
        /// </summary>
        private static string FileName(DownloadModel obj, string url, string baseHref, FileType type, string folder, out string uri, out bool isNew)
        {
            uri = "";
            isNew = false;
            url = Utility.UrlDeleteInvalid(url);
            if (url == "" || RegLeftAlone.IsMatch(url) || !Utility.ConvertToUri(ref uri, obj.Collections.log, url, baseHref))
            {
                return null;
            }
            uri = uri.Split('#')[0];
            var fileName = "";
            isNew = Utility.Add(obj.Collections.hashTable, type, uri, obj._rootWebSite, folder, ref fileName);
            Utility.IsNotContainsListAdd(obj.Collections.hashTable, uri, obj._rootWebSite + folder + fileName);
            return fileName;
        }

        /// <summary>
        /// Replaces the group "url" of each match with what newValue gives for it (null leaves it),
        /// with TextOffset keeping count of how far the text has moved.
        /// </summary>
        private static string Rewrite(string content, Regex regex, Func<string, string> newValue)
        {
            var shg = new TextOffset();
            foreach (Match match in regex.Matches(content))
            {
                var group = match.Groups["url"];
                var value = newValue(group.Value);
                if (value == null)
                {
                    continue;
                }
                content = content.Remove(group.Index + shg.Number, group.Length).Insert(group.Index + shg.Number, value);
                shg.Record(group.Value, value);
            }
            return content;
        }
    }
}

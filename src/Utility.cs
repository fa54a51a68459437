/*
 * Static helpers for saving web pages and their resources. They tidy HTML text, normalise local
 * paths and pick unique file names for downloaded resources, checked against a Hashtable that maps
 * URIs to paths. They also make links absolute or relative, check paths and encoding names, build
 * an HTML report page and choose the User-Agent string kept in the shared config. State is shared
 * only through the Hashtables and log lists that callers pass in, and through
 * Singleton.GetConfig().
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Tool;
using System.Windows.Forms;
using System.IO;
using Cfg = Tool.Cfg;
namespace Tool.Form
{
    /// <summary>
    /// The class is static, so ReplatePath and GetRelativePath, which take a this parameter, work
    /// as string extension methods.
    /// </summary>
    public static class Utility
    {

        /// <summary>
        /// Matches a whole &lt;link ...&gt; tag up to its first '&gt;', in any letter case and
        /// across lines.
        /// </summary>
        private static readonly Regex RegLink = new Regex(@"<link[^>]+>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Finds a quoted prefetch, prerender or dns-prefetch value, in single or double quotes,
        /// anywhere inside a matched tag.
        /// </summary>
        private static readonly Regex RegPreload = new Regex("\"prefetch\"|'prefetch'|\"prerender\"|'prerender'|\"dns-prefetch\"|'dns-prefetch'", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// 过滤href预处理代码
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string RemovePreloadCode(string html)
        {
            MatchCollection match = RegLink.Matches(html);
            foreach (Match el in match)
            {
                // Replace removes every occurrence of the tag text, so identical duplicate tags
                // all go on the first match; later matches of them have nothing left to replace.
                if (RegPreload.IsMatch(el.Value))
                {
                    html = html.Replace(el.Value, "");
                }
            }
            return html;
        }

        /// <summary>
        /// 重整路径，防 "//"错误问题
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string ReplatePath(this string path)
        {
            // Null, empty or whitespace-only input comes back unchanged.
            if (string.IsNullOrWhiteSpace(path))
            {
                return path;
            }
            // Each pair of two backslashes, backslash then slash, or slash then backslash becomes
            // one backslash, in a single left-to-right pass; lone forward slashes are kept.
            // Example: a\\b/\c becomes a\b\c, but three backslashes in a row shrink only to two.
            Regex regex = new Regex(@"\\\\|\\/|/\\");
            return regex.Replace(path, @"\");
        }

        /// <summary>
        /// Set text to clipboard
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static bool CopyTextClipboard(string txt)
        {
            bool misson = true;
            string errormessage = "";
            try
            {
                Clipboard.Clear();
                Clipboard.SetText(txt);
            }
            catch
            {
                // The first failure is swallowed and the clear-and-set is tried once more. Only a
                // second failure shows its message and returns false.
                try
                {
                    Clipboard.Clear();
                    Clipboard.SetText(txt);
                }
                catch (Exception ex)
                {
                    errormessage = ex.Message;
                    misson = false;
                }

            }
            if (!misson)
            {
                MessageBox.Show(errormessage);
            }
            return misson;
        }

        /// <summary>
        /// 不存在时加入数据集
        /// </summary>
        /// <param name="table"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void IsNotContainsListAdd(Hashtable table, string key, string value)
        {

            // Hashtable.Add throws on an existing key, so the add is guarded by the CheckHelper
            // lookup; an existing key keeps its old value.
            if (!CheckHelper.IsContainsKey(table, key))
            {
                table.Add(key, value);
            }
        }

        public static void HashTableAdd(Hashtable table, string key, string value)
        {
            // Only the text before the first '#' is kept. Forward slashes then become backslashes
            // and both key and value are trimmed, so img/a.png#top is stored as img\a.png.
            value = value.Split('#')[0];

            if (!CheckHelper.IsContainsKey(table, key))
            {
                table.Add(key.Trim(), value.Replace("/", "\\").Trim());
            }
        }

        /// <summary>
        /// 生成文件名，防止出现文件同名被替换掉问题
        /// </summary>
        /// <param name="hashTable">国际化文件名，全部纳入哈希列表中</param>
        /// <param name="type">文件类型</param>
        /// <param name="uri">资源的URI</param>
        /// <param name="root">文件存放的资源绝对路径</param>
        /// <param name="relativePath">文件绝对路径的相对路径</param>
        /// <param name="fileName">生成的文件名</param>
        /// <returns></returns>
        public static bool Add(Hashtable hashTable, FileType type, String uri, string root, string relativePath, ref string fileName)
        {
            // fileName must be non-null even though it is used as an output; null throws
            // ArgumentNullException.
            if (fileName == null) throw new ArgumentNullException("fileName");

            bool flag = true;

            // A URI already in the table reuses the file-name part of its stored path and returns
            // false. This method adds nothing to the table in either case.
            if (hashTable.ContainsKey(uri))//如果存在
            {
                fileName = Path.GetFileName(hashTable[uri].ToString());
                flag = false;
            }
            else
            {
                try
                {
                    // The query string is dropped and everything is lower-cased, so a.png?v=1 and
                    // A.PNG?v=2 give the same base name.
                    uri = uri.Split('?')[0].ToLower();//去掉查询参数
                    string name = Path.GetFileNameWithoutExtension(uri).ToLower();//文件的名
                    string exten = Path.GetExtension(uri).ToLower();// 文件的扩展名
                    //如果存在同名直接后面加个数字
                    if (name != "" && exten != "")
                    {
                        // For css and jpg resources, an extension that differs from the type name
                        // is replaced by it. For example, style.css_123 has the extension .css_123
                        // and becomes style.css.
                        if (type == FileType.css || type == FileType.jpg)
                        {
                            if (exten.ToLower() != "." + type.ToString().ToLower())//有随机数参数被截取
                            {
                                exten = "." + type.ToString();
                            }
                        }
                        fileName = (name + exten);
                        int s = 1;
                        //下面这个判断只适用于大量资源的情况下，为了快速下载
                        while (hashTable.ContainsValue(root + relativePath + fileName) || (File.Exists(root + relativePath + fileName) && File.GetCreationTime(root + relativePath + fileName) > Cfg.InitModel.DownloadDatetime))
                        {
                            // A candidate clashes if its full path root + relativePath + fileName
                            // is already a value in the table, or if a file there was created
                            // after Cfg.InitModel.DownloadDatetime; older files do not count. The
                            // loop tries logo.png, then logo_1.png, then logo_2.png, and so on.
                            fileName = name + "_" + s + exten;
                            s += 1;
                        }
                    }
                    else
                    {
                        // A URI with no base name or no extension gets a 32-hex-digit GUID name
                        // with the lower-cased type as its extension.
                        fileName = (Guid.NewGuid().ToString("N") + '.' + type.ToString().ToLower());
                    }


                }
                catch
                {
                    // Any exception while taking the URI apart, such as one for invalid path
                    // characters, falls back to the same GUID name and still returns true.
                    fileName = (Guid.NewGuid().ToString("N") + '.' + type.ToString().ToLower());
                }
            }

            return flag;
        }



        public static void AddLog(List<Log> log, string message, ErrorCategory category)
        {
            log.Add(new Log { Message = message, Category = category });
        }

        /// <summary>
        /// 格式化URL
        /// </summary>
        public static string UrlDeleteInvalid(String url)
        {
            // Only the &amp; entity is decoded, before trimming; other entities stay as they are.
            url = url.Replace("&amp;", "&");
            return url.Trim();
        }

        /// <summary>
        /// 转换成绝对URI
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="url"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static bool ConvertToUri(ref string uri, List<Log> log, string url, string domain)
        {
            try
            {
                // url is resolved against domain. An absolute url replaces the base, and a base
                // ending in /x/ combined with ../img.png drops the x segment. On any failure uri
                // keeps its old value, a ConvertURIFail entry is logged and false is returned.
                uri = new Uri(new Uri(domain), url).ToString();
                return true;
            }
            catch
            {
                AddLog(log, "转URI地址失败：" + url, ErrorCategory.ConvertURIFail);
                return false;
            }
        }

        /// <summary>
        /// 检测目录是否合法
        /// </summary>
        public static bool IsValidPath(String path)
        {
            // The path must be exactly / or must begin and end with / with at least one character
            // between.
            String regstr1 = @"^/$|^/(.+)/$";
            Regex regex1 = new Regex(regstr1, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (regex1.Matches(path).Count > 0)
            {
                // Splitting gives empty first and last elements, so only the inner segments are
                // checked. /a/b/ checks a and b, /a//b/ fails on its empty segment, and / checks
                // nothing and passes.
                String[] paths = path.Split('/');
                if (paths.Length == 0)
                {
                    return true;
                }
                bool flag = true;
                for (int i = 1; i < paths.Length - 1; i++)
                {
                    if (paths[i].Trim() == "" || !CheckHelper.IsValidFileNameChars(paths[i].Trim()))
                    {
                        flag = false;
                        break;
                    }
                }
                return flag;
            }
            else
            {
                return false;
            }
        }


        public static bool IsValidFileName(String filename)
        {
            // Empty names are rejected before the CheckHelper character check.
            return filename != "" && CheckHelper.IsValidFileNameChars(filename);
        }

        /// <summary>
        /// 获取相对路径
        /// </summary>
        /// <param name="staticFile"></param>
        /// <param name="relativePath"></param>
        /// <returns></returns>
        public static string GetRelativePath(this string staticFile, string relativePath)
        {
            // Both arguments are /-separated paths from the same root; staticFile is the file that
            // will hold the link.
            string[] staticFileUrl = staticFile.Split('/');
            string[] resourceFileUrl = relativePath.Split('/');
            int len = staticFileUrl.Length >= resourceFileUrl.Length ? resourceFileUrl.Length : staticFileUrl.Length;
            // sameIndex ends at the last position of the common leading segments, or at -1 if the
            // first segments already differ.
            int sameIndex = -1;
            for (int i = 0; i < len; i++)
            {
                if (staticFileUrl[i] != resourceFileUrl[i])
                {
                    break;
                }
                else
                {
                    sameIndex = i;
                }
            }
            string prefix = "";
            for (int i = 0; i < staticFileUrl.Length; i++)
            {
                // One ../ is added for each directory of staticFile after the common prefix,
                // leaving out its last segment, the file name.
                if (i > sameIndex + 1)
                {
                    prefix += "../";
                }
            }
            string suffix = "";
            // The rest of relativePath after the common prefix is joined with / and its leading /
            // is stripped. Example: a/b/c.html and a/img/x.png share a, which gives ../ plus
            // img/x.png, so ../img/x.png. Identical paths give an empty string.
            for (int i = sameIndex + 1; i < resourceFileUrl.Length; i++)
            {
                suffix += "/" + resourceFileUrl[i];
            }
            if (suffix.Length > 0)
            {
                suffix = suffix.Substring(1);
            }
            string path = prefix + suffix;
            return path;
        }

        /// <summary>
        /// 生成html报告
        /// </summary>
        /// <param name="title"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static string MakeFile(string title, string table)
        {
            // title and table are inserted as given, with no HTML encoding, so table must already
            // be markup. The style sheet is inline, so the report is one self-contained file.
            return "<!DOCTYPE html>" +
            "<html xmlns=\"http://www.w3.org/1999/xhtml\">" +
            "<head>" +
            "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\" />" +
            "<title></title>" +
            "<style type=\"text/css\">" +
            "body { background-color: #fff; color: #222; font-family:'微软雅黑', Verdana, Tahoma, Arial; font-size: 12px; padding: 2px; margin: 0px; }" +
            "* { color: #222; font-family:'微软雅黑', Verdana, Tahoma, Arial; font-size: 12px; }" +
            ".bd { margin: 0px 1px 1px 1px; padding: 0px; background: #fff; }" +
            ".title { padding: 0px; margin: 0px; height: 28px; width: 100% !important; text-align: left; font-size: 14px; background: #D3E5F8 url(data:image/gif;base64,R0lGODlhAQAbAMQAAJm+97rW9L7Y9Z/E9Zi+9qTI87jV9JzC9bXT9KHF9bvW9cDZ9bfU9LTS9LDQ88Da9azN9L3Y9bLR85m/9p7D9KPG9JrA9b/Z9anK87zX9ZzB9QAAAAAAAAAAAAAAAAAAACH5BAAAAAAALAAAAAABABsAAAUW4LNcQpQpgcEgjeRAWFElA3Vo1kQAIQA7) repeat-x; border: 0px; }" +
            ".title1 { float: left; margin: 0px 0px 0px 3px; padding: 5px 0px 0px 0px; height: 21px; font-weight:bold;}" +
            ".tablelistnowrap { border-left: 1px solid #BFD9F5; border-top: 1px solid #BFD9F5; width: 100%; margin-top: 1px; background: #fff; font-size: 12px; font-weight: normal; line-height: 25px; text-align: left; }" +
            ".tablelistnowrap th, .tablelistnowrap td { border-bottom: 1px solid #BFD9F5; border-right: 1px solid #BFD9F5; padding: 3px; line-height: 16px; height: 25px; }" +
            ".tablelistnowrap th { background: #E3F0FE; text-align: left; }" +
            "a:{ text-decoration: underline;}" +
            "a:link { color: blue; }" +
            "a:visited { color: #c00; }" +
            "a:hover { color: #69f; }" +
            "a:active { color: #369; }" +
            "</style>" +
            "</head>" +
            "<body class=\"bd\">" +
            "<div class=\"title\">" +
            "<span class=\"title1\">" + title + "</span>" +
            "</div>" + table +
            "</body>" +
            "</html>";
        }

        public static string UserAgent
        {
            get
            {
                // Reads the stored numeric choice from the shared config; with no config the
                // result is an empty string.
                Config config = Singleton.GetConfig();
                string userAgent = "";
                if (config != null)
                {
                    // The cast selects the private UserAgentType overload, so this getter does not
                    // write to the config.
                    userAgent = Utility.GetUserAgent((UserAgentType)config.UserAgent);
                }
                return userAgent;
            }
        }

        /// <summary>
        /// 根据UA标识设置UA
        /// </summary>
        /// <param name="userAgent"></param>
        /// <returns></returns>
        public static string GetUserAgent(int userAgent)
        {
            // The choice is stored in the shared config before it is mapped, so later reads of
            // UserAgent return the same string. Unlike the getter, this does not check GetConfig
            // for null.
            Singleton.GetConfig().UserAgent = userAgent;
            // The cast calls the private enum overload, not this method again.
            return Utility.GetUserAgent((UserAgentType)userAgent);
        }

        /// <summary>
        /// 根据UA标识设置UA
        /// </summary>
        /// <param name="userAgent"></param>
        /// <returns></returns>
        private static string GetUserAgent(UserAgentType userAgent)
        {
            string userAgentString = "";
            #region
            // A fixed table from enum member to header string. A value with no case, including an
            // undefined number, yields an empty string, and DownLoadFile skips that when setting
            // the header.
            switch (userAgent)
            {
                case UserAgentType.PcIE10:
                    userAgentString = "mozilla/5.0 (compatible; msie 9.0; qdesk 2.4.1265.203; windows nt 6.1; trident/6.0; slcc2; .net clr 2.0.50727; .net clr 3.5.30729; .net clr 3.0.30729; .net4.0c; .net4.0e; infopath.3) ";
                    break;
                case UserAgentType.PcChrome34:
                    userAgentString = "mozilla/5.0 (windows nt 6.1) applewebkit/537.36 (khtml, like gecko) chrome/34.0.1847.131 safari/537.36";
                    break;
                case UserAgentType.PcFireFox30:
                    userAgentString = "mozilla/5.0 (windows nt 6.1; rv:30.0) gecko/20100101 firefox/30.0";
                    break;
                case UserAgentType.iPhoneIOS:
                    userAgentString = "Mozilla/5.0 (iPhone; U; CPU like Mac OS X; en-us) AppleWebKit/420+ (KHTML, like Gecko) Version/3.0 Mobile/1C28 Safari/419.3";
                    break;
                case UserAgentType.iPhoneIOS2:
                    userAgentString = "Mozilla/5.0 (iPhone; U; CPU iPhone OS 2_0 like Mac OS X; en-us) AppleWebKit/525.18.1 (KHTML, like Gecko) Version/3.1.1 Mobile/5A347 Safari/52";
                    break;
                case UserAgentType.iPhoneIOS3:
                    userAgentString = "Mozilla/5.0 (iPhone; U; CPU iPhone OS 3_0 like Mac OS X; en-us) AppleWebKit/528.18 (KHTML, like Gecko) Version/4.0 Mobile/7A341 Safari/528.16";
                    break;
                case UserAgentType.iPhoneIOS4:
                    userAgentString = "Mozilla/5.0 (iPhone; U; CPU iPhone OS 4_3_2 like Mac OS X; en-us) AppleWebKit/533.17.9 (KHTML, like Gecko) Version/5.0.2 Mobile/8H7 Safari/6533.18.5";
                    break;
                case UserAgentType.iPhoneIOS5:
                    userAgentString = "Mozilla/5.0 (iPhone; U; CPU iPhone OS 5_0 like Mac OS X) AppleWebKit/534.46 (KHTML, like Gecko) Mobile/9A334 Safari/7534.48.3";
                    break;
                case UserAgentType.iPhoneIOS6:
                    userAgentString = "Mozilla/5.0 (iPhone; CPU iPhone OS 6_0 like Mac OS X) AppleWebKit/536.26 (KHTML, like Gecko) Version/6.0 Mobile/10A403 Safari/8536.25";
                    break;
                case UserAgentType.iPodIOS2:
                    userAgentString = "Mozilla/5.0 (iPod; U; CPU like Mac OS X; en) AppleWebKit/420.1 (KHTML, like Gecko) Version/3.0 Mobile/3A100a Safari/419.3";
                    break;
                case UserAgentType.iPodIOS4:
                    userAgentString = "Mozilla/5.0 (iPod; U; CPU iPhone OS 4_1 like Mac OS X; en-us) AppleWebKit/532.9 (KHTML, like Gecko) Version/4.0.5 Mobile/8B118 Safari/6531.22.7";
                    break;
                case UserAgentType.iPodIOS5:
                    userAgentString = "Mozilla/5.0 (iPod; CPU iPhone OS 5_0_1 like Mac OS X) AppleWebKit/534.46 (KHTML, like Gecko) Version/5.1 Mobile/9A405 Safari/7534.48.3";
                    break;
                case UserAgentType.iPadIOS3:
                    userAgentString = "Mozilla/5.0 (iPad; U; CPU OS 3_2 like Mac OS X; en-us) AppleWebKit/531.21.10 (KHTML, like Gecko) Version/4.0.4 Mobile/7B367 Safari/531.21.10";
                    break;
                case UserAgentType.iPadIOS4:
                    userAgentString = "Mozilla/5.0 (iPad; U; CPU OS 4_2 like Mac OS X; zh-cn) AppleWebKit/533.17.9 (KHTML, like Gecko) Mobile/8C134";
                    break;
                case UserAgentType.iPadIOS5:
                    userAgentString = "Mozilla/5.0 (iPad; CPU OS 5_0_1 like Mac OS X) AppleWebKit/534.46 (KHTML, like Gecko) Version/5.1 Mobile/9A405 Safari/7534.48.3";
                    break;
                case UserAgentType.iPadIOS6:
                    userAgentString = "Mozilla/5.0 (iPad; CPU OS 6_0 like Mac OS X) AppleWebKit/536.26 (KHTML, like Gecko) Version/6.0 Mobile/10A403 Safari/8536.25";
                    break;
                case UserAgentType.AndroidOS15:
                    userAgentString = "Mozilla/5.0 (Linux; U; Android 1.5; en-us; GDDJ-09 Build/CDB56) AppleWebKit/528.5+ (KHTML, like Gecko) Version/3.1.2 Mobile Safari/525.20.1";
                    break;
                case UserAgentType.AndroidOS16:
                    userAgentString = "Mozilla/5.0 (Linux; U; Android 1.6; en-us; IS01 Build/S3082) AppleWebKit/528.5+ (KHTML, like Gecko) Version/3.1.2 Mobile Safari/525.20.1";
                    break;
                case UserAgentType.AndroidOS2x:
                    userAgentString = "Mozilla/5.0 (Linux; U; Android 2.1-update1; en-us; SonyEricssonSO-01B Build/2.0.2.B.0.29) AppleWebKit/530.17 (KHTML, like Gecko) Version/4.0 Mobile Safari/530.17";
                    break;
                case UserAgentType.AndroidOS3x:
                    userAgentString = "Mozilla/5.0 (Linux; U; Android 3.0.1; en-us; MZ604 Build/H.6.2-20) AppleWebKit/534.13 (KHTML, like Gecko) Version/4.0 Safari/534.13";
                    break;
                case UserAgentType.AndroidOS4x:
                    userAgentString = "Mozilla/5.0 (Linux; U; Android 4.0.1; en-us; Galaxy Nexus Build/ITL41D) AppleWebKit/534.30 (KHTML, like Gecko) Version/4.0 Mobile Safari/534.30";
                    break;
                case UserAgentType.AndroidOpera:
                    userAgentString = "Opera/9.80 (Android 2.3.3; Linux; Opera Mobi/ADR-1111101157; U; en-us) Presto/2.9.201 Version/11.50";
                    break;
                case UserAgentType.AndroidFirefox:
                    userAgentString = "Mozilla/5.0 (Android; Linux armv7l; rv:9.0) Gecko/20111216 Firefox/9.0 Fennec/9.0";
                    break;
                case UserAgentType.WindowsPhoneOS6x:
                    userAgentString = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; KDDI-TS01; Windows Phone 6.5.3.5)";
                    break;
                case UserAgentType.WindowsPhoneOS7x:
                    userAgentString = "Mozilla/5.0 (compatible; MSIE 9.0; Windows Phone OS 7.5; Trident/5.0; IEMobile/9.0; FujitsuToshibaMobileCommun; IS12T; KDDI)";
                    break;
                case UserAgentType.PcWeiXin:
                // Both WeiXin choices share one string.
                case UserAgentType.MobileWeiXin:
                    userAgentString = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/39.0.2171.95 Safari/537.36 MicroMessenger/6.5.2.501 NetType/WIFI WindowsWechat";
                    break;
            }

            #endregion
            return userAgentString;
        }



        /// <summary>
        /// 格式化某些特殊标签内容
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string FormatString(string content)
        {
            // The text inside each pair of brackets, from '(' to the next ')', is masked with a
            // token made of its index and a GUID. The quote and whitespace rules below therefore
            // leave it alone: url(a b.png) keeps its inner space while the tags around it are
            // rewritten.
            Regex regBracket = new Regex(@"(?<=\()([^)]*?)(?=\))", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            MatchCollection matchBrackets = regBracket.Matches(content);
            string[,] arrBracket = new string[matchBrackets.Count, 2];
            if (matchBrackets.Count > 0)
            {
                for (int i = 0; i < matchBrackets.Count; i++)
                {
                    arrBracket[i, 0] = matchBrackets[i].Value;
                    arrBracket[i, 1] = i.ToString() + "_" + Guid.NewGuid().ToString("N");
                    // Replace changes every occurrence, so repeated identical bracket texts are
                    // all masked by the first token, and the restore step puts them all back
                    // through it.
                    content = content.Replace("(" + arrBracket[i, 0] + ")", "(" + arrBracket[i, 1] + ")");
                }
            }
            //formart str
            content = content.Replace("\'", "\"");
            // Single quotes have just become double quotes. This line then removes CR, LF and tab
            // characters everywhere, text included.
            content = (new Regex(@"([\r\n\t])", RegexOptions.Singleline)).Replace(content, "");
            // Every > gets exactly one space before it, and then / > becomes />. So <br/> becomes
            // <br />, and <img  > becomes <img >.
            content = (new Regex(@"([ ]*)>", RegexOptions.IgnoreCase)).Replace(content, " >");
            content = (new Regex(@"([ ]*)/ >", RegexOptions.IgnoreCase)).Replace(content, " />");
            // Runs of 2 to 10000 spaces collapse to one.
            content = (new Regex(@"[ ]{2,10000}", RegexOptions.IgnoreCase)).Replace(content, " ");
            // Spaces around colons are removed, and a semicolon keeps exactly one following space.
            // So color : red ;  x becomes color:red; x, and this applies to text content too.
            content = (new Regex(@"[ ]*:[ ]*", RegexOptions.IgnoreCase)).Replace(content, ":");
            content = (new Regex(@"[ ]*;[ ]+", RegexOptions.IgnoreCase)).Replace(content, "; ");
            // Spaces on both sides of = are removed, so name = value becomes name=value.
            content = (new Regex(@"([ ]*)=([ ]*)", RegexOptions.IgnoreCase)).Replace(content, "=");
            content = (new Regex(@"(\w+)=[ ]", RegexOptions.IgnoreCase)).Replace(content, "");
            // Closing tags gained a space before > above, and this removes it again: </div >
            // becomes </div>.
            Regex r1 = new Regex(@"</(\w+)([ ]+)>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            MatchCollection ms = r1.Matches(content);
            if (ms.Count > 0)
            {
                content = r1.Replace(content, "</$1>");
            }

            string newContent = (new Regex(@"[ ](\w+)=""([^""]*?)""", RegexOptions.IgnoreCase)).Replace(content, "");
            // Quoted attributes were removed from a scratch copy, so this finds only unquoted
            // name=value pairs that have a space before and after them. The replacements are still
            // made in content.
            Regex r2 = new Regex(@"(?<=[ ])(\w+)=[^'^""]([^ ]*?)[ ]", RegexOptions.IgnoreCase);
            MatchCollection ms2 = r2.Matches(newContent);
            if (ms2.Count > 0)
            {
                for (int i = 0; i < ms2.Count; i++)
                {
                    string str = ms2[i].Value;
                    string mark = str.Split('=')[0].Trim() ;
                    // The value runs from just after name= up to the next space, and the pair is
                    // rewritten with double quotes: <a href=x.htm > becomes <a href="x.htm" >.
                    // Replace changes every identical occurrence.
                    string str2 = new Regex(@"(?<=" + mark + @"=)([^ ]*?)(?=[ ])", RegexOptions.IgnoreCase).Matches(str)[0].Value;
                    content = content.Replace(str, mark + "=\"" + str2 + "\" ");
                }
            }

            //Formart Bracket
            if (matchBrackets.Count > 0)
            {
                for (int i = 0; i < matchBrackets.Count; i++)
                {
                    // Each token is swapped back for its original bracket text, trimmed and with
                    // double quotes turned into single quotes, so url("a.png") comes out as
                    // url('a.png').
                    content = content.Replace("(" + arrBracket[i, 1] + ")", "(" + arrBracket[i, 0].Trim().Replace("\"", "'") + ")");
                }
            }
            return content;
        }

        /// <summary>
        /// 尝试查找编码的名称。如果返回false，则查找引擎编码失败
        /// </summary>
        public static bool TryToConvertEncoding(ref string encoding)
        {
            // A null or empty name returns false and leaves encoding as it is.
            if (string.IsNullOrEmpty(encoding))
            {
                return false;
            }
            try
            {
                System.Text.Encoding.GetEncoding(encoding);
                return true;
            }
            catch
            {
                // GetEncoding throws for an unknown name, so the ref is cleared to an empty
                // string. A valid name is returned exactly as passed, not swapped for its
                // canonical form.
                encoding = "";
                return false;
            }
        }
    }
}

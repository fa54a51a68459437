/*
 * Holds the data types and helpers behind a site download. DownloadProcess drives one job:
 * BeingDoWork settles the read and save encodings into Cfg.InitModel, then BeginDoWork fetches
 * each page, rewrites its resource links, downloads the files still missing on disk and writes the
 * HTML. Afterwards, empty folders are removed and AddRecord copies failures, log entries and
 * missing files into the Singleton lists. DownloadCollections carries the tables of URL keys and
 * path values shared across those steps. UrlEncodingUpdater finds a saved entry's encoding on a
 * background thread, ByteOrderMark and ResponseExtensions name a response's encoding, and
 * ToolTipHelper shows a tooltip under a control.
 */
using DwrUtility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Tool.Form
{
    /// <summary>
    /// Shared state for one download job, filled and replaced by DownloadProcess; its tables use
    /// URL strings as keys and file paths as values.
    /// </summary>
    public class DownloadCollections
    {
        public DownloadCollections()
        {
            CatchError = "";
            DownloadNumberTotal = DownloadNumberFirst = DownloadNumberSecond = 0;
            // Hashtable.Synchronized wraps each table so single calls from several threads are
            // serialized; the log list gets no such wrapper.
            hashTable = Hashtable.Synchronized(new Hashtable());
            hashTableFailFirst = Hashtable.Synchronized(new Hashtable());
            hashTableFailSecond = Hashtable.Synchronized(new Hashtable());
            hashTableHasLoad = Hashtable.Synchronized(new Hashtable());
            hashTableLose = Hashtable.Synchronized(new Hashtable());
            hashTableNoExists = Hashtable.Synchronized(new Hashtable());
            log = new List<Log>();
        }

        public string CatchError { get; set; }

        public int DownloadNumberFirst { get; set; }

        public int DownloadNumberSecond { get; set; }

        public int DownloadNumberTotal { get; set; }

        /// <summary>
        /// Has a public setter because BeginDoWork swaps in a new, unwrapped Hashtable that keeps
        /// only entries whose file does not yet exist.
        /// </summary>
        public Hashtable hashTable { get; set; }

        public Hashtable hashTableFailFirst { get; set; }

        public Hashtable hashTableFailSecond { get; set; }

        public Hashtable hashTableHasLoad { get; set; }

        public Hashtable hashTableLose { get; set; }

        public Hashtable hashTableNoExists { get; set; }

        public List<Log> log { get; set; }
    }

    public class PageModel
    {
        public string _Url { get; set; }

        public string _BaseHref { get; set; }

        public string _FilePath { get; set; }

        public string _FileName { get; set; }

        public string _PageCodeString { get; set; }

        /// <summary>
        /// Null when the name is null or empty; a name the platform does not know makes
        /// Encoding.GetEncoding throw on every read.
        /// </summary>
        public Encoding _PageCode => string.IsNullOrEmpty(_PageCodeString) ? null : Encoding.GetEncoding(_PageCodeString);

        public string _PageContent { get; set; }

        public string _Cookies { get; set; }

        public System.Net.CookieContainer _CookieContainer { get; set; }

        public string _HtmlLink { get; set; }

        public string _HtmlScript { get; set; }

        public string _HtmlBackground { get; set; }

        public string _HtmlPicture { get; set; }

        public string _HtmlFlash { get; set; }
    }

    public class ProgressReport
    {
        public ProgressAction Action { get; set; }

        public string Information { get; set; }
    }

    public class TextOffset
    {
        public int _Number;

        public int Number
        {
            get
            {
                return this._Number;
            }
            set
            {
                this._Number = value;
            }
        }

        /// <summary>
        /// Moves the running offset by the change in length, e.g. replacing "a" with "abc" adds 2
        /// and replacing "abc" with "a" subtracts 2; it returns the same instance so calls can be
        /// chained.
        /// </summary>
        public TextOffset Record(string oldValue, string newValue)
        {
            this.Number += newValue.Length - oldValue.Length;
            return this;
        }
    }

    public class Log
    {
        public string Message { get; set; }

        public ErrorCategory Category { get; set; }
    }

    public class DownFileState
    {
        public Action<DownloadModel, string, int> ReportMessageProgress { get; set; }

        public string Url { get; set; }

        public string Path { get; set; }

        public int ProgressBarCurrentValue { get; set; }

        public int ProgressBarAddValue { get; set; }

        public int TotalNumber { get; set; }

        public DownloadModel obj { get; set; }
    }

    public class RedownModel
    {
        public RedownAction Action { get; set; }

        public int Id { get; set; }

        public string Url { get; set; }

        public string Path { get; set; }

        public bool IsDown { get; set; }

        public int TotalNumber { get; set; }

        public int Sucess { get; set; }

        public int Fail { get; set; }
    }

    public class HttpOption
    {
        public string Url { get; set; }

        public string Path { get; set; }

        public int TimeOut { get; set; }

        public int LoadNumber { get; set; }

        public string UserAgent { get; set; }
    }

    public class Uie
    {
        public string Url { get; set; }

        public int ErrorNumber { get; set; }
    }

    public class UrlEncodingUpdater
    {
        /// <summary>
        /// Finds the page encoding of the entry on a thread of its own, so the window does not
        /// wait, and saves the list with it.
        /// </summary>
        public static void UpdateDcUrlListUrlEncoding(Guid UrlId)
        {
            new Thread(StartThread) { IsBackground = true }.Start(UrlId);
        }

        /// <summary>
        /// obj must be a boxed Guid or the unboxing throws, which the catch swallows; nothing is
        /// saved when no entry matches or no encoding is found.
        /// </summary>
        private static void StartThread(object obj)
        {
            try
            {
                var item = Singleton.GetUrlList().Find(m => m.Guid.Equals((Guid)obj));
                var encoding = item == null ? null : EncodingHelper.GetEncoding(item.UrlHref);
                if (encoding != null)
                {
                    item.UrlEncoding = encoding.WebName;
                    DataFile.SaveMemoryToFile();
                }
            }
            catch (Exception)
            {
                // The entry keeps its empty encoding, and 转到下一步 asks again.
            }
        }
    }

    public class DownloadProcess
    {
        /// <summary>
        /// Order matters: Cfg.InitModel must be complete before BeginDoWork, because the later HTML
        /// pass reads IsChangePageEncoding and SavePageEncodingName from it.
        /// </summary>
        public void BeingDoWork(DownloadModel obj)
        {
            obj.ReportMessageProgressAction(obj, "准备下载……", 0, ProgressAction.Begin);
            Thread.Sleep(50);
            var taskException = default(Exception);
            var cfg = Singleton.GetConfig();
            // The cookie and the URL both come from the first page only; with an empty list the
            // cookie is "" and url is null.
            string cookie = obj._Lists.FirstOrDefault()?._Cookies ?? "";
            var initModel = new InitModel()
            {
                Cooike = cookie,
                UserAgent = obj.UserAgent,
                DownloadDatetime = DateTime.Now,
                UserUtf8Bom = cfg.Utf8Bom
            };

            string url = obj._Lists.FirstOrDefault()?._Url;
            // A temporary InitModel holding just a DefaultEncoding (UTF-8 under the automatic
            // setting, else the configured name) stays in place while the site encoding is
            // fetched, and is then replaced by initModel.
            Cfg.InitModel = new InitModel
            {
                DefaultEncoding = (DwrUtility.ObjectExt.IsEquals(cfg.Encoding, ConfigForm.AutoEncoding) ? Encoding.UTF8 : Encoding.GetEncoding(cfg.Encoding))
            };
            obj.ReportMessageProgressAction(obj, "获取网站编码……", 0, ProgressAction.Begin);

            Encoding encode = EncodingHelper.GetEncoding(url);
            // When cfg.Encoding equals ConfigForm.AutoEncoding, the detected encoding is used.
            // Otherwise the configured name goes to Encoding.GetEncoding, which throws on a name it
            // does not know.
            initModel.DefaultEncoding = (DwrUtility.ObjectExt.IsEquals(cfg.Encoding, ConfigForm.AutoEncoding) ? encode : Encoding.GetEncoding(cfg.Encoding));
            if (DwrUtility.ObjectExt.IsEquals(cfg.SaveEncoding, ConfigForm.SameEncoding))
            {
                initModel.SaveEncoding = encode;
                initModel.IsChangePageEncoding = false;
            }
            else
            {
                initModel.SaveEncoding = Encoding.GetEncoding(cfg.SaveEncoding);
                // HeaderName comparison decides whether pages are re-labelled, e.g. saving as
                // gb2312 a site detected as utf-8 gives true and records "gb2312" as the charset
                // to write.
                initModel.IsChangePageEncoding = (initModel.SaveEncoding.HeaderName != encode.HeaderName);
                if (initModel.IsChangePageEncoding)
                {
                    initModel.SavePageEncodingName = cfg.SaveEncoding;
                }
            }
            Cfg.InitModel = initModel;
            BeginDoWork(obj);
            // Runs after every file is written, so only folders that stayed empty are removed;
            // DeleteNullDirectory removes just the given folder, never its parents.
            foreach (PageModel item in obj._Lists)
            {
                DeleteNullDirectory(obj, (obj._rootWebSite + item._FilePath));
            }
            DeleteNullDirectory(obj, (obj._rootWebSite + obj._DirectoryFlash));
            DeleteNullDirectory(obj, (obj._rootWebSite + obj._DirectoryCss));
            DeleteNullDirectory(obj, (obj._rootWebSite + obj._DirectoryJs));
            DeleteNullDirectory(obj, (obj._rootWebSite + obj._DirectoryPicture));
            DeleteNullDirectory(obj, (obj._rootWebSite + obj._DirectoryBackground));
            DeleteNullDirectory(obj, (obj._rootWebSite + obj._DirectoryFonts));
            AddRecord(obj);
            if (taskException != null)
            {
                throw taskException;
            }
        }

        /// <summary>
        /// Maps an index onto a slice of the bar with integer division, capped at the slice width,
        /// e.g. (4, 15, 3 pages, index 2) gives 15*2/3 = 10 and returns 14; totalNumber must not be
        /// zero, which BeginDoWork ensures by calling only when the list is non-empty.
        /// </summary>
        public int CountProgressBar(int progressBarCurrentValue, int progressBarAddValue, int totalNumber, int currentIndex)
        {
            int progressBarCount = progressBarAddValue * currentIndex / totalNumber;
            return progressBarCurrentValue + (progressBarCount > progressBarAddValue ? progressBarAddValue : progressBarCount);
        }

        private void AddRecord(DownloadModel obj)
        {
            // hashTableLose is the same Hashtable instance as hashTable after BeginDoWork, so this
            // copies every remaining entry into the second-failure table whenever any remain.
            if (obj.Collections.hashTableLose.Count > 0)
            {
                foreach (DictionaryEntry item in obj.Collections.hashTable)
                {
                    Utility.HashTableAdd(obj.Collections.hashTableFailSecond, item.Key.ToString(), item.Value.ToString());
                }
            }
            if (obj.Collections.hashTableFailSecond.Count > 0)
            {
                var downFailFileList = Singleton.GetDownFailFile();
                // Ids start at 1 for each list on every call and are not offset by entries the
                // Singleton lists may already hold.
                int i = 1;
                foreach (DictionaryEntry dictionaryEntry in obj.Collections.hashTableFailSecond)
                {
                    downFailFileList.Add(new LoadFail
                    {
                        FailId = i,
                        FailUrl = dictionaryEntry.Key.ToString(),
                        FailPath = dictionaryEntry.Value.ToString()
                    });
                    i++;
                }
            }
            if (obj.Collections.log.Count > 0)
            {
                var getLog = Singleton.GetLog();
                int i = 1;
                foreach (Log log in obj.Collections.log)
                {
                    getLog.Add(new LogRecord
                    {
                        LogId = i,
                        LogCategoryId = (int)log.Category,
                        LogCategoryName = EnumHelper.GetEnumDescription<ErrorCategory>((int)log.Category),
                        LogMessage = log.Message

                    });
                    i++;
                }
            }
            if (obj.Collections.hashTableNoExists.Count > 0)
            {
                var getNoExistsFile = Singleton.GetNoExistsFile();
                int i = 1;
                foreach (DictionaryEntry dictionaryEntry in obj.Collections.hashTableNoExists)
                {
                    getNoExistsFile.Add(new NoExists
                    {
                        NoExistsId = i,
                        NoExistsUrl = dictionaryEntry.Key.ToString(),
                        NoExistsPath = dictionaryEntry.Value.ToString()
                    });
                    i++;
                }
            }
        }

        /// <summary>
        /// Works in passes over the whole page list: fetch and find base hrefs, create folders,
        /// rewrite links, download files, write HTML, then record what was loaded. Each pass
        /// finishes for all pages before the next starts.
        /// </summary>
        private void BeginDoWork(DownloadModel obj)
        {
            if (obj._Lists.Count > 0)
            {
                for (int j = 0; j < obj._Lists.Count; j++)
                {
                    int progressBarCount = CountProgressBar(4, 15, obj._Lists.Count, j);
                    obj.ReportMessageProgressAction(obj, "下载页面:" + obj._Lists[j]._Url, progressBarCount, ProgressAction.Message);
                    obj._Lists[j]._PageContent = HttpHelper.GetRequestContent(obj._Lists[j]._Url);
                    // Only the first base tag and the first href inside it are used.
                    var match = new Regex(RegexPattern.BaseTag, RegexOptions.IgnoreCase | RegexOptions.Singleline).Matches(obj._Lists[j]._PageContent);
                    if (match.Count > 0)
                    {
                        string baseTag = Utility.FormatString(match[0].Value);
                        var regex = new Regex(RegexPattern.BaseTagHref, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        var matchHref = regex.Matches(baseTag);
                        if (matchHref.Count > 0)
                        {
                            Uri uri = new Uri(new Uri(obj._Lists[j]._Url), matchHref[0].Value);
                            obj._Lists[j]._BaseHref = uri.ToString();
                        }
                    }
                    if (obj.RemovePreload)
                    {
                        obj._Lists[j]._PageContent = Utility.RemovePreloadCode(obj._Lists[j]._PageContent);
                    }
                }
            }
            if (obj._Lists.Count > 0)
            {
                obj.ReportMessageProgress(obj, "创建文件夹...", 19);
                this.CreateDirectory(obj);
            }
            if (obj._Lists.Count > 0)
            {
                for (int i = 0; i < obj._Lists.Count; i++)
                {
                    int progressBarCount = this.CountProgressBar(20, 10, obj._Lists.Count, i);
                    obj.ReportMessageProgressAction(obj, obj._Lists[i]._Url, progressBarCount, ProgressAction.Message);
                    // Pages without a base tag resolve their links against their own URL.
                    string baseHref = (!string.IsNullOrEmpty(obj._Lists[i]._BaseHref)) ? obj._Lists[i]._BaseHref : obj._Lists[i]._Url;
                    obj._Lists[i]._PageContent = LinkRewriter.GetHtmlBackground(obj, obj._Lists[i]._PageContent, baseHref, obj._Lists[i]._HtmlBackground);
                    obj._Lists[i]._PageContent = LinkRewriter.GetHtmlPicture(obj, obj._Lists[i]._PageContent, baseHref, obj._Lists[i]._HtmlPicture);
                    obj._Lists[i]._PageContent = LinkRewriter.GetHtmlFlash(obj, obj._Lists[i]._PageContent, baseHref, obj._Lists[i]._HtmlFlash);
                    obj._Lists[i]._PageContent = LinkRewriter.GetHtmlLink(obj, obj._Lists[i]._PageContent, baseHref, obj._Lists[i]._HtmlLink, obj._Lists[i]._PageCode);
                    obj._Lists[i]._PageContent = LinkRewriter.GetHtmlScript(obj, obj._Lists[i]._PageContent, baseHref, obj._Lists[i]._HtmlScript);
                }
            }
            // Keeps only entries whose value path is not yet a file, so files already on disk are
            // not fetched again and are left out of the later tables.
            var hashTable = new Hashtable();
            foreach (DictionaryEntry item in obj.Collections.hashTable)
            {
                if (!File.Exists(item.Value.ToString()))
                {
                    hashTable.Add(item.Key, item.Value);
                }
            }
            obj.Collections.hashTable = hashTable;
            // Both properties now point at one table, so removing a URL through hashTableLose also
            // removes it from hashTable.
            obj.Collections.hashTableLose = obj.Collections.hashTable;
            obj.Collections.DownloadNumberTotal = obj.Collections.hashTable.Count;
            var o = new List<string>();
            if (obj.Collections.hashTable.Count > 0)
            {
                o = FileDownloader.DownFiles(obj, 30, 65);
                // Each URL in the returned list is removed from the shared table by a key match on
                // the string form of the key.
                o.ForEach(delegate (string url)
                {
                    this.HashTableRemove(obj.Collections.hashTableLose, url);
                });
            }
            else
            {
                obj.ReportMessageProgress(obj, "文件下载完成", 95);
            }
            if (obj._Lists.Count > 0)
            {
                foreach (var t in obj._Lists)
                {
                    obj.ReportMessage(obj, "生成Html：" + t._Url);
                    // Every base tag is stripped from the saved page so its rewritten links are
                    // not resolved against the remote site.
                    t._PageContent = new Regex(RegexPattern.BaseTag, RegexOptions.IgnoreCase | RegexOptions.Singleline).Replace(t._PageContent, "");
                    if (Cfg.InitModel.IsChangePageEncoding)
                    {
                        var charset = Cfg.InitModel.SavePageEncodingName;
                        if (!string.IsNullOrWhiteSpace(charset))
                        {
                            t._PageContent = EncodingHelper.ReplateHtmlCharsetEncoding(t._PageContent, charset);
                        }
                    }
                    // The path is built by plain concatenation, so _rootWebSite and _FilePath must
                    // carry their own trailing separators.
                    FileHelper.CreateFile(obj._rootWebSite + t._FilePath + t._FileName, t._PageContent, true);
                }
                obj.ReportMessage(obj, "Html生成完毕");
            }
            var hasLoad = new Hashtable();
            foreach (DictionaryEntry item in obj.Collections.hashTable)
            {
                // Keys are trimmed before comparison, but entries in o are compared as returned.
                if (!o.Exists(p => {
                    return DwrUtility.ObjectExt.IsEquals(p, item.Key.ToString().Trim());
                }))
                { hasLoad.Add(item.Key, item.Value); }
            }
            obj.Collections.hashTableHasLoad = hasLoad;
        }

        private void CreateDirectory(DownloadModel obj)
        {
            foreach (PageModel page in obj._Lists)
            {
                FileHelper.CreateDirectory(obj._rootWebSite + page._FilePath);
            }
            FileHelper.CreateDirectory(obj._rootWebSite + obj._DirectoryFlash);
            FileHelper.CreateDirectory(obj._rootWebSite + obj._DirectoryCss);
            FileHelper.CreateDirectory(obj._rootWebSite + obj._DirectoryJs);
            FileHelper.CreateDirectory(obj._rootWebSite + obj._DirectoryPicture);
            FileHelper.CreateDirectory(obj._rootWebSite + obj._DirectoryBackground);
            FileHelper.CreateDirectory(obj._rootWebSite + obj._DirectoryFonts);
        }

        /// <summary>
        /// Does nothing unless the folder exists and holds no subfolders or files; a failed delete
        /// is logged as FailedDeleteFolder instead of thrown.
        /// </summary>
        private void DeleteNullDirectory(DownloadModel obj, string path)
        {
            if (!Directory.Exists(path) || Directory.GetDirectories(path).Length != 0 || Directory.GetFiles(path).Length != 0)
            {
                return;
            }
            try
            {
                Directory.Delete(path);
            }
            catch (Exception ex)
            {
                obj.Collections.log.Add(new Log
                {
                    Category = ErrorCategory.FailedDeleteFolder,
                    Message = ex.Message
                });
            }
        }

        private void HashTableRemove(Hashtable ht, string key)
        {
            // Empty tables return before taking the lock.
            if (ht.Count <= 0)
            {
                return;
            }
            lock (ht.SyncRoot)
            {
                foreach (DictionaryEntry dictionaryEntry in ht)
                {
                    if (DwrUtility.ObjectExt.IsEquals(dictionaryEntry.Key.ToString(), key))
                    {
                        // Removing inside the enumeration is only possible because the loop breaks
                        // straight after, so the enumerator is never advanced over the changed
                        // table; only the first matching key is removed.
                        ht.Remove(dictionaryEntry.Key);
                        break;
                    }
                }
            }
        }
    }
    internal class ByteOrderMark
    {
        /// <summary>
        /// Returns an encoding name from the leading byte-order-mark bytes, or null for null, empty
        /// or unmarked input.
        /// </summary>
        internal static string GetEncodingByByte(byte[] bt)
        {
            if (bt == null || bt.Length == 0)
            {
                return null;
            }
            if (bt.Length >= 3 && bt[0] == 0xEF && bt[1] == 0xBB && bt[2] == 0xBF)
            {
                return "utf-8";
            }
            if (bt.Length >= 4 && bt[0] == 0x00 && bt[1] == 0x00 && bt[2] == 0xFE && bt[3] == 0xFF)
            {
                return "utf-32";
            }
            // The four-byte checks run before the two-byte ones, because FF FE 00 00 also begins
            // with FF FE and would otherwise be named utf-16.
            if (bt.Length >= 4 && bt[0] == 0xFF && bt[1] == 0xFE && bt[2] == 0x00 && bt[3] == 0x00)
            {
                return "utf-32";
            }
            if (bt.Length >= 4 && bt[0] == 0x00 && bt[1] == 0x00 && bt[2] == 0xFF && bt[3] == 0xFE)
            {
                return "utf-32";
            }
            if (bt.Length >= 4 && bt[0] == 0xFE && bt[1] == 0xFF && bt[2] == 0x00 && bt[3] == 0x00)
            {
                return "utf-32";
            }
            if (bt.Length >= 2 && bt[0] == 0xFE && bt[1] == 0xFF)
            {
                return "utf-16";
            }
            if (bt.Length >= 2 && bt[0] == 0xFF && bt[1] == 0xFE)
            {
                return "utf-16";
            }
            return null;
        }
    }
    internal static class ResponseExtensions
    {
        public static ResponseEncoding GetResponseEncoding(this RestSharp.IRestResponse response, string defaultEncoding = null)
        {
            // Packs the three out values from ResponseEncodingHelper into one object;
            // defaultEncoding is passed through unchanged.
            ResponseEncodingHelper.GetResponseEncoding(response, out string headerEncoding, out string byteEncoding, out string contentEncoding, defaultEncoding);
            return new ResponseEncoding
            {
                HeaderEncoding = headerEncoding,
                ByteEncoding = byteEncoding,
                ContentEncoding = contentEncoding
            };
        }
        /// <summary>
        /// Prefers the encoding found from the bytes. Otherwise, with no body it returns "utf-8";
        /// with a body it decodes as UTF-8 and returns "gb2312" if the text holds the replacement
        /// character U+FFFD (produced for byte sequences invalid in UTF-8), else "utf-8".
        /// </summary>
        public static string GetResponseEncodingThenGuess(this RestSharp.IRestResponse response)
        {
            var resEncoding = response.GetResponseEncoding();
            if (resEncoding.ByteEncoding != null)
            {
                return resEncoding.ByteEncoding;
            }
            if (response.RawBytes == null || response.RawBytes.Length == 0)
            {
                return "utf-8";
            }
            // Overwrites response.Content with the UTF-8 decoding as a side effect.
            response.Content = Encoding.UTF8.GetString(response.RawBytes);
            if (response.Content.Contains("�"))
            {
                return "gb2312";
            }
            return "utf-8";
        }
    }

    public class ResponseEncoding
    {
        public string HeaderEncoding { get; set; }
        public string ByteEncoding { get; set; }
        public string ContentEncoding { get; set; }
    }

    public class ToolTipHelper
    {
        public ToolTip Tooltip = new ToolTip();
        /// <summary>
        /// Returns a fresh helper on each access, so every tooltip shown through it has its own
        /// ToolTip.
        /// </summary>
        public static ToolTipHelper Object
        {
            get
            {
                return new ToolTipHelper();
            }
        }

        public void Show(object obj, string msg)
        {
            // The argument must be a Control, otherwise the cast throws InvalidCastException. Each
            // call adds a MouseLeave handler to it, which removes itself when the mouse leaves.
            var tb = (Control)obj;
            tb.MouseLeave += tb_MouseLeave;
            // The point is in the parent's coordinates: the control's left edge, 2 pixels below
            // its bottom.
            var point = new System.Drawing.Point()
            {
                X = tb.Bounds.Left,
                Y = tb.Bounds.Top + tb.Height + 2
            };
            Tooltip.Show(msg, tb.Parent, point);
        }
        /// <summary>
        /// Hides the tooltip for the control that raised the event and detaches itself, so a Show
        /// call leaves one handler for one leave.
        /// </summary>
        private void tb_MouseLeave(object sender, EventArgs e)
        {
            Tooltip.Hide((IWin32Window)sender);
            ((Control)sender).MouseLeave -= tb_MouseLeave;
        }
    }
}

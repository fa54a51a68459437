using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace Tool.Form
{
    /// <summary>
    /// Downloads the files of a download's table.
    /// </summary>
    public class FileDownloader
    {
        /// <summary>
        /// Downloads every file of obj.Collections.hashTable (address to local path), all at once,
        /// and tries each one that failed once more (hashTableFailFirst). A file whose server
        /// answers 404 is a dead link (hashTableNoExists) and is not tried again. Returns the
        /// addresses that need no further try: arrived, or dead.
        /// </summary>
        public static List<string> DownFiles(DownloadModel obj, int progressStart, int progressWidth)
        {
            var ended = new List<string>();
            DownRound(obj, obj.Collections.hashTable, ended, progressStart, progressWidth, true);
            DownRound(obj, obj.Collections.hashTableFailFirst, ended, progressStart, progressWidth, false);
            obj.ReportMessageProgress(obj, "文件下载完成", progressStart + progressWidth);
            return ended;
        }

        /// <summary>
        /// Starts every download through DownLoadFile and waits until each request has ended.
        /// </summary>
        private static void DownRound(DownloadModel obj, Hashtable files, List<string> ended, int progressStart, int progressWidth, bool first)
        {
            using (var pending = new CountdownEvent(1))
            {
                foreach (DictionaryEntry item in files)
                {
                    var state = new DownFileState
                    {
                        ReportMessageProgress = obj.ReportMessageProgress,
                        Url = item.Key.ToString(),
                        Path = item.Value.ToString(),
                        ProgressBarCurrentValue = progressStart,
                        ProgressBarAddValue = progressWidth,
                        TotalNumber = files.Count,
                        obj = obj
                    };
                    var down = new DownLoadFileHandler(new DownLoadFile().BeginRequest);
                    pending.AddCount();
                    down.BeginInvoke(state.Url, state.Path, obj._Timeout, obj.UserAgent, result =>
                    {
                        try
                        {
                            Ended((DownFileState)result.AsyncState, down.EndInvoke(result), ended, first);
                        }
                        finally
                        {
                            pending.Signal();
                        }
                    }, state);
                }
                pending.Signal();
                pending.Wait();
            }
        }

        private static void Ended(DownFileState state, bool arrived, List<string> ended, bool first)
        {
            var collections = state.obj.Collections;
            var dead = !arrived && IsDeadLink(state.Url, state.obj._Timeout);
            int number;
            lock (ended)
            {
                if (dead)
                {
                    Utility.IsNotContainsListAdd(collections.hashTableNoExists, state.Url, state.Path);
                }
                else if (!arrived && first)
                {
                    Utility.IsNotContainsListAdd(collections.hashTableFailFirst, state.Url, state.Path);
                }
                if (arrived || dead)
                {
                    ended.Add(state.Url);
                }
                number = first ? ++collections.DownloadNumberFirst : ++collections.DownloadNumberSecond;
            }
            var progress = new DownloadProcess().CountProgressBar(state.ProgressBarCurrentValue, state.ProgressBarAddValue, state.TotalNumber, number);
            state.ReportMessageProgress(state.obj, (arrived ? "下载成功：" : "下载失败：") + state.Url, progress);
        }

        private static bool IsDeadLink(string url, int timeout)
        {
            try
            {
                var request = new BaseRequest().GetRequest(Utility.UrlDeleteInvalid(url));
                request.Timeout = timeout;
                request.GetResponse().Close();
                return false;
            }
            catch (Exception ex)
            {
                using (var response = (ex as WebException)?.Response as HttpWebResponse)
                {
                    return response?.StatusCode == HttpStatusCode.NotFound;
                }
            }
        }
    }
}

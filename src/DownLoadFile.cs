/*
 * Downloads one URL to a local file while the caller waits. BeginRequest starts a worker thread
 * that runs ProcessHttpWithAsyn with an HttpOption, then blocks on the shared AutoResetEvent until
 * the worker signals it. The worker fetches the response and unpacks gzip or deflate bodies. It
 * buffers the whole body in memory and then replaces the target file. Any exception, or a non-OK
 * status after the retries, leaves the target file deleted. BeginRequest reports success only by
 * whether that file exists afterwards.
 */
using System;
using System.IO.Compression;
using System.Net;
using System.Threading;
using System.IO;

namespace Tool.Form
{
    public class DownLoadFile : BaseRequest
    {

        /// <summary>
        /// 事件对象
        /// </summary>
        private AutoResetEvent _autoResetEvent;

        /// <summary>
        /// 开始请求 发送异步Http请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="path"></param>
        /// <param name="millisecond"></param>
        /// <param name="userAgent"></param>
        /// <returns></returns>
        public bool BeginRequest(string url, string path, int millisecond, string userAgent)
        {
            // A new unsignalled event is made for each call. It lives in a field that the worker
            // also uses, so overlapping calls on one instance would replace each other's event.
            _autoResetEvent = new AutoResetEvent(false);
            var thread = new Thread(ProcessHttpWithAsyn);
            thread.Start(new HttpOption { Url = url, Path = path, TimeOut = millisecond, LoadNumber = 0, UserAgent = userAgent });//参数通过Start参数传参
            // WaitOne with no argument waits without limit until ProcessHttpWithAsyn calls Set, so
            // the file check below runs after the worker has written or deleted the file.
            _autoResetEvent.WaitOne();//要加上这句就会阻止线程执行
            // The result is true only if the file exists now; the worker deletes it on exceptions
            // and on non-OK statuses.
            return File.Exists(path);

        }

        /// <summary>
        /// This runs on the worker thread, so sender must be the HttpOption passed to Thread.Start.
        /// LoadNumber counts the failed attempts so far.
        /// </summary>
        private void ProcessHttpWithAsyn(object sender)
        {
            HttpOption ho = (HttpOption)sender;
            Stream responseStream = null;
            HttpWebRequest webRequest = null;
            HttpWebResponse response = null;
            try
            {
                webRequest = GetRequest(Utility.UrlDeleteInvalid(ho.Url));
                webRequest.CookieContainer = new CookieContainer();
                webRequest.Headers.Add("Accept-Language", "zh-CN");
                if (!string.IsNullOrEmpty(ho.UserAgent))
                {
                    webRequest.UserAgent = ho.UserAgent;
                }
                // The same millisecond value limits both the wait for the response and each read
                // of the body.
                webRequest.Timeout = ho.TimeOut;
                webRequest.ReadWriteTimeout = ho.TimeOut;
                response = (HttpWebResponse)webRequest.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    responseStream = response.GetResponseStream();
                    if (responseStream != null)
                    {
                        {
                            // The body is read fully into memory in 100 KB chunks before the
                            // target file is touched, so the file is rewritten only once the
                            // complete body is in hand.
                            MemoryStream ms = new MemoryStream();
                            byte[] buffer = new byte[1024 * 100]; //每次取100千字节大小
                            int readCount;

                            // ContentEncoding picks the decompressor; any other value, including
                            // an empty one, copies the raw bytes unchanged.
                            string encoding = response.ContentEncoding.ToLower();
                            switch (encoding)
                            {
                                case "gzip":
                                    using (GZipStream deflateStream = new GZipStream(responseStream, CompressionMode.Decompress))
                                    {
                                        while ((readCount = deflateStream.Read(buffer, 0, buffer.Length)) > 0)
                                        {
                                            ms.Write(buffer, 0, readCount);//获取所有能获取到的流转到内存中
                                        }
                                    }
                                    break;
                                case "deflate":
                                    using (DeflateStream deflateStream = new DeflateStream(responseStream, CompressionMode.Decompress))
                                    {
                                        while ((readCount = deflateStream.Read(buffer, 0, buffer.Length)) > 0)
                                        {
                                            ms.Write(buffer, 0, readCount);//获取所有能获取到的流转到内存中
                                        }
                                    }
                                    break;
                                default:
                                    while ((readCount = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                                    {
                                        ms.Write(buffer, 0, readCount);//获取所有能获取到的流转到内存中
                                    }
                                    break;
                            }
                            // The old file is deleted first, and FileMode.Create then writes the
                            // buffered body from the start.
                            FileHelper.DeleteFile(ho.Path);
                            using (FileStream fs = new FileStream(ho.Path, FileMode.Create))
                            {
                                ms.WriteTo(fs);//流写入文件
                            }
                        }
                    }
                }
                else
                {
                    FileHelper.DeleteFile(ho.Path);
                    // On a non-OK status, LoadNumber goes from 0 to 1 and then 2, with a recursive
                    // retry each time; on the third failure it reaches 3 and stops, so at most
                    // three requests are made.
                    ho.LoadNumber++;
                    if (ho.LoadNumber < 3)
                    {
                        ProcessHttpWithAsyn(sender);
                    }
                }
            }
            catch
            {
                // Any exception, whether from the network, a timeout, decompression or file
                // output, removes the target file, so BeginRequest returns false.
                FileHelper.DeleteFile(ho.Path);
            }
            finally
            {
                // Cleanup runs on every path: it closes the stream and the response and aborts the
                // request.
                if (responseStream != null)
                {
                    responseStream.Close();
                    responseStream.Dispose();
                }
                if (response != null)
                {
                    response.Close();
                }
                if (webRequest != null)
                {
                    webRequest.Abort();
                }
            }
            // This wakes the thread blocked in BeginRequest once cleanup has finished.
            _autoResetEvent.Set();
        }
    }
}

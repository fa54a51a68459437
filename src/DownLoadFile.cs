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
            _autoResetEvent = new AutoResetEvent(false);
            var t1 = new Thread(ProcessHttpWithAsyn);
            t1.Start(new HttpOption { Url = url, Path = path, TimeOut = millisecond, LoadNumber = 0, UserAgent = userAgent });//参数通过Start参数传参
            _autoResetEvent.WaitOne();//要加上这句就会阻止线程执行
            return File.Exists(path);

        }

        private void ProcessHttpWithAsyn(object sender)
        {
            HttpOption ho = (HttpOption)sender;
            Stream responseStream = null;
            HttpWebRequest webRequest1 = null;
            HttpWebResponse response = null;
            try
            {
                webRequest1 = GetRequest(Utility.UrlDeleteInvalid(ho.Url));
                webRequest1.CookieContainer = new CookieContainer();
                webRequest1.Headers.Add("Accept-Language", "zh-CN");
                if (!string.IsNullOrEmpty(ho.UserAgent))
                {
                    webRequest1.UserAgent = ho.UserAgent;
                }
                webRequest1.Timeout = ho.TimeOut;
                webRequest1.ReadWriteTimeout = ho.TimeOut;
                response = (HttpWebResponse)webRequest1.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    responseStream = response.GetResponseStream();
                    if (responseStream != null)
                    {
                        {
                            MemoryStream ms = new MemoryStream();
                            byte[] buffer = new byte[1024 * 100]; //每次取100千字节大小
                            int readCount;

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
                    ho.LoadNumber++;
                    if (ho.LoadNumber < 3)
                    {
                        ProcessHttpWithAsyn(sender);
                    }
                }
            }
            catch
            {
                FileHelper.DeleteFile(ho.Path);
            }
            finally
            {
                if (responseStream != null)
                {
                    responseStream.Close();
                    responseStream.Dispose();
                }
                if (response != null)
                {
                    response.Close();
                }
                if (webRequest1 != null)
                {
                    webRequest1.Abort();
                }
            }
            _autoResetEvent.Set();
        }
    }
}

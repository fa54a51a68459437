// Stand-in for the maker's update server: it answers the program's update check on 127.0.0.1
// and serves the file of the newer version.
// Run: mono UpdateServer.exe <port> <latest version> <file>
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using DwrUtility;
using Newtonsoft.Json;

namespace UpdateServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: UpdateServer.exe <port> <latest version> <file>");
                Environment.Exit(2);
            }
            Start(int.Parse(args[0]), new Version(args[1]), args[2]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Serves until the listener is closed. POST api/version/check with the form field token
        /// (the program's request as JSON, in Base64) answers whether the latest version is newer
        /// than the token's Vs; files/name serves the file.
        /// </summary>
        public static HttpListener Start(int port, Version latest, string file)
        {
            var root = "http://127.0.0.1:" + port + "/";
            var name = Path.GetFileName(file);
            var listener = new HttpListener();
            listener.Prefixes.Add(root);
            listener.Start();
            Console.WriteLine("update server on " + root + ": latest " + latest + ", offering " + name);
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    var request = context.Request;
                    var body = new byte[0];
                    if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/api/version/check")
                    {
                        var form = new StreamReader(request.InputStream).ReadToEnd();
                        var token = WebUtility.UrlDecode(form.Substring(form.IndexOf("token=", StringComparison.Ordinal) + "token=".Length).Split('&')[0]);
                        var asked = JsonConvert.DeserializeAnonymousType(Encoding.UTF8.GetString(Convert.FromBase64String(token)), new { Vs = "" });
                        body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new
                        {
                            HasNewVersion = new Version(asked.Vs) < latest,
                            LinkTitle = "有新版本了：v" + latest,
                            OpenUrl = root,
                            FileName = name,
                            FileMd5Value = file.ToFileMd5(),
                            DownFileUrl = root + "files/" + Uri.EscapeDataString(name)
                        }));
                        context.Response.ContentType = "application/json";
                        Console.WriteLine("check from version " + asked.Vs);
                    }
                    else if (request.Url.AbsolutePath == "/files/" + name)
                    {
                        body = File.ReadAllBytes(file);
                        Console.WriteLine("sent " + name);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}

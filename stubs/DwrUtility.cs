// Stand-in for DwrUtility, the maker's helper library, which no registry serves.
// Only the members that the program calls, written from their callers.
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using RestSharp;

namespace DwrUtility
{
    public static class ObjectExt
    {
        /// <summary>
        /// Compares two texts (file names, encoding names, MD5 values) without regard to case.
        /// </summary>
        public static bool IsEquals(this string value, string other)
        {
            return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The MD5 of a file's bytes, as lowercase hex.
        /// </summary>
        public static string ToFileMd5(this string path)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(path))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
            }
        }

        public static string TrimEndSlash(this string path)
        {
            return path.TrimEnd('/', '\\');
        }

        public static bool HasRow(this byte[] bytes)
        {
            return bytes != null && bytes.Length > 0;
        }

        public static bool IsWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static string AddEndSlash(this string path, char slash)
        {
            return path.EndsWith(slash.ToString()) ? path : path + slash;
        }

        /// <summary>
        /// Creates the folder when it is missing and returns its path.
        /// </summary>
        public static string CreateDir(this string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }
    }

    public static class DirectoryHelper
    {
        /// <summary>
        /// Asks the shell to show the folder with the file selected.
        /// </summary>
        public static void OpenDirSelectFile(string path)
        {
            Process.Start("explorer.exe", "/select,\"" + path + "\"");
        }
    }
}

namespace DwrUtility.Https
{
    public static class HttpRequestHelper
    {
        /// <summary>
        /// GETs the address; the response tells whether it succeeded.
        /// </summary>
        public static IRestResponse GetData(string url)
        {
            return new RestClient(url).Execute(new RestRequest(Method.GET));
        }
    }
}

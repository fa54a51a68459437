using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DwrUtility.Https;

namespace Tool.Form
{
    public class EncodingHelper
    {
        /// <summary>
        /// The page's encoding: its byte-order mark, else its own meta charset, else the charset of
        /// the Content-Type header, else a guess. Cfg.InitModel's DefaultEncoding (null before a
        /// download) when the page can't be read.
        /// </summary>
        public static Encoding GetEncoding(string url)
        {
            var response = HttpRequestHelper.GetData(url);
            if (!response.IsSuccessful)
            {
                return Cfg.InitModel?.DefaultEncoding;
            }
            var found = response.GetResponseEncoding();
            var name = new[] { found.ByteEncoding, found.ContentEncoding, found.HeaderEncoding }.FirstOrDefault(n => Utility.TryToConvertEncoding(ref n))
                ?? response.GetResponseEncodingThenGuess();
            return Encoding.GetEncoding(name);
        }

        /// <summary>
        /// The page with the charset it declares (either meta form) replaced by charset.
        /// </summary>
        public static string ReplateHtmlCharsetEncoding(string html, string charset)
        {
            return Regex.Replace(html, RegexPattern.MetaCharset, charset, RegexOptions.IgnoreCase);
        }
    }
}

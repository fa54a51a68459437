using System.Text;
using System.Text.RegularExpressions;
using RestSharp;

namespace Tool.Form
{
    public class ResponseEncodingHelper
    {
        /// <summary>
        /// The encodings that a response names: the charset of its Content-Type header (else
        /// defaultEncoding), its byte-order mark, and the charset its page declares; null where
        /// there is none.
        /// </summary>
        public static void GetResponseEncoding(IRestResponse response, out string headerEncoding, out string byteEncoding, out string contentEncoding, string defaultEncoding)
        {
            var header = Regex.Match(response.ContentType ?? "", @"(?<=charset\s*=\s*[""']?)[^""'\s;]+", RegexOptions.IgnoreCase);
            headerEncoding = header.Success ? header.Value : defaultEncoding;
            byteEncoding = ByteOrderMark.GetEncodingByByte(response.RawBytes);
            var meta = Regex.Match(Encoding.ASCII.GetString(response.RawBytes ?? new byte[0]), RegexPattern.MetaCharset, RegexOptions.IgnoreCase);
            contentEncoding = meta.Success ? meta.Value : null;
        }
    }
}

using System.Net;

namespace Tool.Form
{
    /// <summary>
    /// Makes the requests of the file downloads.
    /// </summary>
    public class BaseRequest
    {
        public HttpWebRequest GetRequest(string url)
        {
            return (HttpWebRequest)WebRequest.Create(url);
        }
    }
}

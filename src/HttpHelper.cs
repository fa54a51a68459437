using System;
using System.Text;
using Newtonsoft.Json;
using RestSharp;

namespace Tool.Form
{
    public class HttpHelper
    {
        /// <summary>
        /// The page's text, requested with the running download's user agent and cookie and read
        /// in encoding (its DefaultEncoding when none is given); empty when it can't be had.
        /// </summary>
        public static string GetRequestContent(string url, Encoding encoding = null)
        {
            var model = Cfg.InitModel;
            var request = new RestRequest(Method.GET);
            // The cookie as the Cookie box holds it: a=1; b=2
            foreach (var cookie in (model.Cooike ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var pair = cookie.Split(new[] { '=' }, 2);
                request.AddCookie(pair[0].Trim(), pair.Length > 1 ? pair[1].Trim() : "");
            }
            var response = new RestClient(url) { UserAgent = model.UserAgent }.Execute(request);
            return response.IsSuccessful ? (encoding ?? model.DefaultEncoding).GetString(response.RawBytes ?? new byte[0]) : "";
        }

        /// <summary>
        /// Asks one update server whether there is a newer version; null when it doesn't answer or
        /// answers nothing usable.
        /// </summary>
        public static NewVersionResponse PostCheckNewVersion(string url, string token)
        {
            var request = new RestRequest(Method.POST).AddParameter("token", token);
            var response = new RestClient(url) { Timeout = 10000 }.Execute(request);
            if (!response.IsSuccessful)
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<NewVersionResponse>(response.Content);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}

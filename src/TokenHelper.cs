using System;
using System.Text;
using Newtonsoft.Json;

namespace Tool.Form
{
    public class TokenHelper
    {
        /// <summary>
        /// The token of the update check: the request as JSON, in Base64.
        /// </summary>
        public static string GetToken(NewVersionRequest model)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(model)));
        }
    }
}

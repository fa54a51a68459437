using System;
using System.Security.Cryptography;
using System.Text;

namespace Tool.Form
{
    public class Device
    {
        /// <summary>
        /// This machine's id: the MD5 of its name, the same at every start.
        /// </summary>
        public static string GetId()
        {
            using (var md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).Replace("-", "");
            }
        }
    }
}

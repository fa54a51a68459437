using System.Collections;
using System.Linq;

namespace Tool.Form
{
    public class CheckHelper
    {
        /// <summary>
        /// The characters that a Windows file name can't hold.
        /// </summary>
        private static readonly char[] InvalidChars = "\"<>|:*?\\/".Concat(Enumerable.Range(0, 32).Select(i => (char)i)).ToArray();

        public static bool IsContainsKey(Hashtable table, string key)
        {
            return table.ContainsKey(key);
        }

        /// <summary>
        /// True when the name holds none of those characters.
        /// </summary>
        public static bool IsValidFileNameChars(string name)
        {
            return name.IndexOfAny(InvalidChars) < 0;
        }
    }
}

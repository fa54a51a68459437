/*
 * Holds a Cookies string, which is null until set.
 */
namespace Tool.Form
{
    public class MemoryCache
    {
        /// <summary>
        /// 自动拉取Cookies
        /// </summary>
        public string Cookies { get; set; }
    }
}

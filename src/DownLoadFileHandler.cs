/*
 * Delegate for a download call taking a URL, path, millisecond value and user agent, returning
 * bool.
 */
namespace Tool.Form
{
    public delegate bool DownLoadFileHandler(string url, string path, int millisecond, string userAgent);
}

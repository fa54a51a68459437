namespace Tool.Form
{
    /// <summary>
    /// Patterns of the references in a page and in its stylesheets; the group "url" holds the
    /// address.
    /// </summary>
    public class RegexPattern
    {
        public const string BaseTag = @"<base\b[^>]*>";

        /// <summary>
        /// The href of a base tag that Utility.FormatString has normalised.
        /// </summary>
        public const string BaseTagHref = @"(?<=\shref="")[^""]*(?="")";

        public const string Picture = @"<img\b[^>]*?\ssrc\s*=\s*[""']?(?<url>[^""'\s>]+)";

        public const string Script = @"<script\b[^>]*?\ssrc\s*=\s*[""']?(?<url>[^""'\s>]+)";

        public const string Link = @"<link\b(?=[^>]*\srel\s*=\s*[""']?stylesheet[""'\s/>])[^>]*?\shref\s*=\s*[""']?(?<url>[^""'\s>]+)";

        public const string Flash = @"<embed\b[^>]*?\ssrc\s*=\s*[""']?(?<url>[^""'\s>]+)"
            + @"|<object\b[^>]*?\sdata\s*=\s*[""']?(?<url>[^""'\s>]+)"
            + @"|<param\b(?=[^>]*\sname\s*=\s*[""']?movie[""'\s/>])[^>]*?\svalue\s*=\s*[""']?(?<url>[^""'\s>]+)";

        public const string Background = @"<\w[^>]*?\sbackground\s*=\s*[""']?(?<url>[^""'\s>]+)";

        /// <summary>
        /// Inline styles and style blocks; "url" holds the style text.
        /// </summary>
        public const string Style = @"\sstyle\s*=\s*(?:""(?<url>[^""]*)""|'(?<url>[^']*)')|<style\b[^>]*>(?<url>.*?)</style>";

        public const string CssUrl = @"url\(\s*[""']?(?<url>[^""')]*?)[""']?\s*\)";

        /// <summary>
        /// The charset that a page declares, in either meta form.
        /// </summary>
        public const string MetaCharset = @"(?<=<meta\b[^>]*?\bcharset\s*=\s*[""']?)[^""'\s;/>]+";
    }
}

/*
 * File extensions as enum names, numbered 0 to 9 in declaration order.
 */
namespace Tool.Form
{
    public enum FileType
    {
        js = 0,
        css = 1,
        gif = 2,
        swf = 3,
        woff = 4,
        woff2 = 5,
        eot = 6,
        ttf = 7,
        svg = 8,
        jpg = 9
    }
}

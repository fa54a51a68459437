/*
 * HTML versions, each member's value equal to its version number.
 */
namespace Tool.Form
{
    public enum HtmlVersion
    {
        Html4 = 4,
        Html5 = 5
    }
}

/*
 * Two actions, with Begin being the default value 0.
 */
namespace Tool.Form
{
    public enum RedownAction
    {
        Begin = 0,
        Message = 1
    }
}

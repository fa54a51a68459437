/*
 * Progress actions numbered 1 to 5, so default(ProgressAction), which is 0, is not a named member.
 */
namespace Tool.Form
{
    public enum ProgressAction
    {
        Begin = 1,
        Error = 2,
        Message = 3,
        MessageOnly = 4,
        Finished = 5
    }
}

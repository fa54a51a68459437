namespace Tool.Form
{
    public enum Anm
    {
        /// <summary>
        /// Begin is zero, so an unset value reads as Begin.
        /// </summary>
        Begin = 0,
        Message = 1
    }
}

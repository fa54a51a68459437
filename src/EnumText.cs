namespace Tool.Form
{
    /// <summary>
    /// 用获取枚举类型是获取值还是描述
    /// </summary>
    public enum EnumText
    {
        /// <summary>
        /// 名称
        /// </summary>
        Name = 0,

        /// <summary>
        /// 描述
        /// </summary>
        Description = 1
    }
}

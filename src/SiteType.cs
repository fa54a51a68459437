namespace Tool.Form
{
    /// <summary>
    /// 模拟平台
    /// </summary>
    public enum SiteType
    {
        /// <summary>
        /// 计算机
        /// </summary>
        Computer = 0,
        /// <summary>
        /// 移动设备
        /// </summary>
        Mobile = 1
    }
}

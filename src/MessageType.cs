namespace Tool.Form
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// 删除文件夹失败
        /// </summary>
        DeleteError = 0,

        /// <summary>
        /// 开始
        /// </summary>
        Begin = 1,

        /// <summary>
        /// 与UI交互开始
        /// </summary>
        UiStart = 2,

        /// <summary>
        /// 保存文件结束
        /// </summary>
        UiEnd = 3,

        /// <summary>
        /// 错误
        /// </summary>
        Error = 4,

        /// <summary>
        /// 与UI交互结束、出错
        /// </summary>
        UiEndError = 5,

        /// <summary>
        /// 消息
        /// </summary>
        Message = 6
    }
}

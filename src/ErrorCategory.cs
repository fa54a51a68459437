using System.ComponentModel;

namespace Tool.Form
{
    /// <summary>
    /// 错误枚举
    /// </summary>
    public enum ErrorCategory
    {
        /// <summary>
        /// 标签错误
        /// </summary>
        [Description("标签错误")]
        NoUrlTag = 1,

        /// <summary>
        /// 写入失败
        /// </summary>
        [Description("写入失败")]
        CreateFileFail = 2,

        /// <summary>
        /// 转URI失败
        /// </summary>
        [Description("转URI失败")]
        ConvertURIFail = 3,

        /// <summary>
        /// 进度报告出错
        /// </summary>
        [Description("进度报告出错")]
        ReportProgressFail = 4,

        /// <summary>
        /// 无法获取编码、使用默认编码
        /// </summary>
        [Description("无法获取编码、使用默认编码")]
        EncodingFail = 5,

        /// <summary>
        /// 删除文件夹失败
        /// </summary>
        [Description("删除文件夹失败")]
        FailedDeleteFolder = 6
    }
}

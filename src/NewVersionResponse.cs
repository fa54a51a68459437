namespace Tool.Form
{
    /// <summary>
    /// The update server's answer.
    /// </summary>
    public class NewVersionResponse
    {
        public bool HasNewVersion { get; set; }

        public string LinkTitle { get; set; }

        public string OpenUrl { get; set; }

        public string FileName { get; set; }

        public string FileMd5Value { get; set; }

        public string DownFileUrl { get; set; }
    }
}

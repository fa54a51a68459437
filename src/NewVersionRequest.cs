namespace Tool.Form
{
    /// <summary>
    /// What the update check tells the update server: the version that runs, and on which machine.
    /// </summary>
    public class NewVersionRequest
    {
        public string Vs { get; set; }

        public string DeviceId { get; set; }
    }
}

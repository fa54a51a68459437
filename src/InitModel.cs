using System;
using System.Text;

namespace Tool.Form
{
    /// <summary>
    /// Settings of the running download (Cfg.InitModel).
    /// </summary>
    public class InitModel
    {
        public string Cooike { get; set; }

        public string UserAgent { get; set; }

        public DateTime DownloadDatetime { get; set; }

        public bool UserUtf8Bom { get; set; }

        public Encoding DefaultEncoding { get; set; }

        public Encoding SaveEncoding { get; set; }

        public bool IsChangePageEncoding { get; set; }

        public string SavePageEncodingName { get; set; }
    }
}

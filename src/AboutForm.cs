using System.Drawing;
using System.Windows.Forms;

namespace Tool.Form
{
    /// <summary>
    /// 关于软件: the program's title and version.
    /// </summary>
    public class AboutForm : System.Windows.Forms.Form
    {
        public AboutForm()
        {
            // AppText.Title is a format string given only Cfg.Version, so any placeholder beyond
            // {0} in it makes string.Format throw.
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Text = string.Format(AppText.Title, Cfg.Version) + "\r\n\r\n版本：" + Cfg.Version,
                TextAlign = ContentAlignment.MiddleCenter
            });
            ClientSize = new Size(320, 120);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "关于软件";
        }
    }
}

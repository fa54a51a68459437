/*
 * Hosts a Step1 control in the main panel, resizes and recenters the window around it when it
 * loads, and checks for a new version in the background. The version check tries each update
 * server in turn; the first response reaches the UI thread through ReportProgress, which shows a
 * link and may fetch a file into the program folder on a thread of its own. Menu items open
 * skinned modal dialogs that close on Escape, and closing the main window ends the process.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DwrUtility;
using DwrUtility.Https;
using Sunisoft.IrisSkin;

namespace Tool.Form
{
    /// <summary>
    /// 软件Step处理
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// WorkerReportsProgress must stay true: the version result reaches the UI only through
        /// ReportProgress, which throws without it.
        /// </summary>
        private readonly BackgroundWorker bgw = new BackgroundWorker { WorkerReportsProgress = true };

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            Text = string.Format(AppText.Title, Cfg.Version);
            panel1.Controls.Clear();
            // The Load handler is attached before the control is added, so step1_Load can fit the
            // window to the control when it loads.
            var step1 = new Step1(SiteType.Computer);
            step1.Load += step1_Load;
            panel1.Controls.Add(step1);
            menuStrip.Visible = true;
            bgw.ProgressChanged += Bgw_ProgressChanged;
            bgw.DoWork += Bgw_DoWork;
            // Both handlers are attached before the worker starts, so no progress report is
            // missed.
            bgw.RunWorkerAsync();
            tsiSiteDownload.Click += (s, e1) => { System.Diagnostics.Process.Start(string.Format(AppText.SiteDownloadUrl, Cfg.Version)); };
            tsiHome.Click += (s, e1) => { System.Diagnostics.Process.Start(string.Format(AppText.HomeUrl, Cfg.Version)); };
        }

        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // One token is built and sent to every server.
                var token = TokenHelper.GetToken(new NewVersionRequest {
                    Vs = Cfg.Version,
                    DeviceId = Device.GetId()
                });
                // Servers are tried in order; the first non-null response is reported and the rest
                // are skipped. If every server returns null, or any call throws, nothing is
                // reported and the link stays hidden.
                foreach (string v in Cfg.UpdateServers())
                {
                    var res = HttpHelper.PostCheckNewVersion(string.Format(AppText.VersionCheckUrl, v), token);
                    if (res != null)
                    {
                        bgw.ReportProgress(100, res);
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void Bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is the response handed to ReportProgress in Bgw_DoWork; this handler runs
            // on the UI thread.
            var res = (NewVersionResponse)e.UserState;
            if (res.HasNewVersion)
            {
                llNewVersion.Visible = true;
                llNewVersion.Text = res.LinkTitle;
                llNewVersion.Click += (s, e1) => { System.Diagnostics.Process.Start(res.OpenUrl); };
                var baseDir = AppDomain.CurrentDomain.BaseDirectory.TrimEndSlash();
                // FileName comes from the server, so the path is checked by IsInsideFolder before
                // anything is written.
                var filePath = baseDir + "\\" + res.FileName;
                // The file is fetched on a thread of its own, so the window does not wait for it.
                new System.Threading.Thread(() =>
                {
                    try
                    {
                        // The file is downloaded only when its path stays inside the program
                        // folder and the file is missing or its MD5 differs from the server's
                        // value; a matching file is kept.
                        if (IsInsideFolder(baseDir, filePath) && (!File.Exists(filePath) || !DwrUtility.ObjectExt.ToFileMd5(filePath).IsEquals(res.FileMd5Value)))
                        {
                            var response = HttpRequestHelper.GetData(res.DownFileUrl);
                            // Only a successful response with a non-empty body overwrites the
                            // file.
                            if (response != null && response.IsSuccessful && response.RawBytes.HasRow()) File.WriteAllBytes(filePath, response.RawBytes);
                        }
                    }
                    catch (Exception)
                    {
                        // A folder that can't be written keeps no file; the link still opens the page.
                    }
                }) { IsBackground = true }.Start();
            }
            else llNewVersion.Visible = false;
        }

        /// <summary>
        /// Both paths are made absolute, so ".." segments are resolved first: folder C:\App with
        /// path C:\App\..\x.exe gives C:\x.exe, which fails. The trailing backslash keeps C:\AppX\f
        /// out, the length test rejects the folder itself, case is ignored, and any path error
        /// gives false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                var root = Path.GetFullPath(folder + "\\");
                var full = Path.GetFullPath(path);
                return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// step1窗体加载事件
        /// </summary>
        private void step1_Load(object sender, EventArgs e)
        {
            var step1 = (Step1)sender;
            int width = Width;
            int height = Height;
            // The 7 and 80 pixels leave room for the border, title bar and menu. The window then
            // moves by half the size change: growing from 680 to 760 wide shifts X left by 40,
            // shrinking by 73 shifts it right by 36, since integer division truncates.
            Width = step1.Width + 7;
            Height = step1.Height + 80;
            var point = Location;
            Location = new Point(point.X - (Width - width) / 2, point.Y - (Height - height) / 2);
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void Main_Window_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose(true);
            // Exit ends the whole process, including the worker and any download thread.
            Environment.Exit(0);
        }

        private void tsiConfig_Click(object sender, EventArgs e)
        {
            var config = new ConfigForm();
            var skinEngine = new SkinEngine(config) { SkinFile = "MSN.ssk", TitleFont = new Font("微软雅黑", 10F) };
            config.MdiParent = ParentForm;
            config.KeyDown += form_KeyDown;
            // ShowDialog blocks until the dialog closes; it is disposed right after.
            config.ShowDialog(this);
            config.Dispose();
        }

        private void tsiAbout_Click(object sender, EventArgs e)
        {
            var about = new AboutForm();
            var skinEngine = new SkinEngine(about) { SkinFile = "MSN.ssk", TitleFont = new Font("微软雅黑", 10F) };
            about.MdiParent = ParentForm;
            about.KeyDown += form_KeyDown;
            about.ShowDialog(this);
            about.Dispose();
        }

        private void tsiReport_Click(object sender, EventArgs e)
        {
            var report = new ReportForm();
            var skinEngine = new SkinEngine(report) { SkinFile = "MSN.ssk", TitleFont = new Font("微软雅黑", 10F) };
            report.MdiParent = ParentForm;
            report.KeyDown += form_KeyDown;
            report.ShowDialog(this);
            report.Dispose();
        }

        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            // sender is whichever dialog subscribed, so one handler serves all four dialogs.
            if (e.KeyCode == Keys.Escape) ((System.Windows.Forms.Form)sender).Close();
        }

        private void tsiHistory_Click(object sender, EventArgs e)
        {
            var history = new HistoryForm();
            var skinEngine = new SkinEngine(history) { SkinFile = "MSN.ssk", TitleFont = new Font("微软雅黑", 10F) };
            history.MdiParent = ParentForm;
            history.KeyDown += form_KeyDown;
            history.ShowDialog(this);
            history.Dispose();
        }

        private void Main_Window_MouseEnter(object sender, EventArgs e)
        {
            // Moving the mouse over the window brings it to the front.
            Activate();
        }
    }
}

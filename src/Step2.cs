/*
 * Second wizard step: it collects the download settings, runs the download on the BackgroundWorker
 * and shows progress on the UI thread. GetModel snapshots the URL list, the config and the form
 * fields into a DownloadModel whose callbacks point back at this control. ReportMessage and
 * ReportMessageProgress both funnel into ReportMessageProgressAction, which goes through
 * bgw.ReportProgress so that bgw_ProgressChanged updates controls. The static RunModel and the Tag
 * values on _timer and bt_open carry state from the download click to the completion handler. The
 * completion handler opens the saved output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using DwrUtility;

namespace Tool.Form
{
    public partial class Step2 : UserControl
    {
        /// <summary>
        /// Recreated on every download click; its Tag holds the start time that timers_Tick
        /// measures against.
        /// </summary>
        private Timer _timer;
        public SiteType SiteType { get; set; }

        /// <summary>
        /// SiteType is kept only so that bt_back_Click can build a Step1 for the same site type.
        /// </summary>
        public Step2(SiteType siteType)
        {
            SiteType = siteType;
            InitializeComponent();
            groupBox1.Text = "第二步：开始下载";
            var config = Singleton.GetConfig();
            // The TextChanged handler is already wired here, so this assignment runs
            // tbFolderPath_TextChanged, which writes the path back to config if that directory
            // exists.
            tbFolderPath.Text = config.Path;
            lbWebSiteEncoding.Text = $"网站编码：{config.Encoding}";
            lbSaveEncoding.Text = $"保存编码：{config.SaveEncoding}";
            // An unset path falls back to a "Website" folder under the application base directory.
            if (tbFolderPath.Text.IsWhiteSpace())
            {
                tbFolderPath.Text = $@"{AppDomain.CurrentDomain.BaseDirectory.AddEndSlash('\\')}Website".CreateDir();
            }
        }

        private void bt_back_Click(object sender, EventArgs e)
        {
            Controls.Clear();
            groupBox1.Dispose();
            // Going back disposes this step's controls and puts a new Step1 for the same site type
            // in their place.
            Controls.Add(new Step1(SiteType));
        }

        private void bt_download_Click(object sender, EventArgs e)
        {
            // The "custom UserAgent" entry sets an empty value, so this check makes the user type
            // one before a run.
            if (tbUserAgent.Text.Trim() == "")
            {
                MessageBox.Show("请输入自定义UserAgent值！");
                tbUserAgent.Focus();
                return;
            }
            if (tbFolderPath.Text.Trim() == "")
            {
                MessageBox.Show("请选择或输入保存地址！");
                return;
            }
            var path = tbFolderPath.Text.Trim();
            // A typed path that does not exist is created, and the change handler is called by
            // hand so the new folder is saved to config.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                tbFolderPath_TextChanged(sender, e);
                tbFolderPath.Focus();
            }

            // The previous timer is disposed so that only one Tick handler updates lbTime.
            _timer?.Dispose();
            _timer = new Timer();
            _timer.Tick += timers_Tick;
            _timer.Tag = DateTime.Now;
            _timer.Interval = 200;
            _timer.Enabled = true;
            lbFinishMsg.Text = "";
            // MsgToolTip adds this hover handler at the end of each run. Removing it here keeps it
            // from stacking across runs and hides the report hint until the next run finishes.
            // Removing it when it is not attached does nothing.
            lb_msg.MouseHover -= lb_msg_MouseHover;
            // The shared failure, log and missing-link collections are cleared so the report
            // covers only this run.
            Singleton.GetDownFailFile().Clear();
            Singleton.GetLog().Clear();
            Singleton.GetNoExistsFile().Clear();
            lb_msg.ForeColor = Color.Green;
            if (!bgw.IsBusy)
            {
                var obj = GetModel();
                RunModel = obj;
                bt_open.Visible = false;
                // Holds the output folder for the open button and the completion handler. For
                // example, path "D:\out" and host "example.com" give "D:\out/example.com", which
                // becomes "D:\out\example.com" before ReplatePath.
                bt_open.Tag = obj._rootWebSite.Replace("/", "\\").ReplatePath();
                bgw.RunWorkerAsync(obj);
            }
            else
            {
                lb_msg.Text = "系统运行中，请稍候再试……";
                lb_msg.ForeColor = Color.Red;
                lb_msg.Visible = true;
            }
        }

        /// <summary>
        /// Static, so it outlives this control; bgw_RunWorkerCompleted reads its page list to find
        /// a file to open.
        /// </summary>
        private static DownloadModel RunModel { get; set; }



        /// <summary>
        /// Runs on the worker thread and must not touch controls directly. BeingDoWork returns when
        /// the download ends, and then the summary counts are read from the model's collections.
        /// </summary>
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            var obj = (DownloadModel)e.Argument;
            var process = new DownloadProcess();
            process.BeingDoWork(obj);
            string inf = $@"执行完成，运行出错数：“{obj.Collections.log.Count}”，下载失败数：“{obj.Collections.hashTableFailSecond.Count}”，链接失效数：“{obj.Collections.hashTableNoExists.Count}”";
            // Adds the hover hint to lb_msg again, so that the summary message points to the
            // report.
            obj.MsgToolTip.Invoke(null);
            // Sent with 100 percent as Finished, which re-enables the buttons and shows bt_open.
            // Its own failure would be logged after the summary was built, so it is not counted in
            // it.
            obj.ReportMessageProgressAction.Invoke(obj, inf, 100, ProgressAction.Finished);
        }

        /// <summary>
        /// Raised on the UI thread. Begin disables back, download and path setting, and Error and
        /// Finished enable them again. pb_load keeps the default 0–100 range, so a percentage
        /// outside it makes the Value setter throw. MessageOnly ignores the percentage.
        /// </summary>
        private void bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var obj = (ProgressReport)e.UserState;
            switch (obj.Action)
            {
                case ProgressAction.Begin:
                    pb_load.Value = e.ProgressPercentage;
                    lb_msg.Text = obj.Information;
                    lb_msg.ForeColor = Color.Blue;
                    bt_back.Enabled = bt_download.Enabled = cb_pathsetting.Enabled = false;
                    break;

                case ProgressAction.Message:
                    pb_load.Value = e.ProgressPercentage;
                    lb_msg.Text = obj.Information;
                    lb_msg.ForeColor = Color.Blue;
                    break;

                case ProgressAction.MessageOnly:
                    lb_msg.Text = obj.Information;
                    lb_msg.ForeColor = Color.Blue;
                    break;

                case ProgressAction.Error:
                    pb_load.Value = 0;
                    lb_msg.Text = obj.Information;
                    lb_msg.ForeColor = Color.Red;
                    bt_back.Enabled = bt_download.Enabled = cb_pathsetting.Enabled = true;
                    break;

                case ProgressAction.Finished:
                    pb_load.Value = e.ProgressPercentage;
                    lb_msg.Text = obj.Information;
                    lb_msg.ForeColor = Color.Blue;
                    bt_back.Enabled = bt_download.Enabled = cb_pathsetting.Enabled = true;
                    bt_open.Visible = true;
                    break;
            }
        }
        /// <summary>
        /// On success it stops the clock, leaving the elapsed time in lbTime, and then opens the
        /// best available output.
        /// </summary>
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // A run that failed shows its error the way ProgressAction.Error does, and opens
                // nothing.

                _timer.Enabled = false;
                // Called directly because the worker has already ended; the 0 percent resets the
                // bar.
                bgw_ProgressChanged(sender, new ProgressChangedEventArgs(0, new ProgressReport { Action = ProgressAction.Error, Information = e.Error.Message }));
                return;
            }
            pb_load.Value = 100;
            lbFinishMsg.Text = "下载完成";
            lbFinishMsg.ForeColor = Color.Blue;
            bt_download.Text = @"重新下载";
            bt_download.Enabled = true;
            bt_back.Enabled = true;
            bgw.Dispose();
            _timer.Enabled = false;
            if (bt_open.Tag != null)
            {
                var url = bt_open.Tag.ToString();
                // First choice is index.html at the site root, which is selected in its folder and
                // also opened.
                var indexurl = $@"{url.AddEndSlash('\\')}index.html";
                if (File.Exists(indexurl))
                {
                    DirectoryHelper.OpenDirSelectFile(indexurl);
                    Process.Start(indexurl);
                }
                else
                {
                    // Otherwise it takes the first listed page whose file exists. The root,
                    // _FilePath and _FileName are joined without a separator, so _FilePath must
                    // supply its own slashes.
                    var item = RunModel._Lists.FirstOrDefault(p => File.Exists($"{url}{p._FilePath}{p._FileName}"));
                    if (item != null)
                    {
                        var path = $"{url}{item._FilePath}{item._FileName}";
                        Process.Start(url);
                        Process.Start(path);
                    }
                    else
                    {
                        // If no page file exists, only the folder is shown.
                        Process.Start("explorer.exe", url);
                    }
                }
            }
        }
        /// <summary>
        /// Builds the run's model from the form and the shared URL list. The first URL must parse
        /// as an absolute Uri, since its host names the site subfolder under the save path; an
        /// empty list fails at the first index.
        /// </summary>
        private DownloadModel GetModel()
        {
            var urllist = Singleton.GetUrlList();
            var url = urllist[0].UrlHref;
            var path = tbFolderPath.Text.Trim();
            var host = "/" + (new Uri(url)).Host;
            var config = Singleton.GetConfig();
            var obj = new DownloadModel
            {
                RemovePreload = cbPreload.Checked,
                _rootWebSite = path + host,
                _Timeout = 30000,
                _DirectoryBackground = config.BackgroundImageFilePath,
                _DirectoryCss = config.CssFilePath,
                _DirectoryFlash = config.FlashFilePath,
                _DirectoryJs = config.JsFilePath,
                _DirectoryPicture = config.PictureFilePath,
                _DirectoryFonts = config.FontPath,
                ReportMessage = ReportMessage,
                ReportMessageProgress = ReportMessageProgress,
                ReportMessageProgressAction = ReportMessageProgressAction,
                MsgToolTip = MsgToolTip,
                UserAgent = tbUserAgent.Text.Trim()
            };
            // The combo values come from Step2_Load: "1" means absolute and "0" means relative.
            var isAbsolute = int.Parse(cb_pathsetting.SelectedValue.ToString()) == 1;
            // In relative mode, CSS references to backgrounds and fonts are computed from the CSS
            // folder, because those paths are resolved from inside the stylesheet.
            obj._CssBackground = isAbsolute ? obj._DirectoryBackground : obj._DirectoryCss.GetRelativePath(obj._DirectoryBackground);
            obj._CssFonts = isAbsolute ? obj._DirectoryFonts : obj._DirectoryCss.GetRelativePath(obj._DirectoryFonts);

            var listhttpurl = new List<PageModel>();
            string cookies = tx_cookie.Text.Trim();
            // Each page shares the one cookie string, but its HTML asset paths are computed
            // relative to that page's own _FilePath, so pages at different depths get different
            // prefixes.
            for (var i = 0; i < urllist.Count; i++)
            {
                var Model = new PageModel
                {
                    _Url = urllist[i].UrlHref.Trim(),
                    _FilePath = urllist[i].UrlFilePath.Trim(),
                    _FileName = urllist[i].UrlFileName.Trim(),
                    _PageCodeString = urllist[i].UrlEncoding.Trim()
                };
                Model._Cookies = cookies;
                Model._HtmlBackground = isAbsolute ? obj._DirectoryBackground : Model._FilePath.GetRelativePath(obj._DirectoryBackground);
                Model._HtmlFlash = isAbsolute ? obj._DirectoryFlash : Model._FilePath.GetRelativePath(obj._DirectoryFlash);
                Model._HtmlLink = isAbsolute ? obj._DirectoryCss : Model._FilePath.GetRelativePath(obj._DirectoryCss);
                Model._HtmlPicture = isAbsolute ? obj._DirectoryPicture : Model._FilePath.GetRelativePath(obj._DirectoryPicture);
                Model._HtmlScript = isAbsolute ? obj._DirectoryJs : Model._FilePath.GetRelativePath(obj._DirectoryJs);
                listhttpurl.Add(Model);
            }
            obj._Lists = listhttpurl;
            return obj;
        }



        private void Step2_Load(object sender, EventArgs e)
        {
            var parentform = ParentForm;
            // The controls are filled only when the host form's title equals the formatted
            // AppText.Title text. Any other host form is closed.
            if (parentform != null && parentform.Text.Equals(string.Format(AppText.Title, Cfg.Version)))
            {
                var cache = Singleton.GetMemoryCache();
                // Assigning the cookie fires tx_cookie_TextChanged, which writes the same
                // non-empty value back to the cache.
                tx_cookie.Text = cache.Cookies;
                var ilist = new System.Collections.ArrayList();
                ilist.Add(new ComboItem("相对路径", "0"));
                ilist.Add(new ComboItem("绝对路径", "1"));
                cb_pathsetting.DataSource = ilist;
                cb_pathsetting.DisplayMember = "DisplayText";
                cb_pathsetting.ValueMember = "RealValue";
                cb_pathsetting.SelectedIndex = 0;
                var ulist = new System.Collections.ArrayList();
                var ua = "Mozilla/5.0 (Windows NT 6.1; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/69.0.3497.100 Safari/537.36";
                tbUserAgent.Text = ua;
                ulist.Add(new ComboItem("电脑Chrome", ua));
                ulist.Add(new ComboItem("手机Chrome", "Mozilla/5.0 (iPhone; CPU iPhone OS 11_0 like Mac OS X) AppleWebKit/604.1.38 (KHTML, like Gecko) Version/11.0 Mobile/15A372 Safari/604.1"));
                ulist.Add(new ComboItem("手机微信", "Mozilla/5.0 (linux; android 7.1.1; mi 6 build/nmf26x; wv) applewebkit/537.36 (khtml, like gecko) version/4.0 chrome/53.0.2785.49 mobile mqqbrowser/6.2 tbs/043632 safari/537.36 micromessenger/6.6.1200(0x26060031) nettype/wifi language/zh_cn"));
                ulist.Add(new ComboItem("手机QQ", "Mozilla/5.0 (Linux; Android 5.1; OPPO R9tm Build/LMY47I; wv) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/53.0.2785.49 Mobile MQQBrowser/6.2 TBS/043128 Safari/537.36 V1_AND_SQ_7.0.0_676_YYB_D PA QQ/7.0.0.3135 NetType/4G WebP/0.3.0 Pixel/1080"));
                ulist.Add(new ComboItem("手机支付宝", "Mozilla/5.0 (linux; u; android 6.0.1; zh-cn; mi 5 build/mxb48t) applewebkit/537.36 (khtml, like gecko) version/4.0 chrome/40.0.2214.89 ucbrowser/11.6.4.950 uws/2.11.0.39 mobile safari/537.36 ucbs/2.11.0.39 nebula nebulasdk/1.7.0 alipaydefined(nt:wifi,ws:360|0|3.0) aliapp(ap/10.1.10.1226101) alipayclient/10.1.10.1226101 language/zh-hans usestatusbar/true"));
                ulist.Add(new ComboItem("自定义UserAgent", ""));
                cbSimulation.DataSource = ulist;
                cbSimulation.DisplayMember = "DisplayText";
                cbSimulation.ValueMember = "RealValue";
                cbSimulation.SelectedIndex = 0;
                // Subscribed only after DataSource and SelectedIndex are set, so the initial
                // binding does not overwrite tbUserAgent through the handler.
                cbSimulation.SelectedIndexChanged += CbSimulation_SelectedIndexChanged;
                var urllist = Singleton.GetUrlList();
                var tbTxt = "";
                // Lists every URL on its own line in the read-only box; changing them means going
                // back to Step1.
                for (var i = 0; i < urllist.Count; i++)
                {
                    tbTxt += (i > 0 ? "\r\n" : "") + urllist[i].UrlHref;
                }
                tb_urls.Text = tbTxt;
                lbFinishMsg.Text = "";
                lb_msg.ForeColor = Color.Blue;
            }
            else
            {
                ParentForm?.Close();
            }
        }
        /// <summary>
        /// Copies the chosen preset into tbUserAgent. The custom entry is empty, so focus moves to
        /// the box for typing.
        /// </summary>
        private void CbSimulation_SelectedIndexChanged(object sender, EventArgs e)
        {
            var combox = ((ComboBox)sender);
            var o = (ComboItem)combox.SelectedItem;
            tbUserAgent.Text = o.RealValue;
            if (string.IsNullOrWhiteSpace(o.RealValue))
            {
                tbUserAgent.Focus();
            }
        }

        private void tb_urls_MouseHover(object sender, EventArgs e)
        {
            ToolTipHelper.Object.Show(sender, "修改网址请点击右下角的[返回第一步]");
        }

        private void cb_pathsetting_MouseHover(object sender, EventArgs e)
        {
            ToolTipHelper.Object.Show(sender, "如“user目录下的index.html引用js目录下的jquery.js”，\r\n相对路径则是：“../js/jquery.js”，绝对路径则是：“/js/jquery.js”");
        }

        private void lb_msg_MouseHover(object sender, EventArgs e)
        {
            ToolTipHelper.Object.Show(sender, "查看详细信息请点击菜单栏中的“报告”");
        }

        /// <summary>
        /// Opens the Tag folder set at download time; the button is hidden until a Finished report
        /// shows it.
        /// </summary>
        public void bt_open_Click(object sender, EventArgs e)
        {
            if (bt_open.Tag != null)
            {
                Process.Start("explorer.exe", bt_open.Tag.ToString());
            }
        }

        /// <summary>
        /// The string argument is not used; the method only re-attaches the hover hint, and
        /// bt_download_Click detaches it.
        /// </summary>
        public void MsgToolTip(string str)
        {
            lb_msg.MouseHover += lb_msg_MouseHover;
        }

        /// <summary>
        /// MessageOnly updates only the text, so the 0 percent has no effect.
        /// </summary>
        public void ReportMessage(DownloadModel obj, string information)
        {
            ReportMessageProgressAction(obj, information, 0, ProgressAction.MessageOnly);
        }

        public void ReportMessageProgress(DownloadModel obj, string information, int percentProgress)
        {
            ReportMessageProgressAction(obj, information, percentProgress, ProgressAction.Message);
        }

        /// <summary>
        /// Shared by all three callbacks. If ReportProgress throws, the message is kept as a
        /// ReportProgressFail log entry instead of stopping the download. Entries added before the
        /// summary is built count toward its error total.
        /// </summary>
        public void ReportMessageProgressAction(DownloadModel obj, string information, int percentProgress, ProgressAction action)
        {
            var model = new ProgressReport
            {
                Action = action,
                Information = information
            };
            try
            {
                bgw.ReportProgress(percentProgress, model);
            }
            catch
            {
                obj.Collections.log.Add(new Log
                {
                    Category = ErrorCategory.ReportProgressFail,
                    Message = model.Information
                });
            }
        }

        private void timers_Tick(object sender, EventArgs e)
        {
            var t = DateTime.Now - (DateTime)((Timer)sender).Tag;
            // Elapsed milliseconds × 10000 gives ticks, and formatting a DateTime built from them
            // gives clock time. For example, 3,723,000 ms becomes "01:02:03". Runs of 24 hours or
            // more wrap around to 00.
            lbTime.Text = new DateTime((long)(t.TotalMilliseconds * 10000)).ToString("HH:mm:ss");
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog();
            fbd.Description = "选择保存目录";
            // A cancelled dialog or an empty selection leaves the current path unchanged.
            if (fbd.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(fbd.SelectedPath))
            {
                return;
            }
            // This assignment also fires tbFolderPath_TextChanged, which saves if the folder
            // exists; the lines below save it regardless.
            tbFolderPath.Text = fbd.SelectedPath;
            Singleton.GetConfig().Path = fbd.SelectedPath;
            DataFile.SaveMemoryToFile();
        }

        private void tx_cookie_MouseHover(object sender, EventArgs e)
        {
            ToolTipHelper.Object.Show(sender, "不需要登录请留空，需要登录页面请输入格式如：a=1; b=2");
        }

        /// <summary>
        /// Only non-empty text is stored, so clearing the box leaves the previous cookie in the
        /// cache, and Step2_Load loads it again.
        /// </summary>
        private void tx_cookie_TextChanged(object sender, EventArgs e)
        {
            var text = tx_cookie.Text.Trim();
            if (!string.IsNullOrEmpty(text))
            {
                Singleton.GetMemoryCache().Cookies = text;
            }
        }

        private void ll_used_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(AppText.CookieHelpUrl);
        }

        private void ll_weixin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(AppText.WeixinHelpUrl);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(AppText.Https404HelpUrl);
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(AppText.LoginPageHelpUrl);
        }

        private void tbUserAgent_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects the whole value, so a long UserAgent can be replaced in one step.
            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            {
                tbUserAgent.SelectAll();
            }
        }

        /// <summary>
        /// Ctrl+A selects the whole cookie string, the same as for tbUserAgent.
        /// </summary>
        private void tx_cookie_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            {
                tx_cookie.SelectAll();
            }
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(AppText.HttpsCertificateHelpUrl);
        }

        /// <summary>
        /// Runs on every edit but saves only paths that exist, so partly typed paths are never
        /// stored in config.
        /// </summary>
        private void tbFolderPath_TextChanged(object sender, EventArgs e)
        {
            var path = tbFolderPath.Text.Trim();
            if(System.IO.Directory.Exists(path))
            {
                Singleton.GetConfig().Path = path;
                DataFile.SaveMemoryToFile();
            }
        }
    }
}

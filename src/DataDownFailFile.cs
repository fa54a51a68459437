/*
 * Shows the shared list of failed downloads in a grid and lets the user export it to an HTML file,
 * retry every entry or clear it. A retry copies the entries into RedownModel items and starts bgw.
 * The worker reports a Begin step, then starts one asynchronous request per item. Each request's
 * callback updates the counters with Interlocked and sends a Message report. The progress handler
 * removes successful entries from the shared list and refreshes the grid, and the completion
 * handler shows the totals. The counters are shared between the callback threads and the UI
 * thread, and they are reset at the start of every run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using Tool;

namespace Tool.Form
{
    /// <summary>
    /// Panel listing failed downloads from Singleton.GetDownFailFile(). It can export them to HTML,
    /// retry them in the background or clear them.
    /// </summary>
    public class DataDownFailFile : UserControl
    {
        /// <summary>
        /// Run counters: Total is the number of items, DownNumber counts finished callbacks, and
        /// Success and Fail split them by result.
        /// </summary>
        private int Total;
        private int DownNumber;
        private int Success;
        private int Fail;
        /// <summary>
        /// Incremented only after a callback has sent its report. BeginLoadFiles waits on this
        /// counter before the worker is allowed to finish.
        /// </summary>
        private int Reported;
        private IContainer components;
        private DataGridView gv_list;
        private Button bt_export;
        private Button bt_down;
        private Label lb_msg;
        private BackgroundWorker bgw;
        private DataGridViewLinkColumn FailUrl;
        private DataGridViewTextBoxColumn FailPath;
        private Button btClear;
        /// <summary>
        /// Passed as the timeout argument to each DownLoadFile.BeginRequest call.
        /// </summary>
        private int TimeOut = 30000;

        public DataDownFailFile()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Also used by btClear_Click to rebind the grid. Every call wraps the current shared list
        /// in a new BindingList and shows its row count.
        /// </summary>
        private void DataDownFailFile_Load(object sender, EventArgs e)
        {
            this.gv_list.AutoGenerateColumns = false;
            this.gv_list.BackgroundColor = Color.White;
            this.gv_list.RowHeadersVisible = false;
            this.gv_list.AllowUserToAddRows = false;
            this.gv_list.AllowUserToDeleteRows = false;
            this.gv_list.MultiSelect = false;
            this.gv_list.ReadOnly = true;
            this.gv_list.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.gv_list.DataSource = new BindingList<LoadFail>(GetData());
            this.lb_msg.Text = "共“" + this.gv_list.Rows.Count.ToString() + "”项";
            this.lb_msg.ForeColor = Color.Green;
        }
        private List<LoadFail> GetData()
        {
            return Singleton.GetDownFailFile();
        }
        private void bt_export_Click(object sender, EventArgs e)
        {
            List<LoadFail> Data = GetData();
            // An empty list shows an error instead of opening the save dialog.
            if (Data.Count > 0)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Filter = "Html Document(*.html)|*.html",
                    FileName = "DownloadFailedRecords.html"
                };
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    StreamWriter objStreamWriter = new StreamWriter(saveFileDialog.FileName);
                    string text = "<table class=\"tablelistnowrap\" cellspacing=\"0\" cellpadding=\"0\">";
                    text += "<tr>";
                    text += "<th width=\"50%\">网址</th>";
                    text += "<th width=\"50%\">保存路径</th>";
                    text += "</tr>";
                    // URL and path are HTML-encoded before they are inserted, so characters such
                    // as < or & in them cannot break the table markup. The encoded URL is used
                    // both as the link target and as the link text.
                    foreach (var current in Data)
                    {
                        text += "<tr>";
                        string url = WebUtility.HtmlEncode(current.FailUrl);
                        text = text + "<td><a href=\"" + url + "\" target=\"_blank\">" + url + "</a></td>";
                        text = text + "<td>" + WebUtility.HtmlEncode(current.FailPath) + "</td>";
                        text += "</tr>";
                    }
                    text += "</table>";
                    // Utility.MakeFile receives a title and the table markup. Its result is what
                    // gets written to the file.
                    objStreamWriter.Write(Utility.MakeFile("下载失败记录", text));
                    objStreamWriter.Close();
                }
            }
            else
            {
                this.lb_msg.Text = "数据为空,导出失败.";
                this.lb_msg.ForeColor = Color.Red;
            }
        }
        private void bt_down_Click(object sender, EventArgs e)
        {
            List<LoadFail> Data = GetData();
            if (Data.Count > 0)
            {
                // A second run is refused while the worker is still active.
                if (this.bgw.IsBusy)
                {
                    this.lb_msg.Text = "正在运行中";
                    this.lb_msg.ForeColor = Color.Red;
                    return;
                }
                this.Total = Data.Count;
                // The counters only ever go up through Interlocked.Increment during a run, so they
                // are set back to zero here before a new run starts.
                this.DownNumber = this.Reported = this.Success = this.Fail = 0;
                // The worker gets its own list of Id, Url and Path values. The shared list is only
                // changed later, on the UI thread, in bgw_ProgressChanged.
                List<RedownModel> list = new List<RedownModel>();
                foreach (var current in Data)
                {
                    list.Add(new RedownModel
                    {
                        Id = current.FailId,
                        Url = current.FailUrl,
                        Path = current.FailPath
                    });
                }
                try
                {
                    this.bgw.RunWorkerAsync(list);
                }
                catch (Exception ex)
                {
                    this.lb_msg.Text = ex.Message;
                }
                return;
            }
            this.lb_msg.Text = "数据为空,拒绝执行.";
            this.lb_msg.ForeColor = Color.Red;
        }
        /// <summary>
        /// Each file starts its own asynchronous request. The worker then polls every 50 ms until
        /// the callback of every request has reported, so no report comes after the worker ends.
        /// </summary>
        private void BeginLoadFiles(List<RedownModel> lists)
        {
            foreach (var current in lists)
            {
                // Each item gets a fresh state object that carries the run size. The callback uses
                // that size to work out the percentage.
                RedownModel rdModel = new RedownModel();
                rdModel.Id = current.Id;
                rdModel.Url = current.Url;
                rdModel.Path = current.Path;
                rdModel.TotalNumber = lists.Count;
                DownLoadFile downLoadFile = new DownLoadFile();
                // The delegate's BeginInvoke runs BeginRequest asynchronously and calls
                // LoadFilesCompleteMethod when it finishes. rdModel comes back to the callback as
                // AsyncState.
                new DownLoadFileHandler(downLoadFile.BeginRequest).BeginInvoke(current.Url, current.Path, this.TimeOut, Utility.UserAgent, new AsyncCallback(this.LoadFilesCompleteMethod), rdModel);
            }
            while (this.Reported < lists.Count)
            {
                Thread.Sleep(50);
            }
        }
        private void LoadFilesCompleteMethod(IAsyncResult async)
        {
            // Casting to AsyncResult gives back the original delegate. EndInvoke on that delegate
            // is needed to obtain BeginRequest's bool result.
            AsyncResult asyncResult = (AsyncResult)async;
            RedownModel rdModel = (RedownModel)asyncResult.AsyncState;
            DownLoadFileHandler func = (DownLoadFileHandler)asyncResult.AsyncDelegate;
            rdModel.IsDown = func.EndInvoke(async);
            // Interlocked.Increment returns the new count, so each callback gets its own place in
            // the order. For example, the 3rd of 8 callbacks reports 37.
            int num = this.CountPercen(Interlocked.Increment(ref this.DownNumber), rdModel.TotalNumber);
            if (rdModel.IsDown)
            {
                Interlocked.Increment(ref this.Success);
            }
            else
            {
                Interlocked.Increment(ref this.Fail);
            }
            rdModel.Sucess = this.Success;
            rdModel.Fail = this.Fail;
            rdModel.Action = RedownAction.Message;
            this.SetReportProgress(this.bgw, num, rdModel);
            Interlocked.Increment(ref this.Reported);
        }
        /// <summary>
        /// Uses decimal so the division does not truncate to 0 first. For example, i=3 and t=8
        /// gives 3/8*100 = 37.5, which the cast cuts to 37. When i equals t the result is 100, even
        /// when both are 0. When i is 0 or less, or greater than t, the result is 0.
        /// </summary>
        private int CountPercen(int i, int t)
        {
            int result = 0;
            if (i > 0 && i < t)
            {
                result = (int)(Convert.ToDecimal(i) / Convert.ToDecimal(t) * 100m);
            }
            else if (i == t)
            {
                result = 100;
            }
            return result;
        }
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // This report comes first, so the retry button is disabled before any Message report
            // arrives.
            this.SetReportProgress(this.bgw, 0, new RedownModel
            {
                Action = RedownAction.Begin
            });
            // DoWork returns only when BeginLoadFiles has seen every callback report. Only then
            // does RunWorkerCompleted run.
            List<RedownModel> lists = (List<RedownModel>)e.Argument;
            this.BeginLoadFiles(lists);
        }
        private void bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            RedownModel redown = (RedownModel)e.UserState;
            switch (redown.Action)
            {
                case RedownAction.Begin:
                    this.bt_down.Enabled = false;
                    this.lb_msg.Text = "准备下载……";
                    this.lb_msg.ForeColor = Color.Blue;
                    break;
                case RedownAction.Message:
                    this.lb_msg.Text = "已下载:" + e.ProgressPercentage.ToString() + "%，成功:" + redown.Sucess.ToString() + "，失败:" + redown.Fail.ToString();
                    this.lb_msg.ForeColor = Color.Blue;
                    if (redown.IsDown)
                    {
                        // A successful retry removes the entry with the matching FailId from the
                        // shared list. The break ends the loop right after Remove, so the foreach
                        // does not continue over the changed list.
                        List<LoadFail> downFailFile = Singleton.GetDownFailFile();
                        foreach (var current in downFailFile)
                        {
                            if (current.FailId.Equals(redown.Id))
                            {
                                downFailFile.Remove(current);
                                break;
                            }
                        }
                    }
                    // DownNumber is read as it is now, not as it was when this report was sent.
                    // The grid is rebound whenever the counter already equals the run size.
                    if (this.DownNumber == redown.TotalNumber)
                    {
                        this.gv_list.DataSource = new BindingList<LoadFail>(GetData());
                    }
                    break;
            }
        }
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.bt_down.Enabled = true;
            // For example, 5 successes and 3 failures out of 8 show as 100%, with the two counts
            // listed after it.
            this.lb_msg.Text = "已完成:" + this.CountPercen(this.Success + this.Fail, this.Total).ToString() + "%，成功:" + this.Success.ToString() + "，失败:" + this.Fail.ToString();
            this.gv_list.DataSource = new BindingList<LoadFail>(GetData());
        }
        private void gv_list_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is the URL link column. Its value is passed to explorer.exe; the header row
            // (-1) holds none.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                System.Diagnostics.Process.Start("explorer.exe", this.gv_list.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            }
        }
        /// <summary>
        /// Any exception from ReportProgress is ignored. This lets the callback go on and still
        /// increment Reported.
        /// </summary>
        private void SetReportProgress(BackgroundWorker backgroundWorker, int percen, object obj)
        {
            try
            {
                backgroundWorker.ReportProgress(percen, obj);
            }
            catch { }
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            // Clears the shared list itself, then reruns the Load handler to rebind the grid and
            // reset the count label.
            Singleton.GetDownFailFile().Clear();
            DataDownFailFile_Load(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The two columns bind by DataPropertyName to LoadFail's FailUrl and FailPath.
        /// WorkerReportsProgress must be true for bgw.ReportProgress calls to be allowed.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataDownFailFile));
            this.gv_list = new DataGridView();
            this.FailUrl = new DataGridViewLinkColumn();
            this.FailPath = new DataGridViewTextBoxColumn();
            this.bt_export = new Button();
            this.bt_down = new Button();
            this.lb_msg = new Label();
            this.bgw = new BackgroundWorker();
            this.btClear = new Button();
            ((ISupportInitialize)this.gv_list).BeginInit();
            this.SuspendLayout();
            this.gv_list.BackgroundColor = Color.White;
            this.gv_list.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gv_list.Columns.AddRange(new DataGridViewColumn[] {
            this.FailUrl,
            this.FailPath});
            this.gv_list.Location = new Point(12, 12);
            this.gv_list.Name = "gv_list";
            this.gv_list.RowHeadersVisible = false;
            this.gv_list.RowTemplate.Height = 23;
            this.gv_list.Size = new Size(460, 250);
            this.gv_list.TabIndex = 0;
            this.gv_list.CellContentClick += new DataGridViewCellEventHandler(this.gv_list_CellContentClick);
            this.FailUrl.DataPropertyName = "FailUrl";
            this.FailUrl.HeaderText = "网址";
            this.FailUrl.Name = "FailUrl";
            this.FailUrl.ReadOnly = true;
            this.FailUrl.Resizable = DataGridViewTriState.True;
            this.FailUrl.SortMode = DataGridViewColumnSortMode.Automatic;
            this.FailUrl.Width = 215;
            this.FailPath.DataPropertyName = "FailPath";
            this.FailPath.HeaderText = "保存路径";
            this.FailPath.Name = "FailPath";
            this.FailPath.ReadOnly = true;
            this.FailPath.Width = 215;
            this.bt_export.Location = new Point(376, 277);
            this.bt_export.Name = "bt_export";
            this.bt_export.Size = new Size(75, 23);
            this.bt_export.TabIndex = 1;
            this.bt_export.Text = "导出记录";
            this.bt_export.UseVisualStyleBackColor = true;
            this.bt_export.Click += new EventHandler(this.bt_export_Click);
            this.bt_down.Location = new Point(13, 276);
            this.bt_down.Name = "bt_down";
            this.bt_down.Size = new Size(75, 23);
            this.bt_down.TabIndex = 2;
            this.bt_down.Text = "重新下载";
            this.bt_down.UseVisualStyleBackColor = true;
            this.bt_down.Click += new EventHandler(this.bt_down_Click);
            this.lb_msg.AutoSize = true;
            this.lb_msg.Location = new Point(94, 280);
            this.lb_msg.Name = "lb_msg";
            this.lb_msg.Size = new Size(69, 19);
            this.lb_msg.TabIndex = 3;
            this.lb_msg.Text = "共“0”项";
            this.bgw.WorkerReportsProgress = true;
            this.bgw.DoWork += new DoWorkEventHandler(this.bgw_DoWork);
            this.bgw.ProgressChanged += new ProgressChangedEventHandler(this.bgw_ProgressChanged);
            this.bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgw_RunWorkerCompleted);
            this.btClear.Location = new Point(295, 276);
            this.btClear.Name = "btClear";
            this.btClear.Size = new Size(75, 23);
            this.btClear.TabIndex = 4;
            this.btClear.Text = "清空记录";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new EventHandler(this.btClear_Click);
            base.AutoScaleDimensions = new SizeF(7f, 17f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(484, 312);
            base.Controls.Add(this.btClear);
            base.Controls.Add(this.lb_msg);
            base.Controls.Add(this.bt_down);
            base.Controls.Add(this.bt_export);
            base.Controls.Add(this.gv_list);
            base.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            base.Margin = new Padding(3, 4, 3, 4);
            base.Name = "bt_redown";
            this.Text = "下载失败记录";
            base.Load += new EventHandler(this.DataDownFailFile_Load);
            ((ISupportInitialize)this.gv_list).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}

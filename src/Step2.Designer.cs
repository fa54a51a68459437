namespace Tool.Form
{
    partial class Step2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.ll_weixin = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tbFolderPath = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ll_used = new System.Windows.Forms.LinkLabel();
            this.tx_cookie = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lbFinishMsg = new System.Windows.Forms.Label();
            this.bt_back = new System.Windows.Forms.Button();
            this.bt_download = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbTime = new System.Windows.Forms.Label();
            this.bt_open = new System.Windows.Forms.Button();
            this.pb_load = new System.Windows.Forms.ProgressBar();
            this.lb_msg = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbUserAgent = new System.Windows.Forms.TextBox();
            this.cbSimulation = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_pathsetting = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_urls = new System.Windows.Forms.TextBox();
            this.bgw = new System.ComponentModel.BackgroundWorker();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.cbPreload = new System.Windows.Forms.CheckBox();
            this.lbWebSiteEncoding = new System.Windows.Forms.Label();
            this.lbSaveEncoding = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.linkLabel3);
            this.groupBox1.Controls.Add(this.ll_weixin);
            this.groupBox1.Controls.Add(this.linkLabel2);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.lbFinishMsg);
            this.groupBox1.Controls.Add(this.bt_back);
            this.groupBox1.Controls.Add(this.bt_download);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tb_urls);
            this.groupBox1.Location = new System.Drawing.Point(20, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(20);
            this.groupBox1.Size = new System.Drawing.Size(632, 400);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "第二步：开始下载";
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(398, 26);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(119, 12);
            this.linkLabel3.TabIndex = 11;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "如何附加https证书？";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // ll_weixin
            // 
            this.ll_weixin.AutoSize = true;
            this.ll_weixin.Location = new System.Drawing.Point(308, 26);
            this.ll_weixin.Name = "ll_weixin";
            this.ll_weixin.Size = new System.Drawing.Size(89, 12);
            this.ll_weixin.TabIndex = 8;
            this.ll_weixin.TabStop = true;
            this.ll_weixin.Text = "下载微信页面？";
            this.ll_weixin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_weixin_LinkClicked);
            // 
            // linkLabel2
            // 
            this.linkLabel2.ActiveLinkColor = System.Drawing.Color.Blue;
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(189, 26);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(113, 12);
            this.linkLabel2.TabIndex = 10;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "下载后台登录页面？";
            this.linkLabel2.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = System.Drawing.Color.Blue;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(82, 26);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(101, 12);
            this.linkLabel1.TabIndex = 9;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "https报404错误？";
            this.linkLabel1.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnSelect);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.tbFolderPath);
            this.groupBox5.Location = new System.Drawing.Point(25, 225);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(584, 39);
            this.groupBox5.TabIndex = 8;
            this.groupBox5.TabStop = false;
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(468, 13);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(86, 20);
            this.btnSelect.TabIndex = 3;
            this.btnSelect.Text = "选择…";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "保存地址";
            // 
            // tbFolderPath
            // 
            this.tbFolderPath.Location = new System.Drawing.Point(82, 13);
            this.tbFolderPath.Name = "tbFolderPath";
            this.tbFolderPath.Size = new System.Drawing.Size(381, 21);
            this.tbFolderPath.TabIndex = 2;
            this.tbFolderPath.TextChanged += new System.EventHandler(this.tbFolderPath_TextChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ll_used);
            this.groupBox4.Controls.Add(this.tx_cookie);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Location = new System.Drawing.Point(25, 144);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(584, 39);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            // 
            // ll_used
            // 
            this.ll_used.ActiveLinkColor = System.Drawing.Color.Blue;
            this.ll_used.AutoSize = true;
            this.ll_used.Location = new System.Drawing.Point(471, 19);
            this.ll_used.Name = "ll_used";
            this.ll_used.Size = new System.Drawing.Size(101, 12);
            this.ll_used.TabIndex = 7;
            this.ll_used.TabStop = true;
            this.ll_used.Text = "如何使用Cookie？";
            this.ll_used.VisitedLinkColor = System.Drawing.Color.Blue;
            this.ll_used.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_used_LinkClicked);
            // 
            // tx_cookie
            // 
            this.tx_cookie.Location = new System.Drawing.Point(82, 14);
            this.tx_cookie.Name = "tx_cookie";
            this.tx_cookie.Size = new System.Drawing.Size(380, 21);
            this.tx_cookie.TabIndex = 6;
            this.tx_cookie.TextChanged += new System.EventHandler(this.tx_cookie_TextChanged);
            this.tx_cookie.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_cookie_KeyDown);
            this.tx_cookie.MouseHover += new System.EventHandler(this.tx_cookie_MouseHover);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "Cookie";
            // 
            // lbFinishMsg
            // 
            this.lbFinishMsg.AutoSize = true;
            this.lbFinishMsg.ForeColor = System.Drawing.Color.Green;
            this.lbFinishMsg.Location = new System.Drawing.Point(409, 370);
            this.lbFinishMsg.Name = "lbFinishMsg";
            this.lbFinishMsg.Size = new System.Drawing.Size(53, 12);
            this.lbFinishMsg.TabIndex = 6;
            this.lbFinishMsg.Text = "下载完成";
            // 
            // bt_back
            // 
            this.bt_back.Location = new System.Drawing.Point(23, 365);
            this.bt_back.Name = "bt_back";
            this.bt_back.Size = new System.Drawing.Size(140, 23);
            this.bt_back.TabIndex = 5;
            this.bt_back.Text = "返回第一步";
            this.bt_back.UseVisualStyleBackColor = true;
            this.bt_back.Click += new System.EventHandler(this.bt_back_Click);
            // 
            // bt_download
            // 
            this.bt_download.Location = new System.Drawing.Point(468, 365);
            this.bt_download.Name = "bt_download";
            this.bt_download.Size = new System.Drawing.Size(140, 23);
            this.bt_download.TabIndex = 3;
            this.bt_download.Text = "开始下载";
            this.bt_download.UseVisualStyleBackColor = true;
            this.bt_download.Click += new System.EventHandler(this.bt_download_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lbTime);
            this.groupBox3.Controls.Add(this.bt_open);
            this.groupBox3.Controls.Add(this.pb_load);
            this.groupBox3.Controls.Add(this.lb_msg);
            this.groupBox3.Location = new System.Drawing.Point(25, 267);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(8);
            this.groupBox3.Size = new System.Drawing.Size(584, 89);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(517, 9);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(53, 12);
            this.lbTime.TabIndex = 6;
            this.lbTime.Text = "00:00:00";
            // 
            // bt_open
            // 
            this.bt_open.Location = new System.Drawing.Point(498, 59);
            this.bt_open.Name = "bt_open";
            this.bt_open.Size = new System.Drawing.Size(75, 23);
            this.bt_open.TabIndex = 5;
            this.bt_open.Text = "打开目录";
            this.bt_open.UseVisualStyleBackColor = true;
            this.bt_open.Visible = false;
            this.bt_open.Click += new System.EventHandler(this.bt_open_Click);
            // 
            // pb_load
            // 
            this.pb_load.Location = new System.Drawing.Point(11, 25);
            this.pb_load.Name = "pb_load";
            this.pb_load.Size = new System.Drawing.Size(562, 23);
            this.pb_load.TabIndex = 0;
            // 
            // lb_msg
            // 
            this.lb_msg.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lb_msg.Location = new System.Drawing.Point(11, 64);
            this.lb_msg.Name = "lb_msg";
            this.lb_msg.Size = new System.Drawing.Size(562, 15);
            this.lb_msg.TabIndex = 4;
            this.lb_msg.Text = "请点击“开始下载”运行系统，下载完毕后可以点击菜单栏的“报告”查看下载失败记录。";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbUserAgent);
            this.groupBox2.Controls.Add(this.cbSimulation);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.cb_pathsetting);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(25, 101);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(22);
            this.groupBox2.Size = new System.Drawing.Size(584, 39);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // tbUserAgent
            // 
            this.tbUserAgent.Location = new System.Drawing.Point(360, 14);
            this.tbUserAgent.Name = "tbUserAgent";
            this.tbUserAgent.Size = new System.Drawing.Size(220, 21);
            this.tbUserAgent.TabIndex = 5;
            this.tbUserAgent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbUserAgent_KeyDown);
            // 
            // cbSimulation
            // 
            this.cbSimulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSimulation.FormattingEnabled = true;
            this.cbSimulation.Items.AddRange(new object[] {
            "电脑Chrome",
            "手机Chrome",
            "手机微信",
            "手机QQ",
            "自定义UserAgent"});
            this.cbSimulation.Location = new System.Drawing.Point(233, 14);
            this.cbSimulation.Name = "cbSimulation";
            this.cbSimulation.Size = new System.Drawing.Size(121, 20);
            this.cbSimulation.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(174, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "模拟设备";
            // 
            // cb_pathsetting
            // 
            this.cb_pathsetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_pathsetting.FormattingEnabled = true;
            this.cb_pathsetting.Location = new System.Drawing.Point(82, 14);
            this.cb_pathsetting.Name = "cb_pathsetting";
            this.cb_pathsetting.Size = new System.Drawing.Size(86, 20);
            this.cb_pathsetting.TabIndex = 1;
            this.cb_pathsetting.MouseHover += new System.EventHandler(this.cb_pathsetting_MouseHover);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "路径设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "网址列表";
            // 
            // tb_urls
            // 
            this.tb_urls.BackColor = System.Drawing.Color.White;
            this.tb_urls.Location = new System.Drawing.Point(25, 41);
            this.tb_urls.Multiline = true;
            this.tb_urls.Name = "tb_urls";
            this.tb_urls.ReadOnly = true;
            this.tb_urls.Size = new System.Drawing.Size(584, 63);
            this.tb_urls.TabIndex = 0;
            this.tb_urls.MouseHover += new System.EventHandler(this.tb_urls_MouseHover);
            // 
            // bgw
            // 
            this.bgw.WorkerReportsProgress = true;
            this.bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw_DoWork);
            this.bgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgw_ProgressChanged);
            this.bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_RunWorkerCompleted);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.lbSaveEncoding);
            this.groupBox6.Controls.Add(this.lbWebSiteEncoding);
            this.groupBox6.Controls.Add(this.cbPreload);
            this.groupBox6.Location = new System.Drawing.Point(24, 185);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(584, 39);
            this.groupBox6.TabIndex = 12;
            this.groupBox6.TabStop = false;
            // 
            // cbPreload
            // 
            this.cbPreload.AutoSize = true;
            this.cbPreload.Checked = true;
            this.cbPreload.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPreload.Location = new System.Drawing.Point(26, 17);
            this.cbPreload.Name = "cbPreload";
            this.cbPreload.Size = new System.Drawing.Size(132, 16);
            this.cbPreload.TabIndex = 0;
            this.cbPreload.Text = "移除预加载标签代码";
            this.cbPreload.UseVisualStyleBackColor = true;
            // 
            // lbWebSiteEncoding
            // 
            this.lbWebSiteEncoding.AutoSize = true;
            this.lbWebSiteEncoding.Location = new System.Drawing.Point(234, 18);
            this.lbWebSiteEncoding.Name = "lbWebSiteEncoding";
            this.lbWebSiteEncoding.Size = new System.Drawing.Size(113, 12);
            this.lbWebSiteEncoding.TabIndex = 1;
            this.lbWebSiteEncoding.Text = "网站编码：自动获取";
            // 
            // lbSaveEncoding
            // 
            this.lbSaveEncoding.AutoSize = true;
            this.lbSaveEncoding.Location = new System.Drawing.Point(401, 18);
            this.lbSaveEncoding.Name = "lbSaveEncoding";
            this.lbSaveEncoding.Size = new System.Drawing.Size(149, 12);
            this.lbSaveEncoding.TabIndex = 2;
            this.lbSaveEncoding.Text = "保存编码：与网站编码一致";
            // 
            // Step2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "Step2";
            this.Padding = new System.Windows.Forms.Padding(17);
            this.Size = new System.Drawing.Size(672, 440);
            this.Load += new System.EventHandler(this.Step2_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_urls;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cb_pathsetting;
        private System.Windows.Forms.Button bt_download;
        private System.Windows.Forms.Label lb_msg;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ProgressBar pb_load;
        private System.Windows.Forms.Button bt_back;
        private System.ComponentModel.BackgroundWorker bgw;
        private System.Windows.Forms.Button bt_open;
        private System.Windows.Forms.Label lbFinishMsg;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.ComboBox cbSimulation;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.TextBox tbFolderPath;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tx_cookie;
        private System.Windows.Forms.LinkLabel ll_used;
        private System.Windows.Forms.LinkLabel ll_weixin;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.TextBox tbUserAgent;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox cbPreload;
        private System.Windows.Forms.Label lbSaveEncoding;
        private System.Windows.Forms.Label lbWebSiteEncoding;
    }
}

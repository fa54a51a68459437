namespace Tool.Form
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using Sunisoft.IrisSkin;
    using System.Windows.Forms;

    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
#pragma warning disable CS0169
#pragma warning disable CS0649
        /// <summary>
        /// 菜单栏 
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip;

        private System.Windows.Forms.ToolStripMenuItem tsiConfig;

        private SkinEngine skinEngine1;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.ToolStripMenuItem tsiHelp;
        private System.Windows.Forms.ToolStripMenuItem tsiAbout;
        private System.Windows.Forms.ToolStripMenuItem tsiReport;
        private ToolStripMenuItem tsiHome;
        private ToolStripMenuItem tsiHistory;
        private LinkLabel llNewVersion;
        private ToolStripMenuItem tsiSiteDownload;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">能处理托管源为true，否则为false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.menuStrip = new MenuStrip();
            this.tsiConfig = new ToolStripMenuItem();
            this.tsiReport = new ToolStripMenuItem();
            this.tsiHome = new ToolStripMenuItem();
            this.tsiSiteDownload = new ToolStripMenuItem();
            this.tsiHelp = new ToolStripMenuItem();
            this.tsiHistory = new ToolStripMenuItem();
            this.tsiAbout = new ToolStripMenuItem();
            this.skinEngine1 = new SkinEngine(this);
            this.panel1 = new Panel();
            this.llNewVersion = new LinkLabel();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip
            //
            this.menuStrip.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.tsiConfig,
                this.tsiReport,
                this.tsiHome,
                this.tsiSiteDownload,
                this.tsiHelp,
            });
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.ShowItemToolTips = true;
            this.menuStrip.Size = new System.Drawing.Size(673, 27);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "ms";
            //
            // tsiConfig
            //
            this.tsiConfig.Name = "tsiConfig";
            this.tsiConfig.Size = new System.Drawing.Size(73, 23);
            this.tsiConfig.Text = "软件配置";
            this.tsiConfig.Click += new System.EventHandler(this.tsiConfig_Click);
            //
            // tsiReport
            //
            this.tsiReport.Name = "tsiReport";
            this.tsiReport.Size = new System.Drawing.Size(73, 23);
            this.tsiReport.Text = "下载报告";
            this.tsiReport.Click += new System.EventHandler(this.tsiReport_Click);
            //
            // tsiHome
            //
            this.tsiHome.Name = "tsiHome";
            this.tsiHome.Size = new System.Drawing.Size(73, 23);
            this.tsiHome.Text = "软件官网";
            //
            // tsiSiteDownload
            //
            this.tsiSiteDownload.Name = "tsiSiteDownload";
            this.tsiSiteDownload.Size = new System.Drawing.Size(73, 23);
            this.tsiSiteDownload.Text = "整站下载";
            //
            // tsiHelp
            //
            this.tsiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.tsiHistory,
                this.tsiAbout,
            });
            this.tsiHelp.Name = "tsiHelp";
            this.tsiHelp.Size = new System.Drawing.Size(47, 23);
            this.tsiHelp.Text = "帮助";
            //
            // tsiHistory
            //
            this.tsiHistory.Name = "tsiHistory";
            this.tsiHistory.Size = new System.Drawing.Size(130, 24);
            this.tsiHistory.Text = "历史版本";
            this.tsiHistory.Click += new System.EventHandler(this.tsiHistory_Click);
            //
            // tsiAbout
            //
            this.tsiAbout.Name = "tsiAbout";
            this.tsiAbout.Size = new System.Drawing.Size(130, 24);
            this.tsiAbout.Text = "关于软件";
            this.tsiAbout.Click += new System.EventHandler(this.tsiAbout_Click);
            //
            // skinEngine1
            //
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            //
            // panel1
            //
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(673, 465);
            this.panel1.TabIndex = 3;
            //
            // llNewVersion
            //
            this.llNewVersion.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.llNewVersion.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.llNewVersion.LinkColor = System.Drawing.Color.Red;
            this.llNewVersion.Location = new System.Drawing.Point(392, 1);
            this.llNewVersion.Name = "llNewVersion";
            this.llNewVersion.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.llNewVersion.Size = new System.Drawing.Size(244, 23);
            this.llNewVersion.TabIndex = 5;
            this.llNewVersion.TabStop = true;
            this.llNewVersion.Text = "有新版本了";
            this.llNewVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.llNewVersion.Visible = false;
            //
            // MainForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(673, 492);
            this.Controls.Add(this.llNewVersion);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_Window_FormClosed);
            this.Load += new System.EventHandler(this.Main_Load);
            this.MouseEnter += new System.EventHandler(this.Main_Window_MouseEnter);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }        

        #endregion
    }
}

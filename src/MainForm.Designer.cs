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
        private System.Windows.Forms.MenuStrip Ms;

        private System.Windows.Forms.ToolStripMenuItem TsiA;

        private SkinEngine skinEngine1;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.ToolStripMenuItem TsiB;
        private System.Windows.Forms.ToolStripMenuItem TsiC;
        private System.Windows.Forms.ToolStripMenuItem TsiD;
        private ToolStripMenuItem Jc;
        private ToolStripMenuItem Ls;
        private LinkLabel Nv;
        private ToolStripMenuItem Zz;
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
            this.Ms = new MenuStrip();
            this.TsiA = new ToolStripMenuItem();
            this.TsiD = new ToolStripMenuItem();
            this.Jc = new ToolStripMenuItem();
            this.Zz = new ToolStripMenuItem();
            this.TsiB = new ToolStripMenuItem();
            this.Ls = new ToolStripMenuItem();
            this.TsiC = new ToolStripMenuItem();
            this.skinEngine1 = new SkinEngine(this);
            this.panel1 = new Panel();
            this.Nv = new LinkLabel();
            this.Ms.SuspendLayout();
            this.SuspendLayout();
            //
            // Ms
            //
            this.Ms.ImageScalingSize = new System.Drawing.Size(18, 18);
            this.Ms.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.TsiA,
                this.TsiD,
                this.Jc,
                this.Zz,
                this.TsiB,
            });
            this.Ms.Location = new System.Drawing.Point(0, 0);
            this.Ms.Name = "Ms";
            this.Ms.ShowItemToolTips = true;
            this.Ms.Size = new System.Drawing.Size(673, 27);
            this.Ms.TabIndex = 1;
            this.Ms.Text = "ms";
            //
            // TsiA
            //
            this.TsiA.Name = "TsiA";
            this.TsiA.Size = new System.Drawing.Size(73, 23);
            this.TsiA.Text = "软件配置";
            this.TsiA.Click += new System.EventHandler(this.Spz);
            //
            // TsiD
            //
            this.TsiD.Name = "TsiD";
            this.TsiD.Size = new System.Drawing.Size(73, 23);
            this.TsiD.Text = "下载报告";
            this.TsiD.Click += new System.EventHandler(this.Syr);
            //
            // Jc
            //
            this.Jc.Name = "Jc";
            this.Jc.Size = new System.Drawing.Size(73, 23);
            this.Jc.Text = "软件官网";
            //
            // Zz
            //
            this.Zz.Name = "Zz";
            this.Zz.Size = new System.Drawing.Size(73, 23);
            this.Zz.Text = "整站下载";
            //
            // TsiB
            //
            this.TsiB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.Ls,
                this.TsiC,
            });
            this.TsiB.Name = "TsiB";
            this.TsiB.Size = new System.Drawing.Size(47, 23);
            this.TsiB.Text = "帮助";
            //
            // Ls
            //
            this.Ls.Name = "Ls";
            this.Ls.Size = new System.Drawing.Size(130, 24);
            this.Ls.Text = "历史版本";
            this.Ls.Click += new System.EventHandler(this.Lsv);
            //
            // TsiC
            //
            this.TsiC.Name = "TsiC";
            this.TsiC.Size = new System.Drawing.Size(130, 24);
            this.TsiC.Text = "关于软件";
            this.TsiC.Click += new System.EventHandler(this.Ab);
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
            // Nv
            //
            this.Nv.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Nv.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.Nv.LinkColor = System.Drawing.Color.Red;
            this.Nv.Location = new System.Drawing.Point(392, 1);
            this.Nv.Name = "Nv";
            this.Nv.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Nv.Size = new System.Drawing.Size(244, 23);
            this.Nv.TabIndex = 5;
            this.Nv.TabStop = true;
            this.Nv.Text = "有新版本了";
            this.Nv.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Nv.Visible = false;
            //
            // MainForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(673, 492);
            this.Controls.Add(this.Nv);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Ms);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.Ms;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_Window_FormClosed);
            this.Load += new System.EventHandler(this.Main_Load);
            this.MouseEnter += new System.EventHandler(this.Main_Window_MouseEnter);
            this.Ms.ResumeLayout(false);
            this.Ms.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }        

        #endregion
    }
}

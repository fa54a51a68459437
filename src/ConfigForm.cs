/*
 * Holds the settings dialog for the download folders and the two encodings. The constructor fills
 * both encoding lists, the Load handler copies the current shared settings into the controls, and
 * the save button checks the values before writing anything back. All checks share lb_msg: a
 * failing check writes a red message and moves focus to its control, and a passing folder check
 * clears the label. Typing in a folder box or picking a page encoding also clears the label, so an
 * old error does not stay on screen after the user edits.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DwrUtility;

namespace Tool.Form
{
    /// <summary>
    /// Settings dialog for the download folders, the page encoding, the save encoding and the UTF-8
    /// BOM option. Values are read from Singleton.GetConfig() on load and written back only when
    /// every check passes.
    /// </summary>
    public class ConfigForm : System.Windows.Forms.Form
    {
        private IContainer components;

        private Label label2;
        private TextBox tb_css;
        private Label label7;
        private TextBox tb_js;
        private Label label8;
        private TextBox tb_bg;
        private Label label3;
        private TextBox tb_pic;
        private Label label4;
        private TextBox tb_flash;
        private GroupBox groupBox1;
        private Button bt_save;
        private Label lb_msg;
        private ComboBox cb_encoding;
        private Label label1;
        private TextBox tb_fontpath;
        private Label label5;
        private CheckBox cbUtf8Bom;
        private ComboBox cbSaveEncoding;
        private Label label6;
        private Label label9;
        /// <summary>
        /// First entry of the website encoding list. CheckEncoding accepts it as is, without trying
        /// to convert it.
        /// </summary>
        public static readonly string AutoEncoding = Cfg.GetWebsiteEncodings().First();
        /// <summary>
        /// First entry of the save encoding list. CheckEncoding accepts it the same way as
        /// AutoEncoding.
        /// </summary>
        public static readonly string SameEncoding = Cfg.GetSaveEncodings().First();

        public ConfigForm()
        {
            // The controls must exist before the two lists can bind to them. Config_Load runs
            // later and sets the combo text, which replaces the default selection made here.
            this.InitializeComponent();
            this.SetRequestEncoding();
            this.SetSaveEncoding();
        }

        /// <summary>
        /// 设置请求编码
        /// </summary>
        private void SetRequestEncoding()
        {
            // Each encoding name becomes a ComboItem whose shown text and value are the same
            // string. DisplayMember and ValueMember then point the combo at those two properties.
            ArrayList arrayList = new ArrayList();
            foreach (string current in Cfg.GetWebsiteEncodings())
            {
                arrayList.Add(new ComboItem(current, current));
            }
            this.cb_encoding.DataSource = arrayList;
            this.cb_encoding.DisplayMember = "DisplayText";
            this.cb_encoding.ValueMember = "RealValue";
            // Index 0 is AutoEncoding, so a new dialog starts on the automatic choice until
            // Config_Load sets the saved value.
            this.cb_encoding.SelectedIndex = 0;
            this.cb_encoding.SelectedText = AutoEncoding;
        }

        /// <summary>
        /// 设置保存编码
        /// </summary>
        private void SetSaveEncoding()
        {
            // Follows the same pattern as SetRequestEncoding, but for the save encoding list.
            // Index 0 is SameEncoding.
            ArrayList arrayList = new ArrayList();
            foreach (string current in Cfg.GetSaveEncodings())
            {
                arrayList.Add(new ComboItem(current, current));
            }
            this.cbSaveEncoding.DataSource = arrayList;
            this.cbSaveEncoding.DisplayMember = "DisplayText";
            this.cbSaveEncoding.ValueMember = "RealValue";
            this.cbSaveEncoding.SelectedIndex = 0;
            this.cbSaveEncoding.SelectedText = SameEncoding;
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            var fontpath = this.tb_fontpath.Text.Trim();
            const string ts = "不正确,请以“/”开头和结尾";
            var u8 = cbUtf8Bom.Checked;

            // Because && stops at the first false, the checks run left to right and stop at the
            // first failure. That failure's message stays in lb_msg and its control keeps the
            // focus. The shared config is changed only when all eight checks pass.
            if (CheckFilePathIsTrue(this.tb_css, "Css目录" + ts) && CheckFilePathIsTrue(this.tb_js, "Js目录" + ts) && CheckFilePathIsTrue(this.tb_bg, "背景目录" + ts) && CheckFilePathIsTrue(this.tb_pic, "图片目录" + ts) && CheckFilePathIsTrue(this.tb_flash, "Flash目录" + ts) && CheckFilePathIsTrue(this.tb_fontpath, "字体图标目录" + ts) && CheckEncoding(this.cb_encoding, "输入的网站编码不支持") && CheckEncoding(this.cbSaveEncoding, "输入的保存编码不支持"))
            {
                // Fields are set on the shared config object and then persisted with
                // DataFile.SaveMemoryToFile. Nothing changes if any check failed.
                Config Config = Singleton.GetConfig();
                Config.BackgroundImageFilePath = this.tb_bg.Text.Trim();
                Config.CssFilePath = this.tb_css.Text.Trim();
                Config.FlashFilePath = this.tb_flash.Text.Trim();
                Config.JsFilePath = this.tb_js.Text.Trim();
                Config.PictureFilePath = this.tb_pic.Text.Trim();
                // The saved value is the combo's trimmed text, not its bound value. A name typed
                // by the user is therefore stored as typed once CheckEncoding accepts it.
                Config.Encoding = this.GetEncodingText(this.cb_encoding);
                Config.FontPath = fontpath;
                Config.Utf8Bom = u8;
                Config.SaveEncoding = GetEncodingText(cbSaveEncoding);
                // Runs only after every field is assigned, so the written file holds the complete
                // new set of values.
                DataFile.SaveMemoryToFile();

                this.lb_msg.Text = "保存成功";
                this.lb_msg.ForeColor = Color.Green;
            }
        }

        /// <summary>
        /// Accepts either sentinel value at once and rejects empty text. Any other text passes only
        /// if Utility.TryToConvertEncoding returns true. The converted text goes into a local
        /// variable and is used only to decide the result here.
        /// </summary>
        private bool CheckEncoding(ComboBox cb, string msg)
        {
            bool isTrue = true;
            string text = this.GetEncodingText(cb);
            if (text.IsEquals(AutoEncoding) || text.IsEquals(SameEncoding))
            {
                return true;
            }
            if (text == "")
            {
                isTrue = false;
            }
            else if (!Utility.TryToConvertEncoding(ref text))
            {
                isTrue = false;
            }
            if (!isTrue)
            {
                this.lb_msg.Text = msg;
                this.lb_msg.Visible = true;
                this.lb_msg.ForeColor = Color.Red;
                cb.Select();
            }
            return isTrue;
        }
        /// <summary>
        /// Gets its message and control from the caller, so one method serves all six folder boxes.
        /// </summary>
        private bool CheckFilePathIsTrue(TextBox tb, string msg)
        {
            // A true result from Utility.IsValidPath counts as a pass. The message clears so
            // earlier errors vanish as checks proceed.
            if (Utility.IsValidPath(tb.Text.Trim()))
            {
                this.lb_msg.Text = "";
                return true;
            }
            this.lb_msg.Text = msg;
            this.lb_msg.Visible = true;
            this.lb_msg.ForeColor = Color.Red;
            tb.Select();
            return false;
        }
        /// <summary>
        /// Shared handler for the folder boxes and the page encoding combo. Any edit removes the
        /// current message.
        /// </summary>
        private void tbTextChanged(object sender, EventArgs e)
        {
            this.lb_msg.Text = "";
        }
        private void Config_Load(object sender, EventArgs e)
        {
            Config Config = Singleton.GetConfig();
            this.tb_bg.Text = Config.BackgroundImageFilePath;
            this.tb_css.Text = Config.CssFilePath;
            this.tb_flash.Text = Config.FlashFilePath;
            this.tb_js.Text = Config.JsFilePath;
            this.tb_pic.Text = Config.PictureFilePath;
            this.cb_encoding.Text = Config.Encoding;
            this.tb_fontpath.Text = Config.FontPath;
            this.cbUtf8Bom.Checked = Config.Utf8Bom;
            this.cbSaveEncoding.Text = Config.SaveEncoding;

            // The handlers are attached after the fields are filled, so setting the loaded values
            // above does not fire them.
            tb_bg.TextChanged += new EventHandler(tbTextChanged);
            tb_css.TextChanged += new EventHandler(tbTextChanged);
            tb_flash.TextChanged += new EventHandler(tbTextChanged);
            tb_js.TextChanged += new EventHandler(tbTextChanged);
            tb_pic.TextChanged += new EventHandler(tbTextChanged);
            tb_fontpath.TextChanged += new EventHandler(tbTextChanged);
            cb_encoding.SelectionChangeCommitted += new EventHandler(tbTextChanged);
        }
        /// <summary>
        /// Both the checks and the save read the encoding through this method, so they see the same
        /// trimmed text.
        /// </summary>
        private string GetEncodingText(ComboBox cb)
        {
            return cb.Text.Trim();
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
        /// Builds the layout. The save click and the form Load handler are wired here; the
        /// clear-on-edit handlers are wired later in Config_Load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ConfigForm));
            this.label2 = new Label();
            this.tb_css = new TextBox();
            this.label7 = new Label();
            this.tb_js = new TextBox();
            this.label8 = new Label();
            this.tb_bg = new TextBox();
            this.label3 = new Label();
            this.tb_pic = new TextBox();
            this.label4 = new Label();
            this.tb_flash = new TextBox();
            this.groupBox1 = new GroupBox();
            this.label9 = new Label();
            this.cbSaveEncoding = new ComboBox();
            this.label6 = new Label();
            this.cbUtf8Bom = new CheckBox();
            this.tb_fontpath = new TextBox();
            this.label5 = new Label();
            this.cb_encoding = new ComboBox();
            this.label1 = new Label();
            this.lb_msg = new Label();
            this.bt_save = new Button();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.label2.AutoSize = true;
            this.label2.Location = new Point(29, 34);
            this.label2.Name = "label2";
            this.label2.Size = new Size(47, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "CSS目录";
            this.tb_css.Location = new Point(82, 31);
            this.tb_css.Name = "tb_css";
            this.tb_css.Size = new Size(128, 21);
            this.tb_css.TabIndex = 2;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(230, 34);
            this.label7.Name = "label7";
            this.label7.RightToLeft = RightToLeft.No;
            this.label7.Size = new Size(41, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "JS目录";
            this.tb_js.Location = new Point(277, 31);
            this.tb_js.Name = "tb_js";
            this.tb_js.Size = new Size(128, 21);
            this.tb_js.TabIndex = 3;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(23, 71);
            this.label8.Name = "label8";
            this.label8.Size = new Size(53, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "背景目录";
            this.tb_bg.Location = new Point(83, 68);
            this.tb_bg.Name = "tb_bg";
            this.tb_bg.Size = new Size(128, 21);
            this.tb_bg.TabIndex = 4;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(218, 71);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "图片目录";
            this.tb_pic.Location = new Point(277, 68);
            this.tb_pic.Name = "tb_pic";
            this.tb_pic.Size = new Size(128, 21);
            this.tb_pic.TabIndex = 5;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(17, 107);
            this.label4.Name = "label4";
            this.label4.Size = new Size(59, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "FLASH目录";
            this.tb_flash.Location = new Point(83, 105);
            this.tb_flash.Name = "tb_flash";
            this.tb_flash.Size = new Size(128, 21);
            this.tb_flash.TabIndex = 6;
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cbSaveEncoding);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cbUtf8Bom);
            this.groupBox1.Controls.Add(this.tb_fontpath);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cb_encoding);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tb_flash);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tb_pic);
            this.groupBox1.Controls.Add(this.lb_msg);
            this.groupBox1.Controls.Add(this.tb_bg);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.bt_save);
            this.groupBox1.Controls.Add(this.tb_js);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.tb_css);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new Point(13, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(430, 230);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(230, 149);
            this.label9.Name = "label9";
            this.label9.Size = new Size(173, 12);
            this.label9.TabIndex = 109;
            this.label9.Text = "提醒：编码设置错误会产生乱码";
            this.cbSaveEncoding.FormattingEnabled = true;
            this.cbSaveEncoding.Location = new Point(83, 170);
            this.cbSaveEncoding.Name = "cbSaveEncoding";
            this.cbSaveEncoding.Size = new Size(128, 20);
            this.cbSaveEncoding.TabIndex = 9;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(24, 172);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 12);
            this.label6.TabIndex = 107;
            this.label6.Text = "保存编码";
            this.cbUtf8Bom.AutoSize = true;
            this.cbUtf8Bom.Location = new Point(232, 171);
            this.cbUtf8Bom.Name = "cbUtf8Bom";
            this.cbUtf8Bom.Size = new Size(120, 16);
            this.cbUtf8Bom.TabIndex = 10;
            this.cbUtf8Bom.Text = "UTF-8时保存为BOM";
            this.cbUtf8Bom.UseVisualStyleBackColor = true;
            this.tb_fontpath.Location = new Point(277, 107);
            this.tb_fontpath.Name = "tb_fontpath";
            this.tb_fontpath.Size = new Size(128, 21);
            this.tb_fontpath.TabIndex = 7;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(218, 110);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 12);
            this.label5.TabIndex = 104;
            this.label5.Text = "字体图标";
            this.cb_encoding.FormattingEnabled = true;
            this.cb_encoding.Location = new Point(83, 141);
            this.cb_encoding.Name = "cb_encoding";
            this.cb_encoding.Size = new Size(128, 20);
            this.cb_encoding.TabIndex = 8;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 143);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 102;
            this.label1.Text = "网站编码";
            this.lb_msg.AutoSize = true;
            this.lb_msg.ForeColor = Color.FromArgb(0, 192, 0);
            this.lb_msg.Location = new Point(176, 208);
            this.lb_msg.Name = "lb_msg";
            this.lb_msg.Size = new Size(0, 12);
            this.lb_msg.TabIndex = 101;
            this.bt_save.Location = new Point(82, 201);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new Size(84, 23);
            this.bt_save.TabIndex = 100;
            this.bt_save.TabStop = false;
            this.bt_save.Text = "保存配置";
            this.bt_save.UseVisualStyleBackColor = true;
            this.bt_save.Click += new EventHandler(this.bt_save_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(464, 254);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ConfigForm";
            base.Opacity = 0.96;
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "配置";
            base.Load += new EventHandler(this.Config_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}

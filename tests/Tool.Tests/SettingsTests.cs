/*
 * Drives the settings dialog and the about and history windows from the main form. The settings
 * test starts from defaults and tries three bad entries. Each must be refused with its own message
 * while the stored configuration keeps its old CSS folder. It then saves good values and reads
 * them back as JSON from Config.dll in the folder Singleton.GetPath gives. Settings are reset at
 * the end because the configuration object is shared with the other tests.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Tool.Form;
using Xunit;

namespace Tool.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Puts the CSS folder, site encoding and save encoding into their boxes, runs the save
        /// handler and returns the message label, so each call reports how that one attempt ended.
        /// </summary>
        private static string Save(ConfigForm configForm, string css, string encoding, string saveEncoding)
        {
            Ui.Get<TextBox>(configForm, "tb_css").Text = css;
            Ui.Get<ComboBox>(configForm, "cb_encoding").Text = encoding;
            Ui.Get<ComboBox>(configForm, "cbSaveEncoding").Text = saveEncoding;
            Ui.Call(configForm, "bt_save_Click", null, EventArgs.Empty);
            return Ui.Get<Label>(configForm, "lb_msg").Text;
        }

        [Fact]
        public void SettingsAreCheckedAndSaved()
        {
            StepTwoTests.ResetSettings(ConfigForm.SameEncoding);
            Ui.Run(() =>
            {
                var main = Ui.OpenMain();
                Ui.Dialog<ConfigForm>(() => Ui.Call(main, "tsiConfig_Click", null, EventArgs.Empty), configForm =>
                {
                    Assert.Equal("/static/css/", Ui.Get<TextBox>(configForm, "tb_css").Text);
                    // A folder must start and end with a slash, so "css" is refused and focus is
                    // expected back on the CSS box.
                    Assert.Equal("Css目录不正确,请以“/”开头和结尾", Save(configForm, "css", ConfigForm.AutoEncoding, ConfigForm.SameEncoding));
                    Assert.Same(Ui.Get<TextBox>(configForm, "tb_css"), configForm.ActiveControl);
                    Assert.Equal("输入的网站编码不支持", Save(configForm, "/assets/css/", "nonsense", ConfigForm.SameEncoding));
                    Assert.Equal("输入的保存编码不支持", Save(configForm, "/assets/css/", ConfigForm.AutoEncoding, "nonsense"));
                    // None of the refused saves may reach the shared configuration.
                    Assert.Equal("/static/css/", Singleton.GetConfig().CssFilePath);

                    Ui.Get<CheckBox>(configForm, "cbUtf8Bom").Checked = true;
                    // The BOM box is checked before the last save, so its value is stored along
                    // with the others.
                    Assert.Equal("保存成功", Save(configForm, "/assets/css/", ConfigForm.AutoEncoding, "utf-8"));
                });
            });

            var saved = JsonConvert.DeserializeObject<Config>(File.ReadAllText(Singleton.GetPath() + "/Config.dll"));
            Assert.Equal(new object[] { "/assets/css/", ConfigForm.AutoEncoding, "utf-8", true }, new object[] { saved.CssFilePath, saved.Encoding, saved.SaveEncoding, saved.Utf8Bom });
            StepTwoTests.ResetSettings(ConfigForm.SameEncoding);
        }

        [Fact]
        public void AboutAndHistoryShowTheVersion()
        {
            Ui.Run(() =>
            {
                var main = Ui.OpenMain();
                // The version must appear in the first control of each window, with a leading v in
                // the history.
                Ui.Dialog<AboutForm>(() => Ui.Call(main, "tsiAbout_Click", null, EventArgs.Empty), about => Assert.Contains(Cfg.Version, about.Controls[0].Text));
                Ui.Dialog<HistoryForm>(() => Ui.Call(main, "tsiHistory_Click", null, EventArgs.Empty), history => Assert.Contains("v" + Cfg.Version, history.Controls[0].Text));
            });
        }
    }
}

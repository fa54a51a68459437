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
        private static string Save(Cog cog, string css, string encoding, string saveEncoding)
        {
            Ui.Get<TextBox>(cog, "tb_css").Text = css;
            Ui.Get<ComboBox>(cog, "cb_encoding").Text = encoding;
            Ui.Get<ComboBox>(cog, "cbSaveEncoding").Text = saveEncoding;
            Ui.Call(cog, "bt_save_Click", null, EventArgs.Empty);
            return Ui.Get<Label>(cog, "lb_msg").Text;
        }

        [Fact]
        public void SettingsAreCheckedAndSaved()
        {
            StepTwoTests.ResetSettings(Cog.bm2);
            Ui.Run(() =>
            {
                var man = Ui.OpenMain();
                Ui.Dialog<Cog>(() => Ui.Call(man, "Spz", null, EventArgs.Empty), cog =>
                {
                    Assert.Equal("/static/css/", Ui.Get<TextBox>(cog, "tb_css").Text);
                    Assert.Equal("Css目录不正确,请以“/”开头和结尾", Save(cog, "css", Cog.bm1, Cog.bm2));
                    Assert.Same(Ui.Get<TextBox>(cog, "tb_css"), cog.ActiveControl);
                    Assert.Equal("输入的网站编码不支持", Save(cog, "/assets/css/", "nonsense", Cog.bm2));
                    Assert.Equal("输入的保存编码不支持", Save(cog, "/assets/css/", Cog.bm1, "nonsense"));
                    Assert.Equal("/static/css/", Sgr.GetConfig().CssFilePath);

                    Ui.Get<CheckBox>(cog, "cbUtf8Bom").Checked = true;
                    Assert.Equal("保存成功", Save(cog, "/assets/css/", Cog.bm1, "utf-8"));
                });
            });

            var saved = JsonConvert.DeserializeObject<Dcg>(File.ReadAllText(Sgr.GetPath() + "/Config.dll"));
            Assert.Equal(new object[] { "/assets/css/", Cog.bm1, "utf-8", true }, new object[] { saved.CssFilePath, saved.Encoding, saved.SaveEncoding, saved.Utf8Bom });
            StepTwoTests.ResetSettings(Cog.bm2);
        }

        [Fact]
        public void AboutAndHistoryShowTheVersion()
        {
            Ui.Run(() =>
            {
                var man = Ui.OpenMain();
                Ui.Dialog<Abt>(() => Ui.Call(man, "Ab", null, EventArgs.Empty), about => Assert.Contains(Cfg.V, about.Controls[0].Text));
                Ui.Dialog<Hty>(() => Ui.Call(man, "Lsv", null, EventArgs.Empty), history => Assert.Contains("v" + Cfg.V, history.Controls[0].Text));
            });
        }
    }
}

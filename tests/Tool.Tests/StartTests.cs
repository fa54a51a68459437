/*
 * Opens the main window and checks its title with the version, the five top menu entries in order,
 * and that the first panel shows step one with its heading.
 */
using System.Linq;
using System.Windows.Forms;
using Tool.Form;
using Xunit;

namespace Tool.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithItsMenuAndStepOne()
        {
            Ui.Run(() =>
            {
                var main = Ui.OpenMain();

                Assert.Equal(string.Format(AppText.Title, Cfg.Version), main.Text);
                var menu = Ui.Get<MenuStrip>(main, "menuStrip").Items.Cast<ToolStripItem>().Select(i => i.Text);
                Assert.Equal(new[] { "软件配置", "下载报告", "软件官网", "整站下载", "帮助" }, menu);
                var step1 = Ui.Get<Panel>(main, "panel1").Controls.OfType<Step1>().Single();
                Assert.Equal("第一步：添加网址", Ui.Get<GroupBox>(step1, "groupBox1").Text);
                main.Hide();
            });
        }
    }
}

/*
 * Fills the three shared report lists by hand with one failed download, one log entry and one dead
 * link. It opens the report from the main window's menu and checks that each list shows up in its
 * own grid. It then retries the failed file from the report. The file served by the local site
 * must be written to its recorded path, and the entry must leave the list. After that, a second
 * retry and an export must both refuse to run on the empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tool.Form;
using Xunit;

namespace Tool.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Yields every control below the given one, each followed by its own descendants, so grids
        /// nested in panels or user controls are found in order.
        /// </summary>
        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void ReportListsWhatTheDownloadLeftAndRetriesTheFailedFiles()
        {
            using (var site = new Site())
            {
                // The failed file's target is a fresh temp name, so the file can only exist
                // afterwards if the retry wrote it.
                var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
                site.Add("/late.png", new byte[] { 1, 2 }, "image/png");
                Singleton.GetDownFailFile().Clear();
                Singleton.GetLog().Clear();
                Singleton.GetNoExistsFile().Clear();
                // As DownloadProcess.AddRecord hands them on.
                Singleton.GetDownFailFile().Add(new LoadFail { FailId = 1, FailUrl = site.Root + "late.png", FailPath = path.Replace("/", "\\") });
                Singleton.GetLog().Add(new LogRecord { LogId = 1, LogCategoryId = (int)ErrorCategory.ConvertURIFail, LogCategoryName = "转URI失败", LogMessage = "转URI地址失败：http://127.0.0.1:99999/a.png" });
                Singleton.GetNoExistsFile().Add(new NoExists { NoExistsId = 1, NoExistsUrl = site.Root + "gone.png", NoExistsPath = "/save/gone.png" });

                Ui.Run(() =>
                {
                    var main = Ui.OpenMain();
                    Ui.Dialog<ReportForm>(() => Ui.Call(main, "tsiReport_Click", null, EventArgs.Empty), report =>
                    {
                        var grids = All(report).OfType<DataGridView>().ToList();
                        // The grids are expected in this order: failed downloads, log, dead links.
                        // The log grid's first cell holds the category name, not the message.
                        Assert.Equal(new[] { site.Root + "late.png", "转URI失败", site.Root + "gone.png" }, grids.Select(g => g.Rows[0].Cells[0].Value));
                        // In the dead-link grid, the second column holds the save path.
                        Assert.Equal("/save/gone.png", grids[2].Rows[0].Cells[1].Value);

                        var downFail = All(report).OfType<DataDownFailFile>().Single();
                        // A click on the address column's header opens nothing.
                        Ui.Call(downFail, "gv_list_CellContentClick", null, new DataGridViewCellEventArgs(0, -1));
                        var message = Ui.Get<Label>(downFail, "lb_msg");
                        Ui.Call(downFail, "bt_down_Click", null, EventArgs.Empty);
                        // The retry's final message is awaited before anything else is checked; it
                        // must report one success and no failure.
                        Ui.WaitFor(() => message.Text.StartsWith("已完成"));
                        Assert.Equal("已完成:100%，成功:1，失败:0", message.Text);
                        Assert.True(File.Exists(path));
                        Assert.Empty(Singleton.GetDownFailFile());

                        Ui.Call(downFail, "bt_down_Click", null, EventArgs.Empty);
                        Assert.Equal("数据为空,拒绝执行.", message.Text);
                        Ui.Call(downFail, "bt_export_Click", null, EventArgs.Empty);
                        Assert.Equal("数据为空,导出失败.", message.Text);
                    });
                });
            }
        }
    }
}

/*
 * Tests step one, where page addresses are added to the shared URL list, and EncodingHelper, which
 * finds a page's encoding. Adding or updating a row returns at once, and the encoding is expected
 * to turn up later in Urls.dll, so the tests poll that file. The encoding theory fixes the order
 * of the sources: byte-order mark, then the page's meta tag, then the Content-Type header, then a
 * guess from the bytes. An unreachable page gives the default encoding of the download settings,
 * or null when there are no settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Tool.Form;
using Xunit;

namespace Tool.Tests
{
    public class StepOneTests
    {
        private const string Utf8Page = "<html><head><meta charset=\"utf-8\"></head><body>首页</body></html>";
        private const string GbkPage = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=gbk\"></head><body>新闻</body></html>";

        /// <summary>
        /// Clears the shared URL list so rows from other tests neither appear in the grid nor trip
        /// the duplicate-name check.
        /// </summary>
        private static Step1 OpenStepOne()
        {
            Singleton.GetUrlList().Clear();
            return Ui.Get<Panel>(Ui.OpenMain(), "panel1").Controls.OfType<Step1>().Single();
        }

        /// <summary>
        /// Fills address, folder and file name, runs the save handler and returns the message
        /// label's text, whether the save was accepted or refused.
        /// </summary>
        private static string Save(Step1 step1, string url, string dir, string fileName)
        {
            Ui.Get<TextBox>(step1, "tb_url").Text = url;
            Ui.Get<TextBox>(step1, "tb_dir").Text = dir;
            Ui.Get<TextBox>(step1, "tb_filename").Text = fileName;
            // Enter pressed in the file name box.
            Ui.Get<TextBox>(step1, "tb_filename").Focus();
            Ui.Call(step1, "bt_save_Click", null, EventArgs.Empty);
            return Ui.Get<Label>(step1, "lb_msg").Text;
        }

        /// <summary>
        /// Maps each saved address to its stored encoding. An unreadable or half-written file
        /// yields an empty map, so a polling caller simply tries again.
        /// </summary>
        private static Dictionary<string, string> SavedEncodings()
        {
            // The program may be writing the file just then.
            try
            {
                var list = JsonConvert.DeserializeObject<List<UrlItem>>(File.ReadAllText(Singleton.GetPath() + "/Urls.dll"));
                return list?.ToDictionary(d => d.UrlHref, d => d.UrlEncoding) ?? new Dictionary<string, string>();
            }
            catch (Exception e) when (e is IOException || e is JsonException)
            {
                return new Dictionary<string, string>();
            }
        }

        [Fact]
        public void AddedPagesAreListedAndKeptWithTheirEncodingFoundInTheBackground()
        {
            using (var site = new Site())
            {
                site.Add("/index.html", Utf8Page);
                site.Add("/news/a.html", GbkPage, "text/html", Encoding.GetEncoding("gbk"));
                Ui.Run(() =>
                {
                    var step1 = OpenStepOne();
                    Assert.Equal("添加成功", Save(step1, site.Root + "index.html", "/", "index.html"));
                    Assert.Equal("添加成功", Save(step1, site.Root + "news/a.html", "/news/", "a.html"));
                    Assert.Equal(2, Ui.Get<DataGridView>(step1, "gv_list").Rows.Count);

                    // The expected name is the runtime's web name for gbk rather than a literal,
                    // so the comparison does not depend on which alias the runtime reports.
                    var gbk = Encoding.GetEncoding("gbk").WebName;
                    // The values are expected in the order the rows were added.
                    Ui.WaitFor(() => SavedEncodings().Values.SequenceEqual(new[] { "utf-8", gbk }));

                    // Editing the address finds the encoding again.
                    Ui.Get<DataGridView>(step1, "gv_list").Rows[1].Selected = true;
                    Ui.Call(step1, "Update_Click", null, EventArgs.Empty);
                    // The new address carries a query. Site falls back to the path without it, so
                    // index.html is served, and its meta gives utf-8 in place of the gbk of the
                    // row being updated.
                    Assert.Equal("更新成功", Save(step1, site.Root + "index.html?news", "/news/", "a.html"));
                    Ui.WaitFor(() => SavedEncodings().TryGetValue(site.Root + "index.html?news", out var encoding) && encoding == "utf-8");
                });
            }
        }

        [Fact]
        public void MistakesAreRefusedWithTheirMessage()
        {
            Ui.Run(() =>
            {
                var step1 = OpenStepOne();
                // This first entry only sets up the name that the later mixed-case INDEX.html must
                // clash with.
                Save(step1, "http://127.0.0.1/index.html", "/", "index.html");
                Assert.Equal("网址必须以“http://”或“https://”开头", Save(step1, "127.0.0.1/a.html", "/", "a.html"));
                Assert.Equal("输入文件名不正确,格式如：“FileName.html”", Save(step1, "http://127.0.0.1/b.html", "/", "b"));
                Assert.Equal("输入文件名不正确,格式如：“FileName.html”", Save(step1, "http://127.0.0.1/c.html", "/", "c?.html"));
                // The duplicate-name check ignores case.
                Assert.Equal("文件名已存在", Save(step1, "http://127.0.0.1/d.html", "/", "INDEX.html"));
                // Only the first entry reached the list; all four mistakes were refused.
                Assert.Single(Singleton.GetUrlList());
            });
        }

        [Fact]
        public void RowMenuAndDoubleClickLeaveTheEmptyListAndTheHeaderAlone()
        {
            Ui.Run(() =>
            {
                var step1 = OpenStepOne();
                Save(step1, "http://127.0.0.1/index.html", "/", "index.html");
                var grid = Ui.Get<DataGridView>(step1, "gv_list");
                // The right click lands inside the first row, 20 pixels in and 5 down from its
                // corner.
                var row = grid.GetRowDisplayRectangle(0, false);
                var form = step1.FindForm();
                // The row's menu runs a loop of its own until Mono's menu tracker closes it.
                using (new System.Threading.Timer(_ => form.BeginInvoke((Action)(() =>
                {
                    // Runs on the form's thread 300 ms after the timer is created, by way of
                    // BeginInvoke. Both the active_tracker field and its Deactivate method are
                    // non-public members of Mono's Control, reached through reflection.
                    var tracker = typeof(Control).GetField("active_tracker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    tracker.GetType().GetMethod("Deactivate", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(tracker, null);
                })), null, 300, System.Threading.Timeout.Infinite))
                {
                    Ui.Call(step1, "gv_list_MouseDown", grid, new MouseEventArgs(MouseButtons.Right, 1, row.X + 20, row.Y + 5, 0));
                }
                // After the menu has closed, the grid has no ContextMenu set.
                Assert.Null(grid.ContextMenu);
                Singleton.GetUrlList().Clear();
                Ui.Call(step1, "GetDataBind");
                // With the list emptied and the grid rebound, a double-click on the header row,
                // index -1, must not switch the form into edit mode, so the button still reads 添加.
                Ui.Call(step1, "gv_list_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, -1));
                Assert.Equal("添加", Ui.Get<Button>(step1, "bt_save").Text);
            });
        }

        public static IEnumerable<object[]> Pages => new[]
        {
            // The byte-order mark comes before the page's meta and the header.
            new object[] { new byte[] { 0xEF, 0xBB, 0xBF }.Concat(Encoding.ASCII.GetBytes("<meta charset=\"gbk\">")).ToArray(), "text/html; charset=big5", "utf-8" },
            // The page's meta comes before the header.
            new object[] { Encoding.ASCII.GetBytes("<meta charset=\"gbk\">"), "text/html; charset=big5", "gbk" },
            // A charset that .NET doesn't know is passed over.
            new object[] { Encoding.ASCII.GetBytes("<meta charset=\"nonsense\">"), "text/html; charset=big5", "big5" },
            // Nothing declared: bytes that aren't UTF-8 are taken for gb2312.
            new object[] { Encoding.GetEncoding("gbk").GetBytes("<p>中文</p>"), "text/html", "gb2312" },
            new object[] { Encoding.UTF8.GetBytes("<p>中文</p>"), "text/html", "utf-8" },
        };

        [Theory]
        [MemberData(nameof(Pages))]
        public void PageEncodingFollowsTheMarkThenTheMetaThenTheHeaderThenTheGuess(byte[] body, string contentType, string expected)
        {
            using (var site = new Site())
            {
                site.Add("/p.html", body, contentType);
                // Only the code pages are compared, so any alias of the expected encoding passes.
                Assert.Equal(Encoding.GetEncoding(expected).CodePage, EncodingHelper.GetEncoding(site.Root + "p.html").CodePage);
            }
        }

        [Fact]
        public void UnreadablePageGivesTheDownloadsDefaultEncoding()
        {
            // Cfg.InitModel is static and shared, so it is set back to null when the test ends.
            Cfg.InitModel = null;
            Assert.Null(EncodingHelper.GetEncoding(Site.Down + "p.html"));
            Cfg.InitModel = new InitModel { DefaultEncoding = Encoding.GetEncoding("big5") };
            Assert.Equal("big5", EncodingHelper.GetEncoding(Site.Down + "p.html").WebName);
            Cfg.InitModel = null;
        }
    }
}

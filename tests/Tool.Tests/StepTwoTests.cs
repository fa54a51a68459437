/*
 * Tests step two, the download: first end to end through the window, then piece by piece. The
 * pieces are LinkRewriter's rewriting of links by kind, HttpHelper's requests, FileHelper's save
 * encoding, Utility's tag formatting and EncodingHelper's charset replacement. The end-to-end test
 * serves two pages with styles, images, flash, script and fonts from a local Site and downloads
 * them into a fresh folder. It then checks which files were saved where and how every link was
 * rewritten. Each unit test sets the static Cfg.InitModel it needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Tool.Form;
using Xunit;

namespace Tool.Tests
{
    public class StepTwoTests
    {
        /// <summary>
        /// Settings back to their defaults, save encoding aside.
        /// </summary>
        public static void ResetSettings(string saveEncoding)
        {
            // PopulateObject copies a fresh Config's values into the existing shared instance
            // instead of replacing it, so code holding that instance sees the defaults too. Only
            // SaveEncoding differs from a new Config.
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(new Config { SaveEncoding = saveEncoding }), Singleton.GetConfig());
            Singleton.GetUrlList().Clear();
        }

        [Fact]
        public void DownloadSavesThePagesAndTheirFilesWithLinksRewritten()
        {
            var gbk = Encoding.GetEncoding("gbk");
            // A unique folder that doesn't exist yet, so files found afterwards can only come from
            // this run.
            var target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "typed");
            using (var site = new Site())
            {
                // The base tag sends pic.png to /assets/pic.png, while the rooted CSS and script
                // paths ignore it.
                site.Add("/news/a.html", "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=gbk\"><base href=\"/assets/\">"
                    + "<link rel=\"stylesheet\" href=\"/css/site.css?v=2\"></head><body><h1>新闻</h1><img src=\"pic.png\"><script src=\"/js/app.js\"></script></body></html>", "text/html", gbk);
                // Besides the files served below, img/missing.png gives a 404 and the Site.Down
                // image cannot be fetched. These are the one dead link and the one failed download
                // in the final message.
                site.Add("/index.html", "<html><head><link rel=\"stylesheet\" href=\"css/site.css?v=2\"><style>.b{background:url('img/bg.png')}</style></head><body>"
                    + "<img src=\"img/logo.png\"><div style=\"background:url(img/inline.png)\"></div><embed src=\"swf/movie.swf\">"
                    + "<img src=\"img/missing.png\"><img src=\"" + Site.Down + "x.png\"><a href=\"#top\">top</a></body></html>");
                site.Add("/css/site.css", "body{background:url(../img/body.png)} @font-face{src:url('../fonts/f.woff2')}", "text/css");
                // Each file's body is its own path, which is enough for the existence checks.
                foreach (var file in new[] { "/assets/pic.png", "/js/app.js", "/img/bg.png", "/img/logo.png", "/img/inline.png", "/img/body.png", "/swf/movie.swf", "/fonts/f.woff2" })
                {
                    site.Add(file, Encoding.ASCII.GetBytes(file), "application/octet-stream");
                }
                ResetSettings("utf-8");
                Singleton.GetUrlList().Add(new UrlItem { UrlHref = site.Root + "news/a.html", UrlFilePath = "/news/", UrlFileName = "a.html", UrlEncoding = gbk.WebName });
                Singleton.GetUrlList().Add(new UrlItem { UrlHref = site.Root + "index.html", UrlFilePath = "/", UrlFileName = "index.html", UrlEncoding = "utf-8" });

                Ui.Run(() =>
                {
                    var step1 = Ui.Get<Panel>(Ui.OpenMain(), "panel1").Controls.OfType<Step1>().Single();
                    // Step two is opened by step one's next button and is found among step one's
                    // controls.
                    Ui.Call(step1, "bt_next_Click", null, EventArgs.Empty);
                    var step2 = step1.Controls.OfType<Step2>().Single();
                    Ui.Get<TextBox>(step2, "tbFolderPath").Text = target;
                    Ui.Call(step2, "bt_download_Click", null, EventArgs.Empty);
                    // The run has finished once the download button reads 重新下载.
                    Ui.WaitFor(() => Ui.Get<Button>(step2, "bt_download").Text == "重新下载", 60);
                    Assert.Equal("执行完成，运行出错数：“0”，下载失败数：“1”，链接失效数：“1”", Ui.Get<Label>(step2, "lb_msg").Text);
                });
            }

            // The folder typed in step two must end up in the shared configuration.
            Assert.Equal(target, Singleton.GetConfig().Path);
            // Everything goes under a folder named after the host, without the port.
            var root = Path.Combine(target, "127.0.0.1");
            // Images from img tags go to picture, and those from CSS and style backgrounds go to
            // images.
            foreach (var file in new[] { "css/site.css", "js/app.js", "picture/pic.png", "picture/logo.png", "images/bg.png", "images/inline.png", "images/body.png", "flash/movie.swf", "fonts/f.woff2" })
            {
                Assert.True(File.Exists(Path.Combine(root, "static", file)), file);
            }
            // The page was served as gbk but is written in the save encoding, UTF-8. Its meta
            // charset is changed to match and its base tag is removed.
            var news = File.ReadAllText(Path.Combine(root, "news/a.html"), Encoding.UTF8);
            Assert.Contains("<h1>新闻</h1>", news);
            Assert.Contains("charset=utf-8", news);
            Assert.DoesNotContain("<base", news);
            // Links from a page in /news/ climb one level to reach static.
            Assert.Contains("href=\"../static/css/site.css\"", news);
            Assert.Contains("src=\"../static/picture/pic.png\"", news);
            Assert.Contains("src=\"../static/js/app.js\"", news);
            var index = File.ReadAllText(Path.Combine(root, "index.html"));
            foreach (var part in new[] { "href=\"static/css/site.css\"", "url('static/images/bg.png')", "src=\"static/picture/logo.png\"", "url(static/images/inline.png)", "src=\"static/flash/movie.swf\"", "href=\"#top\"" })
            {
                Assert.Contains(part, index);
            }
            // The CSS file's own image url moves from ../img to ../images. The font url already
            // points at ../fonts, so it reads the same after rewriting.
            Assert.Equal("body{background:url(../images/body.png)} @font-face{src:url('../fonts/f.woff2')}", File.ReadAllText(Path.Combine(root, "static/css/site.css")));
        }

        /// <summary>
        /// Sets the static Cfg.InitModel to UTF-8 for reading and saving, and returns a model that
        /// saves under /save/h with the four folders the rewriting tests use.
        /// </summary>
        private static DownloadModel NewObj()
        {
            Cfg.InitModel = new InitModel { DefaultEncoding = Encoding.UTF8, SaveEncoding = Encoding.UTF8, DownloadDatetime = DateTime.Now };
            return new DownloadModel
            {
                _rootWebSite = "/save/h",
                _DirectoryPicture = "/static/picture/",
                _DirectoryBackground = "/static/images/",
                _DirectoryFlash = "/static/flash/",
                _DirectoryJs = "/static/js/",
            };
        }

        [Theory]
        [InlineData(false, "../static/")]
        [InlineData(true, "/static/")]
        public void EachKindPointsAtItsFolderFromThePageOrFromTheRoot(bool absolute, string prefix)
        {
            var obj = NewObj();
            // For a page in /news/, a folder such as /static/images/ becomes ../static/images/;
            // when absolute is true, the folder is used as given.
            string Relative(string folder) => absolute ? folder : "/news/".GetRelativePath(folder);
            var page = "http://h/news/p.html";
            var html = "<img alt=\"a\" src=\"i/a.png\"><td background='/b.gif'><p style=\"color:red;background:url( 'c.png' )\">"
                + "<style>x{background:url(d.png)}</style><embed src=e.swf><object data=\"f.swf\"><param name=\"movie\" value=\"g.swf\"></object><script src=\"h.js?v=1\"></script>";

            // Each call rewrites one kind of link and leaves the others for the next.
            html = LinkRewriter.GetHtmlBackground(obj, html, page, Relative(obj._DirectoryBackground));
            html = LinkRewriter.GetHtmlPicture(obj, html, page, Relative(obj._DirectoryPicture));
            html = LinkRewriter.GetHtmlFlash(obj, html, page, Relative(obj._DirectoryFlash));
            html = LinkRewriter.GetHtmlScript(obj, html, page, Relative(obj._DirectoryJs));

            Assert.Equal($"<img alt=\"a\" src=\"{prefix}picture/a.png\"><td background='{prefix}images/b.gif'><p style=\"color:red;background:url( '{prefix}images/c.png' )\">"
                + $"<style>x{{background:url({prefix}images/d.png)}}</style><embed src={prefix}flash/e.swf><object data=\"{prefix}flash/f.swf\"><param name=\"movie\" value=\"{prefix}flash/g.swf\"></object><script src=\"{prefix}js/h.js\"></script>", html);
            // The table maps each source address to its local file: i/a.png resolves against the
            // page's folder, /b.gif against the host.
            Assert.Equal("/save/h/static/picture/a.png", obj.Collections.hashTable["http://h/news/i/a.png"]);
            Assert.Equal("/save/h/static/images/b.gif", obj.Collections.hashTable["http://h/b.gif"]);
            // The query stays in the key but is dropped from the saved name and from the rewritten
            // link.
            Assert.Equal("/save/h/static/js/h.js", obj.Collections.hashTable["http://h/news/h.js?v=1"]);
            // One entry for each of the eight files, a to h.
            Assert.Equal(8, obj.Collections.hashTable.Count);
        }

        [Fact]
        public void RepeatedNamesGetANumberAndEmptyAnchorDataAndScriptReferencesStay()
        {
            var obj = NewObj();
            var html = "<img src=\"/x/logo.png\"><img src=\"/y/logo.png\"><img src=\"/x/logo.png\">"
                + "<img src=\"\"><img src=\"#a\"><img src=\"data:image/gif;base64,R0l=\"><img src=\"javascript:void(0)\">";

            html = LinkRewriter.GetHtmlPicture(obj, html, "http://h/", "p/");

            // The second logo.png comes from another folder, so it gets _1. The third points at
            // /x/logo.png again and reuses the first name. Empty, anchor, data and javascript
            // sources are left as they were and add nothing to the table.
            Assert.Equal("<img src=\"p/logo.png\"><img src=\"p/logo_1.png\"><img src=\"p/logo.png\">"
                + "<img src=\"\"><img src=\"#a\"><img src=\"data:image/gif;base64,R0l=\"><img src=\"javascript:void(0)\">", html);
            Assert.Equal(2, obj.Collections.hashTable.Count);
        }

        [Fact]
        public void PagesAreAskedWithTheCookieAndUserAgentAndReadInTheSiteEncoding()
        {
            var gbk = Encoding.GetEncoding("gbk");
            using (var site = new Site())
            {
                var page = site.Add("/p.html", "<p>中文</p>", "text/html", gbk);
                // The site must receive the Cooike value as its Cookie header, and the response is
                // read with DefaultEncoding gbk.
                Cfg.InitModel = new InitModel { Cooike = "a=1; b=2", UserAgent = "tester", DefaultEncoding = gbk };

                Assert.Equal("<p>中文</p>", HttpHelper.GetRequestContent(site.Root + "p.html"));
                Assert.Equal("a=1; b=2", page.Cookie);
                Assert.Equal("tester", page.UserAgent);
                // A page the site doesn't hold answers 404, and the content comes back as an empty
                // string.
                Assert.Equal("", HttpHelper.GetRequestContent(site.Root + "missing.html"));
            }
        }

        /// <summary>
        /// EF BB BF is the UTF-8 byte-order mark. It is expected only for UTF-8 with a BOM asked
        /// for; the gbk row asks for one and gets none.
        /// </summary>
        [Theory]
        [InlineData("utf-8", true, new byte[] { 0xEF, 0xBB, 0xBF, 0xE4, 0xB8, 0xAD })]
        [InlineData("utf-8", false, new byte[] { 0xE4, 0xB8, 0xAD })]
        [InlineData("gbk", true, new byte[] { 0xD6, 0xD0 })]
        public void FilesAreWrittenInTheSaveEncodingWithABomOnlyForUtf8WhenAsked(string encoding, bool bom, byte[] expected)
        {
            var path = Path.GetTempFileName();
            Cfg.InitModel = new InitModel { SaveEncoding = Encoding.GetEncoding(encoding), UserUtf8Bom = bom };
            FileHelper.CreateFile(path, "中", true);
            Assert.Equal(expected, File.ReadAllBytes(path));
        }

        [Fact]
        public void TagsAreNormalisedWithTheirSpacesKept()
        {
            // The unquoted target value is put in quotes, and a space is expected before the
            // closing angle bracket.
            Assert.Equal("<base href=\"/a/\" target=\"_blank\" ></base>", Utility.FormatString("<base href=\"/a/\" target=_blank></base>"));
        }

        [Fact]
        public void DeclaredCharsetIsReplacedInEitherMetaForm()
        {
            // Both the charset attribute and the charset inside content are replaced, each keeping
            // its quotes, while charset=gbk in the body text is left alone.
            Assert.Equal("<meta charset='utf-8'><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><p>charset=gbk</p>",
                EncodingHelper.ReplateHtmlCharsetEncoding("<meta charset='gbk'><meta http-equiv=\"Content-Type\" content=\"text/html; charset=gb2312\"><p>charset=gbk</p>", "utf-8"));
        }
    }
}

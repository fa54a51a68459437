/*
 * Runs one download of a page whose four images each end differently, and checks how
 * DownloadProcess sorts them. A file that fails once is fetched again and saved. A 404 is set
 * aside as a dead link. An address where nothing answers is tried twice and then recorded as
 * failed. An address with an impossible port only gets a log entry. The shared Singleton lists are
 * cleared first because other tests fill them too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tool.Form;
using Xunit;

namespace Tool.Tests
{
    public class DownloadTests
    {
        [Fact]
        public void FailedFilesAreTriedOnceMoreDeadLinksAreNotAndTheReportGetsWhatIsLeft()
        {
            using (var site = new Site())
            {
                var down = Site.Down + "down.png";
                // Port 99999 is above the highest TCP port, 65535, so this address is expected in
                // the log as a failed URI conversion and in none of the failure tables.
                site.Add("/index.html", "<img src=\"flaky.png\"><img src=\"gone.png\"><img src=\"" + down + "\"><img src=\"http://127.0.0.1:99999/bad.png\">");
                var flaky = site.Add("/flaky.png", new byte[] { 1 }, "image/png");
                // With Failures at 1, the site answers 500 to the first request only, so a second
                // try succeeds.
                flaky.Failures = 1;
                var gone = site.Add("/gone.png", new byte[] { 1 }, "image/png");
                // int.MaxValue failures with status 404 make every request for this file a
                // not-found answer.
                gone.Failures = int.MaxValue;
                gone.FailStatus = 404;
                StepTwoTests.ResetSettings("utf-8");
                Singleton.GetDownFailFile().Clear();
                Singleton.GetLog().Clear();
                Singleton.GetNoExistsFile().Clear();
                // A fresh folder under the temp path, so files left by earlier runs cannot make
                // the existence check pass.
                var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                var config = new Config();
                var obj = new DownloadModel
                {
                    _rootWebSite = root,
                    _Timeout = 10000,
                    _DirectoryBackground = config.BackgroundImageFilePath,
                    _DirectoryCss = config.CssFilePath,
                    _DirectoryFlash = config.FlashFilePath,
                    _DirectoryJs = config.JsFilePath,
                    _DirectoryPicture = config.PictureFilePath,
                    _DirectoryFonts = config.FontPath,
                    UserAgent = "test",
                    ReportMessage = (o, m) => { },
                    ReportMessageProgress = (o, m, p) => { },
                    ReportMessageProgressAction = (o, m, p, a) => { },
                    _Lists = new List<PageModel> { new PageModel { _Url = site.Root + "index.html", _FilePath = "/", _FileName = "index.html", _HtmlPicture = "static/picture/" } }
                };

                new DownloadProcess().BeingDoWork(obj);

                var collections = obj.Collections;
                Assert.True(File.Exists(root + "/static/picture/flaky.png"));
                // The test fixes the request counts: three for the file that failed once, and two
                // for the dead link.
                Assert.Equal(3, flaky.Requests);
                Assert.Equal(2, gone.Requests);
                // Hashtable keys come in no set order, so both sides are sorted before they are
                // compared. The file that failed once stays in the first-failure table even though
                // its retry succeeded.
                Assert.Equal(new[] { site.Root + "flaky.png", down }.OrderBy(k => k), collections.hashTableFailFirst.Keys.Cast<string>().OrderBy(k => k));
                Assert.Equal(new[] { down }, collections.hashTableFailSecond.Keys.Cast<string>());
                Assert.Equal(new[] { site.Root + "gone.png" }, collections.hashTableNoExists.Keys.Cast<string>());

                var failed = Assert.Single(Singleton.GetDownFailFile());
                Assert.Equal(down, failed.FailUrl);
                // The recorded path uses backslashes even though the root was built with forward
                // slashes.
                Assert.Equal((root + "/static/picture/down.png").Replace("/", "\\"), failed.FailPath);
                Assert.Equal(site.Root + "gone.png", Assert.Single(Singleton.GetNoExistsFile()).NoExistsUrl);
                var log = Assert.Single(Singleton.GetLog());
                Assert.Equal("转URI失败", log.LogCategoryName);
                Assert.Equal("转URI地址失败：http://127.0.0.1:99999/bad.png", log.LogMessage);
            }
        }
    }
}

/*
 * Checks the main window's update notice against a local update server on one port. A newer
 * version shows the link and downloads its file beside the test binaries, and the download does
 * not hold the link back. A missing or non-JSON answer leaves the link hidden. Each test runs its
 * window code through Ui.Run and polls with Ui.WaitFor while the window handles events.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DwrUtility;
using Newtonsoft.Json;
using Tool.Form;
using Xunit;

namespace Tool.Tests
{
    public class UpdateTests
    {
        // The update server that the tests' settings name.
        private const int Port = 18765;

        [Fact]
        public void NewerVersionShowsTheLinkAndItsFileArrivesOnce()
        {
            var offered = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Tool-9.9.9.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(offered));
            // Sixteen random bytes from a Guid, which is why the wait below checks for length 16.
            File.WriteAllBytes(offered, Guid.NewGuid().ToByteArray());
            var beside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool-9.9.9.zip");
            // Removes a file left by an earlier run so the wait cannot pass on it.
            File.Delete(beside);
            using (UpdateServer.Program.Start(Port, new Version("9.9.9"), offered))
            {
                Ui.Run(() =>
                {
                    var newVersion = Ui.Get<LinkLabel>(Ui.OpenMain(), "llNewVersion");
                    Ui.WaitFor(() => newVersion.Visible);
                    Assert.Equal("有新版本了：v9.9.9", newVersion.Text);
                    Ui.WaitFor(() => File.Exists(beside) && new FileInfo(beside).Length == 16);
                    Assert.Equal(offered.ToFileMd5(), beside.ToFileMd5());

                    var written = File.GetLastWriteTimeUtc(beside);
                    // A second main window against the same server must find the file already
                    // there; an unchanged write time shows it was not fetched again.
                    var again = Ui.Get<LinkLabel>(Ui.OpenMain(), "llNewVersion");
                    Ui.WaitFor(() => again.Visible);
                    Assert.Equal(written, File.GetLastWriteTimeUtc(beside));
                });
            }
        }

        [Fact]
        public void NewerVersionsFileArrivesWhileTheWindowGoesOn()
        {
            var beside = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tool-slow.zip");
            File.Delete(beside);
            using (var site = new Site(Port))
            {
                var answer = new NewVersionResponse { HasNewVersion = true, LinkTitle = "有新版本了：v9.9.9", FileName = "Tool-slow.zip", FileMd5Value = "", DownFileUrl = site.Root + "slow.zip" };
                site.Add("/api/version/check", JsonConvert.SerializeObject(answer), "application/json");
                // The two-second delay lets the test see the link shown before the three-byte file
                // lands.
                site.Add("/slow.zip", new byte[] { 1, 2, 3 }, "application/zip").Delay = 2000;
                Ui.Run(() =>
                {
                    var newVersion = Ui.Get<LinkLabel>(Ui.OpenMain(), "llNewVersion");
                    Ui.WaitFor(() => newVersion.Visible);
                    Assert.False(File.Exists(beside));
                    Ui.WaitFor(() => File.Exists(beside) && new FileInfo(beside).Length == 3);
                });
            }
        }

        [Fact]
        public void ServerThatDoesNotAnswerLeavesTheWindowAsItIs()
        {
            Ui.Run(() =>
            {
                // First with nothing listening on the port, then with a page that is not JSON.
                AssertNoLink();
                using (var site = new Site(Port))
                {
                    site.Add("/api/version/check", "<html>busy</html>");
                    AssertNoLink();
                }
            });
        }

        private static void AssertNoLink()
        {
            var main = Ui.OpenMain();
            var bgw = Ui.Get<System.ComponentModel.BackgroundWorker>(main, "bgw");
            // Checking only after the background worker is idle keeps the hidden link from passing
            // just because the check had not finished.
            Ui.WaitFor(() => !bgw.IsBusy);
            Application.DoEvents();
            Assert.False(Ui.Get<LinkLabel>(main, "llNewVersion").Visible);
        }
    }
}

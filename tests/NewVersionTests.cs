/*
 * Checks the update notice by serving a version file from a temporary folder with Python's
 * built-in HTTP server and recording what NewVersionChecker reports through its static event.
 * Check writes the file, starts the server and polls until it answers, then runs one check and
 * waits. Its finally block unsubscribes the handler, kills the server and deletes the folder, so
 * repeated calls do not pile up handlers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace MyAlbum.Tests
{
    public class NewVersionTests
    {
        // Runs the stand-in version server on the address of the app config, publishing the
        // given version, and lets the checker look once.
        private static string Check(string published)
        {
            string www = Path.Combine(Path.GetTempPath(), "myalbum-www-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(www);
            File.WriteAllText(Path.Combine(www, "version.txt"), published + "\n");
            ProcessStartInfo start = new ProcessStartInfo("python3", "-m http.server 8765 --bind 127.0.0.1");
            start.WorkingDirectory = www;
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            start.RedirectStandardOutput = true;
            using (Process server = Process.Start(start))
            {
                string found = null;
                NewVersionChecker.NewVersionFoundEventHandler handler = v => found = v;
                NewVersionChecker.NewVersionFoundEvent += handler;
                try
                {
                    // Up to 50 attempts, 100 ms apart, give the server about five seconds to start
                    // answering. After that the check runs whether or not the server replied.
                    for (int i = 0; i < 50; i++)
                    {
                        try { new WebClient().DownloadString("http://127.0.0.1:8765/version.txt"); break; }
                        catch (WebException) { Thread.Sleep(100); }
                    }
                    new NewVersionChecker().CheckNewVersion();
                    // The handler can fire after CheckNewVersion returns, so the test waits a
                    // fixed 4.5 seconds. If nothing is reported in that time, found stays null.
                    Thread.Sleep(4500);
                    return found;
                }
                finally
                {
                    NewVersionChecker.NewVersionFoundEvent -= handler;
                    server.Kill();
                    Directory.Delete(www, true);
                }
            }
        }

        [Fact]
        public void ReportsAnotherPublishedVersionAndStaysQuietForTheSame()
        {
            // A published 1.1.0 must be reported exactly as written, while 1.0.0 must raise no
            // event.
            Assert.Equal("1.1.0", Check("1.1.0"));
            Assert.Null(Check("1.0.0"));
        }
    }
}

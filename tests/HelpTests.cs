/*
 * Drives the ribbon's help buttons, the license check and the update check, and watches their
 * effects from outside: a marker file, captured mail output, or the paths a local HTTP server
 * receives. OpenerAt puts a small shell script where a document or link is expected to be opened,
 * so that opening it touches a marker file that WaitFor polls. Serve runs a loopback HTTP server
 * on a background task that records each request path and answers with a fixed status and body.
 * Registry values are written before each click so the add-in looks in the test folder or asks the
 * local server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Veldato.Tests
{
    /// <summary>The help group of the ribbon, the license key and the update check.</summary>
    public class HelpTests : AddInTest
    {
        [Fact]
        public void AboutScreenShowsTheLicenseAndVersion()
        {
            this.Click("AboutScreen");
            // Single throws unless exactly one splash form is open, so a click that opens none or
            // two fails here.
            SplashScreen about = System.Windows.Forms.Application.OpenForms.OfType<SplashScreen>().Single();
            Assert.Equal(new[] { "UNLICENSED PRODUCT", "Version: 2.0.3" }, new[] { about.Label1.Text, about.Label3.Text });
        }

        [Theory]
        [InlineData(null, (int)LicenseStatus.NoLicense)]
        [InlineData("not a license key", (int)LicenseStatus.LicenseNotValid)]
        [InlineData("{\"Office365User\":\"user@example.com\",\"ExpiryDate\":\"20991231\",\"Signature\":\"SIGNATURE\"}", (int)LicenseStatus.LicenseNotValid)]
        public void LicenseKeysWithoutTheMakersSignatureAreRefused(string licenseJson, int expected)
        {
            // Null and plain text are passed as they are. Only JSON input is made into a key: the
            // SIGNATURE placeholder is replaced by the base64 of a 256-byte array, then the whole
            // UTF-8 text is base64-encoded.
            string key = licenseJson == null || !licenseJson.StartsWith("{") ? licenseJson
                : Convert.ToBase64String(Encoding.UTF8.GetBytes(licenseJson.Replace("SIGNATURE", Convert.ToBase64String(new byte[256]))));
            Assert.Equal((LicenseStatus)expected, this.AddIn.LicenseManager.CheckLicense(key, this.PowerPoint.Version));
            // A refused key must also leave the manager unlicensed, not only return a failing
            // status.
            Assert.False(this.AddIn.LicenseManager.Licensed);
        }

        [Theory]
        [InlineData("UserManual", "EazyToolkitforPowerPoint_UserManual.pdf")]
        [InlineData("ChangeLog", "changelog.txt")]
        public void HelpDocumentsOpenFromTheInstallFolder(string id, string document)
        {
            // The add-in takes its documents from the folder in the InstallDir value, so it is
            // pointed at the test folder where OpenerAt places the script.
            CommonTools.StoreKeyInWindowsRegistry("InstallDir", this.Folder);
            string opened = this.OpenerAt(Path.Combine(this.Folder, document));
            this.Click(id);
            Assert.True(WaitFor(() => File.Exists(opened)));
        }

        [Fact]
        public void GoToWebsiteOpensTheWebsite()
        {
            string directory = Environment.CurrentDirectory;
            // The link resolves as a relative path, so the current directory decides where it
            // lands; the finally block restores it for later tests.
            Environment.CurrentDirectory = this.Folder;
            try
            {
                // The opener has to sit inside a folder named after the link's scheme, which is
                // where the link resolves as a path.
                Directory.CreateDirectory(Path.Combine(this.Folder, "https:"));
                string opened = this.OpenerAt(Path.Combine(this.Folder, "https:", "www.addin-support.example"));
                this.Click("GoToWebsite");
                Assert.True(WaitFor(() => File.Exists(opened)));
            }
            finally
            {
                Environment.CurrentDirectory = directory;
            }
        }

        [Theory]
        [InlineData("suggestButton", "Veldato Support - Feature suggestion")]
        [InlineData("reportBugButton", "Veldato Support - Bug Report")]
        public void EmailSupportComposesAMailToSupport(string id, string subject)
        {
            string mail = CaptureOutput(() => this.Click(id));
            // Carriage returns are dropped so the comparison holds whatever line ending the output
            // uses.
            Assert.Equal("Mail to: support@addin-support.example\nSubject: " + subject + "\n", mail.Replace("\r", string.Empty));
        }

        [Fact]
        public void CheckUpdatesAsksTheServerTheSettingNames()
        {
            List<string> requests = new List<string>();
            // A 404 answer stops the check after the one request being counted.
            string server = Serve(requests, 404, "not found");
            CommonTools.StoreKeyInWindowsRegistry("UpdateUrl", server + "latestversion");
            // The click runs as on PowerPoint's UI thread, whose messages WaitFor pumps
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            this.Click("CheckUpdates");
            Assert.True(WaitFor(() => requests.Count == 1));
            Assert.Equal("/latestversion", requests[0]);
        }

        [Fact]
        public void CheckUpdatesDownloadsNothingWhenTheVersionIsTheLatest()
        {
            List<string> requests = new List<string>();
            string server = Serve(requests, 200, null);
            // The default answer offers version 9 and the check is told version 9 is installed, so
            // any request after the version query would be a needless download.
            Task check = OnlineFunctions.CheckUpdates(9, server + "latestversion", false);
            Assert.True(WaitFor(() => check.IsCompleted));
            Assert.Equal(new[] { "/latestversion" }, requests);
        }

        /// <summary>
        /// Mono opens a document or web page by starting the program at its path, read with "\\" as a folder
        /// separator: a program standing there records that it was opened.
        /// </summary>
        private string OpenerAt(string path)
        {
            string opened = Path.Combine(this.Folder, "opened");
            File.WriteAllText(path, "#!/bin/sh\ntouch '" + opened + "'\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return opened;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Polls up to 100 times with 50 ms pauses, about five seconds, pumping Windows Forms
            // messages each round so UI-thread continuations can run; the final check decides the
            // result.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>An update server on this machine; without a body it answers with version 9 and a download.</summary>
        private static string Serve(List<string> requests, int status, string body)
        {
            // Port 0 lets the system choose a free port; the probe is stopped at once so
            // HttpListener can bind that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    lock (requests)
                    {
                        // The list is shared with the test thread, which polls it while this loop
                        // adds to it.
                        requests.Add(context.Request.Url.AbsolutePath);
                    }
                    // Without a body the answer is a version reply whose download link points back
                    // at this same server.
                    byte[] answer = Encoding.UTF8.GetBytes(body ?? "{\"Version\":9,\"DownloadURL\":\"" + prefix + "setup.exe\",\"MD5\":\"0\"}");
                    context.Response.StatusCode = status;
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
            });
            return prefix;
        }
    }
}

/*
 * Checks a version endpoint for a newer build, offers to download it, compares its MD5 digest with
 * the one the server sent, and launches it if they match. It also queries a license service. Both
 * network methods share one static HttpClient. CheckUpdates returns silently if the version
 * request or its JSON parsing throws. CheckLicense turns any failure, including a 10-second
 * timeout on the request, into the string "error".
 */
using System;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Veldato
{
    class OnlineFunctions
    {
        /// <summary>
        /// One client shared by both methods, so connections are reused across calls instead of
        /// being opened per request.
        /// </summary>
        static readonly HttpClient client = new HttpClient();
        /// <summary>
        /// The "already updated" message box appears only when checkResultShow is true; otherwise a
        /// current install produces no UI at all.
        /// </summary>
        public static async Task CheckUpdates(int version, string url, bool checkResultShow = false)
        {
            VersionInfo serverVersion;

            try
            {
                string responseBody = await client.GetStringAsync(url);
                serverVersion = JsonSerializer.Deserialize<VersionInfo>(responseBody);
            }
            catch (Exception)
            {
                return;
            }

            // An update is offered only when the server number is strictly greater, e.g. local 12
            // and server 12 returns here, local 12 and server 13 continues.
            if (version >= serverVersion.Version)
            {
                if (checkResultShow == true)
                {
                    MessageBox.Show("VeldatoToolkit already updated to the latest version!",
                        "VeldatoToolkit update",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                return;
            }

            DialogResult result = MessageBox.Show("A new version of VeldatoToolkit is available, do you want to update it now?",
                "VeldatoToolkit Update",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            // Only an explicit No cancels; Yes goes on to download the file.
            if (result == DialogResult.No)
            {
                return;
            }

            // download file and save it to APPDATA
            var responseStream = await client.GetStreamAsync(serverVersion.DownloadURL);
            // CreateDirectory does nothing when the folder already exists.
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EazyToolkitPP");
            Uri uri = new Uri(serverVersion.DownloadURL);
            // The file name is the last segment of the download URL's path, e.g.
            // ".../files/setup.exe" gives "\setup.exe". The leading backslash lets it be appended
            // straight to the folder path.
            string executableName = @"\" + Path.GetFileName(uri.LocalPath);
            string filename = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EazyToolkitPP" + executableName;
            // File.Create overwrites any earlier download with the same name.
            using (var fileStream = File.Create(filename))
            using (responseStream)
            {
                await responseStream.CopyToAsync(fileStream);
                fileStream.Flush();
                fileStream.Close();
                responseStream.Close();
            }

            // after download, check md5
            FileStream md5Stream = File.OpenRead(filename);
            // The digest is formatted as 32 lowercase hex characters without dashes, so the
            // server's MD5 field must use that exact form; the comparison below is case-sensitive.
            string md5HashValue = BitConverter.ToString(MD5.Create().ComputeHash(md5Stream)).Replace("-", string.Empty).ToLowerInvariant();
            md5Stream.Close();

            if (md5HashValue == serverVersion.MD5)
            {
                // The downloaded file is started only on a digest match; on a mismatch it stays on
                // disk and an error box is shown.
                System.Diagnostics.Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EazyToolkitPP" + executableName);
            }
            else
            {
                MessageBox.Show("Error downloading the file! Try again.",
                    "Update error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            return;
        }

        public static async Task<string> CheckLicense(string url, string office365Id, int version)
        {
            string fullUrl = url + "/" + office365Id + "/" + version;

            try
            {
                // Property matching is case-insensitive here, unlike the VersionInfo parse in
                // CheckUpdates, which uses default case-sensitive names.
                var jsonOpts = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
                // The token is passed only to GetAsync, so the 10-second limit covers the request
                // but not the later body read.
                using (var cancellation = new CancellationTokenSource(new TimeSpan(0, 0, 10)))
                {
                    var response = await client.GetAsync(fullUrl, cancellation.Token);
                    // A non-2xx status throws here, and the catch below turns that into "error".
                    response.EnsureSuccessStatusCode();
                    string responseBody = await response.Content.ReadAsStringAsync();
                    var serverResponse = JsonSerializer.Deserialize<LicenseServerResponse>(responseBody, jsonOpts);
                    return serverResponse.LicenseBody;
                }
            }
            catch (Exception)
            {
                return "error";
            }

            
        }

        /// <summary>
        /// Shape of the update JSON. The keys must be exactly Version, DownloadURL and MD5, because
        /// this parse matches names case-sensitively.
        /// </summary>
        private class VersionInfo
        {
            public int Version { get; set; }
            public string DownloadURL { get; set; }
            public string MD5 { get; set; }
        }

        private class LicenseServerResponse
        {
            public string Status { get; set; }
            public string LicenseBody { get; set; }
        }
    }
}

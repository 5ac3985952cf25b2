/*
 * Tests the form's startup request to its support site by sending every web request through a
 * local proxy port and waiting until llblSite shows either a newest version or the failure text.
 * Three kinds of answer are used: an external stub server script, a one-shot raw HTTP listener
 * serving a fixed page, and a port with nothing listening. The checks cover the version link, the
 * text ad links, and what remains when the feed is partial or missing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PhotosTool.Tests
{
    public class SupportSiteTests
    {
        // Loads the form with web requests sent through the given proxy and returns once the
        // update check has written its answer into llblSite.
        private static void Load(int proxyPort, Action<FormHost> check)
        {
            // DefaultWebProxy is static, so the value lingers after a test; each test sets its own
            // before the form loads.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + proxyPort);
            FormHost.Run(host =>
            {
                LinkLabel site = host.Find<LinkLabel>("llblSite");
                // The wait ends on either outcome, so a failed check still reaches the assertions
                // instead of timing out.
                host.WaitFor(() => site.Text.Contains("最新版本") || site.Text.EndsWith("查询最新版本失败！"));
                check(host);
            });
        }

        [Fact]
        public void Start_ShowsNewerVersionAndTextAdsFromSupportSite()
        {
            string stub = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until it finds a folder holding
            // stubs/support_site.py.
            while (!File.Exists(Path.Combine(stub, "stubs", "support_site.py")))
                stub = Path.GetDirectoryName(stub.TrimEnd(Path.DirectorySeparatorChar));
            ProcessStartInfo start = new ProcessStartInfo("python3", Path.Combine(stub, "stubs", "support_site.py") + " 0");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process server = Process.Start(start))
            {
                try
                {
                    // The stub's first line of output is parsed as the port it listens on.
                    Load(int.Parse(server.StandardOutput.ReadLine()), host =>
                    {
                        LinkLabel site = host.Find<LinkLabel>("llblSite");
                        Assert.EndsWith("(最新版本V1.1)", site.Text);
                        Assert.Equal(2, site.Links.Count);
                        Assert.Equal("改进建议", site.Text.Substring(site.Links[0].Start, site.Links[0].Length));
                        Assert.Equal("V1.1", site.Text.Substring(site.Links[1].Start, site.Links[1].Length));
                        Assert.Equal("http://support.example/download/PhotoTool.zip", site.Links[1].LinkData);

                        LinkLabel ads = host.Find<LinkLabel>("llblTextAd");
                        Assert.Equal("数码相机选购指南 照片冲印八折 ", ads.Text);
                        Assert.Equal(2, ads.Links.Count);
                        Assert.Equal("照片冲印八折", ads.Text.Substring(ads.Links[1].Start, ads.Links[1].Length));
                        Assert.Equal("http://support.example/ad/camera.html", ads.Links[0].LinkData);
                        Assert.Equal("http://support.example/ad/print.html", ads.Links[1].LinkData);
                    });
                }
                finally
                {
                    // Killing the process in finally stops the stub even when an assertion fails.
                    server.Kill();
                }
            }
        }

        // Answers the form's one feed request with the given page, as a site that is up but serves no feed would.
        private static int Serve(string page)
        {
            // Port 0 lets the system pick a free port, which is read back after Start.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader request = new StreamReader(stream, Encoding.ASCII);
                    // Reads the request headers up to the blank line before answering; the request
                    // itself is not checked.
                    while (!string.IsNullOrEmpty(request.ReadLine())) { }
                    // Content-Length uses the character count, which matches the byte count only
                    // because the pages are ASCII.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + page.Length + "\r\n\r\n" + page);
                    stream.Write(answer, 0, answer.Length);
                }
                // Only one connection is accepted; the listener stops after it, so a second
                // request would find the port closed.
                listener.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// An error page yields the failure text and no ads. A feed with a version and one ad
        /// yields the version and that ad's text followed by a space.
        /// </summary>
        [Theory]
        [InlineData("<html><body>502 Bad Gateway<hr></body></html>", "改进建议 查询最新版本失败！", "")]
        [InlineData("<PhotoTool><new><version>1.1</version></new><textad><ad><text>Cameras</text></ad></textad></PhotoTool>", "(最新版本V1.1)", "Cameras ")]
        public void Start_WithErrorPageOrPartFeedShowsWhatItCanRead(string feed, string siteEnd, string ads)
        {
            Load(Serve(feed), host =>
            {
                Assert.EndsWith(siteEnd, host.Find<LinkLabel>("llblSite").Text);
                Assert.Equal(ads, host.Find<LinkLabel>("llblTextAd").Text);
            });
        }

        [Fact]
        public void Start_WithoutSupportSiteSaysCheckFailed()
        {
            // Opening and then stopping a listener leaves a free port with nothing on it, so the
            // proxy connection gets no answer.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            Load(port, host =>
            {
                LinkLabel site = host.Find<LinkLabel>("llblSite");
                Assert.Equal("改进建议 查询最新版本失败！", site.Text);
                // After a failed check, only the first link remains.
                Assert.Single(site.Links);
            });
        }
    }
}

/*
 * Tests GeneralUtil.gettip and fetchingTips against tips.xml and tipconf.xml in the startup
 * folder, deleting both files before and after each test. A local TcpListener is installed as the
 * process-wide web proxy, so any download the code under test attempts lands on it. The listener
 * either drops the request or answers with a fixed XML tip list, and a shared counter records how
 * many requests arrived.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VMConfigTool;
using Xunit;

namespace VMConfigTool.Tests
{
    // gettip and fetchingTips share tips.xml and tipconf.xml, and gettip starts a download.
    [CollectionDefinition("tip files", DisableParallelization = true)]
    public class TipFiles { }

    [Collection("tip files")]
    public class TipTests : IDisposable
    {
        private static readonly string tips = Path.Combine(Application.StartupPath, "tips.xml");
        private static readonly string tipconf = Path.Combine(Application.StartupPath, "tipconf.xml");
        /// <summary>
        /// Captured when each test instance is built, so Dispose can restore the proxy that
        /// serveTips replaces.
        /// </summary>
        private readonly IWebProxy savedProxy = WebRequest.DefaultWebProxy;
        private TcpListener server;
        /// <summary>
        /// Incremented on the listener thread with Interlocked and polled from the test thread.
        /// </summary>
        private int requests = 0;

        public TipTests()
        {
            // File.Delete does not throw when the file is absent, so a clean start needs no
            // existence check.
            File.Delete(tips);
            File.Delete(tipconf);
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = savedProxy;
            if (server != null)
                server.Stop();
            File.Delete(tips);
            File.Delete(tipconf);
        }

        // Stands in for the tip site on 127.0.0.1, reached as the web proxy: answers every request
        // with body, or closes it unanswered when body is null.
        private void serveTips(string body)
        {
            // Port 0 lets the system choose a free port, which is then read back from
            // LocalEndpoint.
            server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
            new Thread(() =>
            {
                try
                {
                    // The loop only ends when Stop makes AcceptTcpClient throw; the catch swallows
                    // that exception and the background thread exits.
                    while (true)
                        using (TcpClient client = server.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            string request = "";
                            int b;
                            // Reads one byte at a time up to the blank line that ends the headers,
                            // or until the client closes; any request body is ignored.
                            while (!request.Contains("\r\n\r\n") && (b = stream.ReadByte()) >= 0)
                                request += (char)b;
                            if (body != null)
                            {
                                byte[] data = Encoding.UTF8.GetBytes(body);
                                // Content-Length is the UTF-8 byte count of the body, not its
                                // character count.
                                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
                                stream.Write(head, 0, head.Length);
                                stream.Write(data, 0, data.Length);
                            }
                            // Counted whether the request was answered or dropped.
                            Interlocked.Increment(ref requests);
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        private static string tipNumber()
        {
            return System.Xml.Linq.XDocument.Load(tipconf).Root.Element("tipNumber").Value;
        }

        private static void storeTipNumber(int n)
        {
            File.WriteAllText(tipconf, "<tipsData><tipNumber>" + n + "</tipNumber></tipsData>");
        }

        [Fact]
        public void GettipGivesTipsInTurnAndStartsAgain()
        {
            // Downloads are refused, so tips.xml is never written during this test and the
            // built-in tips stay in use.
            serveTips(null);

            string first = GeneralUtil.gettip();
            Assert.StartsWith("Did you know that you can read help", first);
            Assert.StartsWith("Did you know that if a new VM", GeneralUtil.gettip());
            // After two calls with no stored number, the stored counter is 2.
            Assert.Equal("2", tipNumber());

            // Both an out-of-range 10 and a negative number fall back to the first tip, and the
            // counter is then stored as 1.
            storeTipNumber(10);
            Assert.Equal(first, GeneralUtil.gettip());
            storeTipNumber(-1);
            Assert.Equal(first, GeneralUtil.gettip());
            Assert.Equal("1", tipNumber());

            File.Delete(tipconf);
            // Once tips.xml exists and tipconf.xml is gone, tips come from the file's lines in
            // order, starting with the first.
            File.WriteAllText(tips, "tip one\ntip two\n");
            Assert.Equal("tip one", GeneralUtil.gettip());
            Assert.Equal("tip two", GeneralUtil.gettip());

            // Wait until every download that gettip started has been refused.
            for (int i = 0; i < 100 && requests < 6; i++)
                Thread.Sleep(100);
            // Six gettip calls were made above, so six requests show that each call started
            // exactly one download.
            Assert.Equal(6, requests);
        }

        [Fact]
        public void FetchingTipsWritesNewTipsOnly()
        {
            serveTips("<?xml version=\"1.0\"?>\n<tips>\n<tip>new one</tip>\n<tip>new two</tip>\n<tip>new three</tip>\n</tips>\n");
            GeneralUtil.fetchingTips();
            // Each fetched tip is written on its own line, and the last line also ends with a
            // newline.
            Assert.Equal("new one\nnew two\nnew three\n", File.ReadAllText(tips));

            File.WriteAllText(tips, "New One\nold two\n");
            GeneralUtil.fetchingTips();
            // An existing tips file is left unchanged here, even though the served list differs
            // from it.
            Assert.Equal("New One\nold two\n", File.ReadAllText(tips));
            server.Stop();

            File.Delete(tips);
            // With the listener stopped, the download fails, and no tips file is created.
            GeneralUtil.fetchingTips();
            Assert.False(File.Exists(tips));
        }
    }
}

/*
 * Tests the editor's cloud theme and mask views against a local FTP server started once for the
 * class. The overridden Server property feeds the FTP address into the config that the fixture's
 * per-test reset writes. Each test therefore begins with a fresh data copy pointing at that
 * server. The answering flag switches the config to the fixture's address, where nothing listens.
 * Views are read and clicked through reflection on their panelThemes cells, each holding a label
 * and a picture box.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using GalvoTec.DCUserControl;
using GalvoTec.ValleTra;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    /// <summary>Against the FTP stand-in (python3-pyftpdlib serving stubs/ftp) on this machine.</summary>
    public class CloudTests : EditorFixture
    {
        Process server;
        int port;
        string folder;
        bool answering = true;

        protected override string Server { get { return answering ? "ftp://127.0.0.1:" + port + "/" : base.Server; } }

        [OneTimeSetUp]
        public void StartServer()
        {
            // Binding to port 0 lets the system pick a free port, which is released right away for
            // the server to take.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            folder = Path.GetFullPath(Path.Combine(Root, "../../../../stubs/ftp"));
            server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -u <ftp-user> -P <ftp-password> -d " + folder)
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            // Polls about every 100 ms, at most 100 times, until the server accepts a connection;
            // if it never does, setup ends without error after the last try.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { System.Threading.Thread.Sleep(100); }
            }
        }

        [TearDown]
        public void ServerAnswersAgain()
        {
            // Each test's SetUp already ran with answering on; resetting it here keeps one test's
            // switch from reaching the next.
            answering = true;
        }

        [OneTimeTearDown]
        public void StopServer()
        {
            if (server != null && !server.HasExited) server.Kill();
        }

        UCThemeWeb Web { get { return Field<UCThemeWeb>(editor, "ucThemeWeb1"); } }
        string Cache(string file) { return Path.Combine(Root, "Data/USBLCD/Web/320240", file); }

        string[] Shown(UCThemeWeb view)
        {
            // Each cell's first Label holds the theme name, listed in the panel's control order.
            return Field<FlowLayoutPanel>(view, "panelThemes").Controls.Cast<Control>().Select(c => c.Controls.OfType<Label>().First().Text).ToArray();
        }

        void Pick(UCThemeWeb view, string name)
        {
            Control cell = Field<FlowLayoutPanel>(view, "panelThemes").Controls.Cast<Control>().First(c => c.Controls.OfType<Label>().First().Text == name);
            // Clicks the cell's first PictureBox; First throws when no cell has that name, failing
            // the test.
            Call(cell.Controls.OfType<PictureBox>().First(), "OnClick", System.EventArgs.Empty);
        }

        [Test]
        public void ACategoryListsItsThumbnailsAndCachesThemUnderTheVersion()
        {
            Start("fbl=0");
            Call(editor, "ThemeSetting", 51, null, null, null);
            // Matches the text exactly, since Click's prefix match on "A" could also hit "All".
            Call(Web.Controls.OfType<Button>().First(b => b.Text == "A"), "OnClick", System.EventArgs.Empty);
            CollectionAssert.AreEquivalent(new[] { "a1", "a2" }, Shown(Web));
            Assert.IsTrue(File.Exists(Cache("3")));
            Assert.IsTrue(File.Exists(Cache("y1.png")));
            // Overwrites a1.png with y1.png's bytes; after All those bytes are unchanged, so the
            // cached thumbnail is reused rather than fetched again.
            File.WriteAllBytes(Cache("a1.png"), File.ReadAllBytes(Cache("y1.png")));
            Click(Web, "All");
            Assert.AreEqual(7, Shown(Web).Length);
            CollectionAssert.AreEqual(File.ReadAllBytes(Cache("y1.png")), File.ReadAllBytes(Cache("a1.png")));
        }

        [Test]
        public void PickingACloudThemePlaysItsAnimation()
        {
            Start("fbl=0");
            Call(editor, "ThemeSetting", 51, null, null, null);
            Click(Web, "B");
            Pick(Web, "b1");
            Assert.IsTrue(File.Exists(Path.Combine(Root, "Data/USBLCD/Theme/Theme.zt")));
            // The picked theme's two frame delays land in gifDelays, and its first frame has the
            // 320x240 size used with fbl=0.
            CollectionAssert.AreEqual(new[] { 200, 500 }, Field<int[]>(editor, "gifDelays"));
            Assert.AreEqual(new Size(320, 240), ((Bitmap)Field<System.Collections.ArrayList>(editor, "imageArray")[0]).Size);
        }

        [Test]
        public void PickingACloudMaskOverlaysItAndWritesIt()
        {
            Start("fbl=100");
            form1.Show();
            Call(editor, "ThemeSetting", 99, null, null, null);
            UCThemeMask mask = Field<UCThemeMask>(editor, "ucThemeMask1");
            CollectionAssert.AreEquivalent(new[] { "m1", "m2" }, Shown(mask));
            Pick(mask, "m2");
            UCScreenImage screen = Field<UCScreenImageBK>(editor, "ucScreenImageBK1").ucScreenImage1;
            // The picked mask becomes the screen's 80x80 overlay at XvalMB 40 and is also written
            // as 01.png.
            Assert.AreEqual(new Size(80, 80), screen.bitmapMB.Size);
            Assert.AreEqual(40, screen.XvalMB);
            Assert.IsTrue(File.Exists(Path.Combine(Root, "Data/USBLCD/Theme/01.png")));
        }

        [Test]
        public void AThumbnailTheServerDoesNotSendLeavesNoFileAndIsFetchedAgainNextTime()
        {
            string unsent = Path.Combine(folder, "GIF/32024000/z1.png");
            // A directory at the path where z1.png should be means the server cannot send it as a
            // file.
            Directory.CreateDirectory(unsent);
            try
            {
                Start("fbl=0");
                Call(editor, "ThemeSetting", 51, null, null, null);
                Click(Web, "All");
                Assert.AreEqual(0, Shown(Web).Length);
                Assert.IsFalse(File.Exists(Cache("z1.png")));
                // A failed thumbnail leaves neither its own file nor the file named 3, and no
                // theme is shown.
                Assert.IsFalse(File.Exists(Cache("3")));
            }
            finally
            {
                // Removed in finally so the shared server folder is restored even when an
                // assertion fails.
                Directory.Delete(unsent);
            }
            Click(Web, "All");
            // The second fetch gets all seven, so the failed one left nothing that blocks a retry.
            Assert.AreEqual(7, Shown(Web).Length);
        }

        [Test]
        public void AServerThatDoesNotAnswerLeavesTheViewAsItWas()
        {
            answering = false;
            // SetUp already wrote the FTP address; resetting again with answering off writes the
            // fixture's port-1 address instead.
            ResetData();
            Start("fbl=0");
            Call(editor, "ThemeSetting", 51, null, null, null);
            Click(Web, "C");
            Assert.AreEqual(0, Shown(Web).Length);
            // When the server does not answer, no cache folder is created at all.
            Assert.IsFalse(Directory.Exists(Path.Combine(Root, "Data/USBLCD/Web/320240")));
        }
    }
}

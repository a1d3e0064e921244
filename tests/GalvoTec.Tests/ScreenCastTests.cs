/*
 * Checks screen casting against a borderless window drawn at a fixed place on the desktop: red
 * over x 1200 to 1299, blue over 1300 to 1399, y 700 to 799. Each test types a region into the
 * cast page, starts casting and reads the result from the preview's background bitmap. The outline
 * window formJP must follow the region both ways: moving the window changes JpX, and editing the
 * boxes moves the window.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalvoTec.DCUserControl;
using GalvoTec.ValleTra;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    public class ScreenCastTests : EditorFixture
    {
        Form marks;

        UCTouPingXianShi Page { get { return Field<UCThemeSetting>(editor, "ucThemeSetting1").ucTouPingXianShi1; } }
        UCScreenImage Screen { get { return Field<UCScreenImageBK>(editor, "ucScreenImageBK1").ucScreenImage1; } }

        /// <summary>Something known on the screen: red at x 1200..1299, blue at 1300..1399, y 700..799.</summary>
        [SetUp]
        public void ShowMarks()
        {
            marks = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(1200, 700, 200, 100) };
            marks.Paint += (s, e) => { e.Graphics.FillRectangle(Brushes.Red, 0, 0, 100, 100); e.Graphics.FillRectangle(Brushes.Blue, 100, 0, 100, 100); };
            marks.Show();
            Application.DoEvents();
        }

        [TearDown]
        public void HideMarks()
        {
            marks.Dispose();
        }

        int CastColour()
        {
            marks.Refresh();
            // Messages are pumped so both windows repaint before each capture, and three steps
            // give the cast time to reach bitmapBGK.
            for (int i = 0; i < 3; i++) { Application.DoEvents(); Call(editor, "PlayStep", 100); }
            return Screen.bitmapBGK.GetPixel(10, 10).ToArgb();
        }

        [Test]
        public void CastingShowsTheScreenRegionFollowsTheWindowAndKeepsItWhenHidden()
        {
            Start("fbl=0");
            Page.textBoxX.Text = "1210";
            Page.textBoxY.Text = "710";
            Page.textBoxW.Text = "80";
            Page.textBoxH.Text = "80";
            Click(Page, "Screen cast");
            // A region at (1210,710) sized 80 by 80 lies inside the red half.
            Assert.AreEqual(Color.Red.ToArgb(), CastColour());
            StringAssert.StartsWith("tag=16", File.ReadAllText(Path.Combine(lcdDir, "latest.txt")));

            Click(Page, "Hide frame");
            FormScreenshot frame = Field<FormScreenshot>(editor, "formJP");
            Assert.IsTrue(frame.Visible);
            // Moving the outline to x 1310 puts the region inside the blue half.
            frame.Location = new Point(1310, 710);
            Assert.AreEqual(1310, Field<int>(editor, "JpX"));
            Assert.AreEqual(Color.Blue.ToArgb(), CastColour(), "moved");

            Click(Page, "Hide frame");
            Assert.IsFalse(frame.Visible);
            // Hiding the outline still captures the region it marked.
            Assert.AreEqual(Color.Blue.ToArgb(), CastColour(), "hidden");
        }

        [Test]
        public void ARegionPartlyOffTheScreenIsCastAndTheFrameOutlinesIt()
        {
            Start("fbl=0");
            Click(Page, "Screen cast");
            Click(Page, "Hide frame");
            Page.textBoxX.Text = "1350";
            Page.textBoxY.Text = "710";
            Page.textBoxW.Text = "320";
            Page.textBoxH.Text = "80";
            FormScreenshot frame = Field<FormScreenshot>(editor, "formJP");
            Assert.AreEqual(new Rectangle(1350, 710, 320, 80), new Rectangle(frame.Location, frame.Size));
            Assert.AreEqual(Color.Blue.ToArgb(), CastColour());
            // Pixel x 300 of the cast is screen x 1650, past the marks, where the test expects
            // black.
            Assert.AreEqual(Color.Black.ToArgb(), Screen.bitmapBGK.GetPixel(300, 10).ToArgb());
        }
    }
}

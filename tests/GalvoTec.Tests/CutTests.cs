/*
 * Drives the editor's picture crop, GIF import and video import through its command entry point.
 * The file dialog is answered with a prepared picture or a clip made by ffmpeg. Each test then
 * checks the saved 00.png or Theme.zt and the editor's frame fields. Answer must queue the path
 * before the call that opens the dialog, because that dialog is modal and the call returns only
 * after the fixture's timer has answered it. The cancel tests read the working file first and
 * compare it byte for byte after cancelling.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalvoTec.DCUserControl;
using GalvoTec.ValleTra;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    public class CutTests : EditorFixture
    {
        string Working(string file) { return Path.Combine(Root, "Data/USBLCD/Theme", file); }

        /// <summary>A picture halved across its longer side: red first, then blue.</summary>
        string TwoColourPicture(int width = 640, int height = 480)
        {
            // The size is in the name, so each shape gets its own file, rewritten on every call.
            string path = Path.Combine(Path.GetTempPath(), "halves" + width + "x" + height + ".png");
            using (Bitmap b = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(b))
            {
                g.FillRectangle(Brushes.Blue, 0, 0, width, height);
                // For 640x480, red covers x 0 to 319 at full height; for 600x900, it covers the
                // full width and rows 0 to 449.
                g.FillRectangle(Brushes.Red, 0, 0, width >= height ? width / 2 : width, width >= height ? height : height / 2);
                b.Save(path, ImageFormat.Png);
            }
            return path;
        }

        [Test]
        public void ACroppedPictureLandsAsThePanelSizedBackground()
        {
            Start("fbl=0");
            UCImageCut cut = Field<UCImageCut>(editor, "ucImageCut1");
            Answer(TwoColourPicture());
            Call(editor, "ThemeSetting", 49, null, null, null);
            // Passes if either the cropper is visible or the editor reports sub-mode 1.
            Assert.IsTrue(cut.Visible || Field<int>(editor, "myUISubMode") == 1);
            Click(cut, "+");
            // After one zoom step, drags 40 pixels left, from x 100 to x 60 at a fixed y.
            Call(cut, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
            Call(cut, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 100, 0));
            Call(cut, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 60, 100, 0));
            Click(cut, "OK");
            using (Bitmap saved = new Bitmap(Working("00.png")))
            {
                Assert.AreEqual(new Size(320, 240), saved.Size);
                // With no edits, 640x480 halves exactly to 320x240 and the colour border sits at x
                // 160; x 20 and x 300 stay on their own sides after the edits.
                Assert.AreEqual(Color.Red.ToArgb(), saved.GetPixel(20, 120).ToArgb());
                Assert.AreEqual(Color.Blue.ToArgb(), saved.GetPixel(300, 120).ToArgb());
                // Zoomed in and moved left, the red half no longer reaches the middle.
                Assert.AreEqual(Color.Blue.ToArgb(), saved.GetPixel(170, 120).ToArgb());
            }
            // OK returns the editor to sub-mode 0.
            Assert.AreEqual(0, Field<int>(editor, "myUISubMode"));
        }

        [Test]
        public void ATallPictureIsCutInThePanelsLandscapeShape()
        {
            Start("fbl=0");
            Answer(TwoColourPicture(600, 900));
            Call(editor, "ThemeSetting", 49, null, null, null);
            Click(Field<UCImageCut>(editor, "ucImageCut1"), "OK");
            using (Bitmap saved = new Bitmap(Working("00.png")))
            {
                // Fitting width 600 into 320 scales by 1.875, so the 240-row frame spans 450
                // source rows, exactly the height of the red half.
                Assert.AreEqual(new Size(320, 240), saved.Size);
                // The width fits the frame, so the frame's bottom still lies in the red upper half.
                Assert.AreEqual(Color.Red.ToArgb(), saved.GetPixel(160, 235).ToArgb());
            }
        }

        [Test]
        public void AOneFrameGifLoadsAsTheBackgroundAndAsTheKeyAnimation()
        {
            string gif = Path.Combine(Path.GetTempPath(), "one.gif");
            // Makes a one-frame 40x30 red GIF with ffmpeg and waits for it before use.
            Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i color=red:s=40x30 -frames:v 1 " + gif) { UseShellExecute = false }).WaitForExit();
            Start("fbl=0");
            Answer(gif);
            Call(editor, "ThemeSetting", 50, null, null, null);
            System.Collections.ArrayList frames = Field<System.Collections.ArrayList>(editor, "imageArray");
            Assert.AreEqual(1, frames.Count);
            // PlayStep puts frame 0 itself, the same object, on the screen's background.
            Call(editor, "PlayStep", 100);
            UCScreenImage screen = Field<UCScreenImageBK>(editor, "ucScreenImageBK1").ucScreenImage1;
            Assert.AreSame(frames[0], screen.bitmapBGK);

            Answer(gif);
            // A new path is queued for the next dialog; the frames loaded by command 129 land in
            // jianpanArray0.
            Call(editor, "ThemeSetting", 129, null, null, null);
            System.Collections.ArrayList keyFrames = Field<System.Collections.ArrayList>(editor, "jianpanArray0");
            Assert.AreEqual(1, keyFrames.Count);
            Call(editor, "ThemeSetting", 130, null, null, null);
            Call(editor, "PlayStep", 100);
            // After command 130, PlayStep shows the key animation's frame instead of the
            // background frame.
            Assert.AreSame(keyFrames[0], screen.bitmapBGK);
        }

        [Test]
        public void CancelledCropKeepsTheSavedTheme()
        {
            Start("fbl=100");
            // Selecting local theme 2 gives a saved 00.png to compare against.
            Call(Field<UCThemeLocal>(editor, "ucThemeLocal1"), "Select_Click", 2);
            byte[] before = File.ReadAllBytes(Working("00.png"));
            Answer(TwoColourPicture());
            Call(editor, "ThemeSetting", 49, null, null, null);
            Click(Field<UCImageCut>(editor, "ucImageCut1"), "Cancel");
            CollectionAssert.AreEqual(before, File.ReadAllBytes(Working("00.png")));
        }

        [Test]
        public void AVideoClipBecomesFramesWithTheirDelays()
        {
            string video = Path.Combine(Path.GetTempPath(), "clip.mp4");
            // A two-second 320x240 test clip at 10 frames a second.
            Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i testsrc=duration=2:size=320x240:rate=10 -pix_fmt yuv420p " + video) { UseShellExecute = false }).WaitForExit();
            Start("fbl=0");
            UCVideoCut cut = Field<UCVideoCut>(editor, "ucVideoCut1");
            Answer(video);
            Call(editor, "ThemeSetting", 52, null, null, null);
            Assert.AreEqual(2, Field<int>(editor, "myUISubMode"));
            // Half a second starting at 0.5 s, at 10 frames a second, gives five frames, hence
            // five delays rising by 100.
            cut.numericStart.Value = 0.5M;
            cut.numericLength.Value = 0.5M;
            Click(cut, "OK");
            Assert.IsTrue(File.Exists(Working("Theme.zt")));
            CollectionAssert.AreEqual(new[] { 100, 200, 300, 400, 500 }, Field<int[]>(editor, "gifDelays"));
            System.Collections.ArrayList frames = Field<System.Collections.ArrayList>(editor, "imageArray");
            Assert.AreEqual(5, frames.Count);
            Assert.AreEqual(new Size(320, 240), ((Bitmap)frames[0]).Size);
            Assert.IsTrue(Field<bool>(editor, "isGifMode"));
        }

        [Test]
        public void CancelledVideoKeepsTheSavedTheme()
        {
            Start("fbl=0");
            Call(Field<UCThemeLocal>(editor, "ucThemeLocal1"), "Select_Click", 1);
            byte[] before = File.ReadAllBytes(Working("00.png"));
            // A GIF answers the video dialog here; since the cut is cancelled, nothing from it is
            // kept.
            Answer(Path.Combine(Root, "testdata", "three.gif"));
            Call(editor, "ThemeSetting", 52, null, null, null);
            Click(Field<UCVideoCut>(editor, "ucVideoCut1"), "Cancel");
            CollectionAssert.AreEqual(before, File.ReadAllBytes(Working("00.png")));
            // Cancelling also leaves isToTimer set.
            Assert.IsTrue(Field<bool>(editor, "isToTimer"));
        }
    }
}

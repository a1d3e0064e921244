/*
 * Checks what the preview draws and what reaches the LCD. That covers layer placement, dragging
 * items, the RGB565 and JPEG frames written to latest.bin, and GIF timing for the background and
 * the boot animation. Each PlayStep call advances playback by the given milliseconds and may write
 * a frame under lcdDir, so tests play a few steps before reading files. Default1 is the background
 * colour the start-up theme shows here, which lets pixel checks tell background from drawn items.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using GalvoTec.ValleTra;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    public class PreviewTests : EditorFixture
    {
        static readonly Color Default1 = Color.FromArgb(0x20, 0x28, 0x40);

        UCScreenImage Screen { get { return Field<UCScreenImageBK>(editor, "ucScreenImageBK1").ucScreenImage1; } }

        void Play(int steps, int ms = 100)
        {
            for (int i = 0; i < steps; i++) Call(editor, "PlayStep", ms);
        }

        [Test]
        public void PreviewDrawsBackgroundTextAndMaskWhereTheyAre()
        {
            Start("fbl=0");
            // Setting 17 gives the text HI at (100,150), and a red 20 by 20 mask goes at (250,50),
            // so the layers do not overlap at the checked pixels.
            Call(editor, "ThemeSetting", 17, "HI", null, null);
            Screen.Xval = 100;
            Screen.Yval = 150;
            Bitmap mask = new Bitmap(20, 20);
            using (Graphics g = Graphics.FromImage(mask)) g.Clear(Color.Red);
            Screen.bitmapMB = mask;
            Screen.XvalMB = 250;
            Screen.YvalMB = 50;
            Play(1);
            Bitmap picture = (Bitmap)Screen.LCDImage;
            Assert.AreEqual(new Size(320, 240), picture.Size);
            Assert.AreEqual(Default1.ToArgb(), picture.GetPixel(300, 220).ToArgb());
            Assert.AreEqual(Color.Red.ToArgb(), picture.GetPixel(250, 50).ToArgb());
            Assert.Greater(Screen.Wval, 0);
            bool textDrawn = false;
            // Any pixel in the Wval by Hval text box that differs from the background shows the
            // text was drawn.
            for (int x = 100; x < 100 + Screen.Wval; x++)
                for (int y = 150; y < 150 + Screen.Hval; y++)
                    textDrawn |= picture.GetPixel(x, y).ToArgb() != Default1.ToArgb();
            Assert.IsTrue(textDrawn);
        }

        [TestCase(13)]
        [TestCase(16)]
        public void DateAndMaskDragWithTheMouseWithoutSnapping(int item)
        {
            Start("fbl=100");
            Bitmap mask = new Bitmap(40, 40);
            Screen.bitmapMB = mask;
            Screen.WvalMB = Screen.HvalMB = 40;
            Screen.XvalMB = Screen.YvalMB = 200;
            Play(1);
            // Item 13 grabs the date text 3 pixels inside its box, and item 16 grabs the mask at
            // (200,200). A drag of (33,21) must move the item by exactly that.
            Point start = item == 13 ? new Point(Screen.XvalNYR + 3, Screen.YvalNYR + 3) : new Point(200, 200);
            Mouse("UCScreenImage_MouseDown", start.X, start.Y);
            Mouse("UCScreenImage_MouseMove", start.X + 33, start.Y + 21);
            Mouse("UCScreenImage_MouseUp", start.X + 33, start.Y + 21);
            Point now = item == 13 ? new Point(Screen.XvalNYR + 3, Screen.YvalNYR + 3) : new Point(Screen.XvalMB, Screen.YvalMB);
            Assert.AreEqual(new Point(start.X + 33, start.Y + 21), now);
        }

        void Mouse(string handler, int x, int y)
        {
            Call(Screen, handler, Screen, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, y, 0));
        }

        [TestCase("fbl=0", "mode=1", 240, 320, 0x48, 0x21)]
        [TestCase("fbl=51", "mode=3", 240, 320, 0x44, 0x41)]
        [TestCase("fbl=100", "mode=1", 320, 320, 0x21, 0x48)]
        public void LcdGetsThePreviewAsRgb565(string fbl, string mode, int w, int h, int first, int second)
        {
            Start(fbl, mode);
            Play(3);
            byte[] frame = File.ReadAllBytes(Path.Combine(lcdDir, "latest.bin"));
            Assert.AreEqual(w * h * 2, frame.Length);
            // Index of the centre pixel at two bytes per pixel; for 240 by 320 it is
            // (160*240+120)*2 = 77040.
            int middle = (h / 2 * w + w / 2) * 2;
            // Default1 in RGB565 is 4<<11 | 10<<5 | 8 = 0x2148. The first case sends the low byte
            // first (0x48, 0x21); the 320 by 320 case sends the high byte first.
            Assert.AreEqual(first, frame[middle]);
            Assert.AreEqual(second, frame[middle + 1]);
        }

        [Test]
        public void LcdGetsThePreviewAsJpegInMode2()
        {
            Start("fbl=72", "mode=2");
            Play(3);
            byte[] frame = File.ReadAllBytes(Path.Combine(lcdDir, "latest.bin"));
            // FF D8 is the JPEG start-of-image marker.
            Assert.AreEqual(0xFF, frame[0]);
            Assert.AreEqual(0xD8, frame[1]);
            using (Bitmap shown = new Bitmap(Path.Combine(lcdDir, "latest.png")))
            {
                Assert.AreEqual(new Size(480, 480), shown.Size);
                Color c = shown.GetPixel(240, 240);
                // JPEG is lossy, so red and blue together only need to be within 16 of Default1.
                Assert.That(Math.Abs(c.B - Default1.B) + Math.Abs(c.R - Default1.R), Is.LessThan(16));
            }
        }

        [Test]
        public void SendingIsSkippedWhileTheHostSends()
        {
            Start("fbl=0");
            editor.isSending = true;
            Play(3);
            Assert.IsFalse(File.Exists(Path.Combine(lcdDir, "latest.bin")));
        }

        [Test]
        public void GifDelaysAreReadForEveryFrameAndFramesAdvanceByThem()
        {
            Start("fbl=0");
            Call(editor, "My_Gif_Generate_Event", Path.Combine(Root, "testdata", "three.gif"));
            // Turns GIF mode on at frame 0 directly rather than through the page.
            SetField(editor, "isGifMode", true);
            SetField(editor, "gifCount", 0);
            CollectionAssert.AreEqual(new[] { 100, 300, 600 }, Field<int[]>(editor, "gifDelays"));
            ArrayList frames = Field<ArrayList>(editor, "imageArray");
            Assert.AreEqual(3, frames.Count);
            // With 100 ms steps and delays of 100, 300 and 600, the expected run shows frame 0 for
            // one step, frame 1 for two and frame 2 for three, then wraps to 0.
            int[] expected = { 0, 1, 1, 2, 2, 2, 0 };
            foreach (int frame in expected)
            {
                Play(1);
                Assert.AreSame(frames[frame], Screen.bitmapBGK);
            }
        }

        [TestCase("mode=1", 153600)]
        [TestCase("mode=2", 0)]
        public void BootAnimationGoesOutFrameByFrameThenItsHeader(string mode, int frameBytes)
        {
            Start("fbl=0", mode);
            // Mode 2 converts the boot GIF to JPEG frames and mode 1 to RGB565; 153600 bytes is
            // 320*240*2.
            Call(editor, Field<int>(editor, "myDeviceMode") == 2 ? "GifToJPG" : "GifTo565", GalvoTecResource("_320240"));
            string[] packets = Directory.GetFiles(Path.Combine(lcdDir, "boot"));
            Assert.AreEqual(3, packets.Length);
            byte[] frame1 = File.ReadAllBytes(Path.Combine(lcdDir, "boot", "001.bin"));
            byte[] frame2 = File.ReadAllBytes(Path.Combine(lcdDir, "boot", "002.bin"));
            if (frameBytes > 0) Assert.AreEqual(frameBytes, frame2.Length);
            else Assert.AreEqual(0xD8, frame2[1]);
            Assert.AreNotEqual(frame1, frame2);
            byte[] header = File.ReadAllBytes(Path.Combine(lcdDir, "boot", "000.bin"));
            // The header is file 000 and the frames are 001 and 002; only the header's first six
            // bytes are compared.
            Assert.AreEqual(new byte[] { 1, 2, 1, 1, 100, 100 }, new[] { header[0], header[1], header[2], header[3], header[4], header[5] });
        }

        static Image GalvoTecResource(string name)
        {
            // The resources class and its image properties are not public, so they are read by
            // reflection with static NonPublic binding.
            Type resources = typeof(Form1).Assembly.GetType("GalvoTec.Properties.Resources");
            return (Image)resources.GetProperty(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
        }
    }
}

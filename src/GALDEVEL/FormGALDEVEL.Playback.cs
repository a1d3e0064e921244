using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GalvoTec.ValleTra;

namespace GalvoTec.GALDEVEL
{
    /// <summary>
    /// Playback: a timer steps the picture (animation frames by their cumulative delays, the
    /// screen cast, the key animation, the theme rotation), refreshes the texts, regenerates the
    /// preview and sends the same picture to the LCD.
    /// </summary>
    public partial class FormGALDEVEL : Form
    {
        /// <summary>Milliseconds a playback step.</summary>
        public const int PlayInterval = 100;
        /// <summary>delegateForm command for a live frame: info = its tag, data = bytes, data1 = length.</summary>
        public const int LCDFrameCmd = 1;

        private Timer playTimer = null;
        private string[] previewInfo = new string[12];

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (playTimer != null) return;
            playTimer = new Timer();
            playTimer.Interval = PlayInterval;
            playTimer.Tick += (s, a) => { if (this.isToTimer) PlayStep(PlayInterval); };
            this.Disposed += (s, a) => playTimer.Stop();
            playTimer.Start();
        }

        /// <summary>One playback step of ms milliseconds.</summary>
        private void PlayStep(int ms)
        {
            UCScreenImage screen = this.ucScreenImageBK1.ucScreenImage1;
            if (screen.Size != PanelSize() || !this.ucScreenImageBK1.ClientRectangle.Contains(screen.Bounds))
                screen.SetMyUCScreenImage(this.directionB);

            LunBoStep(ms);

            byte tag = SysModeImage;
            if (this.isToTimerJP && (this.IsJianPanMode || this.quHuaIsYulan) && this.jianpanArray0.Count > 0)
            {
                tag = SysModeQuhua;
                KeyAnimationStep(ms);
            }
            else if (this.myUIMode == MyUIMode_TouPing && this.myTpxs)
            {
                tag = SysModeScreenshot;
                if (++this.TPXSCount >= this.ImageVal)
                {
                    this.TPXSCount = 0;
                    CaptureScreen();
                }
            }
            else if (this.isGifMode && this.imageArray.Count > 0 && this.gifDelays != null)
            {
                screen.bitmapBGK = (Bitmap)this.imageArray[GifFrameAt(ms)];
            }

            if (++this.InfoCount >= 1000 / ms)
            {
                this.InfoCount = 0;
                this.GetSystemInfoVal();
                PreviewInfoTexts();
            }
            PreviewTimeTexts(DateTime.Now);
            string[] v = this.previewInfo;
            screen.SetUCState(v[0], v[1], this.directionB, v[2], v[3], v[4], v[5], v[6], v[7], v[8], v[9], v[10], v[11]);

            if (++this.ImageCount >= this.ImageVal)
            {
                this.ImageCount = 0;
                SendLCD(tag);
            }
        }

        /// <summary>The picture's size: the square panels, else 320x240 turned by the direction.</summary>
        private Size PanelSize()
        {
            return this.is480x480 ? new Size(480, 480) : this.is320x320 ? new Size(320, 320)
                : (this.directionB == 90 || this.directionB == 270) ? new Size(240, 320) : new Size(320, 240);
        }

        /// <summary>
        /// The frame gifCount, the time into the animation, falls in (the first whose cumulative
        /// delay lies beyond it); then gifCount advances, starting again past the last delay.
        /// </summary>
        private int GifFrameAt(int ms)
        {
            int frames = Math.Min(this.gifDelays.Length, this.imageArray.Count);
            int i = 0;
            while (i < frames - 1 && this.gifDelays[i] <= this.gifCount) i++;
            this.gifCount = (this.gifCount + ms) % Math.Max(1, this.gifDelays[frames - 1]);
            return i;
        }

        /// <summary>
        /// While rotation is on, loads the next chosen theme every myLunBoTimer seconds.
        /// </summary>
        private void LunBoStep(int ms)
        {
            if (!this.ucThemeLocal1.isLunbo || this.ucThemeLocal1.lunBoCount <= 0)
                return;
            this.myLunboCountSub += ms;
            if (this.myLunboCountSub < this.ucThemeLocal1.myLunBoTimer * 1000)
                return;
            this.myLunboCountSub = 0;
            this.myLunboCountN = (this.myLunboCountN + 1) % this.ucThemeLocal1.lunBoCount;
            int theme = this.ucThemeLocal1.lunBoArray[this.myLunboCountN];
            if (theme < 0 || theme >= this.themeArray.Count)
                return;
            this.myTheme = theme;
            this.SetThemeFile(true);
            this.LoadTheme(true);
        }

        /// <summary>
        /// The key animation steps one frame every jianPanDelayVal steps; a preview ends by itself
        /// when its time (jianPanDelayCount0 ms) runs out and gives the theme's picture back.
        /// </summary>
        private void KeyAnimationStep(int ms)
        {
            if (++this.jianPanDelayCount >= this.jianPanDelayVal)
            {
                this.jianPanDelayCount = 0;
                this.jianPanDelayNowVal = (this.jianPanDelayNowVal + 1) % this.jianpanArray0.Count;
            }
            this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = (Bitmap)this.jianpanArray0[this.jianPanDelayNowVal % this.jianpanArray0.Count];
            if (this.quHuaIsYulan && !this.IsJianPanMode)
            {
                this.jianPanDelayCount0 -= ms;
                if (this.jianPanDelayCount0 <= 0)
                {
                    this.quHuaIsYulan = false;
                    this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = this.myMode == 0 ? this.imagePicture : null;
                }
            }
        }

        /// <summary>
        /// The screen region JpX, JpY, JpW, JpH becomes the background; what of it lies off the
        /// screen stays black.
        /// </summary>
        private void CaptureScreen()
        {
            if (this.JpW <= 0 || this.JpH <= 0)
                return;
            Bitmap capture = new Bitmap(this.JpW, this.JpH);
            Rectangle onScreen = Rectangle.Intersect(new Rectangle(this.JpX, this.JpY, this.JpW, this.JpH), SystemInformation.VirtualScreen);
            using (Graphics g = Graphics.FromImage(capture))
            {
                g.Clear(Color.Black);
                if (!onScreen.IsEmpty)
                    g.CopyFromScreen(onScreen.X, onScreen.Y, onScreen.X - this.JpX, onScreen.Y - this.JpY, onScreen.Size);
            }
            UCScreenImage screen = this.ucScreenImageBK1.ucScreenImage1;
            Bitmap old = screen.bitmapBGK;
            screen.bitmapBGK = capture;
            if (old != null && old != this.imagePicture && !this.imageArray.Contains(old) && !this.jianpanArray0.Contains(old))
                old.Dispose();
        }

        /// <summary>
        /// The six slots' preview texts: the reading (without its unit unless myDanWei) over the
        /// slot's label.
        /// </summary>
        private void PreviewInfoTexts()
        {
            UCXiTongXinXi info = this.ucThemeSetting1.ucXiTongXinXi1;
            string[] names = { info.mString1, info.mString2, info.mString3, info.mString4, info.mString5, info.mString6 };
            int[] indexes = { info.mInt1, info.mInt2, info.mInt3, info.mInt4, info.mInt5, info.mInt6 };
            TextBox[] labels = { info.textBox1, info.textBox2, info.textBox3, info.textBox4, info.textBox5, info.textBox6 };
            for (int i = 0; i < 6; i++)
            {
                string val = "";
                Form1.formSystemInfo.GetSystemInfoVal(names[i], indexes[i], ref val);
                if (!this.myDanWei)
                    val = Regex.Match(val, @"^-?[0-9.]+").Value;
                this.previewInfo[2 * i] = val;
                this.previewInfo[2 * i + 1] = labels[i].Text;
            }
        }

        /// <summary>Date (myNYRMode 1..4), time (mySFMMode 1 24-hour, 2 12-hour) and weekday.</summary>
        private void PreviewTimeTexts(DateTime now)
        {
            UCScreenImage screen = this.ucScreenImageBK1.ucScreenImage1;
            string[] dates = { "yyyy-MM-dd", "dd-MM-yyyy", "MM-dd", "dd-MM" };
            screen.valNYR = now.ToString(dates[Math.Max(0, Math.Min(3, this.myNYRMode - 1))], CultureInfo.InvariantCulture);
            screen.valSFM = now.ToString(this.mySFMMode == 2 ? "hh:mm:ss tt" : "HH:mm:ss", CultureInfo.InvariantCulture);
            screen.valXQ = (Form1.yuyan == 1 || Form1.yuyan == 2) ? "星期" + "日一二三四五六"[(int)now.DayOfWeek] : now.DayOfWeek.ToString();
        }

        /// <summary>
        /// Sends the preview's picture to the host for the LCD, in the device's own orientation
        /// (turned as GifTo565 turns the boot animation): RGB565 in modes 1 and 3, JPEG at
        /// myDeviceJpgYSL in mode 2. Skipped while the host is sending.
        /// </summary>
        private void SendLCD(byte tag)
        {
            Image picture = this.ucScreenImageBK1.ucScreenImage1.LCDImage;
            if (this.isSending || this.delegateForm == null || picture == null)
                return;
            using (Bitmap frame = (Bitmap)this.ucScreenImageBK1.ucScreenImage1.RotateImg(picture, DeviceAngle()))
            {
                byte[] data = this.myDeviceMode == 2 ? ImageToJpg(frame) : ImageTo565(frame);
                this.delegateForm(LCDFrameCmd, tag, data, data.Length);
            }
        }

        /// <summary>The turn from the preview to the device: 0 -> 90, 90 -> 0, 180 -> 270, 270 -> 180.</summary>
        private float DeviceAngle()
        {
            switch (this.directionB)
            {
                case 90: return 0f;
                case 180: return 270f;
                case 270: return 180.00002f;
                default: return 90.00002f;
            }
        }

        /// <summary>
        /// RGB565, two bytes a pixel: high byte first on 320x320, low byte first elsewhere; red and
        /// blue swapped for a panel with the flipped colour order.
        /// </summary>
        private byte[] ImageTo565(Bitmap image)
        {
            int[] pixels = new int[image.Width * image.Height];
            using (Bitmap argb = image.Clone(new Rectangle(0, 0, image.Width, image.Height), PixelFormat.Format32bppArgb))
            {
                BitmapData bits = argb.LockBits(new Rectangle(0, 0, argb.Width, argb.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                System.Runtime.InteropServices.Marshal.Copy(bits.Scan0, pixels, 0, pixels.Length);
                argb.UnlockBits(bits);
            }
            byte[] data = new byte[pixels.Length * 2];
            for (int i = 0; i < pixels.Length; i++)
            {
                int r = (pixels[i] >> 16) & 0xFF, g = (pixels[i] >> 8) & 0xFF, b = pixels[i] & 0xFF;
                if (this.isRGBFanzhuan) { int t = r; r = b; b = t; }
                int v = ((r & 0xF8) << 8) | ((g & 0xFC) << 3) | (b >> 3);
                data[2 * i] = (byte)(this.is320x320 ? v >> 8 : v);
                data[2 * i + 1] = (byte)(this.is320x320 ? v : v >> 8);
            }
            return data;
        }

        private byte[] ImageToJpg(Image image)
        {
            ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (EncoderParameters parameters = new EncoderParameters(1))
            using (MemoryStream ms = new MemoryStream())
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)this.myDeviceJpgYSL);
                image.Save(ms, jpeg, parameters);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The delay of one GIF frame (property 0x5100, hundredths of a second). GDI+ gives every
        /// frame's delay in one value; libgdiplus gives only the active frame's, so that frame is
        /// selected and read.
        /// </summary>
        private static int GifFrameDelay(Bitmap gif, int index)
        {
            byte[] delays = gif.GetPropertyItem(PropertyTagFrameDelay).Value;
            if (delays.Length >= (index + 1) * 4)
                return BitConverter.ToInt32(delays, index * 4);
            gif.SelectActiveFrame(FrameDimension.Time, index);
            return BitConverter.ToInt32(gif.GetPropertyItem(PropertyTagFrameDelay).Value, 0);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoTec.ValleTra
{
    /// <summary>
    /// The LCD side of the preview: the panel's picture (240x320 turned by the direction, 320x320
    /// or 480x480) with the custom text, six system-information slots, date, time, weekday and
    /// the mask drawn over the background.
    /// </summary>
    public partial class UCScreenImage
    {
        public bool is320x320 = false;
        public bool is480x480 = false;

        public Bitmap bitmapMB = null;
        public int XvalMB = 0;
        public int YvalMB = 0;
        public int WvalMB = 0;
        public int HvalMB = 0;
        public bool isDrawMengBan = true;

        private static Font NewFont() { return new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))); }

        public Font fontName = NewFont();
        public Font fontNumber1 = NewFont(), fontNumber2 = NewFont(), fontNumber3 = NewFont(), fontNumber4 = NewFont(), fontNumber5 = NewFont(), fontNumber6 = NewFont();
        public Font fontName1 = NewFont(), fontName2 = NewFont(), fontName3 = NewFont(), fontName4 = NewFont(), fontName5 = NewFont(), fontName6 = NewFont();
        public Font fontNumberNYR = NewFont(), fontNumberSFM = NewFont(), fontNumberXQ = NewFont();
        public SolidBrush fontNumberBrushNYR = new SolidBrush(Color.White);
        public SolidBrush fontNumberBrushSFM = new SolidBrush(Color.White);
        public SolidBrush fontNumberBrushXQ = new SolidBrush(Color.White);

        public int XvalNYR = 10, YvalNYR = 10, WvalNYR = 0, HvalNYR = 0;
        public int XvalSFM = 10, YvalSFM = 40, WvalSFM = 0, HvalSFM = 0;
        public int XvalXQ = 10, YvalXQ = 70, WvalXQ = 0, HvalXQ = 0;

        /// <summary>Date, time and weekday texts as the host formats them.</summary>
        public string valNYR = "", valSFM = "", valXQ = "";

        private bool isMouseDownNYR = false;
        private bool isMouseDownSFM = false;
        private bool isMouseDownXQ = false;
        private bool isMouseDownMB = false;

        public bool isDrawTextSj = true;
        public bool isDrawTextRq = true;
        public bool isDrawTextXq = true;

        public void SetDrawMengBan(bool bl) { this.isDrawMengBan = bl; }
        public void SetDrawTextSj(bool bl) { this.isDrawTextSj = bl; }
        public void SetDrawTextRq(bool bl) { this.isDrawTextRq = bl; }
        public void SetDrawTextXq(bool bl) { this.isDrawTextXq = bl; }

        /// <summary>The picture last generated, as the LCD is to show it.</summary>
        public Image LCDImage { get { return myImage; } }

        /// <summary>
        /// Draws the LCD picture at the preview's size: the background fitted to the panel, the
        /// custom text, the six slots (value over its label), date, time and weekday, and the mask
        /// on top. Each item's drawn size is kept so the mouse can drag it.
        /// </summary>
        private void GenerateImageLCD()
        {
            Bitmap bmp = new Bitmap(Math.Max(1, this.Width), Math.Max(1, this.Height));
            Graphics gh = Graphics.FromImage(bmp);
            gh.Clear(Color.Black);
            gh.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            if (this.isDrawBkImage && this.bitmapBGK != null)
                gh.DrawImage(this.bitmapBGK, 0, 0, bmp.Width, bmp.Height);
            Size size;
            size = DrawLCDText(gh, this.isDrawTextSelf, val, fontName, fontNameBrush, Xval, Yval);
            Wval = size.Width; Hval = size.Height;
            if (this.isWzxs)
            {
                size = DrawLCDText(gh, isDrawText1, val1, fontNumber1, fontNumberBrush1, Xval1, Yval1); Wval1 = size.Width; Hval1 = size.Height;
                size = DrawLCDText(gh, isDrawText1 && isDrawText11, val2, fontName1, fontNameBrush1, Xval2, Yval2); Wval2 = size.Width; Hval2 = size.Height;
                size = DrawLCDText(gh, isDrawText2, val3, fontNumber2, fontNumberBrush2, Xval3, Yval3); Wval3 = size.Width; Hval3 = size.Height;
                size = DrawLCDText(gh, isDrawText2 && isDrawText21, val4, fontName2, fontNameBrush2, Xval4, Yval4); Wval4 = size.Width; Hval4 = size.Height;
                size = DrawLCDText(gh, isDrawText3, val5, fontNumber3, fontNumberBrush3, Xval5, Yval5); Wval5 = size.Width; Hval5 = size.Height;
                size = DrawLCDText(gh, isDrawText3 && isDrawText31, val6, fontName3, fontNameBrush3, Xval6, Yval6); Wval6 = size.Width; Hval6 = size.Height;
                size = DrawLCDText(gh, isDrawText4, val7, fontNumber4, fontNumberBrush4, Xval7, Yval7); Wval7 = size.Width; Hval7 = size.Height;
                size = DrawLCDText(gh, isDrawText4 && isDrawText41, val8, fontName4, fontNameBrush4, Xval8, Yval8); Wval8 = size.Width; Hval8 = size.Height;
                size = DrawLCDText(gh, isDrawText5, val9, fontNumber5, fontNumberBrush5, Xval9, Yval9); Wval9 = size.Width; Hval9 = size.Height;
                size = DrawLCDText(gh, isDrawText5 && isDrawText51, val10, fontName5, fontNameBrush5, Xval10, Yval10); Wval10 = size.Width; Hval10 = size.Height;
                size = DrawLCDText(gh, isDrawText6, val11, fontNumber6, fontNumberBrush6, Xval11, Yval11); Wval11 = size.Width; Hval11 = size.Height;
                size = DrawLCDText(gh, isDrawText6 && isDrawText61, val12, fontName6, fontNameBrush6, Xval12, Yval12); Wval12 = size.Width; Hval12 = size.Height;
            }
            size = DrawLCDText(gh, isDrawTextRq, valNYR, fontNumberNYR, fontNumberBrushNYR, XvalNYR, YvalNYR); WvalNYR = size.Width; HvalNYR = size.Height;
            size = DrawLCDText(gh, isDrawTextSj, valSFM, fontNumberSFM, fontNumberBrushSFM, XvalSFM, YvalSFM); WvalSFM = size.Width; HvalSFM = size.Height;
            size = DrawLCDText(gh, isDrawTextXq, valXQ, fontNumberXQ, fontNumberBrushXQ, XvalXQ, YvalXQ); WvalXQ = size.Width; HvalXQ = size.Height;
            if (this.isDrawMengBan && this.bitmapMB != null)
                gh.DrawImage(this.bitmapMB, XvalMB - bitmapMB.Width / 2, YvalMB - bitmapMB.Height / 2, bitmapMB.Width, bitmapMB.Height);
            gh.Dispose();
            if (myImage != null)
                myImage.Dispose();
            myImage = bmp;
        }

        /// <summary>Draws one text item when it is on; returns its size, empty when not drawn.</summary>
        private static Size DrawLCDText(Graphics gh, bool on, string text, Font font, Brush brush, int x, int y)
        {
            if (!on || string.IsNullOrEmpty(text) || font == null)
                return Size.Empty;
            gh.DrawString(text, font, brush, x, y);
            return Size.Ceiling(gh.MeasureString(text, font));
        }

        /// <summary>
        /// Sizes the preview for the panel and centres it in its frame: 320x320, 480x480, else
        /// 320x240 at 0 and 180 degrees and 240x320 at 90 and 270.
        /// </summary>
        public void SetMyUCScreenImage(int direction)
        {
            Size size;
            if (is480x480) size = new Size(480, 480);
            else if (is320x320) size = new Size(320, 320);
            else if (direction == 90 || direction == 270) size = new Size(240, 320);
            else size = new Size(320, 240);
            this.Size = size;
            if (this.Parent != null)
            {
                // A frame too small for the panel (480x480) grows around its centre, from the top.
                if (this.Parent.Width < size.Width + 20 || this.Parent.Height < size.Height + 10)
                {
                    int centre = this.Parent.Left + this.Parent.Width / 2;
                    this.Parent.Bounds = new Rectangle(centre - (size.Width + 20) / 2, 0, size.Width + 20, size.Height + 10);
                }
                this.Left = (this.Parent.Width - size.Width) / 2;
                this.Top = Math.Max(0, (this.Parent.Height - size.Height) / 2);
            }
            this.Invalidate();
        }
    }
}

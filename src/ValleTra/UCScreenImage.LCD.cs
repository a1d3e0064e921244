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

        public int XvalNYR = 0, YvalNYR = 0, WvalNYR = 0, HvalNYR = 0;
        public int XvalSFM = 0, YvalSFM = 0, WvalSFM = 0, HvalSFM = 0;
        public int XvalXQ = 0, YvalXQ = 0, WvalXQ = 0, HvalXQ = 0;

        /// <summary>Date, time and weekday texts as the host formats them.</summary>
        public string valNYR = "", valSFM = "", valXQ = "";

        public bool isDrawTextSj = true;
        public bool isDrawTextRq = true;
        public bool isDrawTextXq = true;

        public void SetDrawMengBan(bool bl) { this.isDrawMengBan = bl; }
        public void SetDrawTextSj(bool bl) { this.isDrawTextSj = bl; }
        public void SetDrawTextRq(bool bl) { this.isDrawTextRq = bl; }
        public void SetDrawTextXq(bool bl) { this.isDrawTextXq = bl; }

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
                this.Left = (this.Parent.Width - size.Width) / 2;
                this.Top = Math.Max(0, (this.Parent.Height - size.Height) / 2);
            }
            this.Invalidate();
        }
    }
}

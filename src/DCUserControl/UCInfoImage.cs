/*
 * Draws one reading as a label, its text and a horizontal gauge. SetUCState stores the values and
 * repaints, while SetTextMode only picks the gauge's scale for the next paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoTec.DCUserControl
{
    /// <summary>
    /// 信息块: one system-information tile. It shows the slot's label, the reading as text and a
    /// gauge of the value on the scale its text mode chooses.
    /// </summary>
    public partial class UCInfoImage : UserControl
    {
        private int myTextMode = 1;
        private int myValue = 0;
        private string myLabel = "";
        private string myText = "";

        public UCInfoImage()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(210, 60);
        }

        /// <summary>
        /// 1: percent or Celsius (0..100), 2: RPM or MHz (0..5000), 3: volts (0..24), 4: watts
        /// (0..500), 17: Fahrenheit (32..212).
        /// </summary>
        public void SetTextMode(int mode)
        {
            myTextMode = mode;
        }

        public void SetUCState(int value, string number, string label, string text)
        {
            myValue = value;
            myLabel = label;
            myText = text;
            this.Invalidate();
        }

        /// <summary>
        /// Maps the value onto its mode's range and clamps the result to 0..1. Modes other than 2,
        /// 3, 4 and 17 use 0..100. Mode 17 with 122 gives (122 - 32) / 180 = 0.5; mode 3 with 30 is
        /// clamped to 1.
        /// </summary>
        private float GaugeShare()
        {
            float min = 0, max = 100;
            switch (myTextMode)
            {
                case 2: max = 5000; break;
                case 3: max = 24; break;
                case 4: max = 500; break;
                case 17: min = 32; max = 212; break;
            }
            return Math.Max(0f, Math.Min(1f, (myValue - min) / (max - min)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (SolidBrush brush = new SolidBrush(Color.White))
            using (SolidBrush gauge = new SolidBrush(Color.FromArgb(0, 160, 255)))
            using (Font font = new Font(FontFamily.GenericSansSerif, 10F))
            {
                g.DrawString(myLabel, font, brush, 6, 4);
                g.DrawString(myText, font, brush, 120, 4);
                g.DrawRectangle(Pens.Gray, 6, 36, this.Width - 13, 12);
                // The fill sits one pixel inside the outline: on a 210-wide tile the outline is
                // 197 pixels wide and a full gauge 196.
                g.FillRectangle(gauge, 7, 37, (this.Width - 14) * GaugeShare(), 11);
            }
        }
    }
}

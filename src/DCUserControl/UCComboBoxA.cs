using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoTec.DCUserControl
{
    /// <summary>
    /// 下拉框: the closed box shows the selected name; a click opens a list of myCount names drawn
    /// on pointImg. Items are numbered from 1, the numbering the direction boxes use (1..4 for
    /// 0..270 degrees); SetUCComboBoxMode takes and the callback reports that number.
    /// </summary>
    public partial class UCComboBoxA : UserControl
    {
        public delegate void delegateUCComboBoxA(Int32 mode);
        public delegateUCComboBoxA ucComboBoxA;

        public int myCount = 8;
        public Image pointImg = null;

        private string[] boxNames = new string[8];
        private int myMode = 0;
        private bool isOpen = false;
        private int itemHeight = 24;

        public UCComboBoxA()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(108, 24);
            this.MouseClick += new MouseEventHandler(this.UCComboBoxA_MouseClick);
        }

        public void SetBoxNameArray(string[] names)
        {
            for (int i = 0; i < boxNames.Length; i++)
                boxNames[i] = (names != null && i < names.Length) ? names[i] : "";
            this.Invalidate();
        }

        public void SetUCComboBoxMode(int mode)
        {
            myMode = mode;
            this.Invalidate();
        }

        public void ReSetUCComboBoxMode()
        {
            if (!isOpen) return;
            isOpen = false;
            this.Height = itemHeight;
            this.Invalidate();
        }

        private void UCComboBoxA_MouseClick(object sender, MouseEventArgs e)
        {
            if (!isOpen)
            {
                // The list opens below the box and brings the control to the front so it covers
                // what lies beneath.
                isOpen = true;
                this.Height = itemHeight * (myCount + 1);
                this.BringToFront();
            }
            else
            {
                int n = e.Y / itemHeight;
                isOpen = false;
                this.Height = itemHeight;
                if (n >= 1 && n <= myCount)
                {
                    myMode = n;
                    ucComboBoxA?.Invoke(n);
                }
            }
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (pointImg != null && isOpen)
                g.DrawImage(pointImg, 0, itemHeight, this.Width, this.Height - itemHeight);
            using (SolidBrush brush = new SolidBrush(Color.White))
            {
                string text = (myMode >= 1 && myMode <= myCount) ? boxNames[myMode - 1] : "";
                g.DrawString(text + " ▼", this.Font, brush, 4, 5);
                if (isOpen)
                {
                    for (int i = 0; i < myCount; i++)
                        g.DrawString(boxNames[i], this.Font, brush, 4, itemHeight * (i + 1) + 5);
                }
            }
        }
    }
}

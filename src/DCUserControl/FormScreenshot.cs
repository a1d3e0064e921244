using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoTec.DCUserControl
{
    /// <summary>
    /// 投屏截图框: a borderless frame the user drags over the screen to choose what is cast. Moving
    /// it reports (1, x, y); its close button reports (0, 0, 0) and hides it.
    /// </summary>
    public partial class FormScreenshot : Form
    {
        public delegate void delegateFormScreenshot(Int32 mode, Int32 x, Int32 y);
        public delegateFormScreenshot ucdelegateForm;

        private Point mouseDown;
        private bool isMouseDown = false;

        public FormScreenshot()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = Color.Red;
            this.Size = new Size(320, 240);
            Button buttonClose = new Button();
            buttonClose.Text = "X";
            buttonClose.Size = new Size(24, 24);
            buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonClose.Location = new Point(this.Width - 26, 2);
            buttonClose.Click += (s, e) => { this.Hide(); ucdelegateForm?.Invoke(0, 0, 0); };
            this.Controls.Add(buttonClose);
            this.MouseDown += (s, e) => { isMouseDown = true; mouseDown = e.Location; };
            this.MouseUp += (s, e) => isMouseDown = false;
            this.MouseMove += (s, e) =>
            {
                if (isMouseDown)
                    this.Location = new Point(this.Left + e.X - mouseDown.X, this.Top + e.Y - mouseDown.Y);
            };
            this.LocationChanged += (s, e) => { if (this.Visible) ucdelegateForm?.Invoke(1, this.Left, this.Top); };
            this.SizeChanged += (s, e) => SetFrameRegion();
            SetFrameRegion();
        }

        /// <summary>
        /// Only a 4-pixel border and the close button belong to the window, so what lies inside
        /// the frame stays visible and can be captured.
        /// </summary>
        private void SetFrameRegion()
        {
            Region region = new Region(new Rectangle(0, 0, this.Width, this.Height));
            region.Exclude(new Rectangle(4, 4, this.Width - 8, this.Height - 8));
            region.Union(new Rectangle(this.Width - 28, 0, 28, 28));
            this.Region = region;
        }
    }
}

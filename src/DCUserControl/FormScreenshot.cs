using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoTec.DCUserControl
{
    /// <summary>
    /// 投屏截图框: a frame the user drags over the screen to choose what is cast. Its bounds are
    /// the region; the frame itself lies around it: this borderless window is the top bar (drag it,
    /// or close it with its button) and three thin owned windows are the other sides, so nothing
    /// covers the region and it is captured as it is. Moving it reports (1, x, y) with the
    /// region's corner; closing it reports (0, 0, 0) and hides it.
    /// </summary>
    public partial class FormScreenshot : Form
    {
        public delegate void delegateFormScreenshot(Int32 mode, Int32 x, Int32 y);
        public delegateFormScreenshot ucdelegateForm;

        private const int Bar = 20;
        private const int Side = 4;
        private Form[] sides = new Form[3];
        private Rectangle region = new Rectangle(0, 0, 320, 240);
        private Point mouseDown;
        private bool isMouseDown = false;

        public FormScreenshot()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = Color.Yellow;
            for (int i = 0; i < sides.Length; i++)
            {
                sides[i] = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual, BackColor = Color.Yellow };
                this.AddOwnedForm(sides[i]);
            }
            Button buttonClose = new Button();
            buttonClose.Text = "X";
            buttonClose.Size = new Size(Bar, Bar);
            buttonClose.Dock = DockStyle.Right;
            buttonClose.Click += (s, e) => { this.Hide(); ucdelegateForm?.Invoke(0, 0, 0); };
            this.Controls.Add(buttonClose);
            this.MouseDown += (s, e) => { isMouseDown = true; mouseDown = e.Location; };
            this.MouseUp += (s, e) => isMouseDown = false;
            this.MouseMove += (s, e) =>
            {
                if (isMouseDown)
                    this.Location = new Point(region.X + e.X - mouseDown.X, region.Y + e.Y - mouseDown.Y);
            };
            this.VisibleChanged += (s, e) => { foreach (Form side in sides) side.Visible = this.Visible; };
            this.Size = region.Size;
        }

        /// <summary>Every bounds the form is given is the region's; the bar goes above it.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (sides == null)
            {
                base.SetBoundsCore(x, y, width, height, specified);
                return;
            }
            Rectangle old = region;
            if ((specified & BoundsSpecified.X) != 0) region.X = x + Side;
            if ((specified & BoundsSpecified.Y) != 0) region.Y = y + Bar;
            if ((specified & BoundsSpecified.Width) != 0) region.Width = width;
            if ((specified & BoundsSpecified.Height) != 0) region.Height = height;
            base.SetBoundsCore(region.X - Side, region.Y - Bar, region.Width + 2 * Side, Bar, BoundsSpecified.All);
            sides[0].Bounds = new Rectangle(region.X - Side, region.Y, Side, region.Height);
            sides[1].Bounds = new Rectangle(region.Right, region.Y, Side, region.Height);
            sides[2].Bounds = new Rectangle(region.X - Side, region.Bottom, region.Width + 2 * Side, Side);
            if (this.Visible && region.Location != old.Location)
                ucdelegateForm?.Invoke(1, region.X, region.Y);
        }

        /// <summary>The region, as the form's own bounds read back.</summary>
        public new Point Location
        {
            get { return region.Location; }
            set { base.Location = new Point(value.X - Side, value.Y - Bar); }
        }

        public new Size Size
        {
            get { return region.Size; }
            set { SetBoundsCore(0, 0, value.Width, value.Height, BoundsSpecified.Size); }
        }

        public new int Width
        {
            get { return region.Width; }
            set { SetBoundsCore(0, 0, value, 0, BoundsSpecified.Width); }
        }

        public new int Height
        {
            get { return region.Height; }
            set { SetBoundsCore(0, 0, 0, value, BoundsSpecified.Height); }
        }
    }
}

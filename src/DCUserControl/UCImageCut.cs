/*
 * Lets the user frame part of a picture for a panel of frameSize pixels. SetImage takes the
 * bitmap, lays out the on-screen frame and fits the picture's width; drags and the zoom buttons
 * then change myOffset and myScale. Each paint shows exactly what Cut returns, stretched into
 * frameRect. OK or Cancel disposes the picture, hides the control and reports through ucImageCut,
 * so SetImage must be called before the next use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoTec.DCUserControl
{
    /// <summary>
    /// 图片裁剪: the picture lies behind a frame of the panel's size; dragging moves it, the zoom
    /// buttons scale it. OK hands the framed part at the panel's size to ucImageCut, Cancel
    /// hands null.
    /// </summary>
    public partial class UCImageCut : UserControl
    {
        public delegate void delegateUCImageCut(Image image);
        public delegateUCImageCut ucImageCut;

        public bool is320x320 = false;
        public bool is480x480 = false;

        private Bitmap myImage = null;
        /// <summary>The panel's shape for the current direction, given by the editor.</summary>
        public Size frameSize = new Size(320, 240);
        private float myScale = 1f;
        /// <summary>
        /// Top-left corner of the scaled picture in panel pixels, relative to the frame's corner.
        /// </summary>
        private PointF myOffset = PointF.Empty;
        private Point mouseDown;
        private bool isMouseDown = false;
        /// <summary>
        /// Where the frame is drawn on this control, in screen pixels; set by SetImage.
        /// </summary>
        private Rectangle frameRect;

        public UCImageCut()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(340, 454);
            // Button_Click dispatches on each button's Text, so changing these strings changes
            // what the buttons do.
            string[] names = { "+", "-", "W", "H", "OK", "Cancel" };
            for (int i = 0; i < names.Length; i++)
            {
                Button button = new Button();
                button.Name = "button" + names[i];
                button.Text = names[i];
                button.Location = new Point(10 + i * 54, 410);
                button.Size = new Size(50, 26);
                button.ForeColor = Color.White;
                button.FlatStyle = FlatStyle.Flat;
                button.Click += Button_Click;
                this.Controls.Add(button);
            }
            this.MouseDown += (s, e) => { isMouseDown = true; mouseDown = e.Location; };
            this.MouseUp += (s, e) => isMouseDown = false;
            this.MouseMove += UCImageCut_MouseMove;
        }

        /// <summary>
        /// Takes the picture and fits its width to the frame.
        /// </summary>
        public void SetImage(Bitmap image)
        {
            if (myImage != null) myImage.Dispose();
            myImage = image;
            // k scales the frame to fit a 320 by 400 area above the buttons. A 320x240 panel gives
            // k = 1 and a frame at (10, 5). A 480x480 panel gives k = 0.667 and a 320x320 frame.
            float k = Math.Min(320f / frameSize.Width, 400f / frameSize.Height);
            frameRect = new Rectangle((this.Width - (int)(frameSize.Width * k)) / 2, 5, (int)(frameSize.Width * k), (int)(frameSize.Height * k));
            // A 640-pixel-wide picture on a 320-wide panel starts at scale 0.5.
            myScale = (float)frameSize.Width / image.Width;
            myOffset = PointF.Empty;
            this.Show();
            this.BringToFront();
            this.Invalidate();
        }

        private void Button_Click(object sender, EventArgs e)
        {
            if (myImage == null) return;
            switch (((Button)sender).Text)
            {
                case "+": myScale *= 1.1f; break;
                case "-": myScale /= 1.1f; break;
                case "W": myScale = (float)frameSize.Width / myImage.Width; myOffset = PointF.Empty; break;
                case "H": myScale = (float)frameSize.Height / myImage.Height; myOffset = PointF.Empty; break;
                // The cut is taken before Close, which disposes the picture it is drawn from. The
                // return skips repainting a control that is now hidden.
                case "OK":
                    Bitmap cut = Cut();
                    Close(cut);
                    return;
                case "Cancel":
                    Close(null);
                    return;
            }
            this.Invalidate();
        }

        private void Close(Image image)
        {
            // The bitmap handed on is a separate one drawn by Cut, so it stays valid after this
            // dispose.
            myImage.Dispose();
            myImage = null;
            this.Hide();
            ucImageCut?.Invoke(image);
        }

        /// <summary>The framed part of the picture at the panel's own size.</summary>
        public Bitmap Cut()
        {
            Bitmap bitmap = new Bitmap(frameSize.Width, frameSize.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Black);
                // Parts of the panel that the scaled picture does not cover stay black.
                g.DrawImage(myImage, myOffset.X, myOffset.Y, myImage.Width * myScale, myImage.Height * myScale);
            }
            return bitmap;
        }

        private void UCImageCut_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isMouseDown || myImage == null) return;
            // Screen pixels inside the frame are converted to panel pixels.
            float k = (float)frameSize.Width / frameRect.Width;
            // mouseDown moves with each event, so each event adds only the step since the last
            // one. With a 480-wide panel shown in a 320-wide frame, k is 1.5, so a 10-pixel drag
            // moves the picture 15 panel pixels.
            myOffset.X += (e.X - mouseDown.X) * k;
            myOffset.Y += (e.Y - mouseDown.Y) * k;
            mouseDown = e.Location;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (myImage == null) return;
            // This temporary cut is disposed after each paint.
            using (Bitmap cut = Cut())
                e.Graphics.DrawImage(cut, frameRect);
            e.Graphics.DrawRectangle(Pens.White, frameRect);
        }
    }
}

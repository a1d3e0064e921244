using System;
using System.Windows.Forms;

namespace GalvoTec.GALDEVEL
{
    public partial class FormGALDEVEL : Form
    {
        /// <summary>
        /// Shows the middle area for myUISubMode: 0 the preview, 1 the image cropper, 2 the video
        /// cutter.
        /// </summary>
        private void buttonMS_Mode()
        {
            this.ucScreenImageBK1.Visible = this.myUISubMode == 0;
            this.ucImageCut1.Visible = this.myUISubMode == 1;
            this.ucVideoCut1.Visible = this.myUISubMode == 2;
            if (this.myUISubMode == 1) this.ucImageCut1.BringToFront();
            if (this.myUISubMode == 2) this.ucVideoCut1.BringToFront();
        }

        /// <summary>
        /// Shows the screen-cast capture window at JpX, JpY, in the panel's shape for the current
        /// direction scaled by sfblJP, while casting is on and the window is not hidden; hides it
        /// otherwise.
        /// </summary>
        private void buttonSelectBackgroundImage()
        {
            if (this.myTpxs && !this.myYcbk)
            {
                System.Drawing.Size panel = PanelSize();
                this.formJP.Size = new System.Drawing.Size((int)(panel.Width * this.sfblJP), (int)(panel.Height * this.sfblJP));
                this.formJP.Location = new System.Drawing.Point(this.JpX, this.JpY);
                this.formJP.Show();
            }
            else
            {
                this.formJP.Hide();
            }
        }
    }
}

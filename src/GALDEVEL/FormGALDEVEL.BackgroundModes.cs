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
        /// The background switch and the screen cast (which exclude each other) on the pages and
        /// the preview: a background is drawn while either is on; without the cast it is the
        /// theme's own picture (a GIF's frames come back with playback).
        /// </summary>
        private void BackgroundSwitches_Set()
        {
            this.ucThemeSetting1.ucBeiJingXianShi1.buttonOnOff_Set(this.myBjxs);
            this.ucThemeSetting1.ucTouPingXianShi1.buttonOnOff_Set(this.myTpxs);
            this.ucScreenImageBK1.ucScreenImage1.SetDrawBkImage(this.myBjxs || this.myTpxs);
            if (!this.myTpxs && !this.isGifMode)
                this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = this.imagePicture;
        }

        /// <summary>
        /// Shows the screen-cast capture window around the region that is cast, JpX, JpY, JpW, JpH
        /// (its size scaled by sfblJP), while casting is on and the window is not hidden; hides it
        /// otherwise.
        /// </summary>
        private void buttonSelectBackgroundImage()
        {
            if (this.myTpxs && !this.myYcbk)
            {
                this.formJP.Size = new System.Drawing.Size((int)(this.JpW * this.sfblJP), (int)(this.JpH * this.sfblJP));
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

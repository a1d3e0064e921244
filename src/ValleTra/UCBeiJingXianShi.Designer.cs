namespace GalvoTec.ValleTra
{
    partial class UCBeiJingXianShi
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.buttonOnOff = PageLayout.NewButton(this, "Background", 20, 10, 110, global::GalvoTec.Properties.Resources.P滑动开, this.buttonOnOff_Click);
            this.buttonImage = PageLayout.NewButton(this, "Image", 20, 44, 80, global::GalvoTec.Properties.Resources.P图片, this.buttonImage_Click);
            this.buttonGif = PageLayout.NewButton(this, "GIF", 110, 44, 80, global::GalvoTec.Properties.Resources.P动画, this.buttonGif_Click);
            this.buttonWeb = PageLayout.NewButton(this, "Cloud", 200, 44, 80, global::GalvoTec.Properties.Resources.P网络, this.buttonWeb_Click);
            this.buttonVideo = PageLayout.NewButton(this, "Video", 290, 44, 80, global::GalvoTec.Properties.Resources.P载入动画, this.buttonVideo_Click);
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCBeiJingXianShi";
            this.Size = new System.Drawing.Size(556, 100);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Button buttonOnOff;
        public System.Windows.Forms.Button buttonImage;
        public System.Windows.Forms.Button buttonGif;
        public System.Windows.Forms.Button buttonWeb;
        public System.Windows.Forms.Button buttonVideo;
    }
}

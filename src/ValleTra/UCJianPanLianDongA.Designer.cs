namespace GalvoTec.ValleTra
{
    partial class UCJianPanLianDongA
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.buttonOnOff = PageLayout.NewButton(this, "Keyboard link", 20, 10, 120, global::GalvoTec.Properties.Resources.P滑动关, this.buttonOnOff_Click);
            this.buttonGif = PageLayout.NewButton(this, "Key GIF", 150, 10, 80, global::GalvoTec.Properties.Resources.P动画, this.buttonGif_Click);
            this.buttonPreview = PageLayout.NewButton(this, "Preview", 240, 10, 80, global::GalvoTec.Properties.Resources.P预览动画, this.buttonPreview_Click);
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCJianPanLianDongA";
            this.Size = new System.Drawing.Size(556, 60);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Button buttonOnOff;
        public System.Windows.Forms.Button buttonGif;
        public System.Windows.Forms.Button buttonPreview;
    }
}

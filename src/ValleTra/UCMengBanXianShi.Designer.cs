namespace GalvoTec.ValleTra
{
    partial class UCMengBanXianShi
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.buttonOnOff = PageLayout.NewButton(this, "Mask", 20, 10, 110, global::GalvoTec.Properties.Resources.P滑动开, this.buttonOnOff_Click);
            this.buttonOpen = PageLayout.NewButton(this, "PNG", 140, 10, 80, global::GalvoTec.Properties.Resources.P蒙板, this.buttonOpen_Click);
            this.buttonWeb = PageLayout.NewButton(this, "Cloud", 230, 10, 80, global::GalvoTec.Properties.Resources.P网络, this.buttonWeb_Click);
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCMengBanXianShi";
            this.Size = new System.Drawing.Size(556, 60);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Button buttonOnOff;
        public System.Windows.Forms.Button buttonOpen;
        public System.Windows.Forms.Button buttonWeb;
    }
}

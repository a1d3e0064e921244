namespace GalvoTec.ValleTra
{
    partial class UCDanweiFangxiang
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.buttonUnit = PageLayout.NewButton(this, "Unit", 20, 10, 80, global::GalvoTec.Properties.Resources.P点选框, this.buttonUnit_Click);
            this.buttonC = PageLayout.NewButton(this, "℃", 120, 10, 60, global::GalvoTec.Properties.Resources.P摄氏度a, this.buttonTemp_Click);
            this.buttonF = PageLayout.NewButton(this, "℉", 190, 10, 60, global::GalvoTec.Properties.Resources.P华氏度, this.buttonTemp_Click);
            this.button0 = PageLayout.NewButton(this, "0°", 20, 44, 60, global::GalvoTec.Properties.Resources.P0a, this.buttonFX_Click);
            this.button90 = PageLayout.NewButton(this, "90°", 90, 44, 60, global::GalvoTec.Properties.Resources.P90, this.buttonFX_Click);
            this.button180 = PageLayout.NewButton(this, "180°", 160, 44, 60, global::GalvoTec.Properties.Resources.P180, this.buttonFX_Click);
            this.button270 = PageLayout.NewButton(this, "270°", 230, 44, 60, global::GalvoTec.Properties.Resources.P270, this.buttonFX_Click);
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCDanweiFangxiang";
            this.Size = new System.Drawing.Size(556, 80);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Button buttonUnit;
        public System.Windows.Forms.Button buttonC;
        public System.Windows.Forms.Button buttonF;
        public System.Windows.Forms.Button button0;
        public System.Windows.Forms.Button button90;
        public System.Windows.Forms.Button button180;
        public System.Windows.Forms.Button button270;
    }
}

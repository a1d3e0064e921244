namespace GalvoTec.ValleTra
{
    partial class UCTouPingXianShi
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.buttonOnOff = PageLayout.NewButton(this, "Screen cast", 20, 10, 110, global::GalvoTec.Properties.Resources.P滑动关, this.buttonOnOff_Click);
            this.buttonHide = PageLayout.NewButton(this, "Hide frame", 140, 10, 110, global::GalvoTec.Properties.Resources.P点选框A, this.buttonHide_Click);
            PageLayout.NewLabel(this, "X", 20, 44, 16);
            this.textBoxX = PageLayout.NewTextBox(this, 38, 44, 60);
            PageLayout.NewLabel(this, "Y", 110, 44, 16);
            this.textBoxY = PageLayout.NewTextBox(this, 128, 44, 60);
            PageLayout.NewLabel(this, "W", 200, 44, 20);
            this.textBoxW = PageLayout.NewTextBox(this, 222, 44, 60);
            PageLayout.NewLabel(this, "H", 294, 44, 16);
            this.textBoxH = PageLayout.NewTextBox(this, 312, 44, 60);
            this.textBoxX.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxY.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxW.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBoxH.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCTouPingXianShi";
            this.Size = new System.Drawing.Size(556, 95);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Button buttonOnOff;
        public System.Windows.Forms.Button buttonHide;
        public System.Windows.Forms.TextBox textBoxX;
        public System.Windows.Forms.TextBox textBoxY;
        public System.Windows.Forms.TextBox textBoxW;
        public System.Windows.Forms.TextBox textBoxH;
    }
}

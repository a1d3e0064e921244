namespace GalvoTec.ValleTra
{
    partial class UCDingYiWenBen
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.buttonOnOff = PageLayout.NewButton(this, "Text", 20, 10, 110, global::GalvoTec.Properties.Resources.P滑动开, this.buttonOnOff_Click);
            this.textBox = PageLayout.NewTextBox(this, 140, 10, 220);
            this.textBox.Leave += new System.EventHandler(this.textBox_Leave);
            this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.buttonFont = PageLayout.NewButton(this, "Font", 20, 44, 60, global::GalvoTec.Properties.Resources.P文字字体, this.buttonFont_Click);
            this.labelFont = PageLayout.NewLabel(this, "", 90, 44, 130);
            this.labelSize = PageLayout.NewLabel(this, "", 226, 44, 30);
            this.buttonColor = PageLayout.NewButton(this, "Colour", 270, 44, 60, global::GalvoTec.Properties.Resources.P数据编辑, this.buttonColor_Click);
            this.labelColor = PageLayout.NewLabel(this, "", 340, 44, 24);
            this.labelColor.BackColor = System.Drawing.Color.White;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCDingYiWenBen";
            this.Size = new System.Drawing.Size(556, 80);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Button buttonOnOff;
        public System.Windows.Forms.TextBox textBox;
        public System.Windows.Forms.Button buttonFont;
        public System.Windows.Forms.Label labelFont;
        public System.Windows.Forms.Label labelSize;
        public System.Windows.Forms.Button buttonColor;
        public System.Windows.Forms.Label labelColor;
    }
}

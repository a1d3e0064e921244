namespace GalvoTec.ValleTra
{
    partial class UCShiJianXianShi
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.buttonOnOff = PageLayout.NewButton(this, "Date and time", 20, 6, 120, global::GalvoTec.Properties.Resources.P滑动开, this.buttonOnOff_Click);
            this.buttonDate = PageLayout.NewButton(this, "Date", 20, 36, 70, global::GalvoTec.Properties.Resources.P点选框A, this.buttonDate_Click);
            this.buttonYMD = PageLayout.NewButton(this, "Y-M-D", 100, 36, 64, global::GalvoTec.Properties.Resources.P年月日a, this.buttonDateMode_Click);
            this.buttonDMY = PageLayout.NewButton(this, "D-M-Y", 170, 36, 64, global::GalvoTec.Properties.Resources.P日月年, this.buttonDateMode_Click);
            this.buttonMD = PageLayout.NewButton(this, "M-D", 240, 36, 54, global::GalvoTec.Properties.Resources.P月日, this.buttonDateMode_Click);
            this.buttonDM = PageLayout.NewButton(this, "D-M", 300, 36, 54, global::GalvoTec.Properties.Resources.P日月, this.buttonDateMode_Click);
            this.buttonNFont = PageLayout.NewButton(this, "Font", 20, 64, 50, global::GalvoTec.Properties.Resources.P数字字体, this.buttonStyle_Click);
            this.labelNFont = PageLayout.NewLabel(this, "", 76, 64, 120);
            this.labelNSize = PageLayout.NewLabel(this, "", 200, 64, 30);
            this.buttonNColor = PageLayout.NewButton(this, "Colour", 236, 64, 60, global::GalvoTec.Properties.Resources.P数据编辑, this.buttonStyle_Click);
            this.labelNColor = PageLayout.NewLabel(this, "", 302, 64, 24);
            this.buttonTime = PageLayout.NewButton(this, "Time", 20, 94, 70, global::GalvoTec.Properties.Resources.P点选框A, this.buttonTime_Click);
            this.button24H = PageLayout.NewButton(this, "24H", 100, 94, 54, global::GalvoTec.Properties.Resources.P24Ha, this.buttonTimeMode_Click);
            this.button12H = PageLayout.NewButton(this, "12H", 160, 94, 54, global::GalvoTec.Properties.Resources.P12H, this.buttonTimeMode_Click);
            this.buttonXFont = PageLayout.NewButton(this, "Font", 20, 122, 50, global::GalvoTec.Properties.Resources.P数字字体, this.buttonStyle_Click);
            this.labelXFont = PageLayout.NewLabel(this, "", 76, 122, 120);
            this.labelXSize = PageLayout.NewLabel(this, "", 200, 122, 30);
            this.buttonXColor = PageLayout.NewButton(this, "Colour", 236, 122, 60, global::GalvoTec.Properties.Resources.P数据编辑, this.buttonStyle_Click);
            this.labelXColor = PageLayout.NewLabel(this, "", 302, 122, 24);
            this.buttonWeek = PageLayout.NewButton(this, "Weekday", 20, 152, 90, global::GalvoTec.Properties.Resources.P点选框A, this.buttonWeek_Click);
            this.buttonXQFont = PageLayout.NewButton(this, "Font", 120, 152, 50, global::GalvoTec.Properties.Resources.P文字字体, this.buttonStyle_Click);
            this.labelXQFont = PageLayout.NewLabel(this, "", 176, 152, 120);
            this.labelXQSize = PageLayout.NewLabel(this, "", 300, 152, 30);
            this.buttonXQColor = PageLayout.NewButton(this, "Colour", 336, 152, 60, global::GalvoTec.Properties.Resources.P数据编辑, this.buttonStyle_Click);
            this.labelXQColor = PageLayout.NewLabel(this, "", 402, 152, 24);
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCShiJianXianShi";
            this.Size = new System.Drawing.Size(556, 190);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Button buttonOnOff;
        public System.Windows.Forms.Button buttonDate;
        public System.Windows.Forms.Button buttonYMD;
        public System.Windows.Forms.Button buttonDMY;
        public System.Windows.Forms.Button buttonMD;
        public System.Windows.Forms.Button buttonDM;
        public System.Windows.Forms.Button buttonNFont;
        public System.Windows.Forms.Label labelNFont;
        public System.Windows.Forms.Label labelNSize;
        public System.Windows.Forms.Button buttonNColor;
        public System.Windows.Forms.Label labelNColor;
        public System.Windows.Forms.Button buttonTime;
        public System.Windows.Forms.Button button24H;
        public System.Windows.Forms.Button button12H;
        public System.Windows.Forms.Button buttonXFont;
        public System.Windows.Forms.Label labelXFont;
        public System.Windows.Forms.Label labelXSize;
        public System.Windows.Forms.Button buttonXColor;
        public System.Windows.Forms.Label labelXColor;
        public System.Windows.Forms.Button buttonWeek;
        public System.Windows.Forms.Button buttonXQFont;
        public System.Windows.Forms.Label labelXQFont;
        public System.Windows.Forms.Label labelXQSize;
        public System.Windows.Forms.Button buttonXQColor;
        public System.Windows.Forms.Label labelXQColor;
    }
}

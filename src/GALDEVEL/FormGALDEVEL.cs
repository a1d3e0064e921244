/*
 * Edits and stores display themes for an attached LCD panel whose size is 240x320, 320x320 or
 * 480x480, and forwards the user's actions to its owner through delegateForm. The constructor
 * wires the child pages, drop-downs and the screenshot form to this form's callbacks, and
 * FormGALDEVELInit must then be called with the panel code. That call picks the size-specific
 * folder and files, reads the theme list and settings, loads the theme and restores the carousel
 * state. The four top buttons switch between the local, cloud theme, settings and cloud mask
 * pages. GifToJPG turns each frame of an animated GIF into a rotated JPEG and sends the frames,
 * then a header holding their delays, through the owner callback.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalvoTec.DCUserControl;
using GalvoTec.ValleTra;

namespace GalvoTec.GALDEVEL
{
    public partial class FormGALDEVEL : Form
    {
        #region [ GetScreenScalingFactor ]
        /// <summary>
        /// Declared public and static, so code outside this form can call it too.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = true)]
        public static extern Int32 GetDeviceCaps(IntPtr hdc, Int32 nIndex);

        /// <summary>
        /// 获取系统设置的DPI缩放大小
        /// </summary>
        /// <returns></returns>
        private double GetScreenScalingFactor()
        {
            //创建一个绘图图面
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            // GetHdc locks the Graphics object until ReleaseHdc is called, which is why the handle
            // is released before Dispose.
            IntPtr desktop = g.GetHdc();

            //DESKTOPVERTRES:常数,指示系统显示器的高度(以像素为单位)。
            int LogicalScreenHeight = GetDeviceCaps(desktop, 117);
            g.ReleaseHdc(desktop);
            g.Dispose();

            // The ratio is the device height over the screen height Windows reports. For example,
            // 1080 / 720 gives 1.5, and equal heights give 1.0. The constructor stores the result
            // in sfblJP.
            double ScreenScalingFactor = (double)LogicalScreenHeight / (double)Screen.PrimaryScreen.Bounds.Height;//实际缩放大小与实际桌面界面的比值
            return ScreenScalingFactor;
        }
        #endregion

        /// <summary>
        /// Owner callback taking a code and three arguments. Every call shown here checks it for
        /// null first, so with no owner, clicks, mouse moves and GIF frames go nowhere.
        /// </summary>
        public delegateFormGALDEVEL delegateForm = null;

        #region [ Network config ]

        /// <summary>
        /// The cloud server's root, the FtpServer setting of the program's config, read as the
        /// editor is made.
        /// </summary>
        static String FtpServer
        {
            // Each read reopens the config file. If the key is missing, .Value is read on null and
            // throws, and since the readonly fields below read this property as they are
            // initialized, constructing the form then fails.
            get { return System.Configuration.ConfigurationManager.OpenExeConfiguration(typeof(FormGALDEVEL).Assembly.Location).AppSettings.Settings["FtpServer"].Value; }
        }

        static readonly string GifDirectory0 = @"Data/USBLCD/Theme";
        /// <summary>
        /// The GDI+ image property that holds a GIF's frame delays.
        /// </summary>
        const int PropertyTagFrameDelay = 0x5100;
        const Byte GifDownload = (Byte)1;
        const Byte GifNotDownload = (Byte)0;

        const String GifDirectoryWeb240320 = @"/Data/USBLCD/Web/240320/";

        const string GifDirectoryWeb320240 = @"/Data/USBLCD/Web/320240/";

        const String GifDirectoryWeb320320 = @"/Data/USBLCD/Web/320320/";

        const String GifDirectoryWeb480480 = @"/Data/USBLCD/Web/480480/";

        /// <summary>
        /// The root and the subfolder are joined without a separator, so the setting's own trailing
        /// slash decides whether the path is well formed.
        /// </summary>
        readonly String GifFtpDir240320 = FtpServer + "GIF/24032000/";
        readonly String GifFtpDir320240 = FtpServer + "GIF/32024000/";
        readonly String GifFtpDir320320 = FtpServer + "GIF/48048000/";
        readonly String GifFtpDir480480 = FtpServer + "GIF/48048000/";

		const String GifDirectoryWebMB240320 = @"/Data/USBLCD/Web/MB240320/";

        const string GifDirectoryWebMB320240 = @"/Data/USBLCD/Web/MB320240/";

        const String GifDirectoryWebMB320320 = @"/Data/USBLCD/Web/MB320320/";

        const String GifDirectoryWebMB480480 = @"/Data/USBLCD/Web/MB480480/";

        readonly String GifFtpMBDir240320 = FtpServer + "GIF/mb24032000/";
        readonly String GifFtpMBDir320240 = FtpServer + "GIF/mb32024000/";
        readonly String GifFtpMBDir320320 = FtpServer + "GIF/mb32032000/";
        readonly String GifFtpMBDir480480 = FtpServer + "GIF/mb48048000/";

		#endregion

		int[] gifDelays;

        /// <summary>
        /// These defaults equal FormGALDEVELInit's optional parameters, so a call that passes only
        /// fbl leaves these four values as they started.
        /// </summary>
        public Int32 myDeviceMode = 1;
        public Int32 myDeviceCount = 0;
        public Int32 myDeviceJpgYSL = 95;
        public Int32 myDevicePingMu = 1;
        public Boolean isSending = false;
        private Boolean isRGBFanzhuan = false;

        private string banbenhao = "";

        Int32 GIFSizeW = 240;
        Int32 GIFSizeH = 320;
        /// <summary>
        /// Rotation in degrees, always a multiple of 90, set by UpDateUCComboBox1 as (mode - 1) *
        /// 90.
        /// </summary>
        Int32 directionB = 0;

        /// <summary>
        /// Holds no trailing separator. The constructor sets it, and ThemeML is appended straight
        /// onto it to reach the size folder.
        /// </summary>
        String GifDirectory = "";

        String myVal1 = "";
        String myName1 = "";
        String myVal2 = "";
        String myName2 = "";
        String myVal3 = "";
        String myName3 = "";
        String myVal4 = "";
        String myName4 = "";
        String myVal5 = "";
        String myName5 = "";
        String myVal6 = "";
        String myName6 = "";
        int lunboNow = 1;
        int lunboCount = 0;
        int myLunboTimer = 2;

        Boolean isGifMode = false;
        /// <summary>
        /// Cleared by UpDateUCComboBox1 while it changes the rotation and set again at its end.
        /// </summary>
        Boolean isToTimer = true;
        Boolean isToTimerJP = true;
        ArrayList imageArray = null;
        Bitmap imagePicture = null;

        int gifCount = 0;

        private const int keyboardVal1 = 2;
        private const int keyboardVal2 = 4;
        private const int keyboardVal3 = 6;

        private const int quHuaDelayVal1 = 8;
        private const int quHuaDelayVal2 = 4;
        private const int quHuaDelayVal3 = 2;

        const Int32 QuHuaYunLanTimerVal = 320;

        Boolean IsJianPanMode = false;
        /// <summary>
        /// Starts at quHuaDelayVal1, which is 8.
        /// </summary>
        int jianPanDelayVal = quHuaDelayVal1;
        int jianPanDelayNowVal = 0;

        int jianPanDelayCount = 0;
        int[] jianpanDelays;

        const String GifDirectoryKB240320 = @"/Data/USBLCD/ThemeKey/240320/";
        const String GifDirectoryKB320240 = @"/Data/USBLCD/ThemeKey/320240/";
        const String GifDirectoryKB320320 = @"/Data/USBLCD/ThemeKey/320320/";
        const String GifDirectoryKB480480 = @"/Data/USBLCD/ThemeKey/480480/";

        int jianPanDelayCount0 = 0;
        Boolean quHuaIsYulan = false;
        Int32 quHuaYuLanCount = 1;
        Int32 quHuaYuLanTimer = 0;

        ArrayList jianpanArray0 = null;

        /// <summary>
        /// Which page ButtonNewMode shows: 1 local themes, 2 cloud themes, 3 theme settings, 4
        /// cloud masks.
        /// </summary>
        int myModeUC = 1;
        const int MyUIMode_BeiJing = 1;
        const int MyUIMode_TouPing = 2;
        const int MyUIMode_Quhua = 3;

        int myUIMode = MyUIMode_BeiJing;
        int myUISubMode = 0;

        int myThemeT = 1;
        int myTheme = 1;
        int myMode = 0;

        Boolean myText = true;
        Boolean myWzxs = true;
        Boolean myBjxs = true;
        Boolean myTpxs = true;
        Boolean mySdbl = true;
        Boolean myYcbk = true;
        Boolean myMbxs = true;
        Boolean mySjxs = true;
        int myTextMode = -1;
        int myTextIndex = 1;

        Boolean myText1 = false;
        Boolean myText2 = false;
        Boolean myText3 = false;
        Boolean myText4 = false;
        Boolean myText5 = false;
        Boolean myText6 = false;

        Boolean myText11 = true;
        Boolean myText21 = true;
        Boolean myText31 = true;
        Boolean myText41 = true;
        Boolean myText51 = true;
        Boolean myText61 = true;
        Boolean myTextNYR = true;
        Boolean myTextSFM = true;
        int myNYRMode = 1;
        int mySFMMode = 1;
        Boolean myTextXQ = true;

        /// <summary>
        /// Each text item gets its own Font instance, so changing one item's font does not alter
        /// the others. All of them start as the same 9-point regular face.
        /// </summary>
        Font myFontNyr = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColorNyr = Color.White;
        Font myFontSfm = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColorSfm = Color.White;
        Font myFontXq = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColorXq = Color.White;
        Font myFont0 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor0 = Color.White;
        Font myFont10 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor10 = Color.White;
        Font myFont11 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor11 = Color.White;
        Font myFont20 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor20 = Color.White;
        Font myFont21 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor21 = Color.White;
        Font myFont30 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor30 = Color.White;
        Font myFont31 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor31 = Color.White;
        Font myFont40 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor40 = Color.White;
        Font myFont41 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor41 = Color.White;
        Font myFont50 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor50 = Color.White;
        Font myFont51 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor51 = Color.White;
        Font myFont60 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor60 = Color.White;
        Font myFont61 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(134)));
        Color myColor61 = Color.White;

        Boolean myDanWei = false;

        int JpX = 0;
        int JpY = 0;
        int JpW = 240;
        int JpH = 320;

        Boolean isMyM1M6 = false;

        const byte SysModeImage = 0x00;
        const byte SysModeScreenshot = 0x10;
        const byte SysModeQuhua = 0x20;
        /// <summary>
        /// First byte of every file read or written here (theme list, settings, carousel). A file
        /// that starts with any other byte is ignored, and so is an empty one, where ReadByte
        /// throws and the catch swallows it.
        /// </summary>
        const byte USB_PACKED_Head = (byte)0xDC;

        const string fileName = "Theme.zt";
        const string fileName1 = "config1.dc";

        /// <summary>
        /// One theme list file per panel size. FormGALDEVELInit picks among these three by
        /// is320x320 and is480x480.
        /// </summary>
        const string fileTheme1 = @"Data/USBLCD/Theme240320/Theme.dc";
        const string fileTheme2 = @"Data/USBLCD/Theme320320/Theme.dc";
        const string fileTheme3 = @"Data/USBLCD/Theme480480/Theme.dc";
        const string fileThemeLB = @"Theme1.dc";

        /// <summary>
        /// Six bytes as written by SetSettingFile: the header, an Int32 temperature unit, and a
        /// Boolean switch state.
        /// </summary>
        const string fileSetting = @"Data/Setting";
        ArrayList themeArray;
        private Button buttonPower;
        private UCComboBoxA ucComboBoxA1;
        private UCComboBoxA ucComboBoxA2;
        private UCComboBoxA ucComboBoxA3;
        private TextBox textBoxCMM;
        private Button buttonBCZT;
        private Button buttonDaoChu;
        private Button buttonDaoRu;
        private Button buttonBDZT;
        private Button buttonYDZT;
        private Button buttonZTSZ;
        
        private UCThemeSetting ucThemeSetting1;
        private UCInfoImage ucInfoImage1;
        private UCInfoImage ucInfoImage2;
        private UCInfoImage ucInfoImage3;
        private UCInfoImage ucInfoImage4;
        private UCInfoImage ucInfoImage5;
        private UCInfoImage ucInfoImage6;
        private UCScreenImageBK ucScreenImageBK1;
        private UCImageCut ucImageCut1;
        private Button buttonDWXS;
        private UCThemeLocal ucThemeLocal1;
        private UCThemeWeb ucThemeWeb1;
        private Label labelZXCG;

        /// <summary>
        /// Created and hidden in the constructor. Its callback reports position changes back
        /// through UpDateFormScreenshot.
        /// </summary>
        public FormScreenshot formJP = null;

        /// <summary>
        /// Set once in the constructor from GetScreenScalingFactor.
        /// </summary>
        private double sfblJP = 1;

        public Boolean is480x480 = false;

        public Boolean is320x320 = false;

        /// <summary>
        /// Size subfolder suffix: 240320/ by default, and replaced in FormGALDEVELInit for square
        /// panels.
        /// </summary>
        String ThemeML = @"240320/";

        private Button buttonHelp;

        private Button buttonYDMB;
        private UCThemeMask ucThemeMask1;

        private UCVideoCut ucVideoCut1;
        /// <summary>
        /// Set at the end of UcThemeLocalLunBo, whether or not the carousel file could be read.
        /// </summary>
        private bool is0x30 = false;
        private bool kaiji = false;

        private int myLunboCountSub = 0;
        private int myLunboCount = 0;
        private int myLunboCountN = 0;

        private System.ComponentModel.IContainer components = null;

        public FormGALDEVEL()
        {
            // Must run first, because every control used below is created there.
            InitializeComponent();

            sfblJP = GetScreenScalingFactor();

            // An alpha of 0 makes the flat border fully transparent, so only the background image
            // shows.
            this.buttonBDZT.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0x00, 0x00, 0x00);
            this.buttonYDZT.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0x00, 0x00, 0x00);
            this.buttonZTSZ.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0x00, 0x00, 0x00);
            this.buttonYDMB.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0x00, 0x00, 0x00);

            this.buttonDWXS.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0x00, 0x00, 0x00);
            this.buttonHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0x00, 0x00, 0x00);
            this.buttonPower.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0x00, 0x00, 0x00);

            formJP = new FormScreenshot();
            // The screenshot form reports back into this form through UpDateFormScreenshot.
            formJP.ucdelegateForm = new FormScreenshot.delegateFormScreenshot(UpDateFormScreenshot);

            this.ucThemeLocal1.delegateLocal = new UCThemeLocal.delegateThemeLocal(ThemeLocal);
            // A file the server does not send ends the request with nothing changed, as a list
            // it does not send does.
            this.ucThemeWeb1.delegateWeb = (cmd, info, data, data1) => { try { ThemeWeb(cmd, info, data, data1); } catch (System.Net.WebException) { } };
            this.ucThemeMask1.delegateMask = (cmd, info, data, data1) => { try { ThemeMask(cmd, info, data, data1); } catch (System.Net.WebException) { } };
            // The pages start in the editor's own state, as loading a theme sets them.
            this.ucThemeSetting1.ucXiTongXinXi1.Button_Set(myText1, myText2, myText3, myText4, myText5, myText6);
            // Seeds the settings pages from the field defaults, before any file is read.
            this.ucThemeSetting1.ucXiTongXinXi1.ButtonDL_Set(myTextMode);
            this.ucThemeSetting1.ucXiTongXinXi1.textBoxTimer.Text = myLunboTimer.ToString();
            this.ucThemeSetting1.ucTouPingXianShi1.textBoxX.Text = JpX.ToString();
            this.ucThemeSetting1.ucTouPingXianShi1.textBoxY.Text = JpY.ToString();
            this.ucThemeSetting1.ucTouPingXianShi1.textBoxW.Text = JpW.ToString();
            this.ucThemeSetting1.ucTouPingXianShi1.textBoxH.Text = JpH.ToString();
            this.ucThemeSetting1.delegateUCSetting = new UCThemeSetting.delegateUCThemeSetting(ThemeSetting);

            this.formJP.Hide();

            // This folder is fixed here, before CheckDirectoryExist and FormGALDEVELInit use it.
            this.GifDirectory = Application.StartupPath + @"/Data/USBLCD/Theme";

            // Each drop-down takes an eight-entry name array padded with empty strings, and
            // myCount limits how many entries it shows. Here only the four angles show.
            this.ucComboBoxA1.myCount = 4;
            this.ucComboBoxA1.SetBoxNameArray(new string[8] { "0°", "90°", "180°", "270°", "", "", "", "" });
            this.ucComboBoxA1.pointImg = Properties.Resources.P下拉框底图4X;
            // The chosen entry reaches UpDateUCComboBox1 as a 1-based mode, which that method
            // turns into 0 to 270 degrees.
            this.ucComboBoxA1.ucComboBoxA = new UCComboBoxA.delegateUCComboBoxA(UpDateUCComboBox1);

            this.ucComboBoxA2.myCount = 4;
            this.ucComboBoxA2.SetBoxNameArray(new string[8] { "0°", "90°", "180°", "270°", "", "", "", "" });
            this.ucComboBoxA2.pointImg = Properties.Resources.P下拉框底图4X;
            this.ucComboBoxA2.ucComboBoxA = new UCComboBoxA.delegateUCComboBoxA(UpDateUCComboBox2);

            // Two entries, the temperature units. FormGALDEVELInit later sets the saved choice
            // with SetUCComboBoxMode.
            this.ucComboBoxA3.myCount = 2;
            this.ucComboBoxA3.SetBoxNameArray(new string[8] { "℃", "℉", "", "", "", "", "", "" });
            this.ucComboBoxA3.pointImg = Properties.Resources.P下拉框底图2X;
            this.ucComboBoxA3.ucComboBoxA = new UCComboBoxA.delegateUCComboBoxA(UpDateUCComboBox3);

            this.ucImageCut1.ucImageCut = new UCImageCut.delegateUCImageCut(UpDateUCImageCut);

            this.ucVideoCut1.ucVideoCut = new UCVideoCut.delegateUCVideoCut(UpDateUCVideoCut);

            // Creates the working folder now, because FormGALDEVELInit lists it with
            // Directory.GetFiles, which throws on a missing folder.
            CheckDirectoryExist();

            this.imageArray = new ArrayList();

            // Must exist before FormGALDEVELInit fills it from the theme list file.
            this.themeArray = new ArrayList();

            // These two pages stay hidden until FormGALDEVELInit shows them.
            this.ucThemeLocal1.Hide();
            this.ucScreenImageBK1.Hide();

            this.jianpanArray0 = new ArrayList();
        }

        public void FormGALDEVELInit(int fbl,int m = 1, int count = 0, int ysl = 95, int pm = 1)
        {
            this.myDeviceMode = m;
            this.myDeviceCount = count;
            this.myDeviceJpgYSL = ysl;
            this.myDevicePingMu = pm;

            // The four page buttons are enabled and shown on every call, regardless of the panel
            // code.
            this.buttonBDZT.Enabled = true;
            this.buttonZTSZ.Enabled = true;
            this.buttonYDZT.Enabled = true;
            this.buttonYDMB.Enabled = true;
            this.buttonBDZT.Visible = true;
            this.buttonZTSZ.Visible = true;
            this.buttonYDZT.Visible = true;
            this.buttonYDMB.Visible = true;

            // An fbl of 72 selects 480x480 and 100 selects 320x320. Any other value leaves both
            // flags false and the 240x320 defaults in place.
            this.is480x480 = fbl == 72;
            this.is320x320 = fbl == 100;

            // Only 51 sets this flag, and nothing here clears it, so a later call with another
            // code keeps it set.
            if(fbl == 51)
            {
                this.isRGBFanzhuan = true;
            }

            // Every child control that draws or cuts images gets the same size flags, so all of
            // them agree on the panel shape.
            this.ucImageCut1.is480x480 = is480x480;
            this.ucVideoCut1.is480x480 = is480x480;
            this.ucScreenImageBK1.ucScreenImage1.is480x480 = is480x480;

            this.ucThemeSetting1.ucTouPingXianShi1.is480x480 = is480x480;

            this.ucImageCut1.is320x320 = is320x320;
            this.ucVideoCut1.is320x320 = is320x320;
            this.ucScreenImageBK1.ucScreenImage1.is320x320 = is320x320;

            this.ucThemeSetting1.ucTouPingXianShi1.is320x320 = is320x320;

            // For a 320x320 panel, for example, ThemeML becomes 320320/ and the carousel file is
            // read from the Theme320320 folder.
            if (this.is320x320)
            {
                // The screenshot form is made square to match the 320x320 panel.
                this.formJP.Width = this.formJP.Height = 320;

                ThemeML = @"320320/";
            }

            // Unlike the 320x320 branch, this one changes only the folder suffix and leaves the
            // screenshot form's size alone.
            if (this.is480x480)
            {

                ThemeML = @"480480/";
            }

            this.ucThemeLocal1.Show();
            this.ucScreenImageBK1.Show();

            #region [ - 读取配置文件 - ]
            // Any failure opening either file is swallowed here, and the method goes on with
            // whatever was read up to that point.
            try
            {
                FileStream myStream = null;

                // OpenOrCreate makes an empty file on first run. Reading it then throws at the
                // first ReadByte, which leaves themeArray empty.
                if(is320x320)
                    myStream = new FileStream(Application.StartupPath + @"/" + fileTheme2, System.IO.FileMode.OpenOrCreate);
                else if (is480x480)
                    myStream = new FileStream(Application.StartupPath + @"/" + fileTheme3, System.IO.FileMode.OpenOrCreate);
                else
                    myStream = new FileStream(Application.StartupPath + @"/" + fileTheme1, System.IO.FileMode.OpenOrCreate);

                BinaryReader br = new BinaryReader(myStream);
                try
                {
                    // Layout: the header byte, an Int32 entry count, an Int32 selected index, then
                    // that many length-prefixed strings.
                    if (br.ReadByte() == USB_PACKED_Head)
                    {
                        Int32 array1count = br.ReadInt32();
                        this.myTheme = br.ReadInt32();
                        for (int i = 0; i < array1count; i++)
                        {
                            string stemp = br.ReadString();
                            // These four names are kept only when Form1.isFormKePower is true, and
                            // each one goes to the front of the list. Two of them in file order,
                            // say "Input (V)" then "Input (W)", therefore end up reversed at the
                            // list's head. Without the flag they are dropped.
                            if (stemp.Equals("Input (V)"))
                            {
                                if(Form1.isFormKePower)
                                    this.themeArray.Insert(0, stemp);
                            }
                            else if (stemp.Equals("Input (W)"))
                            {
                                if (Form1.isFormKePower)
                                    this.themeArray.Insert(0, stemp);
                            }
                            else if (stemp.Equals("PSU Fan"))
                            {
                                if (Form1.isFormKePower)
                                    this.themeArray.Insert(0, stemp);
                            }
                            else if (stemp.Equals("PSU Temp"))
                            {
                                if (Form1.isFormKePower)
                                    this.themeArray.Insert(0, stemp);
                            }
                            else
                            {
                                // Every other name is appended in file order.
                                themeArray.Add(stemp);
                            }
                        }
                    }
                }
                catch
                { }
                finally
                {
                    // Closing the reader also closes myStream, so the calls that follow on the
                    // stream have nothing left to do.
                    br.Close();
                    br.Dispose();
                    myStream.Close();
                    myStream.Dispose();
                }

                // Keeps the selection inside the list. With an empty or unreadable file, Count is
                // 0 and the default myTheme of 1 becomes 0.
                if (this.myTheme >= themeArray.Count)
                {
                    this.myTheme = 0;
                }

                #region [ - 读取设置文件 - ]
                myStream = new FileStream(Application.StartupPath + @"/" + fileSetting, System.IO.FileMode.OpenOrCreate);
                br = new BinaryReader(myStream);
                try
                {
                    // Read in the same order SetSettingFile writes. A missing or foreign file
                    // leaves the unit and the switch as they started.
                    if (br.ReadByte() == USB_PACKED_Head)
                    {
                        int k = br.ReadInt32();
                        // The one stored unit value feeds three places: the system info control,
                        // the drop-down, and the settings page button.
                        Form1.formSystemInfo.ucSystemInfo1.myWendu = k;
                        this.ucComboBoxA3.SetUCComboBoxMode(k);
                        this.ucThemeSetting1.ucDanweiFangxiang1.ButtonTemp_Set(k);
                        this.ucThemeSetting1.ucJianPanLianDongA1.ButtonOnOff_Set(br.ReadBoolean());
                    }
                }
                catch
                { }
                finally
                {
                    br.Close();
                    br.Dispose();
                    myStream.Close();
                    myStream.Dispose();
                }
                #endregion
            }
            catch { }
            #endregion
            // With false the theme list file is left as it was read.
            this.SetThemeFile(false);

            // A working folder without a theme (a fresh start) is filled from the selected theme.
            this.LoadTheme(Directory.GetFiles(this.GifDirectory).Length == 0);

            // Runs after LoadTheme, then the second read and the button reset follow in this
            // order.
            this.UcThemeLocalLunBo();
            this.QuhuaDQZT_Read();
            this.ucThemeLocal1.Reset_Button();
        }

        private void SetSettingFile()
        {
            // OpenOrCreate does not truncate. The record is always six bytes and overwrites the
            // file from its start, and the reader ignores any bytes that follow.
            FileStream myStream = new FileStream(Application.StartupPath + @"/" + fileSetting, System.IO.FileMode.OpenOrCreate);
            BinaryWriter bw = new BinaryWriter(myStream);

            // The write order must stay in step with the reader in FormGALDEVELInit: header, then the
            // unit, then the switch state.
            bw.Write(USB_PACKED_Head);

            bw.Write(Form1.formSystemInfo.ucSystemInfo1.myWendu);
            bw.Write(ucThemeSetting1.ucJianPanLianDongA1.buttonOn);

            // Flushes the writer before it and the stream are closed, so the six bytes reach the
            // file.
            bw.Flush();
            bw.Close();
            bw.Dispose();
            myStream.Close();
            myStream.Dispose();
        }

        Boolean isToChangedText = true;

        private int TPXSCount = 0;
        private int ImageCount = 0;
        private int InfoCount = 0;

        private int ImageVal = 3;

        int myM1M6 = 1;

        private void UcThemeLocalLunBo()
        {
            // GifDirectory has no trailing separator, so ThemeML joins onto the folder name. For
            // example, ".../Data/USBLCD/Theme" + "240320/" + "Theme1.dc" gives
            // ".../Data/USBLCD/Theme240320/Theme1.dc".
            string fileName = GifDirectory + ThemeML + fileThemeLB;
            // Creates the file when it is missing, and an empty file then ends the read at the
            // first ReadByte, leaving the page's carousel values untouched.
            FileStream myStream = new FileStream(fileName, System.IO.FileMode.OpenOrCreate);
            BinaryReader br = new BinaryReader(myStream);
            try
            {
                // Layout: header, a Boolean on/off flag, an Int32 timer, an Int32 count, and six
                // Int32 slots, 34 bytes in all. A short file keeps the fields read before the cut
                // and leaves the rest as they were.
                if (br.ReadByte() == USB_PACKED_Head)
                {
                    this.ucThemeLocal1.isLunbo = br.ReadBoolean();
                    this.ucThemeLocal1.myLunBoTimer = br.ReadInt32();
                    this.ucThemeLocal1.lunBoCount = br.ReadInt32();
                    this.ucThemeLocal1.lunBoArray[0] = br.ReadInt32();
                    this.ucThemeLocal1.lunBoArray[1] = br.ReadInt32();
                    this.ucThemeLocal1.lunBoArray[2] = br.ReadInt32();
                    this.ucThemeLocal1.lunBoArray[3] = br.ReadInt32();
                    this.ucThemeLocal1.lunBoArray[4] = br.ReadInt32();
                    this.ucThemeLocal1.lunBoArray[5] = br.ReadInt32();
                    // The page's button and timer box are refreshed only after all the values are
                    // read.
                    this.ucThemeLocal1.buttonLunbo_Set(this.ucThemeLocal1.isLunbo);
                    this.ucThemeLocal1.textBoxTimer.Text = Convert.ToString(this.ucThemeLocal1.myLunBoTimer);
                }
            }
            catch { }
            finally
            {
                br.Close();
                br.Dispose();
                myStream.Close();
                myStream.Dispose();
            }

            is0x30 = true;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORing keeps the base extended styles and adds one more bit. The style takes
                // effect when the window handle is created.
                cp.ExStyle |= 0x02000000; 
                return cp;
            }
        }

        private void UpDateFormScreenshot(Int32 mode, Int32 x, Int32 y)
        {
            // Mode 0 forces the border flag on and updates its button. Any other mode only copies
            // the reported x and y into the position boxes.
            if (mode == 0)
            {
                this.myYcbk = true;
                this.ucThemeSetting1.ucTouPingXianShi1.buttonXSBK_Set(myYcbk);
            }
            else
            {
                this.ucThemeSetting1.ucTouPingXianShi1.textBoxX.Text = x.ToString();
                this.ucThemeSetting1.ucTouPingXianShi1.textBoxY.Text = y.ToString();
            }
        }

        private void CheckDirectoryExist()
        {
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(GifDirectory))
            {
                Directory.CreateDirectory(GifDirectory);
            }
        }

        private void buttonPower_Click(object sender, EventArgs e)
        {
            // Code 255 goes to the owner with no data.
            if (this.delegateForm != null)
                this.delegateForm(255, null, null, null);
        }

        private void buttonPower_MouseEnter(object sender, EventArgs e)
        {
            this.buttonPower.BackgroundImage = Properties.Resources.Alogout选中;
        }

        private void buttonPower_MouseLeave(object sender, EventArgs e)
        {
            this.buttonPower.BackgroundImage = Properties.Resources.Alogout默认;
        }

        private void FormGALDEVEL_MouseDown(object sender, MouseEventArgs e)
        {
            // Down, move and up are forwarded as codes 241, 242 and 243, with the MouseEventArgs
            // as the second argument.
            if (delegateForm != null) delegateForm(241, null, e, null);
            // A click anywhere on the form resets all three drop-downs.
            this.ucComboBoxA1.ReSetUCComboBoxMode();
            this.ucComboBoxA2.ReSetUCComboBoxMode();
            this.ucComboBoxA3.ReSetUCComboBoxMode();
        }

        private void FormGALDEVEL_MouseMove(object sender, MouseEventArgs e)
        {
            if (delegateForm != null) delegateForm(242, null, e, null);
        }

        private void FormGALDEVEL_MouseUp(object sender, MouseEventArgs e)
        {
            if (delegateForm != null) delegateForm(243, null, e, null);
        }

        private void ButtonNewMode(int mode)
        {
            // All four buttons are reset to their plain images first, so only the one chosen below
            // shows as selected.
            this.buttonBDZT.BackgroundImage = Properties.Resources.P本地主题;
            this.buttonYDZT.BackgroundImage = Properties.Resources.p云端主题;
            this.buttonZTSZ.BackgroundImage = Properties.Resources.P主题设置;
            this.buttonYDMB.BackgroundImage = Properties.Resources.P云端蒙板;
            switch (mode)
            {
                // Modes 1 and 3 show the same two pages and differ only in which button is
                // highlighted. Any mode other than 1 to 4 leaves every button plain and the pages
                // as they were.
                case 1:
                    this.buttonBDZT.BackgroundImage = Properties.Resources.P本地主题a;
                    this.ucThemeWeb1.Hide();
                    this.ucThemeMask1.Hide();
                    this.ucThemeSetting1.Show();
                    this.ucThemeLocal1.Show();
                    break;
                case 2:
                    this.buttonYDZT.BackgroundImage = Properties.Resources.P云端主题a;
                    this.ucThemeLocal1.Hide();
                    this.ucThemeMask1.Hide();
                    this.ucThemeSetting1.Hide();
                    this.ucThemeWeb1.Show();
                    this.ucThemeWeb1.BringToFront();
                    break;
                case 3:
                    this.buttonZTSZ.BackgroundImage = Properties.Resources.P主题设置a;
                    this.ucThemeLocal1.Show();
                    this.ucThemeWeb1.Hide();
                    this.ucThemeMask1.Hide();
                    this.ucThemeSetting1.Show();
                    break;
                case 4:
                    this.buttonYDMB.BackgroundImage = Properties.Resources.P云端蒙板a;
                    this.ucThemeLocal1.Hide();
                    this.ucThemeWeb1.Hide();
                    this.ucThemeSetting1.Hide();
                    this.ucThemeMask1.Show();
                    this.ucThemeMask1.BringToFront();
                    break;
            }
        }

        private void buttonBDZT_Click(object sender, EventArgs e)
        {
            // Unlike the other three page buttons, this one switches even while the carousel is
            // running.
            myModeUC = 1;
            ButtonNewMode(myModeUC);
        }

        private void buttonYDZT_Click(object sender, EventArgs e)
        {
            // While the carousel runs, the switch is refused with the LunBoTiShi message.
            // Otherwise the carousel button is turned off before the page changes.
            if (this.ucThemeLocal1.isLunbo)
            {
                MessageBox.Show(LunBoTiShi);
            }
            else
            {
                myModeUC = 2;
                this.ucThemeLocal1.buttonLunbo_Set(false);
                ButtonNewMode(myModeUC);
            }
        }

        private void buttonZTSZ_Click(object sender, EventArgs e)
        {
            if (this.ucThemeLocal1.isLunbo)
            {
                MessageBox.Show(LunBoTiShi);
            }
            else
            {
                myModeUC = 3;
                this.ucThemeLocal1.buttonLunbo_Set(false);
                ButtonNewMode(myModeUC);
            }
        }

        private void buttonYDMB_Click(object sender, EventArgs e)
        {
            if (this.ucThemeLocal1.isLunbo)
            {
                MessageBox.Show(LunBoTiShi);
            }
            else
            {
                myModeUC = 4;
                this.ucThemeLocal1.buttonLunbo_Set(false);
                ButtonNewMode(myModeUC);
            }
        }



        private void UpDateUCComboBox1(Int32 mode)
        {
            // Keeps the old angle so the step below can tell whether the orientation changed.
            int temp = directionB;
            this.directionB = (mode - 1) * 90;
            // Held false while the background and layout are redone, and set back to true at the
            // end.
            isToTimer = false;
            buttonSelectBackgroundImage();
            // Square panels look the same turned 90 degrees, so they skip the layout change.
            if ((this.is320x320) || (this.is480x480))
            {
            }
            else
            { 
                // Relayouts only when the turn is a quarter or three quarters. From 0 to 90: (0 +
                // 360 - 90) % 180 = 90, so it relayouts. From 0 to 180: 180 % 180 = 0, so it does
                // not. The + 360 keeps the value non-negative, as in 90 to 0: 450 % 180 = 90.
                if(((temp + 360 - this.directionB) % 180 )!= 0)
            ucScreenImageBK1.ucScreenImage1.SetMyBuJu(directionB);
            }
            // Runs for every rotation change, whatever the panel size.
            QuhuaDQZT_Read();

            isToTimer = true;
        }

        /// <summary>
        /// GifTo565's twin for devices that take JPEG frames (mode 2): the same opening packet,
        /// each frame turned the same way and sent as a JPEG at myDeviceJpgYSL in the same slot,
        /// then the header with the frame delays.
        /// </summary>
        private void GifToJPG(Image gif)
        {
            // The image must be a Bitmap, or this cast throws. The same object is disposed on both
            // exit paths, so the caller must not use it afterwards.
            Bitmap bitmap = (Bitmap)gif;
            FrameDimension frameDimension = new FrameDimension(bitmap.FrameDimensionsList[0]);
            int frameCount = bitmap.GetFrameCount(FrameDimension.Time);
            // The frame count is stored in one header byte, so only counts below 250 pass.
            if (frameCount >= 250)
            {
                MessageBox.Show("图像格式有误，请重新选择!");
                bitmap.Dispose();
                return;
            }
            int[] delays = new int[frameCount];
            for (int i = 0; i < frameCount; i++)
            {
                // A frame with a stored delay of 0 gets 10 instead, so no frame is shown for no
                // time.
                delays[i] = GifFrameDelay(bitmap, i);
                if (delays[i] == 0)
                    delays[i] = 10;
            }
            // Sent in slot 0 before any frame. With no owner, the frames are still encoded but
            // nothing is sent.
            this.delegateForm?.Invoke(0, 0, new byte[] { 0, 1, 0, 30 }, 4);
            for (int i = 0; i < frameCount; i++)
            {
                // The frame must be selected before RotateImg, which reads the bitmap's current
                // frame.
                bitmap.SelectActiveFrame(frameDimension, i);
                // The rotated copy is disposed after each frame is sent, so only one copy is held
                // at a time.
                using (Image img = this.ucScreenImageBK1.ucScreenImage1.RotateImg(bitmap, DeviceAngle()))
                {
                    byte[] jpg = ImageToJpg(img);
                    // Frame slots start at 1. On a 320x320 panel every other slot is used, so
                    // frame 2 goes to slot 5 there and to slot 3 on other panels.
                    this.delegateForm?.Invoke(0, (this.is320x320 ? 2 * i : i) + 1, jpg, jpg.Length);
                }
            }
            bitmap.Dispose();
            // Fixed-size buffer. Bytes past the last delay stay zero.
            byte[] header = new byte[153600];
            header[0] = 1;
            header[1] = (byte)frameCount;
            header[2] = 1;
            header[3] = 1;
            for (int i = 0; i < frameCount; i++)
                header[i + 4] = (byte)(delays[i] > 25 ? 250 : delays[i] * 10);
            // The header goes last, into slot 0, after every frame has been sent.
            this.delegateForm?.Invoke(0, 0, header, header.Length);
        }
    }
}

/*
 * Renders a dot-matrix preview of an LED sign into an off-screen bitmap and lets the user drag
 * each text field across it. Callers first set the public strings, flags, brushes and per-field
 * offsets. SetUCState or GenerateImage then paints every enabled field from the small myFont glyph
 * table, scaling each dot to a 20- or 15-pixel square, and records the pixel size of each field.
 * OnPaint draws that bitmap with bitmapBGK1 on top. The mouse handlers pick the field under a left
 * press, move its offset on each move and snap it to the dot grid on release, so a move shows only
 * after the next generation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;


namespace GalvoTec.ValleTra
{
    public partial class UCScreenImage : UserControl
    {
        #region 变量
        /// <summary>
        /// Each lit font dot becomes a 20×20 pixel square on the 16x16 and 32x16 layouts. That
        /// gives 16 × 20 = 320 and 32 × 20 = 640, the control widths SetMyUCScreen sets for them.
        /// </summary>
        private const int OneToScreen = 20;     //屏幕：点阵数   1：20
        /// <summary>
        /// Dot pitch for the 84x05 layout: 84 × 15 = 1260 and 5 × 15 = 75. One 5-row glyph
        /// therefore fills the whole bitmap height.
        /// </summary>
        private const int OneToScreen8405 = 15; //屏幕：点阵数   1：15
        /// <summary>
        /// Last pointer position seen by MouseDown or SetTextPos. Each move is applied as the
        /// difference from it, so it must be updated after every step of a drag.
        /// </summary>
        private int xPos = 0;      						//鼠标位置
        private int yPos = 0;
        /// <summary>
        /// Maps a character to its glyph, indexed [row, column], where a 1 is a lit dot. Any
        /// character not added in the constructor makes the lookup in GenerateImage throw
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<char, byte[,]> myFont;
        /// <summary>
        /// Brush for the main title val. The numbered brushes pair with the numbered fields:
        /// fontNumberBrush1 and fontNameBrush1 paint val1 and val2, set 2 paints val3 and val4, set
        /// 4 paints val7 and val8, and set 5 paints val9 and val10. Numbers and names can therefore
        /// be coloured separately.
        /// </summary>
        public SolidBrush fontNameBrush = new SolidBrush(Color.White);
        public SolidBrush fontNumberBrush1 = new SolidBrush(Color.White);
        public SolidBrush fontNameBrush1 = new SolidBrush(Color.White);
        public SolidBrush fontNumberBrush2 = new SolidBrush(Color.White);
        public SolidBrush fontNameBrush2 = new SolidBrush(Color.White);
        public SolidBrush fontNumberBrush3 = new SolidBrush(Color.White);
        public SolidBrush fontNameBrush3 = new SolidBrush(Color.White);
        public SolidBrush fontNumberBrush4 = new SolidBrush(Color.White);
        public SolidBrush fontNameBrush4 = new SolidBrush(Color.White);
        public SolidBrush fontNumberBrush5 = new SolidBrush(Color.White);
        public SolidBrush fontNameBrush5 = new SolidBrush(Color.White);
        public SolidBrush fontNumberBrush6 = new SolidBrush(Color.White);
        public SolidBrush fontNameBrush6 = new SolidBrush(Color.White);
        /// <summary>
        /// Screen Graphics obtained from CreateGraphics in the constructor and released in Dispose.
        /// </summary>
        Graphics gF = null;
        //模式1 文字显示
        private bool isMouseDown = false;
        /// <summary>
        /// At most one of these flags is set per press. MouseDown sets the flag of the first field
        /// whose box holds the pointer, MouseMove drags the field of the first flag it finds set,
        /// and MouseUp clears them all. The number matches the SetTextPos index, and isMouseDown
        /// without a number is index 0, the main title.
        /// </summary>
        private bool isMouseDown1 = false;
        private bool isMouseDown2 = false;
        private bool isMouseDown3 = false;
        private bool isMouseDown4 = false;
        private bool isMouseDown5 = false;
        private bool isMouseDown6 = false;
        private bool isMouseDown7 = false;
        private bool isMouseDown8 = false;
        private bool isMouseDown9 = false;
        private bool isMouseDown10 = false;
        private bool isMouseDown11 = false;
        private bool isMouseDown12 = false;
        //模式1 文字显示
        public int Xval = 0;   //坐标：X
        public int Yval = 0;	 // 坐标  Y
        public int Wval = 0;	 // 宽度
        public int Hval = 0;	 // 高度
        /// <summary>
        /// Each field keeps a top-left pixel offset (X, Y) in preview coordinates and a pixel size
        /// (W, H). GenerateImage writes W and H from the text it draws. MouseDown uses all four as
        /// the hit box, and SetTextPos uses them to keep the box inside the control.
        /// </summary>
        public int Xval1 = 0;
        public int Yval1 = 0;
        public int Wval1 = 0;
        public int Hval1 = 0;
        public int Xval2 = 0;
        public int Yval2 = 0;
        public int Wval2 = 0;
        public int Hval2 = 0;
        public int Xval3 = 0;
        public int Yval3 = 0;
        public int Wval3 = 0;
        public int Hval3 = 0;
        public int Xval4 = 0;
        public int Yval4 = 0;
        public int Wval4 = 0;
        public int Hval4 = 0;
        public int Xval5 = 0;
        public int Yval5 = 0;
        public int Wval5 = 0;
        public int Hval5 = 0;
        public int Xval6 = 0;
        public int Yval6 = 0;
        public int Wval6 = 0;
        public int Hval6 = 0;


        /// <summary>
        /// Offsets 7 to 10 belong to val7 to val10, which are drawn under the isDrawText4 and
        /// isDrawText5 groups.
        /// </summary>
        public int Xval7 = 0;
        public int Yval7 = 0;
        public int Wval7 = 0;
        public int Hval7 = 0;
        public int Xval8 = 0;
        public int Yval8 = 0;
        public int Wval8 = 0;
        public int Hval8 = 0;
        public int Xval9 = 0;
        public int Yval9 = 0;
        public int Wval9 = 0;
        public int Hval9 = 0;
        public int Xval10 = 0;
        public int Yval10 = 0;
        public int Wval10 = 0;
        public int Hval10 = 0;
        public int Xval11 = 0;
        public int Yval11 = 0;
        public int Wval11 = 0;
        public int Hval11 = 0;
        public int Xval12 = 0;
        public int Yval12 = 0;
        public int Wval12 = 0;
        public int Hval12 = 0;

        /// <summary>
        /// Every field string may use only characters that are keys of myFont. val, val1, val3,
        /// val7 and val9 must not be null while their flags are on, because GenerateImage reads
        /// them without a null check.
        /// </summary>
        public string val = "";   								//字符串
        public string val1 = "";									//线路名
        public string val2 = "";									//线路 字名
        public string val3 = "";									//工位号
        public string val4 = "";								  	//工位字名
        public string val5 = "";									//车号
        public string val6 = "";									//车字名
        public string val7 = "";									//车型
        public string val8 = "";									//客户
        public string val9 = "";									//车号1
        public string val10 = "";									//车字名1
        public string val11 = "";
        public string val12 = "";

        /// <summary>
        /// Draw flags read by GenerateImage and MouseDown. isDrawText1, 2, 4 and 5 each switch a
        /// number field and its name field together. isDrawText11, 21, 41 and 51 switch only the
        /// name field, so a name is drawn only when both of its flags are true.
        /// </summary>
        public bool isDrawTextSelf = true;
        public bool isDrawText1 = true;
        public bool isDrawText2 = false;
        public bool isDrawText3 = false;
        public bool isDrawText4 = false;
        public bool isDrawText5 = false;
        public bool isDrawText6 = false;
        public bool isDrawText11 = true;
        public bool isDrawText21 = false;
        public bool isDrawText31 = false;
        public bool isDrawText41 = false;
        public bool isDrawText51 = false;
        public bool isDrawText61 = false;
        /// <summary>
        /// When false, GenerateImage skips every numbered field on the LED layouts and draws only
        /// the background and the main title.
        /// </summary>
        public bool isWzxs = true;          //未装修判断      
        /// <summary>
        /// When false, the LED layouts keep the plain black fill under the text.
        /// </summary>
        private bool isDrawBkImage = true;        //是否绘制背景
        /// <summary>
        /// On the LED layouts it is drawn only when its width equals the width of the preview
        /// bitmap, otherwise bitmapBGK1 is drawn in its place. The LCD picture draws it fitted to
        /// the panel.
        /// </summary>
        public Bitmap bitmapBGK = null;
        /// <summary>
        /// OnPaint draws this on top of myImage at every paint, and the LED layouts use it as the
        /// background when bitmapBGK has a different width. The constructor loads it from
        /// resources. It must stay non-null, because Graphics.DrawImage throws on a null image.
        /// </summary>
        public Bitmap bitmapBGK1 = null;
        /// <summary>
        /// The last generated preview, owned by the control. GenerateImage disposes the previous
        /// image before storing a new one, so an Image returned by SetUCState can be used only
        /// until the next generation.
        /// </summary>
        private Image myImage = null;

        /// <summary>
        /// Centres text both ways; it is configured once in the constructor.
        /// </summary>
        System.Drawing.StringFormat m_format = new System.Drawing.StringFormat();

        /// <summary>
        /// Layout selectors. SetMyUCScreen and GenerateImage test them in this order, so the first
        /// one that is true wins. With none of them set, GenerateImage draws the LCD picture; of
        /// the LED layouts it builds an image only for is16x16 and is84x05, and with is32x16 alone
        /// it leaves myImage as it was.
        /// </summary>
        public bool is16x16 = false;
        public bool is32x16 = false;
        public bool is84x05 = false;

        public int myDevicePingMu = 1;        //屏幕屏幕

        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
        //构造函数
        public UCScreenImage()
        {
            // InitializeComponent runs first, so the size, black background, double buffering and
            // the three mouse handlers are in place before the font table is built.
            InitializeComponent();                            //初始化控件
            m_format.LineAlignment = StringAlignment.Center;  //垂直对齐 
            m_format.Alignment = StringAlignment.Center;      //水平对齐  
            // Kept in gF and released in Dispose.
            gF = this.CreateGraphics();
            // Sets the overlay that OnPaint draws at every paint. If it were null, the first paint
            // would throw.
            this.bitmapBGK1 = GalvoTec.Properties.Resources.X预览遮罩1616;
            myFont = new Dictionary<char, byte[,]>();

            // Each glyph is 5 rows high. Most letters and digits are 3 columns wide, 'M' and 'W'
            // are 5, and 'c', 'f' and 'b' are 4. The drawing code advances by the glyph's own
            // column count plus one blank column, so these widths decide where each following
            // character starts.
            byte[,] b = { { 1, 1, 1 }, { 1, 0, 1 }, { 1, 1, 1 }, { 1, 0, 1 }, { 1, 0, 1 } };
            myFont.Add('A', b);
            b = new byte[,] { { 1, 1, 0 }, { 1, 0, 1 }, { 1, 1, 0 }, { 1, 0, 1 }, { 1, 1, 0 } };
            myFont.Add('B', b);
            b = new byte[,] { { 0, 1, 1 }, { 1, 0, 0 }, { 1, 0, 0 }, { 1, 0, 0 }, { 0, 1, 1 } };
            myFont.Add('C', b);
            b = new byte[,] { { 1, 1, 0 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 1, 0 } };
            myFont.Add('D', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 0 }, { 1, 1, 1 }, { 1, 0, 0 }, { 1, 1, 1 } };
            myFont.Add('E', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 0 }, { 1, 1, 1 }, { 1, 0, 0 }, { 1, 0, 0 } };
            myFont.Add('F', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 0 }, { 1, 0, 0 }, { 1, 0, 1 }, { 1, 1, 1 } };
            myFont.Add('G', b);
            b = new byte[,] { { 1, 0, 1 }, { 1, 0, 1 }, { 1, 1, 1 }, { 1, 0, 1 }, { 1, 0, 1 } };
            myFont.Add('H', b);
            b = new byte[,] { { 1, 1, 1 }, { 0, 1, 0 }, { 0, 1, 0 }, { 0, 1, 0 }, { 1, 1, 1 } };
            myFont.Add('I', b);
            b = new byte[,] { { 0, 0, 1 }, { 0, 0, 1 }, { 0, 0, 1 }, { 1, 0, 1 }, { 1, 1, 1 } };
            myFont.Add('J', b);
            b = new byte[,] { { 1, 0, 1 }, { 1, 1, 0 }, { 1, 0, 0 }, { 1, 1, 0 }, { 1, 0, 1 } };
            myFont.Add('K', b);
            b = new byte[,] { { 1, 0, 0 }, { 1, 0, 0 }, { 1, 0, 0 }, { 1, 0, 0 }, { 1, 1, 1 } };
            myFont.Add('L', b);
            b = new byte[,] { { 1, 1, 0, 1, 1 }, { 1, 0, 1, 0, 1 }, { 1, 0, 1, 0, 1 }, { 1, 0, 1, 0, 1 }, { 1, 0, 1, 0, 1 } };
            myFont.Add('M', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 0, 1 } };
            myFont.Add('N', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 1, 1 } };
            myFont.Add('O', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 1 }, { 1, 1, 1 }, { 1, 0, 0 }, { 1, 0, 0 } };
            myFont.Add('P', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 1, 1 }, { 0, 0, 1 } };
            myFont.Add('Q', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 1 }, { 1, 1, 1 }, { 1, 1, 0 }, { 1, 0, 1 } };
            myFont.Add('R', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 0 }, { 1, 1, 1 }, { 0, 0, 1 }, { 1, 1, 1 } };
            myFont.Add('S', b);
            b = new byte[,] { { 1, 1, 1 }, { 0, 1, 0 }, { 0, 1, 0 }, { 0, 1, 0 }, { 0, 1, 0 } };
            myFont.Add('T', b);
            b = new byte[,] { { 1, 0, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 1, 1 } };
            myFont.Add('U', b);
            b = new byte[,] { { 1, 0, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 0, 1, 0 } };
            myFont.Add('V', b);
            b = new byte[,] { { 1, 0, 1, 0, 1 }, { 1, 0, 1, 0, 1 }, { 1, 0, 1, 0, 1 }, { 1, 0, 1, 0, 1 }, { 0, 1, 0, 1, 0 } };
            myFont.Add('W', b);
            b = new byte[,] { { 1, 0, 1 }, { 1, 0, 1 }, { 0, 1, 0 }, { 1, 0, 1 }, { 1, 0, 1 } };
            myFont.Add('X', b);
            b = new byte[,] { { 1, 0, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 0, 1, 0 }, { 0, 1, 0 } };
            myFont.Add('Y', b);
            b = new byte[,] { { 1, 1, 1 }, { 0, 0, 1 }, { 0, 1, 0 }, { 1, 0, 0 }, { 1, 1, 1 } };
            myFont.Add('Z', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 0, 1 }, { 1, 1, 1 } };
            myFont.Add('0', b);
            b = new byte[,] { { 1, 1, 0 }, { 0, 1, 0 }, { 0, 1, 0 }, { 0, 1, 0 }, { 1, 1, 1 } };
            myFont.Add('1', b);
            b = new byte[,] { { 1, 1, 1 }, { 0, 0, 1 }, { 1, 1, 1 }, { 1, 0, 0 }, { 1, 1, 1 } };
            myFont.Add('2', b);
            b = new byte[,] { { 1, 1, 1 }, { 0, 0, 1 }, { 0, 1, 1 }, { 0, 0, 1 }, { 1, 1, 1 } };
            myFont.Add('3', b);
            b = new byte[,] { { 1, 0, 1 }, { 1, 0, 1 }, { 1, 1, 1 }, { 0, 0, 1 }, { 0, 0, 1 } };
            myFont.Add('4', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 0 }, { 1, 1, 1 }, { 0, 0, 1 }, { 1, 1, 1 } };
            myFont.Add('5', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 0 }, { 1, 1, 1 }, { 1, 0, 1 }, { 1, 1, 1 } };
            myFont.Add('6', b);
            b = new byte[,] { { 1, 1, 1 }, { 0, 0, 1 }, { 0, 0, 1 }, { 0, 0, 1 }, { 0, 0, 1 } };
            myFont.Add('7', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 1 }, { 1, 1, 1 }, { 1, 0, 1 }, { 1, 1, 1 } };
            myFont.Add('8', b);
            b = new byte[,] { { 1, 1, 1 }, { 1, 0, 1 }, { 1, 1, 1 }, { 0, 0, 1 }, { 0, 0, 1 } };
            myFont.Add('9', b);
            // 'a' is a 5×3 array left at its default zeros, a blank cell as wide as a digit.
            // GenerateImage puts it in front of two-character numbers, which shifts them right by
            // 3 columns plus the 1-column gap.
            b = new byte[5, 3];
            myFont.Add('a', b);
            b = new byte[,] { { 1, 0, 0, 0 }, { 0, 0, 1, 1 }, { 0, 1, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 1 } };
            myFont.Add('c', b);
            b = new byte[,] { { 1, 0, 0, 0 }, { 0, 1, 1, 1 }, { 0, 1, 0, 0 }, { 0, 1, 1, 1 }, { 0, 1, 0, 0 } };
            myFont.Add('f', b);
            b = new byte[,] { { 0, 0, 0, 0 }, { 1, 0, 0, 1 }, { 0, 0, 1, 0 }, { 0, 1, 0, 0 }, { 1, 0, 0, 1 } };
            myFont.Add('b', b);
            // Single-column glyphs built in code: ':' lights rows 1 and 3, '.' lights row 4 and '
            // ' lights nothing. Each takes one column plus the gap.
            byte[,] d = new byte[5, 1];
            d[1, 0] = d[3, 0] = 1;
            myFont.Add(':', d);
            byte[,] e = new byte[5, 1];
            e[4, 0] = 1;
            myFont.Add('.', e);
            byte[,] f = new byte[5, 1];
            // Dictionary.Add throws on a repeated key, so a new glyph must use a character not
            // already listed.
            myFont.Add(' ', f);


        }
        //设置控件位置
        public void SetMyUCScreen()
        {
            // The flags are tested in the same order as in GenerateImage, so when several are set
            // the first one decides both the control's bounds and the bitmap drawn. With none set,
            // position and size are left unchanged.
            if (is16x16)
            {
                // Sizes equal the dot count times the pitch: 16 × 20 = 320 in both directions.
                this.Left = 479;
                this.Top = 10;
                this.Width = 320;
                this.Height = 320;

            }
            else if (is32x16)
            {
                // 640 = 32 × 20 and 320 = 16 × 20. SetTextPos clamps dragged fields to these
                // bounds, so changing them changes how far a field can move.
                this.Left = 319;
                this.Top = 10;
                this.Width = 640;
                this.Height = 320;
            }
            else if (is84x05)
            {
                // 1260 = 84 × 15 and 75 = 5 × 15, which matches the bitmap GenerateImage builds
                // for this layout.
                this.Left = (9);
                this.Top = (132);
                this.Width = (1260);
                this.Height = (75);
            }
            // Dropping the reference makes the next paint show only bitmapBGK1 until GenerateImage
            // runs again. GenerateImage then has nothing to dispose before it stores its next
            // bitmap.
            this.myImage = null;
            // Invalidate schedules a repaint instead of drawing at once.
            this.Invalidate();
        }
        //设置文字内容
        public void SetDrawTextSelf(bool bl)
        {
            // These setters only store the flag. Nothing is redrawn until GenerateImage or
            // SetUCState runs again.
            this.isDrawTextSelf = bl;
        }
        public void SetSelfText(string str)
        {
            // A null here makes the next GenerateImage throw at ToCharArray while isDrawTextSelf
            // is true.
            this.val = str;
        }
        public void SetDrawText1(bool bl)
        {
            // Switches val1 and, together with isDrawText11, val2. It also decides whether
            // MouseDown can pick fields 1 and 2.
            this.isDrawText1 = bl;
        }
        public void SetDrawText2(bool bl)
        {
            // Group 2: switches val3 and, together with isDrawText21, val4. It also gates the hit
            // tests on fields 3 and 4.
            this.isDrawText2 = bl;
        }
        public void SetDrawText3(bool bl)
        {
            // Gates the MouseDown hit tests on fields 5 and 6.
            this.isDrawText3 = bl;
        }
        public void SetDrawText4(bool bl)
        {
            // Group 4: switches val7 and, together with isDrawText41, val8. It also gates the hit
            // tests on fields 7 and 8.
            this.isDrawText4 = bl;
        }
        public void SetDrawText5(bool bl)
        {
            // Group 5: switches val9 and, together with isDrawText51, val10. It also gates the hit
            // tests on fields 9 and 10.
            this.isDrawText5 = bl;
        }
        public void SetDrawText6(bool bl)
        {
            // Gates the MouseDown hit tests on fields 11 and 12.
            this.isDrawText6 = bl;
        }
        public void SetDrawText11(bool bl)
        {
            // Name flag for group 1: val2 is drawn only when both this flag and isDrawText1 are
            // true.
            this.isDrawText11 = bl;
        }
        public void SetDrawText21(bool bl)
        {
            this.isDrawText21 = bl;
        }
        public void SetDrawText31(bool bl)
        {
            this.isDrawText31 = bl;
        }
        public void SetDrawText41(bool bl)
        {
            // val8 is drawn only when both this flag and isDrawText4 are true.
            this.isDrawText41 = bl;
        }
        public void SetDrawText51(bool bl)
        {
            // val10 is drawn only when both this flag and isDrawText5 are true.
            this.isDrawText51 = bl;
        }
        public void SetDrawText61(bool bl)
        {
            this.isDrawText61 = bl;
        }
        public void SetDrawBkImage(bool bl)
        {
            // When false, GenerateImage leaves the LED background black; OnPaint still draws
            // bitmapBGK1.
            this.isDrawBkImage = bl;
        }
        //设置显示布局
        public void SetMyBuJu(int angle)
        {
            // Both branches move fields 1 to 4 back to the top-left corner (0,0). Their sizes and
            // the offsets of the other fields are unchanged, and the new positions show only after
            // the next GenerateImage.
            if (is16x16)
            {
                this.Xval1 = 0;
                this.Yval1 = 0;
                this.Xval2 = 0;
                this.Yval2 = 0;
                this.Xval3 = 0;
                this.Yval3 = 0;
                this.Xval4 = 0;
                this.Yval4 = 0;
            }
            else
            {
                this.Xval1 = 0;
                this.Yval1 = 0;
                this.Xval2 = 0;
                this.Yval2 = 0;
                this.Xval3 = 0;
                this.Yval3 = 0;
                this.Xval4 = 0;
                this.Yval4 = 0;


            }
        }
        /// <summary>
        /// Stores all twelve strings, regenerates the preview and queues a repaint. The strings are
        /// stored first because GenerateImage reads them from the fields. An explicit null for
        /// str1, str3, str7 or str9 makes generation throw while that field's flag and isWzxs are
        /// on; the empty-string defaults draw nothing. The returned Image is myImage itself. It may
        /// be null, for example with is32x16 alone after SetMyUCScreen cleared it.
        /// </summary>
        public Image SetUCState(string str1 = "", string str2 = "",
            int angle = 0, string str3 = "", string str4 = "",
            string str5 = "", string str6 = "", string str7 = "", string str8 = "", string str9 = "", string str10 = "", string str11 = "", string str12 = "")
        {
            this.val1 = str1;
            this.val2 = str2;
            this.val3 = str3;
            this.val4 = str4;
            this.val5 = str5;
            this.val6 = str6;
            this.val7 = str7;
            this.val8 = str8;
            this.val9 = str9;
            this.val10 = str10;
            this.val11 = str11;
            this.val12 = str12;
            GenerateImage(angle);
            this.Invalidate();
            return myImage;
        }

        #region 角度变换
        //图片旋转变换
        public Image RotateImg(Image img, float angle)
        {
            // Returns a new bitmap just large enough for img rotated by angle degrees about its
            // centre. img itself is not changed, and the caller owns the result.
            int oldWidth = img.Width;
            int oldHeight = img.Height;


            // The matrix is used only to measure, through GetBounds, the box of the rotated
            // rectangle. A 100×50 image at 90° gives a 50×100 box, and a 100×100 image at 45°
            // gives about 141.4 per side.
            Matrix matrix = new Matrix();
            matrix.RotateAt(angle, new PointF(oldWidth / 2, oldHeight / 2),
                MatrixOrder.Append);
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(new RectangleF(0f, 0f, oldWidth, oldHeight));
            RectangleF rect = path.GetBounds(matrix);
            // Rounds to the nearest pixel, so a 141.6 box becomes 142 instead of being cut to 141
            // by the int cast below.
            rect.X = (float)Math.Round(rect.X, 0);
            rect.Y = (float)Math.Round(rect.Y, 0);
            rect.Width = (float)Math.Round(rect.Width, 0);
            rect.Height = (float)Math.Round(rect.Height, 0);
            Bitmap newBmp = new Bitmap((int)rect.Width, (int)rect.Height);
            Graphics graph = Graphics.FromImage(newBmp);
            graph.InterpolationMode = InterpolationMode.Bilinear;
            graph.SmoothingMode = SmoothingMode.HighQuality;
            // Centres the original rectangle in the new bitmap. For 100×50 at 90° the origin is
            // ((50 − 100)/2, (100 − 50)/2) = (−25, 25), so the rectangle's centre (25, 50) is the
            // bitmap's centre. The cast comes before the halving, so an odd difference such as 141
            // − 100 = 41 gives 20.
            Point origin = new Point((int)(rect.Width - oldWidth) / 2, (int)(rect.Height - oldHeight) / 2);
            Rectangle imgRect = new Rectangle(origin.X, origin.Y, oldWidth, oldHeight);
            Point center = new Point(imgRect.X + imgRect.Width / 2, imgRect.Y + imgRect.Height / 2);
            // Translate, rotate and translate back: together the three calls rotate about center
            // instead of about the origin. Changing their order would swing the image out of the
            // bitmap.
            graph.TranslateTransform(center.X, center.Y);
            graph.RotateTransform(angle);
            graph.TranslateTransform(-center.X, -center.Y);
            graph.DrawImage(img, imgRect);
            // Resets the transform before the Graphics is released. The Graphics, path and matrix
            // are then disposed, and only the new bitmap leaves the method.
            graph.ResetTransform();
            graph.Save();
            graph.Dispose();
            path.Dispose();
            matrix.Dispose();
            return newBmp;
        }

        //生成预览图像
        public void GenerateImage(int angle)
        {
            // The LCD picture is handled entirely by GenerateImageLCD, and the early return keeps
            // the LED code below from running for it.
            if (!is16x16 && !is32x16 && !is84x05)
            {
                GenerateImageLCD();
                return;
            }
            if (is16x16)
            {
                // 320×320 matches the control size for 16x16. Everything is drawn into this
                // off-screen bitmap, and only the finished image replaces myImage.
                Bitmap bmp = new Bitmap(320, 320);
                Graphics gh = Graphics.FromImage(bmp);
                SolidBrush brush = new SolidBrush(Color.Black);
                // A black fill comes first, so unlit dots stay black when no background is drawn.
                gh.FillRectangle(brush, 0, 0, 320, 320);


                if (this.isDrawBkImage)
                {
                    if (this.bitmapBGK != null)
                    {
                        // Only a background exactly as wide as the preview is used; otherwise the
                        // resource overlay bitmapBGK1 is drawn in its place at (0,0).
                        if (this.bitmapBGK.Width == bmp.Width)
                        {
                            gh.DrawImage(this.bitmapBGK, 0, 0);
                        }
                        else
                        {
                            gh.DrawImage(this.bitmapBGK1, 0, 0);
                        }
                    }
                }
                // The main title is drawn first, so numbered fields drawn after it paint over it
                // where they overlap.
                if (this.isDrawTextSelf)
                {
                    #region 绘制主标题
                    // The string is walked once, with fontTextWidth as the running column count.
                    // Each lit dot at glyph row y and column x fills a square at (offsetX +
                    // (fontTextWidth + x) × 20, offsetY + y × 20).
                    char[] val_chars = val.ToCharArray();
                    int fontTextWidth = 0;
                    // The starting height of 5 is kept when the string is empty; otherwise the
                    // last glyph's row count replaces it.
                    int fontTextHeight = 5;
                    int offsetX = Xval;
                    int offsetY = Yval;
                    for (int i = 0; i < val_chars.Length; i++)
                    {
                        // A character with no glyph throws KeyNotFoundException here, and myImage
                        // keeps the previous preview.
                        byte[,] char_value = myFont[val_chars[i]];
                        for (int y = 0; y < char_value.GetLength(0); y++)
                        {
                            for (int x = 0; x < char_value.GetLength(1); x++)
                            {
                                if (char_value[y, x] == 1)
                                {
                                    gh.FillRectangle(fontNameBrush, offsetX + fontTextWidth * OneToScreen + x * OneToScreen, offsetY + y * OneToScreen, OneToScreen, OneToScreen);
                                }
                            }
                        }
                        fontTextHeight = char_value.GetLength(0);
                        // Advances past the glyph and then past one blank column.
                        fontTextWidth += char_value.GetLength(1);
                        fontTextWidth++;
                    }
                    // Removes the gap after the last glyph. For "12", '1' takes columns 0–2, the
                    // gap is column 3 and '2' takes columns 4–6. The count reaches 8 and drops to
                    // 7, giving Wval = 7 × 20 = 140 and Hval = 5 × 20 = 100.
                    fontTextWidth--;
                    // An empty string leaves fontTextWidth at −1, so the old Wval and Hval are
                    // kept and the previous hit box stays in place.
                    if (fontTextWidth > 0)
                    {
                        this.Wval = fontTextWidth * OneToScreen;
                        this.Hval = fontTextHeight * OneToScreen;

                    }
                    #endregion
                }

                // Numbered fields come in pairs: a number, then its name, each with its own
                // offset, brush and flag.
                if (this.isWzxs)
                {
                    #region 绘制 线路编号

                    if (this.isDrawText1)
                    {
                        // A two-character value gets the blank 'a' glyph in front, so "12" becomes
                        // "a12" and its digits start 4 columns, or 80 pixels, to the right of
                        // Xval1. That is where the last two characters of a three-character value
                        // would sit. The padded string is written back to val1, so a second pass
                        // sees length 3 and adds nothing more.
                        if (val1.Length == 2)
                        {
                            val1 = "a" + val1;
                        }
                        // val1 is read without a null check, so a null here throws.
                        char[] val_chars_val1 = val1.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval1;
                        int offsetY = Yval1;
                        for (int i = 0; i < val_chars_val1.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val1[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        // Numbers use fontNumberBrush1 and names use
                                        // fontNameBrush1.
                                        gh.FillRectangle(fontNumberBrush1, offsetX + fontTextWidth * OneToScreen + x * OneToScreen, offsetY + y * OneToScreen, OneToScreen, OneToScreen);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        // For "a12": 3 + 1 + 3 + 1 + 3 + 1 = 12, minus 1 gives 11 columns, so
                        // Wval1 = 220 and Hval1 = 100. The blank 'a' counts toward the hit box.
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval1 = fontTextWidth * OneToScreen;
                            this.Hval1 = fontTextHeight * OneToScreen;
                        }
                    }
                    #endregion
                    // val2 is checked for null, unlike val1. An empty val2 draws nothing and keeps
                    // the old Wval2 and Hval2.
                    if (this.isDrawText1 && this.isDrawText11 && val2 != null)
                    {
                        char[] val_chars_val2 = val2.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval2;
                        int offsetY = Yval2;
                        for (int i = 0; i < val_chars_val2.Length; i++)
                        {
                            // The same glyph walk, placed at Xval2 and Yval2 and painted with
                            // fontNameBrush1.
                            byte[,] char_value = myFont[val_chars_val2[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {

                                        gh.FillRectangle(fontNameBrush1, offsetX + fontTextWidth * OneToScreen + x * OneToScreen, offsetY + y * OneToScreen, OneToScreen, OneToScreen);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            // Wval2 and Hval2 become the hit box that MouseDown tests for index 2
                            // and the size that SetTextPos keeps inside the control.
                            this.Wval2 = fontTextWidth * OneToScreen;
                            this.Hval2 = fontTextHeight * OneToScreen;
                        }
                    }

                    #region 绘制 工位号
                    // Field 3 follows the same rules as field 1: two characters get the 'a'
                    // prefix, which is written back into val3.
                    if (this.isDrawText2)
                    {
                        if (val3.Length == 2)
                        {
                            val3 = "a" + val3;
                        }
                        char[] val_chars_val3 = val3.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval3;
                        int offsetY = Yval3;
                        for (int i = 0; i < val_chars_val3.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val3[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        // fontNumberBrush2 paints val3.
                                        gh.FillRectangle(fontNumberBrush2, offsetX + fontTextWidth * OneToScreen + x * OneToScreen, offsetY + y * OneToScreen, OneToScreen, OneToScreen);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval3 = fontTextWidth * OneToScreen;
                            this.Hval3 = fontTextHeight * OneToScreen;
                        }
                    }
                    // val4 needs both isDrawText2 and isDrawText21 and is painted with
                    // fontNameBrush2.
                    if (this.isDrawText2 && this.isDrawText21 && val4 != null)
                    {
                        char[] val_chars_val4 = val4.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval4;
                        int offsetY = Yval4;
                        for (int i = 0; i < val_chars_val4.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val4[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNameBrush2, offsetX + fontTextWidth * OneToScreen + x * OneToScreen, offsetY + y * OneToScreen, OneToScreen, OneToScreen);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval4 = fontTextWidth * OneToScreen;
                            this.Hval4 = fontTextHeight * OneToScreen;
                        }
                    }
                    // Fields 7 and 8 use fontNumberBrush4 and fontNameBrush4.
                    if (this.isDrawText4)
                    {
                        // A two-character val7 such as "Q7" becomes "aQ7".
                        if (val7.Length == 2)
                        {
                            val7 = "a" + val7;
                        }
                        char[] val_chars_val7 = val7.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval7;
                        int offsetY = Yval7;
                        for (int i = 0; i < val_chars_val7.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val7[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNumberBrush4, offsetX + fontTextWidth * OneToScreen + x * OneToScreen, offsetY + y * OneToScreen, OneToScreen, OneToScreen);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval7 = fontTextWidth * OneToScreen;
                            this.Hval7 = fontTextHeight * OneToScreen;
                        }
                    }
                    // val8 needs both isDrawText4 and isDrawText41.
                    if (this.isDrawText4 && this.isDrawText41 && val8 != null)
                    {
                        char[] val_chars_val8 = val8.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval8;
                        int offsetY = Yval8;
                        for (int i = 0; i < val_chars_val8.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val8[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNameBrush4, offsetX + fontTextWidth * OneToScreen + x * OneToScreen, offsetY + y * OneToScreen, OneToScreen, OneToScreen);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval8 = fontTextWidth * OneToScreen;
                            this.Hval8 = fontTextHeight * OneToScreen;
                        }
                    }
                    // Fields 9 and 10 use fontNumberBrush5 and fontNameBrush5 and follow the same
                    // padding and sizing rules.
                    if (this.isDrawText5)
                    {
                        if (val9.Length == 2)
                        {
                            val9 = "a" + val9;
                        }
                        char[] val_chars_val9 = val9.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval9;
                        int offsetY = Yval9;
                        for (int i = 0; i < val_chars_val9.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val9[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNumberBrush5, offsetX + fontTextWidth * OneToScreen + x * OneToScreen, offsetY + y * OneToScreen, OneToScreen, OneToScreen);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval9 = fontTextWidth * OneToScreen;
                            this.Hval9 = fontTextHeight * OneToScreen;
                        }
                    }
                    // val10 needs both isDrawText5 and isDrawText51.
                    if (this.isDrawText5 && this.isDrawText51 && val10 != null)
                    {
                        char[] val_chars_val10 = val10.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval10;
                        int offsetY = Yval10;
                        for (int i = 0; i < val_chars_val10.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val10[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNameBrush5, offsetX + fontTextWidth * OneToScreen + x * OneToScreen, offsetY + y * OneToScreen, OneToScreen, OneToScreen);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval10 = fontTextWidth * OneToScreen;
                            this.Hval10 = fontTextHeight * OneToScreen;
                        }
                    }

                    #endregion
                }
                // The Graphics and the brush are released before the bitmap is kept.
                gh.Dispose();
                brush.Dispose();
                // The old preview must be disposed before the assignment; disposing after it would
                // dispose the new bitmap instead.
                if (myImage != null)
                {
                    myImage.Dispose();
                }
                myImage = bmp;
            }
            else if (is84x05)
            {
                // The same pass at pitch 15 on a 1260×75 bitmap. A 5-row field is 75 pixels high,
                // so SetTextPos clamps its Y to 75 − 75 = 0 and dragged text stays on the single
                // row.
                Bitmap bmp = new Bitmap(1260, 75);
                Graphics gh = Graphics.FromImage(bmp);
                SolidBrush brush = new SolidBrush(Color.Black);
                gh.FillRectangle(brush, 0, 0, 1260, 75);

                if (this.isDrawBkImage)
                {
                    if (this.bitmapBGK != null)
                    {
                        // A 1260-wide background is drawn as it is; any other width falls back to
                        // bitmapBGK1.
                        if (this.bitmapBGK.Width == bmp.Width)
                        {
                            gh.DrawImage(this.bitmapBGK, 0, 0);
                        }
                        else
                        {
                            gh.DrawImage(this.bitmapBGK1, 0, 0);
                        }
                    }
                }
                if (this.isDrawTextSelf)
                {
                    #region 绘制主标题
                    // For "A1:" at pitch 15: 3 + 1 + 3 + 1 + 1 + 1 = 10, minus 1 gives 9 columns,
                    // so Wval = 135 and Hval = 75.
                    char[] val_chars = val.ToCharArray();
                    int fontTextWidth = 0;
                    int fontTextHeight = 5;
                    int offsetX = this.Xval;
                    int offsetY = this.Yval;
                    for (int i = 0; i < val_chars.Length; i++)
                    {
                        byte[,] char_value = myFont[val_chars[i]];
                        for (int y = 0; y < char_value.GetLength(0); y++)
                        {
                            for (int x = 0; x < char_value.GetLength(1); x++)
                            {
                                if (char_value[y, x] == 1)
                                {
                                    // Each dot is a 15-pixel square at (offsetX + (fontTextWidth +
                                    // x) × 15, offsetY + y × 15).
                                    gh.FillRectangle(fontNameBrush, offsetX + fontTextWidth * OneToScreen8405 + x * OneToScreen8405, offsetY + y * OneToScreen8405, OneToScreen8405, OneToScreen8405);
                                }
                            }
                        }
                        fontTextHeight = char_value.GetLength(0);
                        fontTextWidth += char_value.GetLength(1);
                        fontTextWidth++;
                    }
                    fontTextWidth--;
                    if (fontTextWidth > 0)
                    {
                        Wval = fontTextWidth * OneToScreen8405;
                        Hval = fontTextHeight * OneToScreen8405;
                    }
                    #endregion
                }

                if (this.isWzxs)
                {
                    #region 绘制 线路编号

                    if (this.isDrawText1)
                    {
                        // The same two-character padding: "12" becomes "a12", with its digits
                        // starting 4 × 15 = 60 pixels to the right of Xval1.
                        if (val1.Length == 2)
                        {
                            val1 = "a" + val1;
                        }
                        char[] val_chars_val1 = val1.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval1;
                        int offsetY = Yval1;
                        for (int i = 0; i < val_chars_val1.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val1[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNumberBrush1, offsetX + fontTextWidth * OneToScreen8405 + x * OneToScreen8405, offsetY + y * OneToScreen8405, OneToScreen8405, OneToScreen8405);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            // Sizes here count 15-pixel dots, so the same string is three quarters
                            // as wide as on 16x16: 11 columns are 165 pixels instead of 220.
                            this.Wval1 = fontTextWidth * OneToScreen8405;
                            this.Hval1 = fontTextHeight * OneToScreen8405;
                        }
                    }
                    #endregion
                    // val2 is drawn under isDrawText1 and isDrawText11 and painted with
                    // fontNameBrush1.
                    if (this.isDrawText1 && this.isDrawText11 && val2 != null)
                    {
                        char[] val_chars_val2 = val2.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval2;
                        int offsetY = Yval2;
                        for (int i = 0; i < val_chars_val2.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val2[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {

                                        gh.FillRectangle(fontNameBrush1, offsetX + fontTextWidth * OneToScreen8405 + x * OneToScreen8405, offsetY + y * OneToScreen8405, OneToScreen8405, OneToScreen8405);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval2 = fontTextWidth * OneToScreen8405;
                            this.Hval2 = fontTextHeight * OneToScreen8405;
                        }
                    }

                    #region 绘制 工位号
                    // val3 is padded and written back in the same way as val1.
                    if (this.isDrawText2)
                    {
                        if (val3.Length == 2)
                        {
                            val3 = "a" + val3;
                        }
                        char[] val_chars_val3 = val3.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval3;
                        int offsetY = Yval3;
                        for (int i = 0; i < val_chars_val3.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val3[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNumberBrush2, offsetX + fontTextWidth * OneToScreen8405 + x * OneToScreen8405, offsetY + y * OneToScreen8405, OneToScreen8405, OneToScreen8405);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval3 = fontTextWidth * OneToScreen8405;
                            this.Hval3 = fontTextHeight * OneToScreen8405;
                        }
                    }
                    // val4 is drawn under isDrawText2 and isDrawText21.
                    if (this.isDrawText2 && this.isDrawText21 && val4 != null)
                    {
                        char[] val_chars_val4 = val4.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval4;
                        int offsetY = Yval4;
                        for (int i = 0; i < val_chars_val4.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val4[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNameBrush2, offsetX + fontTextWidth * OneToScreen8405 + x * OneToScreen8405, offsetY + y * OneToScreen8405, OneToScreen8405, OneToScreen8405);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval4 = fontTextWidth * OneToScreen8405;
                            this.Hval4 = fontTextHeight * OneToScreen8405;
                        }
                    }
                    // val7 is padded in the same way and read without a null check.
                    if (this.isDrawText4)
                    {
                        if (val7.Length == 2)
                        {
                            val7 = "a" + val7;
                        }
                        char[] val_chars_val7 = val7.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval7;
                        int offsetY = Yval7;
                        for (int i = 0; i < val_chars_val7.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val7[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNumberBrush4, offsetX + fontTextWidth * OneToScreen8405 + x * OneToScreen8405, offsetY + y * OneToScreen8405, OneToScreen8405, OneToScreen8405);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval7 = fontTextWidth * OneToScreen8405;
                            this.Hval7 = fontTextHeight * OneToScreen8405;
                        }
                    }
                    // val8 needs both isDrawText4 and isDrawText41.
                    if (this.isDrawText4 && this.isDrawText41 && val8 != null)
                    {
                        char[] val_chars_val8 = val8.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval8;
                        int offsetY = Yval8;
                        for (int i = 0; i < val_chars_val8.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val8[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNameBrush4, offsetX + fontTextWidth * OneToScreen8405 + x * OneToScreen8405, offsetY + y * OneToScreen8405, OneToScreen8405, OneToScreen8405);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval8 = fontTextWidth * OneToScreen8405;
                            this.Hval8 = fontTextHeight * OneToScreen8405;
                        }
                    }
                    // val9 follows the same rules at pitch 15.
                    if (this.isDrawText5)
                    {
                        if (val9.Length == 2)
                        {
                            val9 = "a" + val9;
                        }
                        char[] val_chars_val9 = val9.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval9;
                        int offsetY = Yval9;
                        for (int i = 0; i < val_chars_val9.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val9[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNumberBrush5, offsetX + fontTextWidth * OneToScreen8405 + x * OneToScreen8405, offsetY + y * OneToScreen8405, OneToScreen8405, OneToScreen8405);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval9 = fontTextWidth * OneToScreen8405;
                            this.Hval9 = fontTextHeight * OneToScreen8405;
                        }
                    }
                    // val10 needs both isDrawText5 and isDrawText51.
                    if (this.isDrawText5 && this.isDrawText51 && val10 != null)
                    {
                        char[] val_chars_val10 = val10.ToCharArray();
                        int fontTextWidth = 0;
                        int fontTextHeight = 5;
                        int offsetX = Xval10;
                        int offsetY = Yval10;
                        for (int i = 0; i < val_chars_val10.Length; i++)
                        {
                            byte[,] char_value = myFont[val_chars_val10[i]];
                            for (int y = 0; y < char_value.GetLength(0); y++)
                            {
                                for (int x = 0; x < char_value.GetLength(1); x++)
                                {
                                    if (char_value[y, x] == 1)
                                    {
                                        gh.FillRectangle(fontNameBrush5, offsetX + fontTextWidth * OneToScreen8405 + x * OneToScreen8405, offsetY + y * OneToScreen8405, OneToScreen8405, OneToScreen8405);
                                    }
                                }
                            }
                            fontTextHeight = char_value.GetLength(0);
                            fontTextWidth += char_value.GetLength(1);
                            fontTextWidth++;
                        }
                        fontTextWidth--;
                        if (fontTextWidth > 0)
                        {
                            this.Wval10 = fontTextWidth * OneToScreen8405;
                            this.Hval10 = fontTextHeight * OneToScreen8405;
                        }
                    }
                    #endregion
                }

                gh.Dispose();
                brush.Dispose();
                // The same hand-over as in the 16x16 branch: release the old preview, then keep
                // the new one.
                if (myImage != null)
                {
                    myImage.Dispose();
                }
                myImage = bmp;
            }



        }
        #endregion
        #region 绘制控件图
        //在窗体上画图像文本等
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base call raises the Paint event first; then the preview is drawn and the
            // overlay goes on top.
            base.OnPaint(pe);
            Graphics gh = pe.Graphics;
            // myImage is null until a generation finishes and again after SetMyUCScreen, and then
            // only the overlay is drawn.
            if (myImage != null) gh.DrawImage(myImage, 0, 0);
            // Drawn every time after the preview, so it is blended over the dots.
            gh.DrawImage(this.bitmapBGK1, 0, 0);
        }
        #endregion
        #region 移动文字位置
        /// <summary>
        /// Moves one field by the pointer's travel since the last call, then clamps it. n picks the
        /// field as in MouseMove: 0 is the main title, 1–12 the numbered fields, 13–15 the NYR, SFM
        /// and XQ fields and 16 the mask. bili scales the control size used as the bound; every
        /// call here passes 1.
        /// </summary>
        private void SetTextPos(byte n, int xNew, int yNew, float bili = 1)
        {

            // Delta from the last position: xPos 100 and xNew 130 give 30.
            int cha_x = xNew - xPos;
            int cha_y = yNew - yPos;

            switch (n)
            {
                case 0:
                    {
                        // With Xval at 40 the new X is 70. The lower clamp runs first, so for a
                        // field wider than the control the upper clamp runs last and leaves a
                        // negative offset.
                        cha_x = cha_x + this.Xval;
                        cha_y = cha_y + this.Yval;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        // Upper bound: the right edge may reach Width × bili. With Width 320 and
                        // Wval 140, X is limited to 180.
                        if (cha_x + this.Wval > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval);
                        if (cha_y + this.Hval > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval);
                        this.Xval = cha_x;
                        this.Yval = cha_y;
                        break;
                    }
                case 1:
                    {
                        // With Wval1 at 220 (from "a12") on a 320-wide control, X can reach at
                        // most 100.
                        cha_x = cha_x + this.Xval1;
                        cha_y = cha_y + this.Yval1;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval1 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval1);
                        // On 84x05, Height 75 minus Hval1 75 gives 0, so Y stays at 0.
                        if (cha_y + this.Hval1 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval1);
                        this.Xval1 = cha_x;
                        this.Yval1 = cha_y;
                        break;
                    }
                case 2:
                    {
                        cha_x = cha_x + this.Xval2;
                        cha_y = cha_y + this.Yval2;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval2 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval2);
                        if (cha_y + this.Hval2 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval2);
                        this.Xval2 = cha_x;
                        this.Yval2 = cha_y;
                        break;
                    }
                case 3:
                    {
                        cha_x = cha_x + this.Xval3;
                        cha_y = cha_y + this.Yval3;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval3 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval3);
                        if (cha_y + this.Hval3 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval3);
                        this.Xval3 = cha_x;
                        this.Yval3 = cha_y;
                        break;
                    }
                case 4:
                    {
                        cha_x = cha_x + this.Xval4;
                        cha_y = cha_y + this.Yval4;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval4 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval4);
                        if (cha_y + this.Hval4 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval4);
                        this.Xval4 = cha_x;
                        this.Yval4 = cha_y;
                        break;
                    }
                case 5:
                    {
                        cha_x = cha_x + this.Xval5;
                        cha_y = cha_y + this.Yval5;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval5 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval5);
                        if (cha_y + this.Hval5 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval5);
                        this.Xval5 = cha_x;
                        this.Yval5 = cha_y;
                        break;
                    }
                case 6:
                    {
                        cha_x = cha_x + this.Xval6;
                        cha_y = cha_y + this.Yval6;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval6 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval6);
                        if (cha_y + this.Hval6 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval6);
                        this.Xval6 = cha_x;
                        this.Yval6 = cha_y;
                        break;
                    }
                case 7:
                    {
                        cha_x = cha_x + this.Xval7;
                        cha_y = cha_y + this.Yval7;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval7 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval7);
                        if (cha_y + this.Hval7 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval7);
                        this.Xval7 = cha_x;
                        this.Yval7 = cha_y;
                        break;
                    }
                case 8:
                    {
                        cha_x = cha_x + this.Xval8;
                        cha_y = cha_y + this.Yval8;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval8 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval8);
                        if (cha_y + this.Hval8 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval8);
                        this.Xval8 = cha_x;
                        this.Yval8 = cha_y;
                        break;
                    }
                case 9:
                    {
                        cha_x = cha_x + this.Xval9;
                        cha_y = cha_y + this.Yval9;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval9 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval9);
                        if (cha_y + this.Hval9 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval9);
                        this.Xval9 = cha_x;
                        this.Yval9 = cha_y;
                        break;
                    }
                case 10:
                    {
                        cha_x = cha_x + this.Xval10;
                        cha_y = cha_y + this.Yval10;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval10 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval10);
                        if (cha_y + this.Hval10 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval10);
                        this.Xval10 = cha_x;
                        this.Yval10 = cha_y;
                        break;
                    }
                case 11:
                    {
                        cha_x = cha_x + this.Xval11;
                        cha_y = cha_y + this.Yval11;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval11 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval11);
                        if (cha_y + this.Hval11 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval11);
                        this.Xval11 = cha_x;
                        this.Yval11 = cha_y;
                        break;
                    }
                case 12:
                    {
                        cha_x = cha_x + this.Xval12;
                        cha_y = cha_y + this.Yval12;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.Wval12 > this.Width * bili) cha_x = (int)(this.Width * bili - this.Wval12);
                        if (cha_y + this.Hval12 > this.Height * bili) cha_y = (int)(this.Height * bili - this.Hval12);
                        this.Xval12 = cha_x;
                        this.Yval12 = cha_y;
                        break;
                    }
                case 13:
                    {
                        // The NYR, SFM and XQ fields use the same top-left clamp as the text
                        // fields.
                        cha_x = cha_x + this.XvalNYR;
                        cha_y = cha_y + this.YvalNYR;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.WvalNYR > this.Width * bili) cha_x = (int)(this.Width * bili - this.WvalNYR);
                        if (cha_y + this.HvalNYR > this.Height * bili) cha_y = (int)(this.Height * bili - this.HvalNYR);
                        this.XvalNYR = cha_x;
                        this.YvalNYR = cha_y;
                        break;
                    }
                case 14:
                    {
                        cha_x = cha_x + this.XvalSFM;
                        cha_y = cha_y + this.YvalSFM;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.WvalSFM > this.Width * bili) cha_x = (int)(this.Width * bili - this.WvalSFM);
                        if (cha_y + this.HvalSFM > this.Height * bili) cha_y = (int)(this.Height * bili - this.HvalSFM);
                        this.XvalSFM = cha_x;
                        this.YvalSFM = cha_y;
                        break;
                    }
                case 15:
                    {
                        cha_x = cha_x + this.XvalXQ;
                        cha_y = cha_y + this.YvalXQ;
                        if (cha_x < 0) cha_x = 0;
                        if (cha_y < 0) cha_y = 0;
                        if (cha_x + this.WvalXQ > this.Width * bili) cha_x = (int)(this.Width * bili - this.WvalXQ);
                        if (cha_y + this.HvalXQ > this.Height * bili) cha_y = (int)(this.Height * bili - this.HvalXQ);
                        this.XvalXQ = cha_x;
                        this.YvalXQ = cha_y;
                        break;
                    }
                case 16:
                    {
                        // The mask's position is its centre, so it is clamped by half its size.
                        cha_x = cha_x + this.XvalMB;
                        cha_y = cha_y + this.YvalMB;
                        // With WvalMB at 100, XvalMB stays between 50 and Width − 50.
                        if (cha_x < this.WvalMB / 2) cha_x = this.WvalMB / 2;
                        if (cha_y < this.HvalMB / 2) cha_y = this.HvalMB / 2;
                        if (cha_x + this.WvalMB / 2 > this.Width * bili) cha_x = (int)(this.Width * bili - this.WvalMB / 2);
                        if (cha_y + this.HvalMB / 2 > this.Height * bili) cha_y = (int)(this.Height * bili - this.HvalMB / 2);
                        this.XvalMB = cha_x;
                        this.YvalMB = cha_y;
                        break;
                    }


            }
            // The pointer's position is stored even when the field was clamped. Moving back
            // therefore starts the field moving at once, and the field ends up offset from the
            // point where it was grabbed.
            xPos = xNew;
            yPos = yNew;
        }
        #endregion

        #region 鼠标事件
        /// <summary>
        /// Handles only the left button. It records the press point as the drag origin and marks at
        /// most one field: the first, in test order, whose box strictly contains the point. Boxes
        /// use the W and H from the last generation, so a field whose W and H are still 0 cannot be
        /// picked.
        /// </summary>
        private void UCScreenImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The point is stored even when no field is hit; MouseMove then does nothing
                // because no flag is set.
                xPos = e.X;
                yPos = e.Y;
                // The main title is tested first and wins over any field it overlaps. After it
                // come fields 1–4, 7–10, 5, 6, 11 and 12, the NYR, SFM and XQ fields, and the
                // mask.
                if (this.isDrawTextSelf && xPos > this.Xval && xPos < (this.Xval + this.Wval) && yPos > this.Yval && yPos < (this.Yval + this.Hval))
                {
                    isMouseDown = true;
                }
                else if (this.isDrawText1 && xPos > this.Xval1 && xPos < (this.Xval1 + this.Wval1) && yPos > this.Yval1 && yPos < (this.Yval1 + this.Hval1))
                {
                    isMouseDown1 = true;
                }
                else if (this.isDrawText1 && xPos > this.Xval2 && xPos < (this.Xval2 + this.Wval2) && yPos > this.Yval2 && yPos < (this.Yval2 + this.Hval2))
                {
                    // Field 2 is tested after field 1, so where a number and its name overlap the
                    // number is picked.
                    isMouseDown2 = true;
                }
                else if (this.isDrawText2 && xPos > this.Xval3 && xPos < (this.Xval3 + this.Wval3) && yPos > this.Yval3 && yPos < (this.Yval3 + this.Hval3))
                {
                    isMouseDown3 = true;
                }
                else if (this.isDrawText2 && xPos > this.Xval4 && xPos < (this.Xval4 + this.Wval4) && yPos > this.Yval4 && yPos < (this.Yval4 + this.Hval4))
                {
                    isMouseDown4 = true;
                }
                else if (this.isDrawText4 && xPos > this.Xval7 && xPos < (this.Xval7 + this.Wval7) && yPos > this.Yval7 && yPos < (this.Yval7 + this.Hval7))
                {
                    // Fields 7 and 8 come before 9 and 10, and all four come before 5 and 6.
                    isMouseDown7 = true;
                }
                else if (this.isDrawText4 && xPos > this.Xval8 && xPos < (this.Xval8 + this.Wval8) && yPos > this.Yval8 && yPos < (this.Yval8 + this.Hval8))
                {
                    isMouseDown8 = true;
                }
                else if (this.isDrawText5 && xPos > this.Xval9 && xPos < (this.Xval9 + this.Wval9) && yPos > this.Yval9 && yPos < (this.Yval9 + this.Hval9))
                {
                    isMouseDown9 = true;
                }
                else if (this.isDrawText5 && xPos > this.Xval10 && xPos < (this.Xval10 + this.Wval10) && yPos > this.Yval10 && yPos < (this.Yval10 + this.Hval10))
                {
                    isMouseDown10 = true;
                }
                else if (this.isDrawText3 && xPos > this.Xval5 && xPos < (this.Xval5 + this.Wval5) && yPos > this.Yval5 && yPos < (this.Yval5 + this.Hval5))
                {
                    isMouseDown5 = true;
                }
                else if (this.isDrawText3 && xPos > this.Xval6 && xPos < (this.Xval6 + this.Wval6) && yPos > this.Yval6 && yPos < (this.Yval6 + this.Hval6))
                {
                    isMouseDown6 = true;
                }
                else if (this.isDrawText6 && xPos > this.Xval11 && xPos < (this.Xval11 + this.Wval11) && yPos > this.Yval11 && yPos < (this.Yval11 + this.Hval11))
                {
                    isMouseDown11 = true;
                }
                else if (this.isDrawText6 && xPos > this.Xval12 && xPos < (this.Xval12 + this.Wval12) && yPos > this.Yval12 && yPos < (this.Yval12 + this.Hval12))
                {
                    isMouseDown12 = true;
                }
                else if (this.isDrawTextRq && xPos > this.XvalNYR && xPos < (this.XvalNYR + this.WvalNYR) && yPos > this.YvalNYR && yPos < (this.YvalNYR + this.HvalNYR))
                {
                    isMouseDownNYR = true;
                }
                else if (this.isDrawTextSj && xPos > this.XvalSFM && xPos < (this.XvalSFM + this.WvalSFM) && yPos > this.YvalSFM && yPos < (this.YvalSFM + this.HvalSFM))
                {
                    isMouseDownSFM = true;
                }
                else if (this.isDrawTextXq && xPos > this.XvalXQ && xPos < (this.XvalXQ + this.WvalXQ) && yPos > this.YvalXQ && yPos < (this.YvalXQ + this.HvalXQ))
                {
                    isMouseDownXQ = true;
                }
                else if (this.isDrawMengBan && this.bitmapMB != null && xPos > this.XvalMB - this.WvalMB / 2 && xPos < (this.XvalMB + this.WvalMB / 2) && yPos > this.YvalMB - this.HvalMB / 2 && yPos < (this.YvalMB + this.HvalMB / 2))
                {
                    // The mask's box is centred on XvalMB and YvalMB, matching SetTextPos case 16,
                    // and the mask is tested only when bitmapMB is set.
                    isMouseDownMB = true;
                }
            }
        }

        /// <summary>
        /// Drags only while the pointer is within 0..Width and 0..Height, edges included. Moves
        /// outside are ignored and xPos and yPos keep the last inside point, so re-entering moves
        /// the field by the whole distance from there. The first flag found set picks the
        /// SetTextPos index. Nothing is redrawn here.
        /// </summary>
        private void UCScreenImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.X >= 0 && e.X <= this.Width && e.Y >= 0 && e.Y <= this.Height)
            {
                if (this.isMouseDown)
                {
                    SetTextPos(0, e.X, e.Y, 1);
                }
                else if (this.isMouseDown1)
                {
                    SetTextPos(1, e.X, e.Y, 1);
                }
                else if (this.isMouseDown2)
                {
                    SetTextPos(2, e.X, e.Y, 1);
                }
                else if (this.isMouseDown3)
                {
                    SetTextPos(3, e.X, e.Y, 1);
                }
                else if (this.isMouseDown4)
                {
                    SetTextPos(4, e.X, e.Y, 1);
                }
                else if (this.isMouseDown5)
                {
                    SetTextPos(5, e.X, e.Y, 1);
                }
                else if (this.isMouseDown6)
                {
                    SetTextPos(6, e.X, e.Y, 1);
                }
                else if (this.isMouseDown7)
                {
                    SetTextPos(7, e.X, e.Y, 1);
                }
                else if (this.isMouseDown8)
                {
                    SetTextPos(8, e.X, e.Y, 1);
                }
                else if (this.isMouseDown9)
                {
                    SetTextPos(9, e.X, e.Y, 1);
                }
                else if (this.isMouseDown10)
                {
                    SetTextPos(10, e.X, e.Y, 1);
                }
                else if (this.isMouseDown11)
                {
                    SetTextPos(11, e.X, e.Y, 1);
                }
                else if (this.isMouseDown12)
                {
                    SetTextPos(12, e.X, e.Y, 1);
                }
                else if (this.isMouseDownNYR)
                {
                    SetTextPos(13, e.X, e.Y, 1);
                }
                else if (this.isMouseDownSFM)
                {
                    SetTextPos(14, e.X, e.Y, 1);
                }
                else if (this.isMouseDownXQ)
                {
                    SetTextPos(15, e.X, e.Y, 1);
                }
                else if (this.isMouseDownMB)
                {
                    SetTextPos(16, e.X, e.Y, 1);
                }
            }
        }

        /// <summary>
        /// Snaps the dragged field's corner down to the dot grid using integer division. Example:
        /// 47 becomes 40 at pitch 20 and 45 at pitch 15. The offsets are at least 0 after
        /// SetTextPos, so this always rounds toward the top-left dot. The LCD picture (no LED flag
        /// set) has pixels, not dots, and does not snap. Every flag is then cleared, so the next
        /// MouseMove without a press moves nothing.
        /// </summary>
        private void UCScreenImage_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the main title and the numbered fields drawn on the LED layouts are snapped.
            // Fields 5, 6, 11 and 12 and the NYR, SFM, XQ and mask positions keep their pixel
            // offsets.
            if (this.is84x05)
            {
                if (this.isMouseDown)
                {
                    // At pitch 15 a Yval of 14 becomes 0, which keeps 84x05 text on its single
                    // row.
                    this.Xval = (this.Xval / OneToScreen8405) * OneToScreen8405;
                    this.Yval = (this.Yval / OneToScreen8405) * OneToScreen8405;
                }
                if (this.isMouseDown1)
                {
                    this.Xval1 = (this.Xval1 / OneToScreen8405) * OneToScreen8405;
                    this.Yval1 = (this.Yval1 / OneToScreen8405) * OneToScreen8405;
                }
                if (this.isMouseDown2)
                {
                    this.Xval2 = (this.Xval2 / OneToScreen8405) * OneToScreen8405;
                    this.Yval2 = (this.Yval2 / OneToScreen8405) * OneToScreen8405;
                }
                if (this.isMouseDown3)
                {
                    this.Xval3 = (this.Xval3 / OneToScreen8405) * OneToScreen8405;
                    this.Yval3 = (this.Yval3 / OneToScreen8405) * OneToScreen8405;
                }
                if (this.isMouseDown4)
                {
                    this.Xval4 = (this.Xval4 / OneToScreen8405) * OneToScreen8405;
                    this.Yval4 = (this.Yval4 / OneToScreen8405) * OneToScreen8405;
                }
                if (this.isMouseDown7)
                {
                    this.Xval7 = (this.Xval7 / OneToScreen8405) * OneToScreen8405;
                    this.Yval7 = (this.Yval7 / OneToScreen8405) * OneToScreen8405;
                }
                if (this.isMouseDown8)
                {
                    this.Xval8 = (this.Xval8 / OneToScreen8405) * OneToScreen8405;
                    this.Yval8 = (this.Yval8 / OneToScreen8405) * OneToScreen8405;
                }
                if (this.isMouseDown9)
                {
                    this.Xval9 = (this.Xval9 / OneToScreen8405) * OneToScreen8405;
                    this.Yval9 = (this.Yval9 / OneToScreen8405) * OneToScreen8405;
                }
                if (this.isMouseDown10)
                {
                    this.Xval10 = (this.Xval10 / OneToScreen8405) * OneToScreen8405;
                    this.Yval10 = (this.Yval10 / OneToScreen8405) * OneToScreen8405;
                }
            }
            else if (this.is16x16 || this.is32x16)
            {
                // 32x16 shares pitch 20 with 16x16; an Xval1 of 119 becomes 100.
                if (this.isMouseDown)
                {
                    this.Xval = (this.Xval / OneToScreen) * OneToScreen;
                    this.Yval = (this.Yval / OneToScreen) * OneToScreen;
                }
                if (this.isMouseDown1)
                {
                    this.Xval1 = (this.Xval1 / OneToScreen) * OneToScreen;
                    this.Yval1 = (this.Yval1 / OneToScreen) * OneToScreen;
                }
                if (this.isMouseDown2)
                {
                    this.Xval2 = (this.Xval2 / OneToScreen) * OneToScreen;
                    this.Yval2 = (this.Yval2 / OneToScreen) * OneToScreen;
                }
                if (this.isMouseDown3)
                {
                    this.Xval3 = (this.Xval3 / OneToScreen) * OneToScreen;
                    this.Yval3 = (this.Yval3 / OneToScreen) * OneToScreen;
                }
                if (this.isMouseDown4)
                {
                    this.Xval4 = (this.Xval4 / OneToScreen) * OneToScreen;
                    this.Yval4 = (this.Yval4 / OneToScreen) * OneToScreen;
                }
                if (this.isMouseDown7)
                {
                    this.Xval7 = (this.Xval7 / OneToScreen) * OneToScreen;
                    this.Yval7 = (this.Yval7 / OneToScreen) * OneToScreen;
                }
                if (this.isMouseDown8)
                {
                    this.Xval8 = (this.Xval8 / OneToScreen) * OneToScreen;
                    this.Yval8 = (this.Yval8 / OneToScreen) * OneToScreen;
                }
                if (this.isMouseDown9)
                {
                    this.Xval9 = (this.Xval9 / OneToScreen) * OneToScreen;
                    this.Yval9 = (this.Yval9 / OneToScreen) * OneToScreen;
                }
                if (this.isMouseDown10)
                {
                    this.Xval10 = (this.Xval10 / OneToScreen) * OneToScreen;
                    this.Yval10 = (this.Yval10 / OneToScreen) * OneToScreen;
                }
            }

            // All flags are cleared even when no field was picked or the button was not the left
            // one.
            this.isMouseDown = false;
            this.isMouseDown1 = false;
            this.isMouseDown2 = false;
            this.isMouseDown3 = false;
            this.isMouseDown4 = false;
            this.isMouseDown5 = false;
            this.isMouseDown6 = false;
            this.isMouseDown7 = false;
            this.isMouseDown8 = false;
            this.isMouseDown9 = false;
            this.isMouseDown10 = false;
            this.isMouseDown11 = false;
            this.isMouseDown12 = false;
            this.isMouseDownNYR = false;
            this.isMouseDownSFM = false;
            this.isMouseDownXQ = false;
            this.isMouseDownMB = false;
        }
        #endregion

        #region 组件生成代码

        /// <summary> 清理所有正在使用的资源</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container and the Graphics made at construction. The brushes
            // and bitmaps held in fields are not released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && gF != null) gF.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 组件设计器生成的代码</summary>
        private void InitializeComponent()
        {

            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCScreenImage";
            this.Size = new System.Drawing.Size(320, 320);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UCScreenImage_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCScreenImage_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UCScreenImage_MouseUp);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

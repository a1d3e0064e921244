/*
 * Reloads the theme selected by myTheme into the form, its settings panels and the preview
 * control. It first releases the images held from the last load, and when bl is true it deletes
 * and recreates GifDirectory before copying a theme folder into it. It then reads config1.dc as
 * one fixed sequence of binary fields, copying each value into form fields and matching controls.
 * Next it loads 01.png as the overlay, then 00.png as a static background, or, when 00.png is
 * absent, the animation frames in Theme.zt. isToTimer is false for the whole load and becomes true
 * again only once the method reaches its end.
 */
namespace GalvoTec.GALDEVEL
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using GalvoTec.DCUserControl;

	/// <summary>
	/// UI主窗体
	/// </summary>
	public partial class FormGALDEVEL : Form
	{
		/// <summary>
		/// 加载选中的主题
		/// </summary>
		/// <param name="bl">
		/// <para>false:需要加载本地主题目录</para>
		/// <para>true：需要加载刚开机自动保存的主题配置文件</para>
		/// </param>
		private void LoadTheme(bool bl = true)
		{

			// Cleared first and set back to true only as the last statement, so anything that
			// checks it sees false while the images are being released and replaced. If an
			// exception escapes outside the two try blocks, it stays false.
			isToTimer = false;

			// 背景设置为空
			this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = null;

			// 清空原本加载的主题
			for (int i = 0; i < this.imageArray.Count; i++)
			{
				// Each cached frame is disposed before the list is cleared. This releases the GDI+
				// handles of the frames from the previous theme, which are not reused. The cast
				// assumes every element of imageArray is a Bitmap.
				Bitmap bitmap1 = (Bitmap)this.imageArray[i];
				bitmap1.Dispose();
			}
			// The list must be emptied here because the Theme.zt branch below only appends frames.
			// Without this, new frames would follow the old ones.
			this.imageArray.Clear();
			if (this.imagePicture != null)
				this.imagePicture.Dispose();
			// Nulling after Dispose stops later code from handing a disposed bitmap to the
			// preview. It also means imagePicture stays null when the new theme has no 00.png.
			this.imagePicture = null;

			// 清空蒙版
			if (this.ucScreenImageBK1.ucScreenImage1.bitmapMB != null)
				this.ucScreenImageBK1.ucScreenImage1.bitmapMB.Dispose();
			// The overlay reference is nulled after disposal, so the 01.png step below starts from
			// an empty overlay.
			this.ucScreenImageBK1.ucScreenImage1.bitmapMB = null;

			// 加载从软件开始就保存编辑的主题
			if (bl)
			{
				// 清空HiMOS文件夹
				if (Directory.Exists(this.GifDirectory))
				{
					Directory.Delete(this.GifDirectory, true);
				}

				// 重建HiMOS文件夹
				Directory.CreateDirectory(this.GifDirectory);
				this.CopyDireToDire(GifDirectory + this.ThemeML + (String)this.themeArray[this.myTheme], this.GifDirectory);

			}

			// 创建文件
			FileStream fo1;
			BinaryReader Br1;
			// With OpenOrCreate, a missing config1.dc is created empty rather than throwing.
			// ReadByte on an empty file then throws EndOfStreamException, the catch below absorbs
			// it, and every setting keeps its previous value.
			fo1 = new FileStream(
				GifDirectory + this.ThemeML + (String)this.themeArray[myTheme] + "/config1.dc",
				FileMode.OpenOrCreate);
			Br1 = new BinaryReader(fo1);

			try
			{
				// The whole settings block is read only when the first byte equals
				// USB_PACKED_Head. For any other leading byte nothing is read and all fields stay
				// as they were. Every field after it is read in a fixed order that must match the
				// order it was written, because nothing in the file marks where one field ends and
				// the next begins.
				if (Br1.ReadByte() == USB_PACKED_Head)
				{

					myTextMode = Br1.ReadInt32();
					// Only negative values are corrected: -3 becomes 0, while 7 is kept as is. No
					// upper bound is applied before the value reaches ButtonDL_Set.
					if (myTextMode < 0)
					{
						myTextMode = 0;
					}

					myTextIndex = Br1.ReadInt32();

					// The boolean switch fields are read in this order: myText, myWzxs, then
					// myText1 to myText6, eight in all.
					myText = Br1.ReadBoolean();
					myWzxs = Br1.ReadBoolean();
					myText1 = Br1.ReadBoolean();
					myText2 = Br1.ReadBoolean();
					myText3 = Br1.ReadBoolean();
					myText4 = Br1.ReadBoolean();
					myText5 = Br1.ReadBoolean();
					myText6 = Br1.ReadBoolean();

					myLunboTimer = Br1.ReadInt32();

					//自定义文本
					ucThemeSetting1.ucDingYiWenBen1.textBox.Text = Br1.ReadString();
					// The custom-text switch and string are pushed to the preview right after
					// being read, before the font record that follows.
					ucScreenImageBK1.ucScreenImage1.SetDrawTextSelf(myText);
					ucScreenImageBK1.ucScreenImage1.SetSelfText(ucThemeSetting1.ucDingYiWenBen1.textBox.Text);

					String fontText = Br1.ReadString();
					float fontSize = Br1.ReadSingle();
					byte fontStyle = Br1.ReadByte();
					byte fontUnit = Br1.ReadByte();
					byte fontCharSet = Br1.ReadByte();


					// Every font record has the same layout: a length-prefixed name string, a
					// float size, then one byte each for FontStyle, GraphicsUnit and GdiCharSet.
					// Four bytes follow for alpha, red, green and blue. The bytes are cast
					// straight to the enums, so an out-of-range value reaches the Font constructor
					// unchanged.
					Font font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);

					byte colorA = Br1.ReadByte();
					byte colorR = Br1.ReadByte();
					byte colorG = Br1.ReadByte();
					byte colorB = Br1.ReadByte();
					Color color = Color.FromArgb(colorA, colorR, colorG, colorB);

					ucThemeSetting1.ucDingYiWenBen1.labelFont.Text = font.Name;
					// Math.Round uses banker's rounding by default. A stored size of 10.5 shows as
					// 10, 11.5 shows as 12, and 12.4 shows as 12.
					ucThemeSetting1.ucDingYiWenBen1.labelSize.Text = Math.Round(font.Size).ToString();
					ucScreenImageBK1.ucScreenImage1.fontName = font;
					// The same Font instance is shared by the preview's fontName and myFont0.
					// Neither one gets its own copy.
					myFont0 = font;

					ucThemeSetting1.ucDingYiWenBen1.labelColor.BackColor = color;
					ucScreenImageBK1.ucScreenImage1.fontNameBrush.Color = color;
					myColor0 = color;

					// This record and the eleven after it are only stored in the paired fields
					// myFont10/myColor10 through myFont61/myColor61. They are not shown in any
					// control at the point of reading.
					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont10 = font;
					myColor10 = color;

					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont11 = font;
					myColor11 = color;

					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont20 = font;
					myColor20 = color;

					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont21 = font;
					myColor21 = color;

					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont30 = font;
					myColor30 = color;

					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont31 = font;
					myColor31 = color;

					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont40 = font;
					myColor40 = color;

					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont41 = font;
					myColor41 = color;

					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont50 = font;
					myColor50 = color;

					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont51 = font;
					myColor51 = color;

					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont60 = font;
					myColor60 = color;

					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFont61 = font;
					myColor61 = color;

					// These two calls come only after all twelve paired records are stored, so
					// whatever they read from those fields is already the new theme's values.
					UC_XiTongXinXi_Setting();
					UC_XiTongXinXi_ScreenImage_Setting(true);

					myBjxs = Br1.ReadBoolean();
					myTpxs = Br1.ReadBoolean();
					// directionB is read here but applied to the preview only after the settings
					// panel switches are updated. It is also used at the end of the method to
					// select the direction buttons.
					this.directionB = Br1.ReadInt32();

					myUIMode = Br1.ReadInt32();
					// The sub-mode always restarts at 0, and gif mode is switched off. isGifMode
					// becomes true again only if the Theme.zt branch below runs.
					myUISubMode = 0;
					isGifMode = false;

					// Thirteen coordinate pairs follow (Xval/Yval, then 1 through 12), 26 Int32
					// values in all. They are written straight onto the preview control with no
					// range check.
					ucScreenImageBK1.ucScreenImage1.Xval = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Xval1 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval1 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Xval2 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval2 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Xval3 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval3 = Br1.ReadInt32();

					ucScreenImageBK1.ucScreenImage1.Xval4 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval4 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Xval5 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval5 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Xval6 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval6 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Xval7 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval7 = Br1.ReadInt32();

					ucScreenImageBK1.ucScreenImage1.Xval8 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval8 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Xval9 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval9 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Xval10 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval10 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Xval11 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval11 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Xval12 = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.Yval12 = Br1.ReadInt32();

					ucThemeSetting1.ucDingYiWenBen1.buttonOnOff_Set(myText);

					// A second custom-text string sits at this point in the file. It overwrites
					// the text box value set from the first string, although the preview was
					// already given the first string through SetSelfText.
					ucThemeSetting1.ucDingYiWenBen1.textBox.Text = Br1.ReadString();

					ucThemeSetting1.ucXiTongXinXi1.buttonOnOff_Set(myWzxs);

					ucThemeSetting1.ucXiTongXinXi1.ButtonM_Set(myTextIndex);

					// The six flags read near the start of the file are pushed to the panel only
					// now, after all the font and coordinate records have been consumed.
					ucThemeSetting1.ucXiTongXinXi1.Button_Set(myText1, myText2, myText3, myText4, myText5, myText6);

					ucThemeSetting1.ucXiTongXinXi1.ButtonDL_Set(myTextMode);

					ucThemeSetting1.ucXiTongXinXi1.textBoxTimer.Text = myLunboTimer.ToString();

					ucThemeSetting1.ucBeiJingXianShi1.buttonOnOff_Set(myBjxs);
					ucThemeSetting1.ucTouPingXianShi1.buttonOnOff_Set(myTpxs);
					BackgroundSwitches_Set();

					this.ucScreenImageBK1.ucScreenImage1.SetMyUCScreenImage(this.directionB);

					myDanWei = Br1.ReadBoolean();
					this.buttonDWXS_Set(myDanWei);
					ucThemeSetting1.ucDanweiFangxiang1.ButtonDWXS_Set(myDanWei);

					myMode = Br1.ReadInt32();

					myYcbk = Br1.ReadBoolean();
					// The four integers are read in X, Y, W, H order. They are echoed into the
					// text boxes as plain ToString output, with no validation.
					JpX = Br1.ReadInt32();
					JpY = Br1.ReadInt32();
					JpW = Br1.ReadInt32();
					JpH = Br1.ReadInt32();
					ucThemeSetting1.ucTouPingXianShi1.buttonXSBK_Set(myYcbk);
					ucThemeSetting1.ucTouPingXianShi1.textBoxX.Text = JpX.ToString();
					ucThemeSetting1.ucTouPingXianShi1.textBoxY.Text = JpY.ToString();
					ucThemeSetting1.ucTouPingXianShi1.textBoxW.Text = JpW.ToString();
					ucThemeSetting1.ucTouPingXianShi1.textBoxH.Text = JpH.ToString();
					// Shows the selected theme's folder name, taken from themeArray at index
					// myTheme, the same index used to build every path in this method.
					this.textBoxCMM.Text = (String)this.themeArray[myTheme];

					myMbxs = Br1.ReadBoolean();
					ucThemeSetting1.ucMengBanXianShi1.ButtonOnOff_Set(myMbxs);
					ucScreenImageBK1.ucScreenImage1.SetDrawMengBan(myMbxs);
					// The overlay position is read here. Its width and height are not in
					// config1.dc; they are taken from 01.png further down.
					ucScreenImageBK1.ucScreenImage1.XvalMB = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.YvalMB = Br1.ReadInt32();

					mySjxs = Br1.ReadBoolean();
					myTextNYR = Br1.ReadBoolean();
					myTextSFM = Br1.ReadBoolean();
					myNYRMode = Br1.ReadInt32();
					mySFMMode = Br1.ReadInt32();
					// Called once the date and time flags and modes are read, but before their
					// positions and fonts. It runs again after the weekday flag below, so both
					// calls see the state as it stands at that point.
					UC_ShiJianXianShi_ScreenImage_Setting();
					ucThemeSetting1.ucShiJianXianShi1.ButtonOnOff_Set(mySjxs);
					ucThemeSetting1.ucShiJianXianShi1.ButtonNYR_Set(myTextNYR);
					ucThemeSetting1.ucShiJianXianShi1.ButtonXS_Set(myTextSFM);
					// ButtonNYR_Set and ButtonXS_Set are called with a bool and then with an int,
					// which selects different overloads. The mode value is applied after the
					// on/off value.
					ucThemeSetting1.ucShiJianXianShi1.ButtonNYR_Set(myNYRMode);
					ucThemeSetting1.ucShiJianXianShi1.ButtonXS_Set(mySFMMode);
					ucScreenImageBK1.ucScreenImage1.XvalNYR = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.YvalNYR = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.XvalSFM = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.YvalSFM = Br1.ReadInt32();
					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFontNyr = font;
					myColorNyr = color;
					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFontSfm = font;
					myColorSfm = color;
					ucThemeSetting1.ucShiJianXianShi1.labelNFont.Text = myFontNyr.Name;
					// The size is cast to double before rounding, so the midpoint rule is the same
					// as for the custom-text label: 9.5 shows as 10 and 8.5 shows as 8.
					ucThemeSetting1.ucShiJianXianShi1.labelNSize.Text = Math.Round((double)myFontNyr.Size).ToString();
					ucScreenImageBK1.ucScreenImage1.fontNumberNYR = myFontNyr;
					ucThemeSetting1.ucShiJianXianShi1.labelNColor.BackColor = myColorNyr;
					ucScreenImageBK1.ucScreenImage1.fontNumberBrushNYR.Color = myColorNyr;
					ucThemeSetting1.ucShiJianXianShi1.labelXFont.Text = myFontSfm.Name;
					ucThemeSetting1.ucShiJianXianShi1.labelXSize.Text = Math.Round((double)myFontSfm.Size).ToString();
					ucScreenImageBK1.ucScreenImage1.fontNumberSFM = myFontSfm;
					ucThemeSetting1.ucShiJianXianShi1.labelXColor.BackColor = myColorSfm;
					ucScreenImageBK1.ucScreenImage1.fontNumberBrushSFM.Color = myColorSfm;
					myTextXQ = Br1.ReadBoolean();
					UC_ShiJianXianShi_ScreenImage_Setting();
					ucThemeSetting1.ucShiJianXianShi1.ButtonXQ_Set(myTextXQ);
					ucScreenImageBK1.ucScreenImage1.XvalXQ = Br1.ReadInt32();
					ucScreenImageBK1.ucScreenImage1.YvalXQ = Br1.ReadInt32();
					// Only the X value is checked, but both coordinates are reset together. An X
					// of 1500 or -1001 moves the weekday text to 0,0 even when Y is reasonable,
					// while an X of exactly 1000 is kept.
					if (Math.Abs(ucScreenImageBK1.ucScreenImage1.XvalXQ) > 1000)
					{
						ucScreenImageBK1.ucScreenImage1.XvalXQ = 0;
						ucScreenImageBK1.ucScreenImage1.YvalXQ = 0;
					}
					fontText = Br1.ReadString();
					fontSize = Br1.ReadSingle();
					fontStyle = Br1.ReadByte();
					fontUnit = Br1.ReadByte();
					fontCharSet = Br1.ReadByte();
					font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
					colorA = Br1.ReadByte();
					colorR = Br1.ReadByte();
					colorG = Br1.ReadByte();
					colorB = Br1.ReadByte();
					color = Color.FromArgb(colorA, colorR, colorG, colorB);
					myFontXq = font;
					myColorXq = color;
					ucThemeSetting1.ucShiJianXianShi1.labelXQFont.Text = myFontXq.Name;
					ucThemeSetting1.ucShiJianXianShi1.labelXQSize.Text = Math.Round((double)myFontXq.Size).ToString();
					ucScreenImageBK1.ucScreenImage1.fontNumberXQ = myFontXq;
					ucThemeSetting1.ucShiJianXianShi1.labelXQColor.BackColor = myColorXq;
					ucScreenImageBK1.ucScreenImage1.fontNumberBrushXQ.Color = myColorXq;

					// A second set of six flags, each with the same index as one of myText1 to
					// myText6. They are passed to the panel one at a time by index 1 to 6 after
					// the preview is refreshed with false.
					myText11 = Br1.ReadBoolean();
					myText21 = Br1.ReadBoolean();
					myText31 = Br1.ReadBoolean();
					myText41 = Br1.ReadBoolean();
					myText51 = Br1.ReadBoolean();
					myText61 = Br1.ReadBoolean();
					UC_XiTongXinXi_ScreenImage_Setting(false);
					ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(1, myText11);
					ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(2, myText21);
					ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(3, myText31);
					ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(4, myText41);
					ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(5, myText51);
					ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(6, myText61);


					// The last fields in the file are six integers, six strings and six text box
					// values, each set in index order 1 to 6. A file that ends early stops at
					// whichever of these it reaches, and the earlier fields keep their new values.
					ucThemeSetting1.ucXiTongXinXi1.mInt1 = Br1.ReadInt32();
					ucThemeSetting1.ucXiTongXinXi1.mInt2 = Br1.ReadInt32();
					ucThemeSetting1.ucXiTongXinXi1.mInt3 = Br1.ReadInt32();
					ucThemeSetting1.ucXiTongXinXi1.mInt4 = Br1.ReadInt32();
					ucThemeSetting1.ucXiTongXinXi1.mInt5 = Br1.ReadInt32();
					ucThemeSetting1.ucXiTongXinXi1.mInt6 = Br1.ReadInt32();

					ucThemeSetting1.ucXiTongXinXi1.mString1 = Br1.ReadString();
					ucThemeSetting1.ucXiTongXinXi1.mString2 = Br1.ReadString();
					ucThemeSetting1.ucXiTongXinXi1.mString3 = Br1.ReadString();
					ucThemeSetting1.ucXiTongXinXi1.mString4 = Br1.ReadString();
					ucThemeSetting1.ucXiTongXinXi1.mString5 = Br1.ReadString();
					ucThemeSetting1.ucXiTongXinXi1.mString6 = Br1.ReadString();

					ucThemeSetting1.ucXiTongXinXi1.textBox1.Text = Br1.ReadString();
					ucThemeSetting1.ucXiTongXinXi1.textBox2.Text = Br1.ReadString();
					ucThemeSetting1.ucXiTongXinXi1.textBox3.Text = Br1.ReadString();
					ucThemeSetting1.ucXiTongXinXi1.textBox4.Text = Br1.ReadString();
					ucThemeSetting1.ucXiTongXinXi1.textBox5.Text = Br1.ReadString();
					ucThemeSetting1.ucXiTongXinXi1.textBox6.Text = Br1.ReadString();

				}
			}
			catch
			{ }

			// Reached whether parsing finished or the catch absorbed an exception, so the file
			// handle is released in both cases.
			Br1.Close();
			Br1.Dispose();
			fo1.Close();
			fo1.Dispose();

			// 尝试加载静态图
			if (File.Exists(GifDirectory + this.ThemeML + (String)this.themeArray[this.myTheme] + "/01.png"))
			{
				// GDI+ keeps an image file locked while a Bitmap built from its path is alive. The
				// image is therefore turned into bytes and that bitmap disposed, and only the copy
				// rebuilt from bytes is kept.
				Bitmap bitmap2 = new Bitmap(
					GifDirectory + this.ThemeML + (String)this.themeArray[this.myTheme] + "/01.png");

				byte[] bytes = BitmapToByte(bitmap2);
				bitmap2.Dispose();

				bitmap2 = ByteToBitmap(bytes);
				// The new overlay is installed before the old one is disposed, so the preview
				// never holds a disposed bitmap. The overlay size comes from the image itself.
				Bitmap bitmap3 = ucScreenImageBK1.ucScreenImage1.bitmapMB;
				ucScreenImageBK1.ucScreenImage1.bitmapMB = bitmap2;
				if (bitmap3 != null) { bitmap3.Dispose(); }
				ucScreenImageBK1.ucScreenImage1.WvalMB = bitmap2.Width;
				ucScreenImageBK1.ucScreenImage1.HvalMB = bitmap2.Height;
			}
			// A 00.png in the theme folder takes precedence. When it exists, Theme.zt is never
			// opened and the frame list stays empty.
			if (File.Exists(GifDirectory + this.ThemeML + (String)this.themeArray[this.myTheme] + "/00.png"))
			{
				Bitmap bitmap4 = new Bitmap(
					GifDirectory + this.ThemeML + (String)this.themeArray[this.myTheme] + "/00.png");

				byte[] bytes = BitmapToByte(bitmap4);
				bitmap4.Dispose();

				bitmap4 = ByteToBitmap(bytes);
				this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = bitmap4;
				// The same bitmap is referenced as both the preview background and imagePicture.
				// It is disposed through imagePicture on the next call to this method.
				this.imagePicture = bitmap4;
				// Set to 100 in the static-image case, while the animation branch sets 0.
				this.ImageCount = 100;


			}
			else
			{

				// 本程序只能加载主题目录中的动态图。
				fo1 = new FileStream(
					GifDirectory + this.ThemeML + (String)this.themeArray[this.myTheme] + "/Theme.zt",
					FileMode.OpenOrCreate);
				// Theme.zt is read as the USB_PACKED_Head byte, an Int32 frame count, that many
				// Int32 delays, then for each frame an Int32 byte length followed by that many
				// image bytes.
				Br1 = new BinaryReader(fo1);

				try
				{
					if (Br1.ReadByte() == USB_PACKED_Head)
					{
						// A negative count makes the array allocation throw OverflowException,
						// which the catch absorbs, leaving gifDelays as it was. With a count of 3,
						// three delays are read first and then three length-prefixed images.
						int frameCount = Br1.ReadInt32();
						this.gifDelays = new int[frameCount];
						for (int i = 0; i < frameCount; i++)
						{
							this.gifDelays[i] = Br1.ReadInt32();
						}
						for (int i = 0; i < frameCount; i++)
						{
							int length = Br1.ReadInt32();
							// Frames are added one by one. If the file ends partway, imageArray
							// keeps the frames decoded so far, while gifDelays already has an
							// entry for every frame.
							this.imageArray.Add(ByteToBitmap(Br1.ReadBytes(length)));
						}
					}

				}
				catch
				{ }

				Br1.Close();
				Br1.Dispose();
				fo1.Close();
				fo1.Dispose();

				// Set even when Theme.zt was missing, empty or had a different first byte. In
				// those cases gif mode is on with an empty imageArray.
				this.isGifMode = true;
				this.gifCount = 0;
				this.ImageCount = 0;
			}

			// Converts the stored angle to a 1-based button index using integer division: 0 gives
			// 1, 90 gives 2, 180 gives 3 and 270 gives 4. A value such as 45 also gives 1.
			this.ucComboBoxA1.SetUCComboBoxMode(this.directionB / 90 + 1);
			ucThemeSetting1.ucDanweiFangxiang1.ButtonFX_Set(this.directionB / 90 + 1);

			// Runs after all the mode fields and the direction selection have been set from the
			// new theme. isToTimer is switched back on only after this call.
			buttonMS_Mode();


			isToTimer = true;
		}
	}

}

/*
 * Imports a .kzt theme file into the form's fields, settings panels and preview control, opens the
 * help PDF, and switches panel artwork between two resource sets. The import reads a fixed binary
 * layout from start to end. It checks four header bytes, disposes the current images, then reads
 * flags, font and colour records, positions, an optional bitmapMB image and finally either one
 * still image or a set of animation frames. Each value is applied as soon as it is read. isToTimer
 * is false from the start of that teardown until everything has been applied, and the catch relies
 * on this. LanguageSetCN and LanguageSetEN each assign one image per panel, and pick the
 * ucTouPingXianShi1 image from directionB and the is320x320 and is480x480 flags.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Diagnostics;

namespace GalvoTec.GALDEVEL
{
	/// <summary>
	/// Description of FormGALDEVEL.
	/// </summary>
	public partial class FormGALDEVEL : Form
	{

        /// <summary>
        /// The order of the reads is the file layout, so adding, removing or reordering any read
        /// shifts every field after it. Apart from the header bytes nothing is checked up front: a
        /// short or malformed file shows up as an exception from the reader, from the Font
        /// constructor or from image decoding, and the catch handles it.
        /// </summary>
        private void buttonDaoRu_Click(object sender, EventArgs e)
        {
            // No dialog opens while ucThemeLocal1.isLunbo is set; only the LunBoTiShi message is
            // shown.
            if (ucThemeLocal1.isLunbo)
            {
                MessageBox.Show(LunBoTiShi);
                return;
            }

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Theme files (*.kzt)|*.kzt";
            ofd.Title = "Open";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // OpenFileDialog checks by default that the chosen file exists, so OpenOrCreate
                // opens the selected file here.
                FileStream fileStream = new FileStream(ofd.FileName, FileMode.OpenOrCreate);
                // BinaryReader reads ints and singles little-endian, and reads strings as a
                // 7-bit-encoded length followed by UTF-8 bytes, so any file this import accepts
                // must be written the same way.
                BinaryReader reader = new BinaryReader(fileStream);

                try
                {

                    // The file must begin with four bytes, each equal to USB_PACKED_Head. On the
                    // first mismatch the reader and stream are closed and the handler returns with
                    // no message, leaving the current theme untouched.
                    if (reader.ReadByte() != USB_PACKED_Head)
                    {
                        reader.Close(); reader.Dispose();
                        fileStream.Close(); fileStream.Dispose();
                        return;
                    }
                    if (reader.ReadByte() != USB_PACKED_Head)
                    {
                        reader.Close(); reader.Dispose();
                        fileStream.Close(); fileStream.Dispose();
                        return;
                    }
                    if (reader.ReadByte() != USB_PACKED_Head)
                    {
                        reader.Close(); reader.Dispose();
                        fileStream.Close(); fileStream.Dispose();
                        return;
                    }
                    if (reader.ReadByte() != USB_PACKED_Head)
                    {
                        reader.Close(); reader.Dispose();
                        fileStream.Close(); fileStream.Dispose();
                        return;
                    }

                    // The current theme starts being torn down from here. The flag is set back to
                    // true only after every field and image has been applied.
                    isToTimer = false;

                    //读取配置到变量     
                    this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = null;
                    // Each old frame is disposed before the list is cleared. Clearing alone would
                    // leave their GDI+ handles to the finalizer.
                    for (int i = 0; i < imageArray.Count; i++)
                    {
                        Bitmap oldFrame = (Bitmap)imageArray[i];
                        oldFrame.Dispose();
                    }
                    imageArray.Clear();
                    if (imagePicture != null) imagePicture.Dispose();
                    imagePicture = null;
                    // bitmapMB is disposed and nulled. If the file's bitmapMB length below is zero
                    // or negative, it stays null.
                    if (ucScreenImageBK1.ucScreenImage1.bitmapMB != null) ucScreenImageBK1.ucScreenImage1.bitmapMB.Dispose();
                    ucScreenImageBK1.ucScreenImage1.bitmapMB = null;

                    // First block, in this order: two ints, eight booleans, then the int shown in
                    // textBoxTimer.
                    myTextMode = reader.ReadInt32();
                    myTextIndex = reader.ReadInt32();
                    myText = reader.ReadBoolean();
                    myWzxs = reader.ReadBoolean();
                    myText1 = reader.ReadBoolean();
                    myText2 = reader.ReadBoolean();
                    myText3 = reader.ReadBoolean();
                    myText4 = reader.ReadBoolean();
                    myText5 = reader.ReadBoolean();
                    myText6 = reader.ReadBoolean();
                    myLunboTimer = reader.ReadInt32();
                    
                    // This string goes to the textbox and then to the preview through SetSelfText,
                    // with myText deciding through SetDrawTextSelf whether it is drawn.
                    ucThemeSetting1.ucDingYiWenBen1.textBox.Text = reader.ReadString();

                    this.ucScreenImageBK1.ucScreenImage1.SetDrawTextSelf(myText);
                    this.ucScreenImageBK1.ucScreenImage1.SetSelfText(this.ucThemeSetting1.ucDingYiWenBen1.textBox.Text);

                    // Each font record is: name string, size as a single, then style, GraphicsUnit
                    // and charset as bytes, followed by four colour bytes A, R, G, B. The style
                    // and unit bytes are cast without a check and passed to the Font constructor
                    // as they are.
                    String fontText = reader.ReadString();
                    Single fontSize = reader.ReadSingle();
                    byte fontStyle = reader.ReadByte();
                    byte fontUnit = reader.ReadByte();
                    byte fontCharSet = reader.ReadByte();
                    Font font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    byte colorA = reader.ReadByte();
                    byte colorR = reader.ReadByte();
                    byte colorG = reader.ReadByte();
                    byte colorB = reader.ReadByte();
                    Color color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    this.ucThemeSetting1.ucDingYiWenBen1.labelFont.Text = font.Name;
                    // The size label shows the size rounded to a whole number with Math.Round's
                    // default round-half-to-even, so 10.5 shows as 10 and 11.5 as 12.
                    this.ucThemeSetting1.ucDingYiWenBen1.labelSize.Text = Math.Round(font.Size, 0).ToString();
                    this.ucScreenImageBK1.ucScreenImage1.fontName = font;
                    myFont0 = font;
                    this.ucThemeSetting1.ucDingYiWenBen1.labelColor.BackColor = color;
                    this.ucScreenImageBK1.ucScreenImage1.fontNameBrush.Color = color;
                    myColor0 = color;          

                    // Twelve more records with the same layout follow, stored in the pairs
                    // myFont10/myColor10 through myFont61/myColor61. Here they are only stored in
                    // fields.
                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    
                    myFont10 = font;
                    myColor10 = color;

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    
                    myFont11 = font;
                    myColor11 = color;

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    
                    myFont20 = font;
                    myColor20 = color;

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    
                    myFont21 = font;
                    myColor21 = color;

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                   
                    myFont30 = font;
                    myColor30 = color;

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                  
                    myFont31 = font;
                    myColor31 = color;

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    
                    myFont40 = font;
                    myColor40 = color;

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                   
                    myFont41 = font;
                    myColor41 = color;

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    
                    myFont50 = font;
                    myColor50 = color;

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    
                    myFont51 = font;
                    myColor51 = color;

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    
                    myFont60 = font;
                    myColor60 = color;

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    
                    myFont61 = font;
                    myColor61 = color;

                    // These two calls run only after all twelve font pairs have been stored, and
                    // before the next block is read.
                    UC_XiTongXinXi_Setting();
                    UC_XiTongXinXi_ScreenImage_Setting(true);

                    // directionB is divided by 90 further down to choose one of four buttons, so
                    // the layout expects 0, 90, 180 or 270 here.
                    myBjxs = reader.ReadBoolean();
                    myTpxs = reader.ReadBoolean();
                    directionB = reader.ReadInt32();

                    // myUISubMode and isGifMode are reset to their still-image state. isGifMode
                    // becomes true again only if the file carries frames.
                    myUIMode = reader.ReadInt32();
                    myUISubMode = 0;
                    this.isGifMode = false;

                    // Thirteen X/Y pairs follow, 26 ints in all: Xval/Yval, then Xval1/Yval1
                    // through Xval12/Yval12.
                    this.ucScreenImageBK1.ucScreenImage1.Xval = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval = reader.ReadInt32();

                    this.ucScreenImageBK1.ucScreenImage1.Xval1 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval1 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Xval2 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval2 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Xval3 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval3 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Xval4 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval4 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Xval5 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval5 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Xval6 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval6 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Xval7 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval7 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Xval8 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval8 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Xval9 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval9 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Xval10 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval10 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Xval11 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval11 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Xval12 = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.Yval12 = reader.ReadInt32();

                    // The settings panels are updated from the flags read earlier, now that all
                    // the positions are in place.
                    this.ucThemeSetting1.ucDingYiWenBen1.buttonOnOff_Set(myText);
                    // This is a second string in the layout. It replaces the textbox text filled
                    // from the first string.
                    this.ucThemeSetting1.ucDingYiWenBen1.textBox.Text = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.buttonOnOff_Set(myWzxs);
                    this.ucThemeSetting1.ucXiTongXinXi1.ButtonM_Set(myTextIndex);
                    this.ucThemeSetting1.ucXiTongXinXi1.Button_Set(myText1, myText2, myText3, myText4, myText5, myText6);
                    this.ucThemeSetting1.ucXiTongXinXi1.ButtonDL_Set(myTextMode);
                    this.ucThemeSetting1.ucXiTongXinXi1.textBoxTimer.Text = myLunboTimer.ToString();
                    this.ucThemeSetting1.ucBeiJingXianShi1.buttonOnOff_Set(myBjxs);
                    this.ucThemeSetting1.ucTouPingXianShi1.buttonOnOff_Set(myTpxs);
                    // BackgroundSwitches_Set and SetMyUCScreenImage need myBjxs, myTpxs and
                    // directionB, which were all read above.
                    BackgroundSwitches_Set();
                    this.ucScreenImageBK1.ucScreenImage1.SetMyUCScreenImage(directionB);

                    // The same flag sets both the form's own button and the ucDanweiFangxiang1
                    // button.
                    myDanWei = reader.ReadBoolean();
                    buttonDWXS_Set(myDanWei);
                    this.ucThemeSetting1.ucDanweiFangxiang1.ButtonDWXS_Set(myDanWei);

                    myMode = reader.ReadInt32();

                    // One flag then four ints JpX, JpY, JpW, JpH. Each int is shown in its textbox
                    // as decimal text.
                    myYcbk = reader.ReadBoolean();
                    JpX = reader.ReadInt32();
                    JpY = reader.ReadInt32();
                    JpW = reader.ReadInt32();
                    JpH = reader.ReadInt32();
                    this.ucThemeSetting1.ucTouPingXianShi1.buttonXSBK_Set(myYcbk);

                    this.ucThemeSetting1.ucTouPingXianShi1.textBoxX.Text = JpX.ToString();
                    this.ucThemeSetting1.ucTouPingXianShi1.textBoxY.Text = JpY.ToString();
                    this.ucThemeSetting1.ucTouPingXianShi1.textBoxW.Text = JpW.ToString();
                    this.ucThemeSetting1.ucTouPingXianShi1.textBoxH.Text = JpH.ToString();

                    // themeArray is indexed by myTheme, so an index outside the list throws into
                    // the catch. This text is replaced by the file name once loading completes.
                    textBoxCMM.Text = (String)themeArray[myTheme];

                    // myMbxs and the XvalMB/YvalMB position come here. The bitmapMB image itself
                    // comes later, after the skipped block.
                    myMbxs = reader.ReadBoolean();
                    this.ucThemeSetting1.ucMengBanXianShi1.ButtonOnOff_Set(myMbxs);
                    this.ucScreenImageBK1.ucScreenImage1.SetDrawMengBan(myMbxs);
                    this.ucScreenImageBK1.ucScreenImage1.XvalMB = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.YvalMB = reader.ReadInt32();

                    // Three flags then two int modes. ButtonNYR_Set and ButtonXS_Set are each
                    // called twice below, once through the bool overload and once through the int
                    // overload.
                    mySjxs = reader.ReadBoolean();
                    myTextNYR = reader.ReadBoolean();
                    myTextSFM = reader.ReadBoolean();
                    myNYRMode = reader.ReadInt32();
                    mySFMMode = reader.ReadInt32();

                    // UC_ShiJianXianShi_ScreenImage_Setting runs here, and again once myTextXQ has
                    // been read.
                    UC_ShiJianXianShi_ScreenImage_Setting();
                    this.ucThemeSetting1.ucShiJianXianShi1.ButtonOnOff_Set(mySjxs);
                    this.ucThemeSetting1.ucShiJianXianShi1.ButtonNYR_Set(myTextNYR);
                    this.ucThemeSetting1.ucShiJianXianShi1.ButtonXS_Set(myTextSFM);
                    this.ucThemeSetting1.ucShiJianXianShi1.ButtonNYR_Set(myNYRMode);
                    this.ucThemeSetting1.ucShiJianXianShi1.ButtonXS_Set(mySFMMode);

                    this.ucScreenImageBK1.ucScreenImage1.XvalNYR = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.YvalNYR = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.XvalSFM = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.YvalSFM = reader.ReadInt32();

                    // Two font records in the usual layout: the NYR record first, then the SFM
                    // record.
                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    myFontNyr = font;
                    myColorNyr = color;
                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);
                    myFontSfm = font;
                    myColorSfm = color;

                    // Both pairs go to the ucShiJianXianShi1 labels and to the preview's fonts and
                    // brushes. Sizes are rounded as described above.
                    this.ucThemeSetting1.ucShiJianXianShi1.labelNFont.Text = myFontNyr.Name;
                    this.ucThemeSetting1.ucShiJianXianShi1.labelNSize.Text = Math.Round(myFontNyr.Size, 0).ToString();
                    this.ucScreenImageBK1.ucScreenImage1.fontNumberNYR = myFontNyr;
                    this.ucThemeSetting1.ucShiJianXianShi1.labelNColor.BackColor = myColorNyr;
                    this.ucScreenImageBK1.ucScreenImage1.fontNumberBrushNYR.Color = myColorNyr;
                    this.ucThemeSetting1.ucShiJianXianShi1.labelXFont.Text = myFontSfm.Name;
                    this.ucThemeSetting1.ucShiJianXianShi1.labelXSize.Text = Math.Round(myFontSfm.Size, 0).ToString();
                    this.ucScreenImageBK1.ucScreenImage1.fontNumberSFM = myFontSfm;
                    this.ucThemeSetting1.ucShiJianXianShi1.labelXColor.BackColor = myColorSfm;
                    this.ucScreenImageBK1.ucScreenImage1.fontNumberBrushSFM.Color = myColorSfm;

                    // The XQ part has the same shape: a flag, then its position, then its font
                    // record.
                    myTextXQ = reader.ReadBoolean();
                    UC_ShiJianXianShi_ScreenImage_Setting();
                    this.ucThemeSetting1.ucShiJianXianShi1.ButtonXQ_Set(myTextXQ);

                    this.ucScreenImageBK1.ucScreenImage1.XvalXQ = reader.ReadInt32();
                    this.ucScreenImageBK1.ucScreenImage1.YvalXQ = reader.ReadInt32();

                    fontText = reader.ReadString();
                    fontSize = reader.ReadSingle();
                    fontStyle = reader.ReadByte();
                    fontUnit = reader.ReadByte();
                    fontCharSet = reader.ReadByte();
                    font = new Font(fontText, fontSize, (FontStyle)fontStyle, (GraphicsUnit)fontUnit, fontCharSet);
                    colorA = reader.ReadByte();
                    colorR = reader.ReadByte();
                    colorG = reader.ReadByte();
                    colorB = reader.ReadByte();
                    color = Color.FromArgb(colorA, colorR, colorG, colorB);

                    myFontXq = font;
                    myColorXq = color;

                    this.ucThemeSetting1.ucShiJianXianShi1.labelXQFont.Text = myFontXq.Name;
                    this.ucThemeSetting1.ucShiJianXianShi1.labelXQSize.Text = Math.Round(myFontXq.Size, 0).ToString();
                    this.ucScreenImageBK1.ucScreenImage1.fontNumberXQ = myFontXq;
                    this.ucThemeSetting1.ucShiJianXianShi1.labelXQColor.BackColor = myColorXq;
                    this.ucScreenImageBK1.ucScreenImage1.fontNumberBrushXQ.Color = myColorXq;

                    // Six more flags, myText11 through myText61.
                    // UC_XiTongXinXi_ScreenImage_Setting(false) runs before they are passed to the
                    // panel as indices 1 to 6.
                    myText11 = reader.ReadBoolean();
                    myText21 = reader.ReadBoolean();
                    myText31 = reader.ReadBoolean();
                    myText41 = reader.ReadBoolean();
                    myText51 = reader.ReadBoolean();
                    myText61 = reader.ReadBoolean();
                    UC_XiTongXinXi_ScreenImage_Setting(false);
                    this.ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(1, myText11);
                    this.ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(2, myText21);
                    this.ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(3, myText31);
                    this.ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(4, myText41);
                    this.ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(5, myText51);
                    this.ucThemeSetting1.ucXiTongXinXi1.buttonWZZTOnOff_Set(6, myText61);
                    // Six ints and six strings go into the panel's mInt and mString fields. Six
                    // further strings then fill textBox1 to textBox6.
                    this.ucThemeSetting1.ucXiTongXinXi1.mInt1 = reader.ReadInt32();
                    this.ucThemeSetting1.ucXiTongXinXi1.mInt2 = reader.ReadInt32();
                    this.ucThemeSetting1.ucXiTongXinXi1.mInt3 = reader.ReadInt32();
                    this.ucThemeSetting1.ucXiTongXinXi1.mInt4 = reader.ReadInt32();
                    this.ucThemeSetting1.ucXiTongXinXi1.mInt5 = reader.ReadInt32();
                    this.ucThemeSetting1.ucXiTongXinXi1.mInt6 = reader.ReadInt32();
                    this.ucThemeSetting1.ucXiTongXinXi1.mString1 = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.mString2 = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.mString3 = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.mString4 = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.mString5 = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.mString6 = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.textBox1.Text = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.textBox2.Text = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.textBox3.Text = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.textBox4.Text = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.textBox5.Text = reader.ReadString();
                    this.ucThemeSetting1.ucXiTongXinXi1.textBox6.Text = reader.ReadString();

                    // 5 * 2048 = 10240 bytes are read one at a time and discarded. The import uses
                    // none of them, but a file shorter than this block throws
                    // EndOfStreamException.
                    for (int i = 0; i < 5 * 2048; i++)
                    {
                        reader.ReadByte();
                    }

                    // The bitmapMB image is stored as an int length followed by that many image
                    // bytes. A length of zero or less means no image, and nothing more is read for
                    // it.
                    int lenB = reader.ReadInt32();
                    if (lenB > 0)
                    {
                        // The decoded image is saved as 01.png in GifDirectory, converted back to
                        // bytes and decoded again. The first bitmap is disposed and the rebuilt
                        // one is kept; its width and height set WvalMB and HvalMB.
                        Bitmap bitmap1 = ByteToBitmap(reader.ReadBytes(lenB));
                        bitmap1.Save(GifDirectory + "/01.png", System.Drawing.Imaging.ImageFormat.Png);
                        byte[] p = BitmapToByte(bitmap1);
                        bitmap1.Dispose();
                        bitmap1 = ByteToBitmap(p);
                        this.ucScreenImageBK1.ucScreenImage1.bitmapMB = bitmap1;

                        this.ucScreenImageBK1.ucScreenImage1.WvalMB = bitmap1.Width;
                        this.ucScreenImageBK1.ucScreenImage1.HvalMB = bitmap1.Height;
                    }

                    // count1 picks the background kind. A value of 0 means one still image; any
                    // other value is the number of animation frames. A negative count makes new
                    // int[count] throw OverflowException, which ends up in the catch.
                    int count1 = reader.ReadInt32();
                    if (count1 == 0)
                    {
                        // Theme.zt is deleted, and a failed delete is ignored. The length-prefixed
                        // image is saved as 00.png, rebuilt the same way as bitmapMB, and assigned
                        // to both bitmapBGK and imagePicture.
                        try { System.IO.File.Delete(GifDirectory + "/Theme.zt"); }
                        catch { }
                        int len = reader.ReadInt32();
                        Bitmap bitmap = ByteToBitmap(reader.ReadBytes(len));
                        bitmap.Save(GifDirectory + "/00.png", System.Drawing.Imaging.ImageFormat.Png);
                        byte[] p = BitmapToByte(bitmap);
                        bitmap.Dispose();
                        bitmap = ByteToBitmap(p);
                        this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = bitmap;
                        imagePicture = bitmap;
                        // The still-image path sets ImageCount to 100. The animated path below
                        // sets it to 0 and also zeroes gifCount.
                        ImageCount = 100;
                    }
                    else
                    {
                        // Both 00.png and Theme.zt are removed before Theme.zt is written again.
                        // The using declarations dispose the writer and stream when this block
                        // ends, including when a read throws.
                        try { System.IO.File.Delete(GifDirectory + "/00.png"); }
                        catch { }
                        try { System.IO.File.Delete(GifDirectory + "/Theme.zt"); }
                        catch { }
                        using FileStream themeStream = new FileStream(GifDirectory + "/Theme.zt", FileMode.OpenOrCreate);
                        using BinaryWriter writer = new BinaryWriter(themeStream);

                        // All frame delays come first in the file, one int per frame, before any
                        // frame data.
                        int count = count1;
                        gifDelays = new int[count];
                        for (int i = 0; i < count; i++)
                        {
                            gifDelays[i] = reader.ReadInt32();
                        }

                        //写文件
                        writer.Write((byte)220);

                        writer.Write(gifDelays.Length);
                        for (int i = 0; i < gifDelays.Length; i++)
                        {
                            writer.Write(gifDelays[i]);
                        }
                        for (int i = 0; i < count; i++)
                        {
                            int len = reader.ReadInt32();
                            byte[] nullBytes1 = reader.ReadBytes(len);
                            // Each frame is decoded into imageArray, and its raw bytes are copied
                            // unchanged into Theme.zt.
                            imageArray.Add(ByteToBitmap(nullBytes1));
                            writer.Write(nullBytes1.Length);
                            writer.Write(nullBytes1);
                        }

                        // These are set only after every frame has been read. A failure partway
                        // through leaves isGifMode false, as it was reset above.
                        this.isGifMode = true;
                        gifCount = 0;
                        ImageCount = 0;

                        writer.Flush();
                        writer.Close(); writer.Dispose();
                        themeStream.Close(); themeStream.Dispose();
                    }

                    // The button index is directionB / 90 + 1 with integer division, so 0 gives 1,
                    // 90 gives 2, 180 gives 3 and 270 gives 4. A value that is not a multiple of
                    // 90, such as 100, gives 2.
                    ucComboBoxA1.SetUCComboBoxMode(directionB / 90 + 1);
                    ucThemeSetting1.ucDanweiFangxiang1.ButtonFX_Set(directionB / 90 + 1);

                    // buttonMS_Mode runs once all fields and images are in place, and before
                    // isToTimer is turned back on.
                    buttonMS_Mode();

                    // Reaching this line means every read and every assignment succeeded.
                    isToTimer = true;

                    // The name is the file name minus its last four characters, the ".kzt"
                    // extension, so "Night.kzt" gives "Night".
                    FileInfo fInfo = new FileInfo(ofd.FileName);
                    this.textBoxCMM.Text = fInfo.Name.Substring(0, fInfo.Name.Length - 4);

                }
                catch
                {
                    // A file cut short or not readable is refused. Once its fields have begun to
                    // replace the theme's (isToTimer cleared), the theme picked in the list is
                    // loaded again.
                    if (!isToTimer) LoadTheme(true);
                    // Form1.yuyan equal to 1 selects the first message; any other value selects
                    // the English one.
                    MessageBox.Show(Form1.yuyan == 1 ? "主题文件无法读取！" : "The theme file cannot be read");
                }
                // This runs after both success and a caught failure. The header-mismatch returns
                // close the reader and stream themselves.
                reader.Close(); reader.Dispose();
                fileStream.Close(); fileStream.Dispose();
            }
            ofd.Dispose();

        }

        /// <summary>
        /// Passes the path of LCDHelp.pdf in the application's startup folder to Process.Start. Any
        /// exception, such as a missing file, is swallowed, so the click then does nothing visible.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(Application.StartupPath + "/LCDHelp.pdf");
            }
            catch { }
        }

        //国际化
        public void LanguageSetCN()
        {
            // Assigns the CN resource set to the form and each settings panel.
            // ucThemeLocal1.imageBk gets the same image as its BackgroundImage.
            this.BackgroundImage = Properties.Resources.P0GALDEVEL;

            ucThemeLocal1.BackgroundImage = Properties.Resources.P0本地主题;
            ucThemeLocal1.imageBk = Properties.Resources.P0本地主题;
            ucThemeSetting1.BackgroundImage = Properties.Resources.P0主题设置;
            ucThemeSetting1.ucBeiJingXianShi1.BackgroundImage = Properties.Resources.P01背景显示; 
            ucThemeSetting1.ucDanweiFangxiang1.BackgroundImage = Properties.Resources.P01单位方向;
            ucThemeSetting1.ucXiTongXinXi1.BackgroundImage = Properties.Resources.P01系统信息;
            ucThemeSetting1.ucDingYiWenBen1.BackgroundImage = Properties.Resources.P01自定文字;
            // For panels that are neither 320x320 nor 480x480, directionB 0 or 180 selects the yx
            // image and any other value the xy image. Square panels always get yx. The choice uses
            // directionB and the flags as they are at the time of the call.
            if ((is320x320 == false) && (is480x480 == false))
            {
                if ((directionB == 0) || (directionB == 180))
                {
                    ucThemeSetting1.ucTouPingXianShi1.BackgroundImage = Properties.Resources.P01投屏显示yx;
                }
                else
                {
                    ucThemeSetting1.ucTouPingXianShi1.BackgroundImage = Properties.Resources.P01投屏显示xy;
                }
            }
            else 
            {
                ucThemeSetting1.ucTouPingXianShi1.BackgroundImage = Properties.Resources.P01投屏显示yx;
            }
        }

        /// <summary>
        /// Assigns the EN resource set with the same branching as LanguageSetCN. The form's
        /// background becomes P0CZTVen.
        /// </summary>
        public void LanguageSetEN()
        {
            this.BackgroundImage = Properties.Resources.P0CZTVen;

            ucThemeLocal1.BackgroundImage = Properties.Resources.P0本地主题en;
            ucThemeLocal1.imageBk = Properties.Resources.P0本地主题en;
            ucThemeSetting1.BackgroundImage = Properties.Resources.P0主题设置en;
            ucThemeSetting1.ucBeiJingXianShi1.BackgroundImage = Properties.Resources.P01背景显示en; ;
            ucThemeSetting1.ucDanweiFangxiang1.BackgroundImage = Properties.Resources.P01单位方向en;
            ucThemeSetting1.ucXiTongXinXi1.BackgroundImage = Properties.Resources.P01系统信息en;
            ucThemeSetting1.ucDingYiWenBen1.BackgroundImage = Properties.Resources.P01自定文字en;
            // Same rule as in LanguageSetCN: orientation decides only for panels that are neither
            // 320x320 nor 480x480.
            if ((is320x320 == false) && (is480x480 == false))
            {
                if ((directionB == 0) || (directionB == 180))
                {
                    ucThemeSetting1.ucTouPingXianShi1.BackgroundImage = Properties.Resources.P01投屏显示yxen;
                }
                else
                {
                    ucThemeSetting1.ucTouPingXianShi1.BackgroundImage = Properties.Resources.P01投屏显示xyen;
                }
            }
            else 
            {
                ucThemeSetting1.ucTouPingXianShi1.BackgroundImage = Properties.Resources.P01投屏显示yxen;
            }
        }
	}
}

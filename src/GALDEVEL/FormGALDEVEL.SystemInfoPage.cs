/*
 * Copies the text styles (font and color pairs) and text contents held in the form's fields into
 * two user controls, and converts between bitmaps and PNG bytes. A theme panel shows the style of
 * the one slot picked by myTextIndex. A screen-image control gets the styles and texts of all six
 * slots. UC_XiTongXinXi_ScreenImage_Setting decides what the preview draws: nothing when myWzxs is
 * false, only slot one when myTextMode is -1, and otherwise every slot. It can then apply
 * directionB as the layout. ByteToBitmap and BitmapToByte are independent helpers that pass images
 * through a MemoryStream.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GalvoTec.GALDEVEL
{
    public partial class FormGALDEVEL : Form
    {

        #region 主题文本样式设置

        /// <summary>
        /// Runs UC_XiTongXinXi_Setting1 first, then fills the theme panel's labels for the slot
        /// chosen by myTextIndex. Slot N maps to two field pairs. myFontN0 and myColorN0 feed the N
        /// labels, and myFontN1 and myColorN1 feed the T labels. An index outside 1 to 6 reaches
        /// the default branch and leaves all six labels as they were.
        /// </summary>
        private void UC_XiTongXinXi_Setting() {
            UC_XiTongXinXi_Setting1();

            switch (myTextIndex)
            {
                case 1:
                    ucThemeSetting1.ucXiTongXinXi1.labelNFont.Text = myFont10.Name;
                    // Math.Round on the point size rounds halves to the nearest even whole number.
                    // A size of 10.5 shows as "10" and 11.5 shows as "12", so the label can differ
                    // from the real size by up to half a point.
                    ucThemeSetting1.ucXiTongXinXi1.labelNSize.Text = Math.Round(myFont10.Size, 0).ToString();
                    // The color is shown as the label's background swatch, not as text.
                    ucThemeSetting1.ucXiTongXinXi1.labelNColor.BackColor = myColor10;

                    ucThemeSetting1.ucXiTongXinXi1.labelTFont.Text = myFont11.Name;
                    ucThemeSetting1.ucXiTongXinXi1.labelTSize.Text = Math.Round(myFont11.Size, 0).ToString();
                    ucThemeSetting1.ucXiTongXinXi1.labelTColor.BackColor = myColor11;
                    break;
                case 2:
                    ucThemeSetting1.ucXiTongXinXi1.labelNFont.Text = myFont20.Name;
                    ucThemeSetting1.ucXiTongXinXi1.labelNSize.Text = Math.Round(myFont20.Size, 0).ToString();
                    ucThemeSetting1.ucXiTongXinXi1.labelNColor.BackColor = myColor20;

                    ucThemeSetting1.ucXiTongXinXi1.labelTFont.Text = myFont21.Name;
                    ucThemeSetting1.ucXiTongXinXi1.labelTSize.Text = Math.Round(myFont21.Size, 0).ToString();
                    ucThemeSetting1.ucXiTongXinXi1.labelTColor.BackColor = myColor21;
                    break;
                case 3:
                    ucThemeSetting1.ucXiTongXinXi1.labelNFont.Text = myFont30.Name;
                    ucThemeSetting1.ucXiTongXinXi1.labelNSize.Text = Math.Round(myFont30.Size, 0).ToString();
                    ucThemeSetting1.ucXiTongXinXi1.labelNColor.BackColor = myColor30;

                    ucThemeSetting1.ucXiTongXinXi1.labelTFont.Text = myFont31.Name;
                    ucThemeSetting1.ucXiTongXinXi1.labelTSize.Text = Math.Round(myFont31.Size, 0).ToString();
                    ucThemeSetting1.ucXiTongXinXi1.labelTColor.BackColor = myColor31;
                    break;
                case 4:
                    ucThemeSetting1.ucXiTongXinXi1.labelNFont.Text = myFont40.Name;
                    ucThemeSetting1.ucXiTongXinXi1.labelNSize.Text = Math.Round(myFont40.Size, 0).ToString();
                    ucThemeSetting1.ucXiTongXinXi1.labelNColor.BackColor = myColor40;

                    ucThemeSetting1.ucXiTongXinXi1.labelTFont.Text = myFont41.Name;
                    ucThemeSetting1.ucXiTongXinXi1.labelTSize.Text = Math.Round(myFont41.Size, 0).ToString();
                    ucThemeSetting1.ucXiTongXinXi1.labelTColor.BackColor = myColor41;
                    break;
                case 5:
                    ucThemeSetting1.ucXiTongXinXi1.labelNFont.Text = myFont50.Name;
                    ucThemeSetting1.ucXiTongXinXi1.labelNSize.Text = Math.Round(myFont50.Size, 0).ToString();
                    ucThemeSetting1.ucXiTongXinXi1.labelNColor.BackColor = myColor50;
                    
                    ucThemeSetting1.ucXiTongXinXi1.labelTFont.Text = myFont51.Name;
                    ucThemeSetting1.ucXiTongXinXi1.labelTSize.Text = Math.Round(myFont51.Size, 0).ToString();
                    ucThemeSetting1.ucXiTongXinXi1.labelTColor.BackColor = myColor51;
                    break;
                case 6:
                    ucThemeSetting1.ucXiTongXinXi1.labelNFont.Text = myFont60.Name;
                    ucThemeSetting1.ucXiTongXinXi1.labelNSize.Text = Math.Round(myFont60.Size, 0).ToString();
                    ucThemeSetting1.ucXiTongXinXi1.labelNColor.BackColor = myColor60;

                    ucThemeSetting1.ucXiTongXinXi1.labelTFont.Text = myFont61.Name;
                    ucThemeSetting1.ucXiTongXinXi1.labelTSize.Text = Math.Round(myFont61.Size, 0).ToString();
                    ucThemeSetting1.ucXiTongXinXi1.labelTColor.BackColor = myColor61;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Pushes all six slots into the screen-image control. Colors are assigned to the Color
        /// property of the control's existing brushes rather than replacing the brushes, so those
        /// brush objects must already exist when this runs.
        /// </summary>
        private void UC_XiTongXinXi_ScreenImage_Setting_Sub() {
            #region 文本 1-6

            // Slot N uses myFontN0 for the number font and myFontN1 for the name font. Each font
            // is paired with the matching myColor field.
            ucScreenImageBK1.ucScreenImage1.fontNumber1 = myFont10;
            ucScreenImageBK1.ucScreenImage1.fontNumberBrush1.Color = myColor10;
            ucScreenImageBK1.ucScreenImage1.fontName1 = myFont11;
            ucScreenImageBK1.ucScreenImage1.fontNameBrush1.Color = myColor11;

            ucScreenImageBK1.ucScreenImage1.fontNumber2 = myFont20;
            ucScreenImageBK1.ucScreenImage1.fontNumberBrush2.Color = myColor20;
            ucScreenImageBK1.ucScreenImage1.fontName2 = myFont21;
            ucScreenImageBK1.ucScreenImage1.fontNameBrush2.Color = myColor21;

            ucScreenImageBK1.ucScreenImage1.fontNumber3 = myFont30;
            ucScreenImageBK1.ucScreenImage1.fontNumberBrush3.Color = myColor30;
            ucScreenImageBK1.ucScreenImage1.fontName3 = myFont31;
            ucScreenImageBK1.ucScreenImage1.fontNameBrush3.Color = myColor31;

            ucScreenImageBK1.ucScreenImage1.fontNumber4 = myFont40;
            ucScreenImageBK1.ucScreenImage1.fontNumberBrush4.Color = myColor40;
            ucScreenImageBK1.ucScreenImage1.fontName4 = myFont41;
            ucScreenImageBK1.ucScreenImage1.fontNameBrush4.Color = myColor41;

            ucScreenImageBK1.ucScreenImage1.fontNumber5 = myFont50;
            ucScreenImageBK1.ucScreenImage1.fontNumberBrush5.Color = myColor50;
            ucScreenImageBK1.ucScreenImage1.fontName5 = myFont51;
            ucScreenImageBK1.ucScreenImage1.fontNameBrush5.Color = myColor51;

            ucScreenImageBK1.ucScreenImage1.fontNumber6 = myFont60;
            ucScreenImageBK1.ucScreenImage1.fontNumberBrush6.Color = myColor60;
            ucScreenImageBK1.ucScreenImage1.fontName6 = myFont61;
            ucScreenImageBK1.ucScreenImage1.fontNameBrush6.Color = myColor61;

            // Passes each slot's myTextN value to its SetDrawTextN method.
            ucScreenImageBK1.ucScreenImage1.SetDrawText1(myText1);
            ucScreenImageBK1.ucScreenImage1.SetDrawText2(myText2);
            ucScreenImageBK1.ucScreenImage1.SetDrawText3(myText3);
            ucScreenImageBK1.ucScreenImage1.SetDrawText4(myText4);
            ucScreenImageBK1.ucScreenImage1.SetDrawText5(myText5);
            ucScreenImageBK1.ucScreenImage1.SetDrawText6(myText6);
            #endregion

            // Passes the second set of texts, myText11 to myText61, one per slot through
            // SetDrawText11 to SetDrawText61.
            ucScreenImageBK1.ucScreenImage1.SetDrawText11(myText11);
            ucScreenImageBK1.ucScreenImage1.SetDrawText21(myText21);
            ucScreenImageBK1.ucScreenImage1.SetDrawText31(myText31);
            ucScreenImageBK1.ucScreenImage1.SetDrawText41(myText41);
            ucScreenImageBK1.ucScreenImage1.SetDrawText51(myText51);
            ucScreenImageBK1.ucScreenImage1.SetDrawText61(myText61);
        }
        /// <summary>
        /// A myTextMode of -1 means single-text mode. Slot one is turned on and slots two to six
        /// are turned off. Only slot one's fonts and colors are copied, and no text content is
        /// passed in this branch. Any other mode value defers to the full six-slot copy.
        /// </summary>
        private void UC_XiTongXinXi_ScreenImage_Setting_Sub0() {
            if (myTextMode == -1)
            {
                ucScreenImageBK1.ucScreenImage1.SetDrawText1(true);
                ucScreenImageBK1.ucScreenImage1.SetDrawText2(false);
                ucScreenImageBK1.ucScreenImage1.SetDrawText3(false);
                ucScreenImageBK1.ucScreenImage1.SetDrawText4(false);
                ucScreenImageBK1.ucScreenImage1.SetDrawText5(false);
                ucScreenImageBK1.ucScreenImage1.SetDrawText6(false);

                ucScreenImageBK1.ucScreenImage1.fontNumber1 = myFont10;
                ucScreenImageBK1.ucScreenImage1.fontNumberBrush1.Color = myColor10;
                ucScreenImageBK1.ucScreenImage1.fontName1 = myFont11;
                ucScreenImageBK1.ucScreenImage1.fontNameBrush1.Color = myColor11;
            }
            else
            {
                UC_XiTongXinXi_ScreenImage_Setting_Sub();
            }
        }
        /// <summary>
        /// When myWzxs is false, all six texts are switched off and no styles or texts are copied.
        /// Callers that only change text settings can pass false for bl. That leaves the layout
        /// untouched, whereas the default true reapplies directionB through SetMyBuJu on every
        /// call.
        /// </summary>
        private void UC_XiTongXinXi_ScreenImage_Setting(bool bl = true) {
            if (myWzxs)
            {
                UC_XiTongXinXi_ScreenImage_Setting_Sub0();
            }
            else
            {
                ucScreenImageBK1.ucScreenImage1.SetDrawText1(false);
                ucScreenImageBK1.ucScreenImage1.SetDrawText2(false);
                ucScreenImageBK1.ucScreenImage1.SetDrawText3(false);
                ucScreenImageBK1.ucScreenImage1.SetDrawText4(false);
                ucScreenImageBK1.ucScreenImage1.SetDrawText5(false);
                ucScreenImageBK1.ucScreenImage1.SetDrawText6(false);
            }

            if (bl)
            {
                ucScreenImageBK1.ucScreenImage1.SetMyBuJu(directionB);
            }
        }
        #endregion

        /// <summary>
        /// Decodes image bytes in any format that Image.FromStream accepts into a new Bitmap that
        /// does not depend on the buffer. A null buffer makes the MemoryStream constructor throw.
        /// Bytes that are not a recognized image make Image.FromStream throw, and in both cases
        /// nothing is returned.
        /// </summary>
        public Bitmap ByteToBitmap(byte[] buffer) {
            MemoryStream ms = new MemoryStream(buffer);

            ms.Position = 0;

            // An image read from a stream needs that stream for as long as it lives, so the
            // decoded image is copied into a bitmap of its own before the stream is closed.
            Image decoded = Image.FromStream(ms);
            Image image = new Bitmap(decoded);
            // The decoded image is disposed once it has been copied, so only the copy is left
            // holding image memory.
            decoded.Dispose();

            ms.Close();
            ms.Dispose();
            // The cast always succeeds because the object was built with new Bitmap.
            return (Bitmap)image;
        }
        /// <summary>
        /// Always encodes as PNG, whatever format the bitmap was loaded from. PNG is lossless, so
        /// passing the result back through ByteToBitmap gives the same pixels in a new, separate
        /// Bitmap.
        /// </summary>
        public byte[] BitmapToByte(Bitmap Bit) {
            MemoryStream ms = new MemoryStream();

            Bit.Save(ms, ImageFormat.Png);

            ms.Position = 0;

            // ToArray copies the stream's whole contents into a new array, so the returned bytes
            // stay valid after the stream is closed below.
            byte[] data = ms.ToArray();

            ms.Close();
            ms.Dispose();
            return data;
        }
    }
}

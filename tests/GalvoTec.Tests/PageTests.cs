/*
 * Checks that each page of the theme settings panel writes through to the editor's private fields
 * and the preview control. It also checks that the switches and values survive saving and a
 * restart. Pages are driven by button captions through Click, and handlers by name through Call.
 * Results are read from the editor by field name and from UCScreenImage directly. Restart tests
 * dispose the main window and call Start again, so a value kept only in memory fails them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalvoTec.ValleTra;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    public class PageTests : EditorFixture
    {
        UCThemeSetting Setting { get { return Field<UCThemeSetting>(editor, "ucThemeSetting1"); } }
        UCScreenImage Screen { get { return Field<UCScreenImageBK>(editor, "ucScreenImageBK1").ucScreenImage1; } }

        [Test]
        public void EachTabShowsThePagesThatBelongWithIt()
        {
            Start("fbl=0");
            // Visible reads false for every control until its form is shown, so the window must be
            // on screen for these checks.
            form1.Show();
            Call(Setting.button4, "OnClick", System.EventArgs.Empty);
            Assert.IsTrue(Setting.ucBeiJingXianShi1.Visible && Setting.ucTouPingXianShi1.Visible && Setting.ucMengBanXianShi1.Visible);
            Assert.IsFalse(Setting.ucDanweiFangxiang1.Visible || Setting.ucJianPanLianDongA1.Visible);
            Call(Setting.button2, "OnClick", System.EventArgs.Empty);
            Assert.IsTrue(Setting.ucDingYiWenBen1.Visible && Setting.ucShiJianXianShi1.Visible);
            Call(Setting.button1, "OnClick", System.EventArgs.Empty);
            Assert.IsTrue(Setting.ucDanweiFangxiang1.Visible && Setting.ucJianPanLianDongA1.Visible);
            Call(Setting.button3, "OnClick", System.EventArgs.Empty);
            Assert.IsTrue(Setting.ucXiTongXinXi1.Visible);
        }

        [Test]
        public void BackgroundSwitchTurnsTheBackgroundOff()
        {
            Start("fbl=0");
            Click(Setting.ucBeiJingXianShi1, "Background");
            Assert.IsFalse(Field<bool>(editor, "myBjxs"));
            // Turning the background off sets myUIMode to 1, and the next step shows black where
            // the background was. Switching it back shows bitmapBGK again.
            Assert.AreEqual(1, Field<int>(editor, "myUIMode"));
            Call(editor, "PlayStep", 100);
            Assert.AreEqual(System.Drawing.Color.Black.ToArgb(), ((System.Drawing.Bitmap)Screen.LCDImage).GetPixel(5, 5).ToArgb());
            Click(Setting.ucBeiJingXianShi1, "Background");
            Call(editor, "PlayStep", 100);
            Assert.AreEqual(Screen.bitmapBGK.GetPixel(5, 5), ((System.Drawing.Bitmap)Screen.LCDImage).GetPixel(5, 5));
        }

        [Test]
        public void ScreenCastTakesItsRegionAndSwitchesTheBackgroundOff()
        {
            Start("fbl=0");
            Setting.ucTouPingXianShi1.textBoxX.Text = "15";
            Setting.ucTouPingXianShi1.textBoxH.Text = "200";
            // The X and H box values are taken when casting starts, and casting also turns the
            // background switch off.
            Click(Setting.ucTouPingXianShi1, "Screen cast");
            Assert.AreEqual(15, Field<int>(editor, "JpX"));
            Assert.AreEqual(200, Field<int>(editor, "JpH"));
            Assert.IsTrue(Field<bool>(editor, "myTpxs"));
            Assert.IsFalse(Setting.ucBeiJingXianShi1.buttonOn);
        }

        [Test]
        public void CustomTextTypedReachesThePreview()
        {
            Start("fbl=0");
            // Typed text reaches Screen.val with no separate apply step; the Text switch then
            // stops it being drawn.
            Type(Setting.ucDingYiWenBen1.textBox, "ABC");
            Assert.AreEqual("ABC", Screen.val);
            Click(Setting.ucDingYiWenBen1, "Text");
            Assert.IsFalse(Screen.isDrawTextSelf);
        }

        [Test]
        public void SystemInformationSlotsAndTimerReachTheEditor()
        {
            Start("fbl=0");
            // After typing 5, then an empty box, then 5s, myLunboTimer still reads 5.
            Type(Setting.ucXiTongXinXi1.textBoxTimer, "5");
            Type(Setting.ucXiTongXinXi1.textBoxTimer, "");
            Type(Setting.ucXiTongXinXi1.textBoxTimer, "5s");
            Assert.AreEqual(5, Field<int>(editor, "myLunboTimer"));
            // Each slot button flips its own field. Slot 2 turns on in both editor and preview,
            // buttonWZZT2 turns myText21 off, and buttonM4 sets myTextIndex to 4.
            Call(Setting.ucXiTongXinXi1.buttonShow2, "OnClick", System.EventArgs.Empty);
            Assert.IsTrue(Field<bool>(editor, "myText2"));
            Assert.IsTrue(Screen.isDrawText2);
            Call(Setting.ucXiTongXinXi1.buttonWZZT2, "OnClick", System.EventArgs.Empty);
            Assert.IsFalse(Field<bool>(editor, "myText21"));
            Call(Setting.ucXiTongXinXi1.buttonM4, "OnClick", System.EventArgs.Empty);
            Assert.AreEqual(4, Field<int>(editor, "myTextIndex"));
        }

        [Test]
        public void DateFormatAndWeekdayReachThePreview()
        {
            Start("fbl=0");
            Click(Setting.ucShiJianXianShi1, "D-M-Y");
            Click(Setting.ucShiJianXianShi1, "12H");
            // A step runs before the texts are built, so the format choices are in effect.
            // 15:04:05 in 12-hour form is expected as 03:04:05 PM, with the date day first.
            Call(editor, "PlayStep", 100);
            Call(editor, "PreviewTimeTexts", new System.DateTime(2026, 12, 25, 15, 4, 5));
            Assert.AreEqual("25-12-2026", Screen.valNYR);
            Assert.AreEqual("03:04:05 PM", Screen.valSFM);
            Click(Setting.ucShiJianXianShi1, "Weekday");
            Assert.IsFalse(Screen.isDrawTextXq);
            Click(Setting.ucShiJianXianShi1, "Date and time");
            // The Date and time switch turns off both the date text and the time text.
            Assert.IsFalse(Screen.isDrawTextRq || Screen.isDrawTextSj);
        }

        [Test]
        public void MaskSwitchHidesTheMask()
        {
            Start("fbl=0");
            Click(Setting.ucMengBanXianShi1, "Mask");
            Assert.IsFalse(Field<bool>(editor, "myMbxs"));
            Assert.IsFalse(Screen.isDrawMengBan);
        }

        [Test]
        public void UnitsAndDirectionReachTheEditorAndTheUnitIsKept()
        {
            Start("fbl=0");
            Click(Setting.ucDanweiFangxiang1, "℉");
            Click(Setting.ucDanweiFangxiang1, "90°");
            Click(Setting.ucDanweiFangxiang1, "Unit");
            // myWendu lives on the static Form1.formSystemInfo, so it outlives the disposed
            // window.
            Assert.AreEqual(1, Form1.formSystemInfo.ucSystemInfo1.myWendu, "after the click");
            Assert.AreEqual(90, Field<int>(editor, "directionB"));
            Call(editor, "PlayStep", 100);
            // At 90° the preview is 240 wide by 320 high, against 320 by 240 at the default
            // direction in PreviewTests.
            Assert.AreEqual(new System.Drawing.Size(240, 320), Screen.LCDImage.Size);
            Assert.IsTrue(Field<bool>(editor, "myDanWei"));
            form1.Dispose();
            // Reset by hand, so a 1 read after the restart can only come from the saved settings.
            Form1.formSystemInfo.ucSystemInfo1.myWendu = 0;
            Start("fbl=0");
            Assert.AreEqual(1, Form1.formSystemInfo.ucSystemInfo1.myWendu);
            Assert.AreEqual(1, Setting.ucDanweiFangxiang1.buttonTemp);
        }

        [Test]
        public void KeyboardLinkSwitchIsSavedAndReadBack()
        {
            Start("fbl=0");
            Click(Setting.ucJianPanLianDongA1, "Keyboard link");
            form1.Dispose();
            Start("fbl=0");
            Assert.IsTrue(Setting.ucJianPanLianDongA1.buttonOn);
        }

        [Test]
        public void LoadingAThemeSetsThePages()
        {
            Start("fbl=0");
            Setting.ucTouPingXianShi1.textBoxX.Text = "33";
            Click(Setting.ucMengBanXianShi1, "Mask");
            Click(Setting.ucDingYiWenBen1, "Text");
            Click(Setting.ucDanweiFangxiang1, "270°");
            Call(Setting.ucXiTongXinXi1.buttonShow3, "OnClick", System.EventArgs.Empty);
            Field<TextBox>(editor, "textBoxCMM").Text = "Paged";
            Call(editor, "buttonBCZT_Click", null, System.EventArgs.Empty);
            form1.Dispose();

            Start("fbl=0");
            Assert.AreEqual("33", Setting.ucTouPingXianShi1.textBoxX.Text);
            Assert.IsFalse(Setting.ucMengBanXianShi1.buttonOn);
            Assert.IsFalse(Setting.ucDingYiWenBen1.buttonOn);
            // 270° is read back as buttonFX 4.
            Assert.AreEqual(4, Setting.ucDanweiFangxiang1.buttonFX);
            // A trailing ● on the caption marks slot 3 as shown.
            Assert.IsTrue(Setting.ucXiTongXinXi1.buttonShow3.Text.EndsWith("●"));
        }
    }
}

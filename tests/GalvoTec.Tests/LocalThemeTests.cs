/*
 * Covers the theme list: picking a listed theme, saving the editor's state as a user theme,
 * deleting it, export to and import from a .kzt file, and rotation. Saved themes are folders under
 * Data/USBLCD/Theme240320 holding config1.dc and 00.png. The picked theme's picture is also copied
 * to Data/USBLCD/Theme/00.png. Restart tests dispose the main window and call Start again, so only
 * state written to disk passes. The expected counts assume eight built-in themes at indexes 0 to
 * 7, so the first user theme lands at 8.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalvoTec.DCUserControl;
using GalvoTec.GALDEVEL;
using GalvoTec.ValleTra;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    public class LocalThemeTests : EditorFixture
    {
        UCThemeLocal Local { get { return Field<UCThemeLocal>(editor, "ucThemeLocal1"); } }
        UCThemeSetting Setting { get { return Field<UCThemeSetting>(editor, "ucThemeSetting1"); } }
        ArrayList Themes { get { return Field<ArrayList>(editor, "themeArray"); } }
        UCScreenImage Screen { get { return Field<UCScreenImageBK>(editor, "ucScreenImageBK1").ucScreenImage1; } }
        string ThemeDir(string name) { return Path.Combine(Root, "Data/USBLCD/Theme240320", name); }
        /// <summary>
        /// A fixed moment for PreviewTimeTexts so the time texts are predictable; 15:04:05 shows as
        /// 03:04:05 PM in 12-hour form.
        /// </summary>
        static readonly System.DateTime Christmas = new System.DateTime(2026, 12, 25, 15, 4, 5);

        void ClickTheme(string name)
        {
            // Assumes each theme's clickable control sits in Controls just before its name label,
            // so that control is the one clicked.
            Label label = Local.Controls.OfType<Label>().First(l => l.Text == name);
            int i = Local.Controls.IndexOf(label);
            Call(Local.Controls[i - 1], "OnClick", System.EventArgs.Empty);
        }

        void SaveAs(string name)
        {
            Field<TextBox>(editor, "textBoxCMM").Text = name;
            Call(editor, "buttonBCZT_Click", null, System.EventArgs.Empty);
        }

        [Test]
        public void PickingAThemeFromTheListLoadsIt()
        {
            Start("fbl=0");
            ClickTheme("Default3");
            // Default3 is third, index 2. Its picture is told apart by red 0x40 at (5,5), against
            // 0x20 for Default1 and 0x30 for Default4 in the other tests.
            Assert.AreEqual(2, Field<int>(editor, "myTheme"));
            Assert.IsTrue(File.Exists(Path.Combine(Root, "Data/USBLCD/Theme/00.png")));
            Assert.AreEqual(0x40, Field<UCScreenImageBK>(editor, "ucScreenImageBK1").ucScreenImage1.bitmapBGK.GetPixel(5, 5).R);
        }

        [Test]
        public void ASavedThemeIsListedAfterARestartAndLoadsWithItsSettings()
        {
            Start("fbl=0");
            ClickTheme("Default2");
            Setting.ucDingYiWenBen1.textBox.Text = "Hello";
            // Setting 81 with value 3 is checked after the restart as buttonNYRMode 3 and the
            // short valNYR text.
            Call(editor, "ThemeSetting", 81, 3, null, null);
            SaveAs("Mine");
            Assert.IsTrue(File.Exists(Path.Combine(ThemeDir("Mine"), "config1.dc")));
            Assert.IsTrue(File.Exists(Path.Combine(ThemeDir("Mine"), "00.png")));
            form1.Dispose();

            Start("fbl=0");
            // User themes are on their own tab, which must be open before the saved name can be
            // clicked.
            Click(Local, "User");
            ClickTheme("Mine");
            Assert.AreEqual(8, Field<int>(editor, "myTheme"));
            Assert.AreEqual("Hello", Setting.ucDingYiWenBen1.textBox.Text);
            Call(editor, "PreviewTimeTexts", Christmas);
            Assert.AreEqual("12-25", Screen.valNYR);
            Assert.AreEqual(3, Setting.ucShiJianXianShi1.buttonNYRMode);
        }

        [TestCase("")]
        [TestCase("Default3")]
        [TestCase("..")]
        public void AnEmptyNameADefaultThemesNameOrAFolderOutsideIsRefused(string name)
        {
            Start("fbl=0");
            Answer("OK");
            SaveAs(name);
            // Only the eight built-in themes remain and one message was shown. Default3's
            // config1.dc still matches the DataDefault copy, so nothing was overwritten.
            Assert.AreEqual(8, Themes.Count);
            Assert.AreEqual(1, messages.Count);
            FileAssert.AreEqual(Path.Combine(Root, "DataDefault/USBLCD/Theme240320/Default3/config1.dc"), Path.Combine(ThemeDir("Default3"), "config1.dc"));
        }

        [Test]
        public void SavingRightAfterAFreshStartStoresThePictureShown()
        {
            Start("fbl=0");
            // Saving before any pick must still store the picture of the theme selected at
            // start-up.
            string shown = (string)Themes[Field<int>(editor, "myTheme")];
            SaveAs("Fresh");
            FileAssert.AreEqual(Path.Combine(ThemeDir(shown), "00.png"), Path.Combine(ThemeDir("Fresh"), "00.png"));
        }

        [Test]
        public void PickingADefaultThemeAfterAUserThemeShowsTheDefaultsSettingsAndName()
        {
            Start("fbl=0");
            Setting.ucDingYiWenBen1.textBox.Text = "Mine";
            SaveAs("Mine");
            ClickTheme("Default3");
            Assert.AreEqual("Default3", Field<TextBox>(editor, "textBoxCMM").Text);
            Assert.AreEqual("", Setting.ucDingYiWenBen1.textBox.Text);
        }

        [Test]
        public void DeletingAUserThemeAsksAndRemovesItsFolder()
        {
            Start("fbl=0");
            SaveAs("Gone");
            Click(Local, "User");
            ClickTheme("Gone");
            // Yes is given ahead for the delete confirmation. Afterwards the list is back to
            // eight, and the selection falls to the last built-in theme, index 7.
            Answer("Yes");
            Click(Local, "Delete");
            Assert.IsFalse(Directory.Exists(ThemeDir("Gone")));
            Assert.AreEqual(8, Themes.Count);
            Assert.AreEqual(7, Field<int>(editor, "myTheme"));
        }

        [Test]
        public void ExportThenImportGivesTheSameSettingsAndPictures()
        {
            Start("fbl=0");
            ClickTheme("Default4");
            Setting.ucDingYiWenBen1.textBox.Text = "Exported";
            Call(editor, "ThemeSetting", 82, 2, null, null);
            string kzt = Path.Combine(Root, "Exported.kzt");
            // The file is deleted first so that the existence check proves this export wrote it.
            File.Delete(kzt);
            Answer(kzt);
            Call(editor, "buttonDaoChu_Click", null, System.EventArgs.Empty);
            Assert.IsTrue(File.Exists(kzt));

            // Switching to Default1 and changing the text first means only the import can restore
            // the text, the 12-hour time from setting 82, the name and Default4's picture.
            ClickTheme("Default1");
            Setting.ucDingYiWenBen1.textBox.Text = "Other";
            Answer(kzt);
            Call(editor, "buttonDaoRu_Click", null, System.EventArgs.Empty);
            Assert.AreEqual("Exported", Setting.ucDingYiWenBen1.textBox.Text);
            Call(editor, "PreviewTimeTexts", Christmas);
            Assert.AreEqual("03:04:05 PM", Screen.valSFM);
            Assert.AreEqual("Exported", Field<TextBox>(editor, "textBoxCMM").Text);
            using (System.Drawing.Bitmap png = new System.Drawing.Bitmap(Path.Combine(Root, "Data/USBLCD/Theme/00.png")))
                Assert.AreEqual(0x30, png.GetPixel(5, 5).R);
        }

        [Test]
        public void AThemeFileCutShortIsRefusedAndTheListedThemeComesBack()
        {
            Start("fbl=0");
            ClickTheme("Default4");
            Setting.ucDingYiWenBen1.textBox.Text = "Exported";
            string kzt = Path.Combine(Root, "Short.kzt");
            File.Delete(kzt);
            Answer(kzt);
            Call(editor, "buttonDaoChu_Click", null, System.EventArgs.Empty);
            // Keeps only the first 200 bytes, making a truncated export.
            File.WriteAllBytes(kzt, File.ReadAllBytes(kzt).Take(200).ToArray());

            ClickTheme("Default1");
            // The first answer is the file to open; the second dismisses the refusal message.
            Answer(kzt, "OK");
            Call(editor, "buttonDaoRu_Click", null, System.EventArgs.Empty);
            Assert.AreEqual(1, messages.Count);
            Assert.IsTrue(Field<bool>(editor, "isToTimer"));
            // After the refusal, Default1, the theme still listed, is back: empty text, red 0x20,
            // and isToTimer set.
            Assert.AreEqual("", Setting.ucDingYiWenBen1.textBox.Text);
            Assert.AreEqual(0x20, Screen.bitmapBGK.GetPixel(5, 5).R);
        }

        [Test]
        public void RotationIsKeptAcrossStartsAndSwitchesThemesAtItsPace()
        {
            Start("fbl=0");
            // Ticks the checkboxes at positions 1 and 4, which must match theme indexes 1 and 4 in
            // lunBoArray.
            Local.Controls.OfType<CheckBox>().ElementAt(1).Checked = true;
            Local.Controls.OfType<CheckBox>().ElementAt(4).Checked = true;
            Local.textBoxTimer.Text = "2";
            Click(Local, "Rotate");
            form1.Dispose();

            Start("fbl=0");
            Assert.IsTrue(Local.isLunbo);
            Assert.AreEqual(2, Local.myLunBoTimer);
            Assert.AreEqual(new[] { 1, 4 }, Local.lunBoArray.Take(Local.lunBoCount).ToArray());
            // 20 steps of 100 ms make one 2 s interval, so rotation moves to theme 4 and then back
            // to 1.
            for (int i = 0; i < 20; i++) Call(editor, "PlayStep", 100);
            Assert.AreEqual(4, Field<int>(editor, "myTheme"));
            for (int i = 0; i < 20; i++) Call(editor, "PlayStep", 100);
            Assert.AreEqual(1, Field<int>(editor, "myTheme"));

            Answer("OK", "OK");
            SaveAs("Refused");
            Call(editor, "buttonYDZT_Click", null, System.EventArgs.Empty);
            // While rotation is on, both saving and buttonYDZT_Click are refused with LunBoTiShi,
            // and the list keeps eight themes.
            Assert.AreEqual(new[] { FormGALDEVEL.LunBoTiShi, FormGALDEVEL.LunBoTiShi }, messages.ToArray());
            Assert.AreEqual(8, Themes.Count);
        }
    }
}

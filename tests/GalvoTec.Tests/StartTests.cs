/*
 * Checks, for three fbl settings, that starting the editor and running one playback step sizes the
 * screen preview, picks the theme folder, loads eight themes and shows the first and last default
 * theme labels.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using GalvoTec.DCUserControl;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    public class StartTests : EditorFixture
    {
        /// <summary>
        /// Each case pairs an fbl value with the theme folder and preview width and height that the
        /// editor should choose for it.
        /// </summary>
        [TestCase("fbl=0", "240320/", 320, 240)]
        [TestCase("fbl=100", "320320/", 320, 320)]
        [TestCase("fbl=72", "480480/", 480, 480)]
        public void StartLoadsTheDefaultThemesForEachPanel(string fbl, string themeFolder, int w, int h)
        {
            Start(fbl);
            Call(editor, "PlayStep", 100);
            GalvoTec.ValleTra.UCScreenImageBK frame = Field<GalvoTec.ValleTra.UCScreenImageBK>(editor, "ucScreenImageBK1");
            Assert.AreEqual(new System.Drawing.Size(w, h), frame.ucScreenImage1.Size);
            // The preview must also lie wholly inside its frame's client area, not merely have the
            // right size.
            Assert.IsTrue(frame.ClientRectangle.Contains(frame.ucScreenImage1.Bounds));
            Assert.AreEqual(themeFolder, Field<string>(editor, "ThemeML"));
            Assert.AreEqual(8, Field<ArrayList>(editor, "themeArray").Count);
            UCThemeLocal local = Field<UCThemeLocal>(editor, "ucThemeLocal1");
            string[] shown = local.Controls.OfType<Label>().Select(l => l.Text).ToArray();
            // Only Default1 and Default8 are checked; other labels on the panel may also be
            // present.
            CollectionAssert.IsSubsetOf(new[] { "Default1", "Default8" }, shown);
        }
    }
}

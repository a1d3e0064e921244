using System.Collections;
using System.Linq;
using System.Windows.Forms;
using GalvoTec.DCUserControl;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    public class StartTests : EditorFixture
    {
        [TestCase("fbl=0", "240320/")]
        [TestCase("fbl=100", "320320/")]
        [TestCase("fbl=72", "480480/")]
        public void StartLoadsTheDefaultThemesForEachPanel(string fbl, string themeFolder)
        {
            Start(fbl);
            Assert.AreEqual(themeFolder, Field<string>(editor, "ThemeML"));
            Assert.AreEqual(8, Field<ArrayList>(editor, "themeArray").Count);
            UCThemeLocal local = Field<UCThemeLocal>(editor, "ucThemeLocal1");
            string[] shown = local.Controls.OfType<Label>().Select(l => l.Text).ToArray();
            CollectionAssert.IsSubsetOf(new[] { "Default1", "Default8" }, shown);
        }
    }
}

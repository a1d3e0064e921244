/*
 * Checks two ways the main window and the editor affect each other. Dragging the borderless editor
 * with the mouse moves the main window by the same offset. The main window's language buttons
 * change the language of the editor's messages. Both tests drive private handlers by name through
 * Call.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    public class HostTests : EditorFixture
    {
        [Test]
        public void DraggingTheBorderlessEditorMovesTheMainWindow()
        {
            Start("fbl=0");
            Point before = form1.Location;
            // Mouse down at (300,20) and up at (340,50) is a move of 40 right and 30 down, and the
            // main window is expected to move by exactly that.
            Call(editor, "FormGALDEVEL_MouseDown", editor, new MouseEventArgs(MouseButtons.Left, 1, 300, 20, 0));
            Call(editor, "FormGALDEVEL_MouseMove", editor, new MouseEventArgs(MouseButtons.Left, 0, 340, 50, 0));
            Call(editor, "FormGALDEVEL_MouseUp", editor, new MouseEventArgs(MouseButtons.Left, 1, 340, 50, 0));
            Assert.AreEqual(new Point(before.X + 40, before.Y + 30), form1.Location);
        }

        [Test]
        public void TheLanguageButtonsSwitchTheEditorsLanguage()
        {
            Start("fbl=0", "lang=cn");
            Call(form1.Controls.OfType<Button>().First(b => b.Text == "English"), "OnClick", System.EventArgs.Empty);
            Answer("OK");
            Field<TextBox>(editor, "textBoxCMM").Text = "";
            Call(editor, "buttonBCZT_Click", null, System.EventArgs.Empty);
            Call(form1.Controls.OfType<Button>().First(b => b.Text == "中文"), "OnClick", System.EventArgs.Empty);
            Answer("OK");
            Call(editor, "buttonBCZT_Click", null, System.EventArgs.Empty);
            Assert.AreEqual(new[] { "Please enter a name", "主题名称不能为空！" }, messages.ToArray());
        }
    }
}

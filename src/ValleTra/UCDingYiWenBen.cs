/*
 * Offers a show/hide switch, a text box, and font and colour buttons, and passes each change to
 * the host as a numbered command through delegateUCWenBen. Only the switch state is kept here; the
 * text is read from the box at the moment it is sent.
 */
using System;
using System.Windows.Forms;

namespace GalvoTec.ValleTra
{
    /// <summary>
    /// 自定义文本: 0 text shown (bool); 1 the text (string, sent when editing ends); 2 font;
    /// 3 colour.
    /// </summary>
    public partial class UCDingYiWenBen : UserControl
    {
        public UCThemeSetting.delegateUCThemeSetting delegateUCWenBen;
        public bool buttonOn = true;

        public UCDingYiWenBen()
        {
            InitializeComponent();
            buttonOnOff_Set(buttonOn);
        }

        public void buttonOnOff_Set(bool bl)
        {
            buttonOn = bl;
            PageLayout.SetOnOff(buttonOnOff, bl, Properties.Resources.P滑动开, Properties.Resources.P滑动关);
        }

        private void buttonOnOff_Click(object sender, EventArgs e)
        {
            buttonOnOff_Set(!buttonOn);
            delegateUCWenBen?.Invoke(0, buttonOn);
        }

        /// <summary>
        /// Pressing Enter and then leaving the box sends the same text a second time.
        /// </summary>
        private void textBox_Leave(object sender, EventArgs e) { delegateUCWenBen?.Invoke(1, textBox.Text); }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) delegateUCWenBen?.Invoke(1, textBox.Text);
        }

        private void buttonFont_Click(object sender, EventArgs e) { delegateUCWenBen?.Invoke(2); }
        private void buttonColor_Click(object sender, EventArgs e) { delegateUCWenBen?.Invoke(3); }
    }
}

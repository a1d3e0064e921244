/*
 * Casting panel that keeps two toggle flags and reports every change through one delegate. Each
 * click flips a flag, redraws its button from that flag, then invokes the delegate with a command
 * number and the new value. The region boxes send their number as it is typed. The constructor
 * paints the field defaults onto the buttons, so changing those defaults changes the first look.
 */
using System;
using System.Windows.Forms;

namespace GalvoTec.ValleTra
{
    /// <summary>
    /// 投屏显示: 0 casting on/off (bool); 1..4 the region's X, Y, W, H (int, sent whenever their
    /// text changes); 5 hide the capture window (bool).
    /// </summary>
    public partial class UCTouPingXianShi : UserControl
    {
        public UCThemeSetting.delegateUCThemeSetting delegateUCTouPing;
        public bool is320x320 = false;
        public bool is480x480 = false;
        public bool buttonOn = false;
        public bool buttonXSBK = true;

        public UCTouPingXianShi()
        {
            InitializeComponent();
            buttonOnOff_Set(buttonOn);
            buttonXSBK_Set(buttonXSBK);
        }

        public void buttonOnOff_Set(bool bl)
        {
            buttonOn = bl;
            PageLayout.SetOnOff(buttonOnOff, bl, Properties.Resources.P滑动开, Properties.Resources.P滑动关);
        }

        public void buttonXSBK_Set(bool bl)
        {
            buttonXSBK = bl;
            PageLayout.SetOnOff(buttonHide, bl, Properties.Resources.P点选框A, Properties.Resources.P点选框);
        }

        private void buttonOnOff_Click(object sender, EventArgs e)
        {
            buttonOnOff_Set(!buttonOn);
            delegateUCTouPing?.Invoke(0, buttonOn);
        }

        private void buttonHide_Click(object sender, EventArgs e)
        {
            buttonXSBK_Set(!buttonXSBK);
            delegateUCTouPing?.Invoke(5, buttonXSBK);
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            int value;
            // Partial or non-numeric text such as "" or "-" sends nothing, so the receiver only
            // ever gets whole numbers.
            if (!int.TryParse(((TextBox)sender).Text, out value)) return;
            // Any box other than X, Y or W counts as H, so another box wired to this handler would
            // report command 4.
            int cmd = sender == textBoxX ? 1 : sender == textBoxY ? 2 : sender == textBoxW ? 3 : 4;
            delegateUCTouPing?.Invoke(cmd, value);
        }
    }
}

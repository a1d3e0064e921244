/*
 * Keeps the mask switch in buttonOn and repaints it, reporting each flip through delegateUCMengBan
 * as command 0. The PNG button sends command 1 and the cloud button sends command 3, neither with
 * a value.
 */
using System;
using System.Windows.Forms;

namespace GalvoTec.ValleTra
{
    /// <summary>
    /// 蒙版显示: 0 mask shown (bool); 1 open a PNG; 3 cloud masks.
    /// </summary>
    public partial class UCMengBanXianShi : UserControl
    {
        public UCThemeSetting.delegateUCThemeSetting delegateUCMengBan;
        public bool buttonOn = true;

        public UCMengBanXianShi()
        {
            InitializeComponent();
            // Paints the switch from the default true before any host value arrives.
            ButtonOnOff_Set(buttonOn);
        }

        public void ButtonOnOff_Set(bool bl)
        {
            buttonOn = bl;
            PageLayout.SetOnOff(buttonOnOff, bl, Properties.Resources.P滑动开, Properties.Resources.P滑动关);
        }

        private void buttonOnOff_Click(object sender, EventArgs e)
        {
            ButtonOnOff_Set(!buttonOn);
            delegateUCMengBan?.Invoke(0, buttonOn);
        }

        private void buttonOpen_Click(object sender, EventArgs e) { delegateUCMengBan?.Invoke(1); }
        private void buttonWeb_Click(object sender, EventArgs e) { delegateUCMengBan?.Invoke(3); }
    }
}

using System;
using System.Windows.Forms;

namespace GalvoTec.ValleTra
{
    /// <summary>
    /// 键盘联动: 0 the link on/off (buttonOn holds it before the host saves it); 1 pick the key
    /// GIF; 2 preview it; 3 reserved.
    /// </summary>
    public partial class UCJianPanLianDongA : UserControl
    {
        public UCThemeSetting.delegateUCThemeSetting delegateUCJianPan;
        public bool buttonOn = false;

        public UCJianPanLianDongA()
        {
            InitializeComponent();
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
            delegateUCJianPan?.Invoke(0, buttonOn);
        }

        private void buttonGif_Click(object sender, EventArgs e) { delegateUCJianPan?.Invoke(1); }
        private void buttonPreview_Click(object sender, EventArgs e) { delegateUCJianPan?.Invoke(2); }
    }
}

/*
 * Shows one on/off switch for the background and four buttons that each pass a numbered command to
 * the host through delegateUCBeiJing. Only the switch keeps state here, in buttonOn; the other
 * buttons carry no value and leave the work to the host.
 */
using System;
using System.Windows.Forms;

namespace GalvoTec.ValleTra
{
    /// <summary>
    /// 背景显示: 0 background on/off (bool); 1 crop an image, 2 a GIF, 3 cloud themes, 4 a video.
    /// </summary>
    public partial class UCBeiJingXianShi : UserControl
    {
        public UCThemeSetting.delegateUCThemeSetting delegateUCBeiJing;
        public bool buttonOn = true;

        public UCBeiJingXianShi()
        {
            InitializeComponent();
            // Paints the switch to match buttonOn's starting value of true before any host value
            // is set.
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
            // Sent after the flip, so the host receives the new state rather than the old one.
            delegateUCBeiJing?.Invoke(0, buttonOn);
        }

        private void buttonImage_Click(object sender, EventArgs e) { delegateUCBeiJing?.Invoke(1); }
        private void buttonGif_Click(object sender, EventArgs e) { delegateUCBeiJing?.Invoke(2); }
        private void buttonWeb_Click(object sender, EventArgs e) { delegateUCBeiJing?.Invoke(3); }
        private void buttonVideo_Click(object sender, EventArgs e) { delegateUCBeiJing?.Invoke(4); }
    }
}

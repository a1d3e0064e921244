/*
 * Holds three settings as public fields: a unit-display check box, a Celsius/Fahrenheit pair and
 * four direction buttons. It repaints the buttons from these fields, and on each click reports a
 * command number with the new value through delegateUCDanwei. The Set methods only store and
 * repaint and never call the delegate, so the host can load saved values without them echoing back
 * as commands.
 */
using System;
using System.Windows.Forms;

namespace GalvoTec.ValleTra
{
    /// <summary>
    /// 单位方向: 0 unit display (bool); 1 temperature unit (int, 0 Celsius, 1 Fahrenheit);
    /// 2 direction (int, 1..4 for 0, 90, 180, 270 degrees).
    /// </summary>
    public partial class UCDanweiFangxiang : UserControl
    {
        public UCThemeSetting.delegateUCThemeSetting delegateUCDanwei;
        public bool buttonDWXS = false;
        public int buttonTemp = 0;
        /// <summary>
        /// Direction codes start at 1, not 0; a value outside 1..4 is stored but leaves all four
        /// buttons unlit.
        /// </summary>
        public int buttonFX = 1;

        public UCDanweiFangxiang()
        {
            InitializeComponent();
            ButtonDWXS_Set(buttonDWXS);
            ButtonTemp_Set(buttonTemp);
            ButtonFX_Set(buttonFX);
        }

        public void ButtonDWXS_Set(bool bl)
        {
            buttonDWXS = bl;
            PageLayout.SetOnOff(buttonUnit, bl, Properties.Resources.P点选框A, Properties.Resources.P点选框);
        }

        public void ButtonTemp_Set(int mode)
        {
            buttonTemp = mode;
            // Only the button matching 0 or 1 shows its lit image; any other value leaves both
            // unlit.
            PageLayout.SetOnOff(buttonC, mode == 0, Properties.Resources.P摄氏度a, Properties.Resources.P摄氏度);
            PageLayout.SetOnOff(buttonF, mode == 1, Properties.Resources.P华氏度a, Properties.Resources.P华氏度);
        }

        public void ButtonFX_Set(int mode)
        {
            buttonFX = mode;
            PageLayout.SetOnOff(button0, mode == 1, Properties.Resources.P0a, Properties.Resources.P0);
            PageLayout.SetOnOff(button90, mode == 2, Properties.Resources.P90a, Properties.Resources.P90);
            PageLayout.SetOnOff(button180, mode == 3, Properties.Resources.P180a, Properties.Resources.P180);
            PageLayout.SetOnOff(button270, mode == 4, Properties.Resources.P270a, Properties.Resources.P270);
        }

        private void buttonUnit_Click(object sender, EventArgs e)
        {
            ButtonDWXS_Set(!buttonDWXS);
            delegateUCDanwei?.Invoke(0, buttonDWXS);
        }

        private void buttonTemp_Click(object sender, EventArgs e)
        {
            // Both temperature buttons share this handler; any sender other than buttonF counts as
            // Celsius (0).
            ButtonTemp_Set(sender == buttonF ? 1 : 0);
            delegateUCDanwei?.Invoke(1, buttonTemp);
        }

        private void buttonFX_Click(object sender, EventArgs e)
        {
            // Any sender not matched, including button0, falls through to 1.
            ButtonFX_Set(sender == button90 ? 2 : sender == button180 ? 3 : sender == button270 ? 4 : 1);
            delegateUCDanwei?.Invoke(2, buttonFX);
        }
    }
}

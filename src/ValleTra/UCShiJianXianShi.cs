/*
 * Holds the date-and-time settings: a master switch, check boxes for date, time and weekday, a
 * four-way date format, a two-way clock format, and six font and colour buttons. Each setting
 * lives in a public field that its Set method stores and repaints. Each click handler calls the
 * same Set method and then reports the command number and new value through delegateUCShiJian. The
 * Set methods never call the delegate, so the host can push saved values in without triggering
 * commands.
 */
using System;
using System.Windows.Forms;

namespace GalvoTec.ValleTra
{
    /// <summary>
    /// 时间显示: 0 shown (bool); 1 date format (int: 1 year-month-day, 2 day-month-year,
    /// 3 month-day, 4 day-month); 2 time format (int: 1 24-hour, 2 12-hour); 3 date on (bool);
    /// 4 time on (bool); 5..8 date font, date colour, time font, time colour; 9 weekday on (bool);
    /// 10, 11 weekday font and colour.
    /// </summary>
    public partial class UCShiJianXianShi : UserControl
    {
        public UCThemeSetting.delegateUCThemeSetting delegateUCShiJian;
        public bool buttonOn = true;
        public bool buttonNYR = true;
        public bool buttonXS = true;
        public bool buttonXQ = true;
        public int buttonNYRMode = 1;
        public int buttonXSMode = 1;

        public UCShiJianXianShi()
        {
            InitializeComponent();
            // The bool and int overloads of ButtonNYR_Set and ButtonXS_Set are chosen by argument
            // type, so these calls set the check boxes first and the formats after.
            ButtonOnOff_Set(buttonOn);
            ButtonNYR_Set(buttonNYR);
            ButtonXS_Set(buttonXS);
            ButtonXQ_Set(buttonXQ);
            ButtonNYR_Set(buttonNYRMode);
            ButtonXS_Set(buttonXSMode);
        }

        public void ButtonOnOff_Set(bool bl)
        {
            buttonOn = bl;
            PageLayout.SetOnOff(buttonOnOff, bl, Properties.Resources.P滑动开, Properties.Resources.P滑动关);
        }

        public void ButtonNYR_Set(bool bl)
        {
            buttonNYR = bl;
            PageLayout.SetOnOff(buttonDate, bl, Properties.Resources.P点选框A, Properties.Resources.P点选框);
        }

        /// <summary>
        /// A mode outside 1..4 is still stored but leaves all four format buttons unlit.
        /// </summary>
        public void ButtonNYR_Set(int mode)
        {
            buttonNYRMode = mode;
            PageLayout.SetOnOff(buttonYMD, mode == 1, Properties.Resources.P年月日a, Properties.Resources.P年月日);
            PageLayout.SetOnOff(buttonDMY, mode == 2, Properties.Resources.P日月年a, Properties.Resources.P日月年);
            PageLayout.SetOnOff(buttonMD, mode == 3, Properties.Resources.P月日a, Properties.Resources.P月日);
            PageLayout.SetOnOff(buttonDM, mode == 4, Properties.Resources.P日月a, Properties.Resources.P日月);
        }

        public void ButtonXS_Set(bool bl)
        {
            buttonXS = bl;
            PageLayout.SetOnOff(buttonTime, bl, Properties.Resources.P点选框A, Properties.Resources.P点选框);
        }

        /// <summary>
        /// Mode 1 lights the 24-hour button and mode 2 the 12-hour button; any other value lights
        /// neither.
        /// </summary>
        public void ButtonXS_Set(int mode)
        {
            buttonXSMode = mode;
            PageLayout.SetOnOff(button24H, mode == 1, Properties.Resources.P24Ha, Properties.Resources.P24H);
            PageLayout.SetOnOff(button12H, mode == 2, Properties.Resources.P12Ha, Properties.Resources.P12H);
        }

        public void ButtonXQ_Set(bool bl)
        {
            buttonXQ = bl;
            PageLayout.SetOnOff(buttonWeek, bl, Properties.Resources.P点选框A, Properties.Resources.P点选框);
        }

        private void buttonOnOff_Click(object sender, EventArgs e)
        {
            ButtonOnOff_Set(!buttonOn);
            // Reported after the flip so the host sees the new state; the master switch leaves the
            // three check boxes unchanged.
            delegateUCShiJian?.Invoke(0, buttonOn);
        }

        private void buttonDateMode_Click(object sender, EventArgs e)
        {
            // buttonYMD, like any unmatched sender, maps to 1.
            ButtonNYR_Set(sender == buttonDMY ? 2 : sender == buttonMD ? 3 : sender == buttonDM ? 4 : 1);
            delegateUCShiJian?.Invoke(1, buttonNYRMode);
        }

        private void buttonTimeMode_Click(object sender, EventArgs e)
        {
            ButtonXS_Set(sender == button12H ? 2 : 1);
            delegateUCShiJian?.Invoke(2, buttonXSMode);
        }

        private void buttonDate_Click(object sender, EventArgs e)
        {
            ButtonNYR_Set(!buttonNYR);
            delegateUCShiJian?.Invoke(3, buttonNYR);
        }

        private void buttonTime_Click(object sender, EventArgs e)
        {
            ButtonXS_Set(!buttonXS);
            delegateUCShiJian?.Invoke(4, buttonXS);
        }

        private void buttonWeek_Click(object sender, EventArgs e)
        {
            ButtonXQ_Set(!buttonXQ);
            delegateUCShiJian?.Invoke(9, buttonXQ);
        }

        private void buttonStyle_Click(object sender, EventArgs e)
        {
            // The chain ends in 11, so buttonXQColor and any sender not listed get the weekday
            // colour command.
            int cmd = sender == buttonNFont ? 5 : sender == buttonNColor ? 6 : sender == buttonXFont ? 7
                : sender == buttonXColor ? 8 : sender == buttonXQFont ? 10 : 11;
            // These commands carry no value, unlike the toggle and format clicks.
            delegateUCShiJian?.Invoke(cmd);
        }
    }
}

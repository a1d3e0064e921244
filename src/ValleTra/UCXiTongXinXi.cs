/*
 * System-info panel for six slots. It keeps the per-slot toggles in arrays indexed 1 to 6 and
 * reports every change through one delegate as a command number plus arguments. Slot controls are
 * found by reflection from a name stem and a slot number, so one handler serves all six copies of
 * a control and works out its slot with SlotOf. The *_Set methods change state and redraw images
 * without calling the delegate. The click handlers call them and then notify, and the constructor
 * uses them to paint the field defaults.
 */
using System;
using System.Windows.Forms;

namespace GalvoTec.ValleTra
{
    /// <summary>
    /// 系统信息, six slots: 0 shown (bool); 1 current slot (int); 2 slot, display mode, value on
    /// (int, int, bool); 3 picture slide time (图片轮播时间, a whole number as text); 4..7 value
    /// font, label font, value colour, label colour of the current slot; 8 slot, label on (int,
    /// bool); 9 pick a sensor for a slot (int); 10 default sensors (int, 0 = all); 11..14 label
    /// font, label colour, value font, value colour of a slot (int). Clicking a slot's font or
    /// colour label styles that slot.
    /// </summary>
    public partial class UCXiTongXinXi : UserControl
    {
        public UCThemeSetting.delegateUCThemeSetting delegateUCXinxi;

        public string mString1 = "", mString2 = "", mString3 = "", mString4 = "", mString5 = "", mString6 = "";
        public int mInt1 = 0, mInt2 = 0, mInt3 = 0, mInt4 = 0, mInt5 = 0, mInt6 = 0;

        public bool buttonOn = true;
        public int buttonM = 1;
        public int buttonDLMode = 0;
        /// <summary>
        /// Seven entries so that slot numbers 1 to 6 index directly, leaving entry 0 as padding.
        /// </summary>
        private bool[] buttonShow = new bool[7];
        private bool[] buttonWZZT = new bool[7];
        private string timerText = "";

        public UCXiTongXinXi()
        {
            InitializeComponent();
            for (int n = 1; n <= 6; n++)
            {
                // All four style labels of every slot share slotStyle_Click, which works out both
                // the slot and the kind of label from the sender.
                Slot("labelNFont", n).Click += slotStyle_Click;
                Slot("labelNColor", n).Click += slotStyle_Click;
                Slot("labelTFont", n).Click += slotStyle_Click;
                Slot("labelTColor", n).Click += slotStyle_Click;
                // Every slot starts with its label on, and the delegate is not told.
                buttonWZZTOnOff_Set(n, true);
            }
            buttonOnOff_Set(buttonOn);
            ButtonM_Set(buttonM);
            // Only slot 1 starts shown.
            Button_Set(true, false, false, false, false, false);
            ButtonDL_Set(buttonDLMode);
        }

        private Control Slot(string name, int n)
        {
            // Type.GetField(string) finds public instance fields only, so each control such as
            // labelNFont3 must be a public field; a missing name gives null and GetValue then
            // throws.
            return (Control)this.GetType().GetField(name + n).GetValue(this);
        }

        private int SlotOf(object sender)
        {
            // Tries nine stems for each of slots 1 to 6, up to 54 reflection lookups, and returns
            // the first slot whose control is the sender; 0 means no match, as for the unnumbered
            // buttonDefault. A stem missing for a slot the scan reaches throws.
            for (int n = 1; n <= 6; n++)
                foreach (string name in new[] { "buttonM", "buttonShow", "buttonWZZT", "buttonSensor", "buttonDefault", "labelNFont", "labelNColor", "labelTFont", "labelTColor" })
                    if (Slot(name, n) == sender) return n;
            return 0;
        }

        public void buttonOnOff_Set(bool bl)
        {
            buttonOn = bl;
            PageLayout.SetOnOff(buttonOnOff, bl, Properties.Resources.P滑动开, Properties.Resources.P滑动关);
        }

        public void ButtonM_Set(int n)
        {
            buttonM = n;
            for (int i = 1; i <= 6; i++)
                Slot("buttonM", i).BackgroundImage = (Properties.Resources.ResourceManager.GetObject("PM" + i + (i == n ? "a" : ""))) as System.Drawing.Image;
        }

        public void Button_Set(bool b1, bool b2, bool b3, bool b4, bool b5, bool b6)
        {
            bool[] on = { false, b1, b2, b3, b4, b5, b6 };
            for (int n = 1; n <= 6; n++)
            {
                buttonShow[n] = on[n];
                PageLayout.SetOnOff((Button)Slot("buttonShow", n), on[n], Properties.Resources.P点选框A, Properties.Resources.P点选框);
            }
        }

        public void ButtonDL_Set(int mode)
        {
            buttonDLMode = mode;
            // Mode -1 is the multi-select state and draws P多选a; any other mode draws P多选.
            PageLayout.SetOnOff(buttonDL, mode == -1, Properties.Resources.P多选a, Properties.Resources.P多选);
        }

        public void buttonWZZTOnOff_Set(int n, bool bl)
        {
            buttonWZZT[n] = bl;
            PageLayout.SetOnOff((Button)Slot("buttonWZZT", n), bl, Properties.Resources.P点选框A, Properties.Resources.P点选框);
        }

        private void buttonOnOff_Click(object sender, EventArgs e)
        {
            buttonOnOff_Set(!buttonOn);
            delegateUCXinxi?.Invoke(0, buttonOn);
        }

        private void buttonM_Click(object sender, EventArgs e)
        {
            ButtonM_Set(SlotOf(sender));
            delegateUCXinxi?.Invoke(1, buttonM);
        }

        private void buttonDL_Click(object sender, EventArgs e)
        {
            // Toggles between -1 and 0, then sends command 2 with slot 0 and false in the slot and
            // state places.
            ButtonDL_Set(buttonDLMode == -1 ? 0 : -1);
            delegateUCXinxi?.Invoke(2, 0, buttonDLMode, false);
        }

        private void buttonShow_Click(object sender, EventArgs e)
        {
            int n = SlotOf(sender);
            // Flips the array entry and redraws the sender directly, then sends the slot, the
            // current multi-select mode and the new state.
            buttonShow[n] = !buttonShow[n];
            PageLayout.SetOnOff((Button)sender, buttonShow[n], Properties.Resources.P点选框A, Properties.Resources.P点选框);
            delegateUCXinxi?.Invoke(2, n, buttonDLMode, buttonShow[n]);
        }

        private void buttonWZZT_Click(object sender, EventArgs e)
        {
            int n = SlotOf(sender);
            buttonWZZTOnOff_Set(n, !buttonWZZT[n]);
            delegateUCXinxi?.Invoke(8, n, buttonWZZT[n]);
        }

        /// <summary>
        /// Keeps the text on entry so that an invalid edit can be put back on leave.
        /// </summary>
        private void textBoxTimer_Enter(object sender, EventArgs e) { timerText = textBoxTimer.Text; }

        /// <summary>Hands over a whole number only; anything else goes back to the last value.</summary>
        private void textBoxTimer_Leave(object sender, EventArgs e)
        {
            int t;
            // int.TryParse with default styles accepts a sign and surrounding white space, so " 7
            // " or "-3" passes and is sent as the typed text, not as the parsed number.
            if (int.TryParse(textBoxTimer.Text, out t))
                delegateUCXinxi?.Invoke(3, textBoxTimer.Text);
            else
                textBoxTimer.Text = timerText;
        }
        private void buttonSensor_Click(object sender, EventArgs e) { delegateUCXinxi?.Invoke(9, SlotOf(sender)); }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            // The shared buttonDefault sends 0 for all slots; a slot's own button sends its number
            // from SlotOf.
            delegateUCXinxi?.Invoke(10, sender == buttonDefault ? 0 : SlotOf(sender));
        }

        private void buttonStyle_Click(object sender, EventArgs e)
        {
            // Any sender other than these three controls maps to 7.
            int cmd = sender == buttonNFont ? 4 : sender == buttonTFont ? 5 : sender == buttonNColor ? 6 : 7;
            delegateUCXinxi?.Invoke(cmd);
        }

        private void slotStyle_Click(object sender, EventArgs e)
        {
            int n = SlotOf(sender);
            // Sends labelTFont as 11, labelTColor as 12 and labelNFont as 13; labelNColor falls
            // through to 14.
            int cmd = sender == Slot("labelTFont", n) ? 11 : sender == Slot("labelTColor", n) ? 12 : sender == Slot("labelNFont", n) ? 13 : 14;
            delegateUCXinxi?.Invoke(cmd, n);
        }
    }
}

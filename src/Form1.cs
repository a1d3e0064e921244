/*
 * Turns the command-line options into the language setting and an LcdDevice, then builds a
 * borderless dark window with three buttons in a 140-pixel left column and embeds the editor form
 * beside them. The editor reports back through UpDateFormGALDEVEL, which routes device packets and
 * frames to lcdDevice, moves the window, or closes it. A 300 ms timer turns the KeyDown count into
 * a rolling three-interval history and passes it to the editor on every tick.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalvoTec.GALDEVEL;
using GalvoTec.Stubs;

namespace GalvoTec
{
    /// <summary>
    /// The program's main window: it hosts the theme editor at x = 140, hands it what the LCD
    /// device reports, carries its packets and frames to the device, drags the window for it and
    /// feeds it the key activity for the keyboard link.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>1 Chinese, 2 traditional Chinese, anything else English.</summary>
        public static int yuyan = 1;
        /// <summary>A power-supply device is attached (none here).</summary>
        public static bool isFormKePower = false;
        public static FormSystemInfo formSystemInfo = new FormSystemInfo();

        public FormGALDEVEL formGALDEVEL;
        public LcdDevice lcdDevice;

        private Point mouseDown;
        private int keyCount = 0;
        private int[] keyHistory = new int[3];
        private Timer keyTimer;

        public Form1(string[] args)
        {
            // Defaults used when an option is absent: fbl 0, mode 1, lang "cn", and an "LCD"
            // folder under the startup folder.
            int fbl = 0, mode = 1;
            string lang = "cn", outDir = Path.Combine(Application.StartupPath, "LCD");
            foreach (string arg in args)
            {
                // The argument is split at the first '=' only, so a value may itself contain '='.
                // Arguments without '=' and unknown keys are skipped. Leading dashes are trimmed,
                // so "--mode=2" and "mode=2" are the same. A non-numeric fbl or mode makes
                // Convert.ToInt32 throw.
                string[] kv = arg.Split(new[] { '=' }, 2);
                if (kv.Length != 2) continue;
                switch (kv[0].TrimStart('-'))
                {
                    case "fbl": fbl = Convert.ToInt32(kv[1]); break;
                    case "mode": mode = Convert.ToInt32(kv[1]); break;
                    case "lang": lang = kv[1]; break;
                    case "out": outDir = kv[1]; break;
                }
            }
            // "cn" gives 1 and "tw" gives 2; any other text, such as "en", gives 0.
            yuyan = lang == "cn" ? 1 : lang == "tw" ? 2 : 0;
            lcdDevice = new LcdDevice(fbl, mode, outDir);

            this.Text = "LCD";
            // KeyPreview lets the form's KeyDown handler count presses even while a child control,
            // such as the embedded editor, has focus.
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(0, 0);
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.FromArgb(32, 32, 32);
            // 140 pixels for the button column plus 1314 for the editor placed at x = 140.
            this.ClientSize = new Size(140 + 1314, 800);

            Button buttonCN = NewButton("中文", 20);
            buttonCN.Click += (s, e) => { yuyan = 1; formGALDEVEL.LanguageSetCN(); };
            Button buttonEN = NewButton("English", 60);
            buttonEN.Click += (s, e) => { yuyan = 0; formGALDEVEL.LanguageSetEN(); };
            Button buttonClose = NewButton("Exit", 100);
            buttonClose.Click += (s, e) => this.Close();

            formGALDEVEL = new FormGALDEVEL();
            // A Form must stop being top-level before it can be added to another control's
            // Controls; Add rejects a top-level form.
            formGALDEVEL.TopLevel = false;
            formGALDEVEL.Location = new Point(140, 0);
            // The callback is wired before FormGALDEVELInit runs, so callbacks from then on reach
            // UpDateFormGALDEVEL.
            formGALDEVEL.delegateForm = new FormGALDEVEL.delegateFormGALDEVEL(UpDateFormGALDEVEL);
            this.Controls.Add(formGALDEVEL);
            // The picker is static and shared; choosing a sensor there calls the editor's
            // Set_M1_M6 with the sensor's number and name.
            formSystemInfo.delegateSelect = formGALDEVEL.Set_M1_M6;
            formGALDEVEL.FormGALDEVELInit(lcdDevice.Fbl, lcdDevice.Mode, lcdDevice.Count, lcdDevice.JpgQuality, lcdDevice.PingMu);
            if (yuyan == 1 || yuyan == 2) formGALDEVEL.LanguageSetCN();
            else formGALDEVEL.LanguageSetEN();
            formGALDEVEL.Show();

            this.KeyDown += (s, e) => keyCount++;
            keyTimer = new Timer();
            keyTimer.Interval = 300;
            keyTimer.Tick += keyTimer_Tick;
            keyTimer.Start();
            // The timer is disposed together with the form.
            this.Disposed += (s, e) => keyTimer.Dispose();
        }

        /// <summary>
        /// Creates a 100x30 flat button with white text at x = 20 and the given y, adds it to the
        /// form, and returns it so the caller can attach Click.
        /// </summary>
        private Button NewButton(string text, int y)
        {
            Button button = new Button();
            button.Text = text;
            button.ForeColor = Color.White;
            button.FlatStyle = FlatStyle.Flat;
            button.Location = new Point(20, y);
            button.Size = new Size(100, 30);
            this.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Every interval the editor gets the key presses of the last three intervals, newest
        /// first.
        /// </summary>
        private void keyTimer_Tick(object sender, EventArgs e)
        {
            // Shifts the history one place before storing the new count. Example: with [2,0,5] and
            // 3 presses in the interval, the history becomes [3,2,0]; the count then restarts at
            // 0.
            keyHistory[2] = keyHistory[1];
            keyHistory[1] = keyHistory[0];
            keyHistory[0] = keyCount;
            keyCount = 0;
            // The ArrayList copies the three values, so the editor gets a snapshot rather than the
            // live array.
            formGALDEVEL.JianPanLianDongSet(new ArrayList(keyHistory));
        }

        /// <summary>
        /// 0 a boot-animation packet, 1 a live frame (info = its tag), 241..243 drag the window,
        /// 255 close.
        /// </summary>
        private void UpDateFormGALDEVEL(int cmd, object info, object data, object data1)
        {
            switch (cmd)
            {
                case 0:
                    // The casts assume the payload types this command uses; a payload of another
                    // type throws InvalidCastException.
                    lcdDevice.ReceivePacket((int)info, (byte[])data, (int)data1);
                    break;
                case 1:
                    lcdDevice.ReceiveFrame((byte)info, (byte[])data, (int)data1);
                    break;
                case 241:
                    // The press point is relative to the dragged control. On 242 the window moves
                    // by the pointer's offset from it. Example: pressed at (10,10) and now at
                    // (15,12), the window moves by (5,2).
                    mouseDown = ((MouseEventArgs)data).Location;
                    break;
                case 242:
                    MouseEventArgs e = (MouseEventArgs)data;
                    if (e.Button == MouseButtons.Left)
                        this.Location = new Point(this.Left + e.X - mouseDown.X, this.Top + e.Y - mouseDown.Y);
                    break;
                case 255:
                    this.Close();
                    break;
            }
        }
    }
}

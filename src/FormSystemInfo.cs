/*
 * A sensor picker and the value lookups the editor uses for its six slots; a single instance is
 * shared through Form1.formSystemInfo. The list control is refilled from SensorSource.Read
 * whenever the picker becomes visible and on each ButtonClick, and a user close only hides the
 * picker so the same instance can be shown again. Readings are fetched afresh on every
 * GetSystemInfoVal call and are converted to Fahrenheit when myWendu is 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GalvoTec.Stubs;

namespace GalvoTec
{
    /// <summary>
    /// 系统信息选择: lists the sensors; ButtonClick marks a slot's current one, and choosing one
    /// hands its number and name to delegateSelect and closes the picker. GetSystemInfo and
    /// GetSystemInfoVal answer the editor's readings, temperatures in the unit myWendu says.
    /// </summary>
    public class FormSystemInfo : Form
    {
        public UCSystemInfo ucSystemInfo1;
        public Action<int, string> delegateSelect;

        /// <summary>
        /// Slot n (1..6) maps to index n - 1.
        /// </summary>
        private static readonly string[] defaultSensors = { "CPU Temperature", "CPU Usage", "CPU Clock", "GPU Temperature", "GPU Usage", "GPU Clock" };

        public FormSystemInfo()
        {
            this.Text = "System information";
            this.ClientSize = new Size(320, 360);
            this.StartPosition = FormStartPosition.CenterScreen;
            ucSystemInfo1 = new UCSystemInfo();
            ucSystemInfo1.Dock = DockStyle.Fill;
            ucSystemInfo1.listBox.DoubleClick += (s, e) => Select_Sensor();
            ucSystemInfo1.buttonOK.Click += (s, e) => Select_Sensor();
            this.Controls.Add(ucSystemInfo1);
            // Only a user close is cancelled and turned into a hide; other close reasons, such as
            // the application exiting, still close the form.
            this.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; this.Hide(); } };
            this.VisibleChanged += (s, e) => { if (this.Visible) ucSystemInfo1.Fill(SensorSource.Read()); };
        }

        /// <summary>Marks the slot's current sensor: by name, else by its number.</summary>
        public void ButtonClick(int index, string name)
        {
            ucSystemInfo1.Fill(SensorSource.Read());
            // If the name is not listed, the slot number is used when it is in range; otherwise k
            // stays -1 and the selection is cleared. Example: name absent, index 2 and six items,
            // so item 2 is selected.
            int k = ucSystemInfo1.listBox.Items.IndexOf(name);
            if (k < 0 && index >= 0 && index < ucSystemInfo1.listBox.Items.Count) k = index;
            ucSystemInfo1.listBox.SelectedIndex = k;
        }

        private void Select_Sensor()
        {
            int k = ucSystemInfo1.listBox.SelectedIndex;
            // With nothing selected, OK and double-click do nothing and the picker stays open.
            if (k < 0) return;
            delegateSelect?.Invoke(k, (string)ucSystemInfo1.listBox.Items[k]);
            this.Hide();
        }

        /// <summary>The default sensor of slot n (1..6).</summary>
        public string GetSystemInfo(int n)
        {
            // Any n outside 1..6, including 0, gives an empty string.
            return n >= 1 && n <= defaultSensors.Length ? defaultSensors[n - 1] : "";
        }

        /// <summary>The reading with its unit, or empty when the sensor is not there.</summary>
        public void GetSystemInfoVal(string name, int index, ref string val)
        {
            val = "";
            List<KeyValuePair<string, string>> list = SensorSource.Read();
            // Uses the first sensor whose name matches exactly; an unknown name leaves val empty.
            int k = list.FindIndex(p => p.Key == name);
            if (k < 0) return;
            val = list[k].Value;
            // Only a value ending in ℃ whose number parses with the invariant culture is
            // converted; otherwise the Celsius text is kept. Example: "45℃" gives 45 * 9 / 5 + 32
            // = 113, which becomes "113℉".
            if (ucSystemInfo1.myWendu == 1 && val.EndsWith("℃"))
            {
                double c;
                if (double.TryParse(val.Replace("℃", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out c))
                    val = Math.Round(c * 9 / 5 + 32).ToString(CultureInfo.InvariantCulture) + "℉";
            }
        }
    }

    public class UCSystemInfo : UserControl
    {
        /// <summary>0 Celsius, 1 Fahrenheit.</summary>
        public int myWendu = 0;
        public ListBox listBox;
        public Button buttonOK;

        public UCSystemInfo()
        {
            listBox = new ListBox();
            listBox.Location = new Point(10, 10);
            listBox.Size = new Size(300, 300);
            buttonOK = new Button();
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(10, 320);
            this.Controls.Add(listBox);
            this.Controls.Add(buttonOK);
        }

        public void Fill(List<KeyValuePair<string, string>> sensors)
        {
            // Items.Clear drops the selection, so the selected name is remembered and set again
            // after the list is rebuilt.
            object selected = listBox.SelectedItem;
            listBox.Items.Clear();
            foreach (KeyValuePair<string, string> p in sensors) listBox.Items.Add(p.Key);
            if (selected != null) listBox.SelectedItem = selected;
        }
    }
}

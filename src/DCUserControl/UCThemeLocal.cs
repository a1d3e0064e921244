/*
 * Shows the theme names its host supplies, ten at a time, with thumbnails read from disk, and
 * turns clicks into commands on delegateLocal. The list buttons and Reset_Button only ask for a
 * list; the host answers through SetThemeLocal, which redraws the page. Selecting and deleting
 * send a whole-list index split into place and page. The rotation check boxes and the timer edit
 * lunBoArray, lunBoCount and myLunBoTimer here before sending 48. myListMode, myPage and mySelect
 * tie the page on screen to positions in the host's lists.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GalvoTec.DCUserControl
{
    /// <summary>
    /// 本地主题: ten theme thumbnails a page. Asks its host for a list (0 all, 1 the eight
    /// defaults, 2 the user themes), selects (16), deletes (32) and keeps the rotation settings
    /// (48), always with info = place on the page and data = page.
    /// </summary>
    public partial class UCThemeLocal : UserControl
    {
        public delegate void delegateThemeLocal(int cmd, object info, object data, object data1);
        public delegateThemeLocal delegateLocal;

        public Image imageBk = null;

        public bool isLunbo = false;
        public int myLunBoTimer = 10;
        /// <summary>
        /// Number of valid entries at the front of lunBoArray; the entries are whole-list indexes,
        /// at most six.
        /// </summary>
        public int lunBoCount = 0;
        public int[] lunBoArray = new int[6];

        public TextBox textBoxTimer;

        private const int PageSize = 10;
        private ArrayList nameArray = new ArrayList();
        private string themeFolder = "";
        private string themeFile = "";
        private byte themeHead = 220;
        private int myListMode = 0;
        private int myPage = 0;
        /// <summary>
        /// Selected entry in the current list's own numbering, without the user-list offset; -1
        /// when none.
        /// </summary>
        private int mySelect = -1;

        private PictureBox[] pictureBoxes = new PictureBox[PageSize];
        private Label[] labels = new Label[PageSize];
        private CheckBox[] checkBoxes = new CheckBox[PageSize];
        private Button buttonAll, buttonDefault, buttonUser, buttonUp, buttonDown, buttonDelete, buttonLunbo;
        private Label labelPage;

        public UCThemeLocal()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(556, 340);
            for (int i = 0; i < PageSize; i++)
            {
                // A copy per pass: otherwise every lambda would see the loop variable's final
                // value, 10.
                int n = i;
                pictureBoxes[i] = new PictureBox();
                // Five columns at 104-pixel steps and two rows at 128-pixel steps: place 7 sits in
                // column 2, row 1, at (228, 172).
                pictureBoxes[i].Location = new Point(20 + (i % 5) * 104, 44 + (i / 5) * 128);
                pictureBoxes[i].Size = new Size(96, 96);
                pictureBoxes[i].SizeMode = PictureBoxSizeMode.Zoom;
                pictureBoxes[i].BackColor = Color.Black;
                pictureBoxes[i].Click += (s, e) => Select_Click(n);
                labels[i] = new Label();
                labels[i].Location = new Point(20 + (i % 5) * 104, 142 + (i / 5) * 128);
                labels[i].Size = new Size(76, 18);
                labels[i].ForeColor = Color.Black;
                labels[i].BackColor = Color.Transparent;
                checkBoxes[i] = new CheckBox();
                checkBoxes[i].Location = new Point(98 + (i % 5) * 104, 142 + (i / 5) * 128);
                checkBoxes[i].Size = new Size(18, 18);
                checkBoxes[i].CheckedChanged += (s, e) => LunBo_Check(n);
                this.Controls.Add(pictureBoxes[i]);
                this.Controls.Add(labels[i]);
                this.Controls.Add(checkBoxes[i]);
            }
            buttonAll = NewButton("All", 20, 8, (s, e) => List_Click(0));
            buttonDefault = NewButton("Default", 90, 8, (s, e) => List_Click(1));
            buttonUser = NewButton("User", 160, 8, (s, e) => List_Click(2));
            buttonDelete = NewButton("Delete", 230, 8, (s, e) => Delete_Click());
            buttonLunbo = NewButton("Rotate", 300, 8, (s, e) => buttonLunbo_Click());
            buttonUp = NewButton("<", 20, 300, (s, e) => Page_Click(-1));
            buttonDown = NewButton(">", 160, 300, (s, e) => Page_Click(1));
            labelPage = new Label();
            labelPage.Location = new Point(90, 305);
            labelPage.Size = new Size(64, 18);
            labelPage.ForeColor = Color.Black;
            labelPage.BackColor = Color.Transparent;
            labelPage.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(labelPage);
            textBoxTimer = new TextBox();
            textBoxTimer.Location = new Point(370, 10);
            textBoxTimer.Size = new Size(40, 20);
            textBoxTimer.Text = myLunBoTimer.ToString();
            textBoxTimer.Leave += (s, e) => Timer_Changed();
            this.Controls.Add(textBoxTimer);
        }

        private Button NewButton(string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, y);
            button.Size = new Size(64, 26);
            button.ForeColor = Color.White;
            button.FlatStyle = FlatStyle.Flat;
            button.Click += click;
            this.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Shows the names with a thumbnail: the folder's 00.png, else the first frame of the
        /// given frames file when it starts with the given marker.
        /// </summary>
        public void SetThemeLocal(ArrayList names, string folder, string file, byte head)
        {
            nameArray = new ArrayList(names);
            themeFolder = folder;
            themeFile = file;
            themeHead = head;
            // A page kept from before is dropped when the new list no longer reaches it: page 2
            // with 15 names falls back to page 0.
            if (myPage * PageSize >= nameArray.Count) myPage = 0;
            ShowPage();
        }

        public void Reset_Button()
        {
            myPage = 0;
            mySelect = -1;
            // Nothing is redrawn here until SetThemeLocal is called with the answer.
            delegateLocal?.Invoke(myListMode, null, null, null);
        }

        public void buttonLunbo_Set(bool bl)
        {
            isLunbo = bl;
            // Sets only the flag and the colour; unlike the button, this sends nothing.
            buttonLunbo.BackColor = bl ? Color.SteelBlue : Color.Transparent;
        }

        private int Offset()
        {
            // Lists 0 and 1 start at the first theme, the user list after the eight defaults, so
            // an index on the page maps back into the whole list.
            return myListMode == 2 ? 8 : 0;
        }

        private void ShowPage()
        {
            // The page count rounds up and is at least 1: 23 names give 3 pages, and no names give
            // 1/1.
            int pages = Math.Max(1, (nameArray.Count + PageSize - 1) / PageSize);
            labelPage.Text = (myPage + 1) + "/" + pages;
            for (int i = 0; i < PageSize; i++)
            {
                int k = myPage * PageSize + i;
                Image old = pictureBoxes[i].Image;
                // The old thumbnail is detached before it is disposed, so the box never paints a
                // disposed image.
                pictureBoxes[i].Image = null;
                if (old != null) old.Dispose();
                bool has = k < nameArray.Count;
                pictureBoxes[i].Visible = labels[i].Visible = checkBoxes[i].Visible = has;
                if (!has) continue;
                labels[i].Text = (string)nameArray[k];
                pictureBoxes[i].Image = Thumbnail(Path.Combine(themeFolder, (string)nameArray[k]));
                pictureBoxes[i].BorderStyle = (k == mySelect) ? BorderStyle.FixedSingle : BorderStyle.None;
                int index = k + Offset();
                bool chosen = false;
                for (int j = 0; j < lunBoCount && j < lunBoArray.Length; j++)
                    if (lunBoArray[j] == index) chosen = true;
                // The Tag marks a change made by code, which LunBo_Check ignores, so showing a
                // page does not rewrite the rotation list.
                checkBoxes[i].Tag = "set";
                checkBoxes[i].Checked = chosen;
                checkBoxes[i].Tag = null;
            }
        }

        private Image Thumbnail(string dir)
        {
            try
            {
                // 00.png is used when present. Otherwise the frames file is read as a marker byte,
                // a count, that many 32-bit values (skipped), then the first frame as a length and
                // its bytes. UCVideoCut writes this layout.
                string png = Path.Combine(dir, "00.png");
                if (File.Exists(png))
                {
                    // A copy is returned so the file can be released; a GDI+ bitmap keeps its
                    // source file or stream in use.
                    using (Bitmap b = new Bitmap(png)) return new Bitmap(b);
                }
                string zt = Path.Combine(dir, themeFile);
                if (!File.Exists(zt)) return null;
                using (BinaryReader br = new BinaryReader(File.OpenRead(zt)))
                {
                    if (br.ReadByte() != themeHead) return null;
                    int count = br.ReadInt32();
                    if (count <= 0) return null;
                    for (int i = 0; i < count; i++) br.ReadInt32();
                    int len = br.ReadInt32();
                    using (MemoryStream ms = new MemoryStream(br.ReadBytes(len)))
                    using (Image image = Image.FromStream(ms))
                        return new Bitmap(image);
                }
            }
            catch
            {
                // Any read failure, such as a truncated file, leaves the slot without a thumbnail.
                return null;
            }
        }

        private void List_Click(int mode)
        {
            myListMode = mode;
            myPage = 0;
            mySelect = -1;
            delegateLocal?.Invoke(mode, null, null, null);
        }

        private void Page_Click(int step)
        {
            int page = myPage + step;
            // Pages turn only within the list already held: with 23 names, page 2 is allowed (20 <
            // 23) and page 3 is refused. The host is not asked.
            if (page < 0 || page * PageSize >= nameArray.Count) return;
            myPage = page;
            ShowPage();
        }

        private void Select_Click(int n)
        {
            // On the user list, page 1, place 3: k = 10 + 3 + 8 = 21, sent as info 1 and data 2,
            // while mySelect is 13.
            int k = myPage * PageSize + n + Offset();
            mySelect = myPage * PageSize + n;
            // The host adds info + data * 10; the user list's offset is folded into the place.
            delegateLocal?.Invoke(16, k % PageSize, k / PageSize, null);
            ShowPage();
        }

        private void Delete_Click()
        {
            if (mySelect < 0) return;
            int k = mySelect + Offset();
            // Whole-list indexes below 8 are the defaults and are never sent for deletion. The
            // first user theme has k = 8 and goes out as info 8, data 0.
            if (k < 8) return;
            delegateLocal?.Invoke(32, k % PageSize, k / PageSize, null);
        }

        private void buttonLunbo_Click()
        {
            buttonLunbo_Set(!isLunbo);
            // Also commits the typed interval, which sends the rotation settings with the new
            // state.
            Timer_Changed();
        }

        private void LunBo_Check(int n)
        {
            if (checkBoxes[n].Tag != null) return;
            int index = myPage * PageSize + n + Offset();
            // Rebuilds the list without this theme, keeping the others in order. A check appends
            // the theme at the end; an uncheck leaves it out.
            int[] array = new int[6];
            int count = 0;
            for (int j = 0; j < lunBoCount && j < lunBoArray.Length; j++)
                if (lunBoArray[j] != index) array[count++] = lunBoArray[j];
            if (checkBoxes[n].Checked)
            {
                // With six already chosen, the box is unchecked again under the Tag guard and
                // nothing is sent.
                if (count >= 6)
                {
                    checkBoxes[n].Tag = "set";
                    checkBoxes[n].Checked = false;
                    checkBoxes[n].Tag = null;
                    return;
                }
                array[count++] = index;
            }
            lunBoArray = array;
            lunBoCount = count;
            delegateLocal?.Invoke(48, null, null, null);
        }

        private void Timer_Changed()
        {
            int t;
            // Only positive whole numbers are taken; anything else, such as 0 or text, puts the
            // last accepted value back. 48 is sent either way.
            if (int.TryParse(textBoxTimer.Text, out t) && t > 0) myLunBoTimer = t;
            textBoxTimer.Text = myLunBoTimer.ToString();
            delegateLocal?.Invoke(48, null, null, null);
        }
    }
}

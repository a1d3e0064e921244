/*
 * Shows a scrolling grid of theme thumbnails supplied by the host and reports clicks through
 * delegateWeb. The category buttons request a list, the host answers with SetThemeWeb, and each
 * thumbnail sends 16 with its own name. SetThumbnails and panelThemes are protected so a derived
 * control can fill the same grid with its own callback.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoTec.DCUserControl
{
    /// <summary>
    /// 云端主题: category buttons ask for a list (0 all, 1..6 one category), the thumbnails come
    /// back through SetThemeWeb, and a click asks for 16 with the theme's name.
    /// </summary>
    public partial class UCThemeWeb : UserControl
    {
        public delegate void delegateThemeWeb(int cmd, object info, object data, object data1);
        public delegateThemeWeb delegateWeb;

        protected FlowLayoutPanel panelThemes;

        public UCThemeWeb()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(718, 650);
            panelThemes = new FlowLayoutPanel();
            panelThemes.Location = new Point(20, 60);
            // The grid fills the control less its margins and the button row, 678 by 570 at the
            // default size. It wraps cells and scrolls when they overflow.
            panelThemes.Size = new Size(this.Width - 40, this.Height - 80);
            panelThemes.AutoScroll = true;
            panelThemes.BackColor = Color.Transparent;
            this.Controls.Add(panelThemes);
            string[] names = { "All", "A", "B", "C", "D", "E", "Y" };
            for (int i = 0; i < names.Length; i++)
            {
                // A copy per pass, so each button sends its own index, 0 for All through 6 for the
                // last. The loop variable alone would give 7 to every button.
                int mode = i;
                Button button = new Button();
                button.Text = names[i];
                button.Location = new Point(20 + i * 70, 20);
                button.Size = new Size(64, 26);
                button.ForeColor = Color.White;
                button.FlatStyle = FlatStyle.Flat;
                button.Click += (s, e) => delegateWeb?.Invoke(mode, null, null, null);
                this.Controls.Add(button);
            }
        }

        public void SetThemeWeb(ArrayList images, ArrayList names)
        {
            SetThumbnails(images, names, (name) => delegateWeb?.Invoke(16, name, null, null));
        }

        /// <summary>
        /// Replaces the thumbnails; each is shown with its name and hands that name on when
        /// clicked.
        /// </summary>
        protected void SetThumbnails(ArrayList images, ArrayList names, Action<string> pick)
        {
            foreach (Control control in panelThemes.Controls)
            {
                PictureBox old = control as PictureBox;
                if (old != null && old.Image != null) old.Image.Dispose();
            }
            panelThemes.Controls.Clear();
            // Pairs stop at the shorter list, so extra images or names are ignored.
            for (int i = 0; i < images.Count && i < names.Count; i++)
            {
                string name = (string)names[i];
                PictureBox pictureBox = new PictureBox();
                pictureBox.Size = new Size(120, 120);
                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                pictureBox.BackColor = Color.Black;
                // Shows a copy, so the caller keeps its own images.
                pictureBox.Image = new Bitmap((Image)images[i]);
                pictureBox.Click += (s, e) => pick(name);
                Label label = new Label();
                label.Text = name;
                label.ForeColor = Color.Black;
                label.Size = new Size(120, 18);
                // Each cell is 124 by 142: the 120-pixel picture at the top and its name below,
                // from y 122.
                Panel cell = new Panel();
                cell.Size = new Size(124, 142);
                pictureBox.Location = new Point(2, 0);
                label.Location = new Point(2, 122);
                cell.Controls.Add(pictureBox);
                cell.Controls.Add(label);
                panelThemes.Controls.Add(cell);
            }
        }
    }
}

/*
 * Static helpers that each create one control, style it, add it to the given parent and return it
 * so the caller can keep a reference. SetOnOff changes how a button made by NewButton looks, and
 * it relies on the Tag that NewButton sets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoTec.ValleTra
{
    /// <summary>
    /// Builds the settings pages' controls in one look: flat buttons with a background image and
    /// a short text, white labels and plain text boxes.
    /// </summary>
    internal static class PageLayout
    {
        public static Button NewButton(Control parent, string text, int x, int y, int w, Image image, EventHandler click)
        {
            Button button = new Button();
            button.BackColor = Color.Transparent;
            button.BackgroundImage = image;
            button.BackgroundImageLayout = ImageLayout.Stretch;
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.ForeColor = Color.White;
            button.Location = new Point(x, y);
            button.Margin = new Padding(0);
            button.Size = new Size(w, 24);
            button.Text = text;
            // Tag keeps the bare text so that SetOnOff can rebuild the caption each time without
            // stacking marks.
            button.Tag = text;
            button.UseVisualStyleBackColor = false;
            button.Click += click;
            parent.Controls.Add(button);
            return button;
        }

        public static Label NewLabel(Control parent, string text, int x, int y, int w)
        {
            Label label = new Label();
            label.BackColor = Color.Transparent;
            label.ForeColor = Color.Black;
            // The y is the row's top. The label sits 4 pixels lower and is 18 high, and the text
            // box sits 2 lower and is 20 high, so both end 22 pixels down, within a 24-high button
            // row.
            label.Location = new Point(x, y + 4);
            label.Size = new Size(w, 18);
            label.Text = text;
            parent.Controls.Add(label);
            return label;
        }

        public static TextBox NewTextBox(Control parent, int x, int y, int w)
        {
            TextBox textBox = new TextBox();
            textBox.BackColor = Color.Black;
            textBox.ForeColor = Color.White;
            textBox.Location = new Point(x, y + 2);
            textBox.Size = new Size(w, 20);
            parent.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>Shows a two-state button's state: its image and a mark after its text.</summary>
        public static void SetOnOff(Button button, bool on, Image onImage, Image offImage)
        {
            button.BackgroundImage = on ? onImage : offImage;
            // Example: a Tag of "Background" with on set gives "Background ●"; turning it off
            // gives "Background ○".
            button.Text = (string)button.Tag + (on ? " ●" : " ○");
        }
    }
}

/*
 * Turns part of a video or GIF into a frames file for a panel of frameSize pixels by running
 * ffmpeg. SetImage and each change of the start extract one scaled frame as a preview. Cut
 * extracts the clip at ten frames a second into a temporary folder, packs the PNGs into one file
 * and deletes the folder. Typed values are read through Typed and formatted by Seconds. Every
 * ffmpeg call blocks until the program exits.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace GalvoTec.DCUserControl
{
    /// <summary>
    /// 视频裁剪: opens a video or GIF, shows a frame at the chosen start, and cuts the clip from
    /// start for the chosen length at the panel's size, ten frames a second. OK writes the clip in
    /// Theme.zt's layout to a file of its own and hands a list holding that path to ucVideoCut;
    /// Cancel hands null. Decoding is done by the ffmpeg program.
    /// </summary>
    public partial class UCVideoCut : UserControl
    {
        public delegate void delegateUCVideoCut(ArrayList array);
        public delegateUCVideoCut ucVideoCut;

        public bool is320x320 = false;
        public bool is480x480 = false;

        /// <summary>
        /// Milliseconds per frame: Cut asks ffmpeg for 1000 / 100 = 10 frames a second and stamps
        /// frame i with (i + 1) * 100.
        /// </summary>
        public const int FrameDelay = 100;

        public NumericUpDown numericStart;
        public NumericUpDown numericLength;
        private PictureBox pictureBox;
        private string myVideo = null;
        /// <summary>The panel's shape for the current direction, given by the editor.</summary>
        public Size frameSize = new Size(320, 240);

        public UCVideoCut()
        {
            this.DoubleBuffered = true;
            this.Size = new Size(500, 702);
            pictureBox = new PictureBox();
            pictureBox.Location = new Point(10, 10);
            pictureBox.Size = new Size(480, 480);
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox.BackColor = Color.Black;
            this.Controls.Add(pictureBox);
            numericStart = NewNumeric("Start (s)", 500, 0);
            numericLength = NewNumeric("Length (s)", 540, 5);
            numericStart.ValueChanged += (s, e) => ShowFrame();
            Button buttonOK = new Button();
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(10, 590);
            buttonOK.ForeColor = Color.Black;
            buttonOK.Click += (s, e) => ucVideoCut?.Invoke(Cut());
            Button buttonCancel = new Button();
            buttonCancel.Text = "Cancel";
            buttonCancel.Location = new Point(100, 590);
            buttonCancel.ForeColor = Color.Black;
            buttonCancel.Click += (s, e) => ucVideoCut?.Invoke(null);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
        }

        private NumericUpDown NewNumeric(string text, int y, int value)
        {
            Label label = new Label();
            label.Text = text;
            label.ForeColor = Color.Black;
            label.Location = new Point(10, y + 3);
            this.Controls.Add(label);
            NumericUpDown numeric = new NumericUpDown();
            numeric.Location = new Point(120, y);
            numeric.DecimalPlaces = 1;
            numeric.Increment = 0.5M;
            // Seconds from 0 to 3600 in half-second steps, shown to one decimal.
            numeric.Maximum = 3600;
            numeric.Value = value;
            this.Controls.Add(numeric);
            return numeric;
        }

        public void SetImage(string fileName)
        {
            myVideo = fileName;
            // Setting the start may already redraw through ValueChanged; the explicit call covers
            // a start that was already 0.
            numericStart.Value = 0;
            ShowFrame();
        }

        private void ShowFrame()
        {
            if (myVideo == null) return;
            string dir = TempDir();
            string png = Path.Combine(dir, "0.png");
            RunFfmpeg("-ss " + Seconds(numericStart.Value) + " -i \"" + myVideo + "\" -frames:v 1 -vf \"" + Scale() + "\" \"" + png + "\"");
            Image old = pictureBox.Image;
            pictureBox.Image = null;
            if (old != null) old.Dispose();
            if (File.Exists(png))
            {
                // A copy is shown so the PNG can be deleted with its folder.
                using (Bitmap b = new Bitmap(png)) pictureBox.Image = new Bitmap(b);
            }
            Directory.Delete(dir, true);
        }

        /// <summary>Cuts the clip into a Theme.zt-shaped file; null when nothing could be cut.</summary>
        public ArrayList Cut()
        {
            if (myVideo == null) return null;
            string dir = TempDir();
            // Start 2.5 and length 5 give -ss 2.5 -t 5.0 and fps=10, so up to 50 frames named
            // 00001.png to 00050.png.
            RunFfmpeg("-ss " + Seconds(Typed(numericStart)) + " -t " + Seconds(Typed(numericLength)) + " -i \"" + myVideo + "\" -vf \"fps=" + (1000 / FrameDelay) + "," + Scale() + "\" \"" + Path.Combine(dir, "%05d.png") + "\"");
            string[] frames = Directory.GetFiles(dir, "*.png");
            // Ordinal order is frame order because the names are zero-padded to five digits.
            Array.Sort(frames, StringComparer.Ordinal);
            if (frames.Length == 0)
            {
                Directory.Delete(dir, true);
                return null;
            }
            string clip = Path.Combine(Path.GetTempPath(), "clip" + Guid.NewGuid().ToString("N") + ".zt");
            using (BinaryWriter bw = new BinaryWriter(File.Create(clip)))
            {
                // The layout is the marker byte, the frame count, the times 100, 200, 300 and so
                // on, then each PNG as a length and its bytes.
                bw.Write((byte)220);
                bw.Write(frames.Length);
                for (int i = 0; i < frames.Length; i++)
                    bw.Write((i + 1) * FrameDelay);
                foreach (string frame in frames)
                {
                    byte[] bytes = File.ReadAllBytes(frame);
                    bw.Write(bytes.Length);
                    bw.Write(bytes);
                }
            }
            Directory.Delete(dir, true);
            // With the video cleared, a second OK hands on null until SetImage is called again.
            // The clip file is left for the receiver.
            myVideo = null;
            ArrayList array = new ArrayList();
            array.Add(clip);
            return array;
        }

        private string Scale()
        {
            int w = frameSize.Width, h = frameSize.Height;
            // Fits the source inside the panel and pads it, centred, with black. A 1920x1080
            // source for 320x240 becomes 320x180 with 30 black rows above and below.
            return "scale=" + w + ":" + h + ":force_original_aspect_ratio=decrease,pad=" + w + ":" + h + ":(ow-iw)/2:(oh-ih)/2:black";
        }

        /// <summary>
        /// The value the box shows: under Mono typed text is not always taken as the box's Value
        /// before OK is clicked.
        /// </summary>
        private static decimal Typed(NumericUpDown numeric)
        {
            decimal value;
            if (!decimal.TryParse(numeric.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
                return numeric.Value;
            // Clamped to the box's range, so a typed 4000 becomes 3600; text that does not parse
            // falls back to Value.
            return Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, value));
        }

        private static string Seconds(decimal value)
        {
            // Invariant culture keeps a dot as the decimal separator even where the user's culture
            // writes 2,5.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private static string TempDir()
        {
            // A fresh folder per call, so frames from earlier runs never mix into a cut.
            string dir = Path.Combine(Path.GetTempPath(), "videocut" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static bool RunFfmpeg(string arguments)
        {
            try
            {
                // -v error limits ffmpeg's output to errors, and -y lets it overwrite output files
                // without asking.
                ProcessStartInfo info = new ProcessStartInfo("ffmpeg", "-v error -y " + arguments);
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                using (Process process = Process.Start(info))
                {
                    process.WaitForExit();
                    return process.ExitCode == 0;
                }
            }
            catch
            {
                // A missing ffmpeg or a failed start returns false, like a non-zero exit. The
                // callers check for the output files instead.
                return false;
            }
        }
    }
}

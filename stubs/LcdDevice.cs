// Stand-in for the USB LCD device: it reports the panel and mode chosen at start, and writes what
// the host sends where a person can look at it: the latest frame as latest.png, each
// boot-animation packet as boot/NNN.bin.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GalvoTec.Stubs
{
    public class LcdDevice
    {
        public int Fbl, Mode, Count = 0, JpgQuality = 95, PingMu = 1;
        public string OutDir;

        public LcdDevice(int fbl, int mode, string outDir)
        {
            Fbl = fbl;
            Mode = mode;
            OutDir = outDir;
            Directory.CreateDirectory(Path.Combine(outDir, "boot"));
        }

        /// <summary>The panel's own size: frames arrive upright in it.</summary>
        public Size PanelSize
        {
            get { return Fbl == 72 ? new Size(480, 480) : Fbl == 100 ? new Size(320, 320) : new Size(240, 320); }
        }

        public void ReceivePacket(int slot, byte[] data, int length)
        {
            File.WriteAllBytes(Path.Combine(OutDir, "boot", slot.ToString("000") + ".bin"), Slice(data, length));
        }

        /// <summary>
        /// A live frame: JPEG in mode 2, else RGB565, two bytes a pixel, high byte first on
        /// 320x320 and low byte first elsewhere, red and blue swapped when the panel is flipped.
        /// </summary>
        public void ReceiveFrame(byte tag, byte[] data, int length)
        {
            data = Slice(data, length);
            File.WriteAllBytes(Path.Combine(OutDir, "latest.bin"), data);
            Bitmap bitmap;
            if (Mode == 2)
            {
                using (MemoryStream ms = new MemoryStream(data))
                using (Image image = Image.FromStream(ms))
                    bitmap = new Bitmap(image);
            }
            else
            {
                Size size = PanelSize;
                bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
                int[] pixels = new int[size.Width * size.Height];
                for (int i = 0; i + 1 < data.Length && i / 2 < pixels.Length; i += 2)
                {
                    int v = Fbl == 100 ? (data[i] << 8 | data[i + 1]) : (data[i + 1] << 8 | data[i]);
                    int r = (v >> 8) & 0xF8, g = (v >> 3) & 0xFC, b = (v << 3) & 0xF8;
                    if (Fbl == 51) { int t = r; r = b; b = t; }
                    pixels[i / 2] = Color.FromArgb(r, g, b).ToArgb();
                }
                BitmapData bits = bitmap.LockBits(new Rectangle(Point.Empty, size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                System.Runtime.InteropServices.Marshal.Copy(pixels, 0, bits.Scan0, pixels.Length);
                bitmap.UnlockBits(bits);
            }
            string tmp = Path.Combine(OutDir, "latest.tmp.png");
            bitmap.Save(tmp, ImageFormat.Png);
            bitmap.Dispose();
            File.Copy(tmp, Path.Combine(OutDir, "latest.png"), true);
            File.Delete(tmp);
            File.WriteAllText(Path.Combine(OutDir, "latest.txt"), "tag=" + tag + " mode=" + Mode + " bytes=" + data.Length + "\n");
        }

        private static byte[] Slice(byte[] data, int length)
        {
            byte[] bytes = new byte[Math.Min(length, data.Length)];
            Array.Copy(data, bytes, bytes.Length);
            return bytes;
        }
    }
}

using System;
using System.Windows.Forms;

namespace GalvoTec
{
    static class Program
    {
        /// <summary>
        /// Options, each optional: fbl=72|100|51|other (the panel the device reports), mode=1|2|3
        /// (RGB565 or JPEG frames), lang=cn|tw|en, out=folder where the device stand-in writes
        /// what it receives.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args));
        }
    }
}

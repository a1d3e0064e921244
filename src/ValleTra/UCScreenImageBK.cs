/*
 * Frames a black 320×320 screen preview, placed at (479, 10), over a centered background picture.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;



namespace GalvoTec.ValleTra
{
    /// <summary>
    /// 屏幕预览
    /// </summary>
    public partial class UCScreenImageBK : UserControl
    {
        public UCScreenImageBK()
        {
            InitializeComponent();

        }
    }
}

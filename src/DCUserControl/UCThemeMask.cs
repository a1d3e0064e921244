using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoTec.DCUserControl
{
    /// <summary>
    /// 云端蒙板: asks for the mask list (0) each time it is shown, SetThemeMask shows them, and a
    /// click asks for 16 with the mask's name.
    /// </summary>
    public partial class UCThemeMask : UCThemeWeb
    {
        public delegate void delegateThemeMask(int cmd, object info, object data, object data1);
        public delegateThemeMask delegateMask;

        public UCThemeMask()
        {
            foreach (Control control in this.Controls)
                if (control is Button) control.Visible = false;
            this.VisibleChanged += (s, e) => { if (this.Visible) delegateMask?.Invoke(0, null, null, null); };
        }

        public void SetThemeMask(ArrayList images, ArrayList names)
        {
            SetThumbnails(images, names, (name) => delegateMask?.Invoke(16, name, null, null));
        }
    }
}

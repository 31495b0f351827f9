// Stand-in for the third-party CoolImageDlg library, which no package registry serves.
// The library drew DlgBgImg on a Win32 layered window, which Mono on X11 does not have;
// this plain Form paints the image in its own OnPaint and then calls OnFakeWndPaint,
// so that a derived dialog draws over it as it did over the layered window.
using System.Drawing;
using System.Windows.Forms;

namespace CoolImageDlg
{
    public class ImageDlgBase : Form
    {
        private Image BgImg;

        public Image DlgBgImg
        {
            set { BgImg = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BgImg != null)
                e.Graphics.DrawImage(BgImg, ClientRectangle);
            OnFakeWndPaint(e);
        }

        protected virtual void OnFakeWndPaint(PaintEventArgs pe)
        {
        }
    }
}

/*
 * Swaps the shown picture on hover, press and release, and goes back to the resting picture when
 * the pointer leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class ButtonEx : PictureBox
{
    private Image NormalImage;

    public Image OnMouseOverImage { get; set; }

    public Image OnMouseDownImage { get; set; }

    /// <summary>
    /// Hides the base property so that setting it also records the resting picture, which the mouse
    /// handlers restore after swapping base.Image.
    /// </summary>
    public new Image Image
    {
        get { return NormalImage; }
        set { NormalImage = value; base.Image = value; }
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.Image = OnMouseOverImage;
        base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.Image = NormalImage;
        base.OnMouseLeave(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.Image = OnMouseDownImage;
        base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        // Released inside the bounds means the pointer still hovers, so the hover picture comes
        // back.
        base.Image = ClientRectangle.Contains(e.Location) ? OnMouseOverImage : NormalImage;
        base.OnMouseUp(e);
    }
}

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Panel s přechodem barev.
/// </summary>
internal sealed class GradientHeader : Panel
{
    private Color _startColor = Color.White;
    private Color _endColor = Color.Gray;
    private LinearGradientMode _mode = LinearGradientMode.Vertical;

    public GradientHeader()
    {
        // UserPaint, AllPaintingInWmPaint and double buffering paint the gradient in one pass.
        // ResizeRedraw repaints all of it, because the gradient spans the whole client area.
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
    }

    public void SetStartColor(Color value)
    {
        _startColor = value;
        Invalidate();
    }

    public void SetEndColor(Color value)
    {
        _endColor = value;
        Invalidate();
    }

    public void SetGradientMode(LinearGradientMode value)
    {
        _mode = value;
        Invalidate();
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        // LinearGradientBrush throws for a zero-width or zero-height rectangle, for example while
        // minimized.
        if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0) return;
        using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, _startColor, _endColor, _mode))
        {
            e.Graphics.FillRectangle(brush, ClientRectangle);
        }
    }
}

/// <summary>
/// Popisek s průhledným pozadím.
/// </summary>
internal sealed class TransparentLabel : Label
{
    public TransparentLabel()
    {
        // This must come before the BackColor assignment, because Color.Transparent is rejected
        // unless this style is set.
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        BackColor = Color.Transparent;
    }
}

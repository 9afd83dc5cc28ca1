// Stand-in for the outside bevel control: Bevel.BevelControl, a horizontal
// separator line drawn in a shadow colour with a highlight line below it.
using System.Drawing;
using System.Windows.Forms;

namespace Bevel
{
    public enum BevelStyle { None, Lowered }

    public enum BevelType { Line, Flat }

    public class BevelControl : Control
    {
        private BevelStyle bevelStyle = BevelStyle.Lowered;
        private BevelType bevelType = BevelType.Line;
        private Color highlightColor = SystemColors.ButtonHighlight;
        private Color shadowColor = SystemColors.ButtonShadow;

        public BevelControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            TabStop = false;
        }

        public BevelStyle BevelStyle
        {
            get { return bevelStyle; }
            set { bevelStyle = value; Invalidate(); }
        }

        public BevelType BevelType
        {
            get { return bevelType; }
            set { bevelType = value; Invalidate(); }
        }

        public Color HighlightColor
        {
            get { return highlightColor; }
            set { highlightColor = value; Invalidate(); }
        }

        public Color ShadowColor
        {
            get { return shadowColor; }
            set { shadowColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int right = Width - 1;
            using (Pen shadow = new Pen(shadowColor))
                e.Graphics.DrawLine(shadow, 0, 0, right, 0);
            if (bevelStyle == BevelStyle.Lowered && bevelType == BevelType.Line)
            {
                using (Pen highlight = new Pen(highlightColor))
                    e.Graphics.DrawLine(highlight, 0, 1, right, 1);
            }
        }
    }
}

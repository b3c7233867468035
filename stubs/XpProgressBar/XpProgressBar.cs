// Stand-in for the XpProgressBar control, which can't be had here: a bar filled from PositionMin
// to Position with a gradient from ColorBarBorder at the edges to ColorBarCenter in the middle,
// and its Text drawn over it.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Framework.Controls
{
    public enum GradientMode { VERTICAL }

    public class XpProgressBar : Control
    {
        private int position;
        private int positionMin;
        private int positionMax = 100;

        public XpProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color ColorBackGround { get; set; } = Color.White;
        public Color ColorBarBorder { get; set; } = Color.LightGreen;
        public Color ColorBarCenter { get; set; } = Color.DarkGreen;
        public Color ColorText { get; set; } = Color.Black;
        /// <summary>
        /// This stub stores GradientStyle but OnPaint never reads it and always draws the vertical
        /// edge-centre-edge blend, whereas the XpProgressBar control uses the mode to choose the
        /// gradient.
        /// </summary>
        public GradientMode GradientStyle { get; set; }

        public int Position
        {
            get { return position; }
            set { position = Math.Max(positionMin, Math.Min(positionMax, value)); Invalidate(); }
        }

        public int PositionMin
        {
            get { return positionMin; }
            set { positionMin = value; Invalidate(); }
        }

        public int PositionMax
        {
            get { return positionMax; }
            set { positionMax = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            using (Brush back = new SolidBrush(ColorBackGround))
                g.FillRectangle(back, r);
            int range = positionMax - positionMin;
            int w = range <= 0 ? 0 : (int)((long)(position - positionMin) * (Width - 2) / range);
            if (w > 0 && Height > 2)
            {
                Rectangle bar = new Rectangle(1, 1, w, Height - 2);
                using (LinearGradientBrush brush = new LinearGradientBrush(bar, ColorBarBorder, ColorBarBorder, LinearGradientMode.Vertical))
                {
                    ColorBlend blend = new ColorBlend();
                    blend.Colors = new Color[] { ColorBarBorder, ColorBarCenter, ColorBarBorder };
                    blend.Positions = new float[] { 0f, 0.5f, 1f };
                    brush.InterpolationColors = blend;
                    g.FillRectangle(brush, bar);
                }
            }
            using (Pen border = new Pen(ColorBarBorder))
                g.DrawRectangle(border, r);
            TextRenderer.DrawText(g, Text, Font, r, ColorText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}

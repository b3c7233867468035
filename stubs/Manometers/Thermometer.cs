// Stand-in for the Manometers gauge library, which can't be had here: a round dial with a tick
// and its number every Interval from Min to Max, a needle at Value, TextUnit above the hub and
// TextDescription below it. StoredMax is kept but not drawn.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Manometers
{
    public class Thermometer : Control
    {
        private float min;
        private float max = 100f;
        private float interval = 10f;
        private float value;
        private float storedMax;
        private string textDescription = "";
        private string textUnit = "";
        private Color arrowColor = Color.Black;

        // The scale sweeps 270 degrees clockwise, from bottom left (Min) to bottom right (Max).
        private const float StartAngle = 135f;
        private const float Sweep = 270f;

        public Thermometer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public float Min { get { return min; } set { min = value; Redraw(); } }
        public float Max { get { return max; } set { max = value; Redraw(); } }
        public float Interval { get { return interval; } set { interval = value; Redraw(); } }
        public float Value { get { return value; } set { this.value = value; Redraw(); } }
        public float StoredMax { get { return storedMax; } set { storedMax = value; Redraw(); } }
        public string TextDescription { get { return textDescription; } set { textDescription = value; Redraw(); } }
        public string TextUnit { get { return textUnit; } set { textUnit = value; Redraw(); } }
        public Color ArrowColor { get { return arrowColor; } set { arrowColor = value; Redraw(); } }

        // The values are set from the program's data thread too, so the repaint is posted to the UI thread.
        private void Redraw()
        {
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke((MethodInvoker)Invalidate);
            else
                Invalidate();
        }

        private PointF OnDial(PointF centre, float radius, float v)
        {
            float span = max - min;
            float f = span == 0 ? 0 : (Math.Max(min, Math.Min(max, v)) - min) / span;
            double a = (StartAngle + f * Sweep) * Math.PI / 180.0;
            return new PointF(centre.X + radius * (float)Math.Cos(a), centre.Y + radius * (float)Math.Sin(a));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float size = Math.Min(Width, Height) - 4;
            if (size <= 10)
                return;
            float radius = size / 2;
            PointF c = new PointF(Width / 2f, Height / 2f);
            g.FillEllipse(Brushes.White, c.X - radius, c.Y - radius, size, size);
            g.DrawEllipse(Pens.Gray, c.X - radius, c.Y - radius, size, size);
            g.DrawArc(Pens.Black, c.X - radius * 0.85f, c.Y - radius * 0.85f, radius * 1.7f, radius * 1.7f, StartAngle, Sweep);

            using (Font small = new Font(Font.FontFamily, Math.Max(6f, radius / 12f)))
            {
                if (interval > 0 && max > min && (max - min) / interval <= 100)
                {
                    for (float v = min; v <= max + interval / 1000f; v += interval)
                    {
                        g.DrawLine(Pens.Black, OnDial(c, radius * 0.85f, v), OnDial(c, radius * 0.75f, v));
                        string label = Math.Round(v, 1).ToString();
                        SizeF ls = g.MeasureString(label, small);
                        PointF lp = OnDial(c, radius * 0.62f, v);
                        g.DrawString(label, small, Brushes.Black, lp.X - ls.Width / 2, lp.Y - ls.Height / 2);
                    }
                }
                SizeF us = g.MeasureString(textUnit ?? "", Font);
                g.DrawString(textUnit ?? "", Font, Brushes.Black, c.X - us.Width / 2, c.Y - radius * 0.35f - us.Height / 2);
                SizeF ds = g.MeasureString(textDescription ?? "", Font);
                g.DrawString(textDescription ?? "", Font, Brushes.Black, c.X - ds.Width / 2, c.Y + radius * 0.45f - ds.Height / 2);
            }

            using (Pen needle = new Pen(arrowColor, Math.Max(2f, radius / 40f)))
            {
                needle.EndCap = LineCap.ArrowAnchor;
                g.DrawLine(needle, c, OnDial(c, radius * 0.8f, value));
            }
            using (Brush hub = new SolidBrush(arrowColor))
                g.FillEllipse(hub, c.X - radius / 15, c.Y - radius / 15, radius * 2 / 15, radius * 2 / 15);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Manhattan_Control_Panel
{
    /// <summary>
    /// Flat progress bar: fills Value percent of the client area with BarColor.
    /// </summary>
    public class Progress : Control
    {
        private enmProgressColor barColor = enmProgressColor.Blue;
        private int value;

        public Progress()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        public enmProgressColor BarColor
        {
            get { return barColor; }
            set { barColor = value; Invalidate(); }
        }

        /// <summary>Percent 0..100; values outside are clamped.</summary>
        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(0, Math.Min(100, value)); Invalidate(); }
        }

        private static Color ToColor(enmProgressColor c)
        {
            switch (c)
            {
                case enmProgressColor.Green: return Color.LimeGreen;
                case enmProgressColor.Yellow: return Color.Gold;
                case enmProgressColor.Red: return Color.Red;
                default: return Color.DodgerBlue;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            e.Graphics.Clear(Color.Gainsboro);
            int w = r.Width * value / 100;
            if (w > 0)
                using (var b = new SolidBrush(ToColor(barColor)))
                    e.Graphics.FillRectangle(b, r.X, r.Y, w, r.Height);
            using (var p = new Pen(Color.DarkGray))
                e.Graphics.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            base.OnPaint(e);
        }
    }
}

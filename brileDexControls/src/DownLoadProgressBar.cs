/*
 * Draws download progress as a bar filled from the left. Setting Value or MaxValue stores the
 * number and invalidates the control. OnPaint then fills a rectangle as wide as Value's share of
 * MaxValue and draws a gray border.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brileDex.Controls
{
    /// <summary>
    /// A progress bar that fills the share of Value out of MaxValue, both in bytes.
    /// </summary>
    public class DownLoadProgressBar : Control
    {
        private long _value;
        private long _maxValue;

        public long Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Invalidate();
            }
        }

        public long MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                Invalidate();
            }
        }

        public DownLoadProgressBar()
        {
            // Double buffering paints each frame off screen first, which keeps the frequent
            // repaints from Value changes from flickering.
            this.DoubleBuffered = true;
            this.BackColor = Color.WhiteSmoke;
            this.ForeColor = Color.SteelBlue;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // With MaxValue at zero or below, nothing is filled, so the division never sees zero
            // and only the border is drawn. The product is taken in long before dividing: with
            // Width 200, Value 750000 and MaxValue 1500000, the fill is 200*750000/1500000 = 100
            // pixels.
            if (_maxValue > 0)
            {
                // Never past the whole bar, nor below empty.
                int width = (int)(Width * Math.Max(0, Math.Min(_value, _maxValue)) / _maxValue);
                using (Brush brush = new SolidBrush(ForeColor))
                {
                    e.Graphics.FillRectangle(brush, 0, 0, width, Height);
                }
            }
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
        }
    }
}

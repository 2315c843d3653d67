// Stand-in for National Instruments Measurement Studio's Windows Forms controls
// (NationalInstruments.UI and NationalInstruments.UI.WindowsForms) as the XRV windows use them:
// NumericEdit, Knob, Switch, Led and Thermometer, drawn with plain GDI+.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NationalInstruments.UI
{
    public enum Action { Programmatic, Mouse }

    public class ActionEventArgs : EventArgs
    {
        public ActionEventArgs(Action action) { Action = action; }
        public Action Action { get; }
    }

    public delegate void ActionEventHandler(object sender, ActionEventArgs e);

    public class AfterChangeNumericValueEventArgs : EventArgs
    {
    }

    public delegate void AfterChangeNumericValueEventHandler(object sender, AfterChangeNumericValueEventArgs e);

    public class Range
    {
        public Range(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }
        public double Maximum { get; }

        internal double Coerce(double value)
        {
            return Math.Min(Maximum, Math.Max(Minimum, value));
        }
    }

    public class NumericFormatMode
    {
        private readonly string format;

        private NumericFormatMode(string format) { this.format = format; }

        public static NumericFormatMode CreateGenericMode(string format)
        {
            return new NumericFormatMode(format);
        }

        internal string Format(double value)
        {
            return value.ToString(format);
        }

        // Reads back what the operator typed, e.g. "3.5Sec" or "80%".
        internal bool TryParse(string text, out double value)
        {
            Match m = Regex.Match(text, @"[-+]?[\d.,]+");
            if (!m.Success || !double.TryParse(m.Value, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
            {
                value = 0;
                return false;
            }
            if (format.Contains("%"))
                value /= 100;
            return true;
        }
    }
}

namespace NationalInstruments.UI.WindowsForms
{
    // Holds a coerced value and raises AfterChangeValue once per change; a handler that writes
    // Value back does not raise it again, nor does the designer between BeginInit and EndInit.
    internal class NumericValue
    {
        private double value;
        private bool raising;
        public Range Range;
        public bool Initializing;

        public NumericValue(Range range) { Range = range; }

        public double Value { get { return value; } }

        public void Set(double newValue, object sender, AfterChangeNumericValueEventHandler handler)
        {
            newValue = Range.Coerce(newValue);
            if (newValue == value)
                return;
            value = newValue;
            if (handler != null && !raising && !Initializing)
            {
                raising = true;
                try { handler(sender, new AfterChangeNumericValueEventArgs()); }
                finally { raising = false; }
            }
        }
    }

    public class NumericEdit : TextBox, ISupportInitialize
    {
        private readonly NumericValue number = new NumericValue(new Range(double.NegativeInfinity, double.PositiveInfinity));
        private NumericFormatMode formatMode = NumericFormatMode.CreateGenericMode("G");

        public NumericEdit()
        {
            ShowText();
        }

        public event AfterChangeNumericValueEventHandler AfterChangeValue;

        public double Value
        {
            get { return number.Value; }
            set { number.Set(value, this, AfterChangeValue); ShowText(); }
        }

        public Range Range
        {
            get { return number.Range; }
            set { number.Range = value; Value = number.Value; }
        }

        public NumericFormatMode FormatMode
        {
            get { return formatMode; }
            set { formatMode = value; ShowText(); }
        }

        // The step of the Up and Down arrow keys.
        public double CoercionInterval { get; set; } = 1;

        private void ShowText()
        {
            Text = formatMode.Format(number.Value);
        }

        private void Commit()
        {
            double typed;
            if (formatMode.TryParse(Text, out typed))
                Value = typed;
            ShowText();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Commit();
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                Value += e.KeyCode == Keys.Up ? CoercionInterval : -CoercionInterval;
            else
            {
                base.OnKeyDown(e);
                return;
            }
            e.Handled = e.SuppressKeyPress = true;
            SelectAll();
        }

        protected override void OnLeave(EventArgs e)
        {
            Commit();
            base.OnLeave(e);
        }

        void ISupportInitialize.BeginInit() { number.Initializing = true; }
        void ISupportInitialize.EndInit() { number.Initializing = false; }
    }

    public class Knob : Control
    {
        private readonly NumericValue number = new NumericValue(new Range(0, 10));
        private string caption = "";

        public Knob()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public double Value
        {
            get { return number.Value; }
            // Passing no handler means a new value raises no event here, whether it is set from
            // code or by dragging the dial; Measurement Studio's Knob raises AfterChangeValue when
            // its value changes.
            set { number.Set(value, this, null); Invalidate(); }
        }

        public Range Range
        {
            get { return number.Range; }
            set { number.Range = value; Value = number.Value; Invalidate(); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Invalidate(); }
        }

        // The dial sweeps 270 degrees clockwise from the lower left (Minimum) to the lower right.
        private RectangleF Dial()
        {
            float top = Font.Height + 4, size = Math.Max(10, Math.Min(Width - 8, Height - top - 2 * Font.Height - 4));
            return new RectangleF((Width - size) / 2f, top, size, size);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            RectangleF d = Dial();
            PointF c = new PointF(d.X + d.Width / 2, d.Y + d.Height / 2);
            double span = Range.Maximum - Range.Minimum;
            double f = span > 0 && !double.IsInfinity(span) ? (Value - Range.Minimum) / span : 0;
            double a = (225 - 270 * f) * Math.PI / 180;
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            using (Brush text = new SolidBrush(ForeColor))
            {
                g.DrawString(caption, Font, text, new RectangleF(0, 0, Width, Font.Height + 2), center);
                g.FillEllipse(Brushes.Silver, d);
                g.DrawEllipse(Pens.Black, d);
                using (Pen p = new Pen(Color.Black, 3))
                    g.DrawLine(p, c, new PointF(c.X + (float)(Math.Cos(a) * d.Width * 0.45), c.Y - (float)(Math.Sin(a) * d.Height * 0.45)));
                g.DrawString(Range.Minimum.ToString("0.#"), Font, text, d.Left, d.Bottom - Font.Height / 2);
                SizeF max = g.MeasureString(Range.Maximum.ToString("0.#"), Font);
                g.DrawString(Range.Maximum.ToString("0.#"), Font, text, d.Right - max.Width, d.Bottom - Font.Height / 2);
                g.DrawString(Value.ToString("0.0"), Font, text, new RectangleF(0, d.Bottom + Font.Height / 2, Width, Font.Height + 2), center);
            }
        }

        private void Turn(Point p)
        {
            RectangleF d = Dial();
            double a = Math.Atan2(d.Y + d.Height / 2 - p.Y, p.X - d.X - d.Width / 2) * 180 / Math.PI;
            double from = ((225 - a) % 360 + 360) % 360;
            double f = from <= 270 ? from / 270 : (from < 315 ? 1 : 0);
            Value = Range.Minimum + f * (Range.Maximum - Range.Minimum);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                Turn(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                Turn(e.Location);
        }
    }

    public class Switch : Control
    {
        private bool value;

        public Switch()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public event ActionEventHandler StateChanged;

        public bool Value
        {
            get { return value; }
            set { SetValue(value, Action.Programmatic); }
        }

        private void SetValue(bool newValue, Action action)
        {
            if (newValue == value)
                return;
            value = newValue;
            Invalidate();
            if (StateChanged != null)
                StateChanged(this, new ActionEventArgs(action));
        }

        // A click toggles the switch before the Click handlers run, so they read the new state.
        protected override void OnClick(EventArgs e)
        {
            SetValue(!value, Action.Mouse);
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            Rectangle knob = new Rectangle(0, value ? 0 : Height / 2, Width - 1, (Height - 1) / 2);
            e.Graphics.FillRectangle(value ? Brushes.LimeGreen : Brushes.DimGray, r);
            e.Graphics.FillRectangle(Brushes.Gainsboro, knob);
            e.Graphics.DrawRectangle(Pens.Black, r);
            e.Graphics.DrawRectangle(Pens.Black, knob);
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                e.Graphics.DrawString(value ? "ON" : "OFF", Font, Brushes.Black, knob, center);
        }
    }

    public class Led : Control
    {
        private bool value;

        public Led()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public bool Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int size = Math.Min(Width, Height) - 2;
            Rectangle r = new Rectangle((Width - size) / 2, (Height - size) / 2, size, size);
            // The on and off colours are fixed in this stub, unlike Measurement Studio's Led,
            // which takes them from its OnColor and OffColor properties.
            e.Graphics.FillEllipse(value ? Brushes.Lime : Brushes.DarkGreen, r);
            e.Graphics.DrawEllipse(Pens.Black, r);
        }
    }

    public class Thermometer : Control
    {
        private double value;

        public Thermometer()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public double Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        // A tube filled over a 0..100 scale, with the reading written below it.
        protected override void OnPaint(PaintEventArgs e)
        {
            int w = Math.Max(6, Width / 3), h = Math.Max(10, Height - Font.Height - 4);
            Rectangle tube = new Rectangle((Width - w) / 2, 0, w, h);
            int fill = (int)(h * Math.Min(1, Math.Max(0, value / 100)));
            e.Graphics.FillRectangle(Brushes.White, tube);
            e.Graphics.FillRectangle(Brushes.Red, tube.X, tube.Bottom - fill, w, fill);
            e.Graphics.DrawRectangle(Pens.Black, tube);
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            using (Brush text = new SolidBrush(ForeColor))
                e.Graphics.DrawString(value.ToString("0.0"), Font, text, new RectangleF(0, h + 2, Width, Font.Height + 2), center);
        }
    }
}

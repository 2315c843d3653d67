// Stand-in for the Dundas Gauge for Windows Forms control (Dundas.Gauges.WinControl) as the touch
// screen windows build it: a GaugeContainer painting horizontal linear gauges (scale, ticks,
// labels, pointer) and numeric indicators in plain GDI+. Styling members are held, not drawn.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dundas.Gauges.WinControl
{
    public enum GradientType { None, LeftRight }
    public enum BackFrameShape { Rectangular }
    public enum BackFrameStyle { Simple, Edged }
    public enum Placement { Cross }
    public enum FontUnit { Default }
    public enum NumericIndicatorStyle { Digital7Segment, Mechanical }
    public enum ShowSign { None, NegativeOnly }
    public enum DurationType { Milliseconds }
    public enum PeriodType { Milliseconds }

    // Every gauge element knows what holds it, so that a change repaints the container.
    public abstract class GaugeItem
    {
        internal object Owner;

        public string Name { get; set; }

        protected void Changed()
        {
            object o = Owner;
            while (o is GaugeItem)
                o = ((GaugeItem)o).Owner;
            if (o is Control)
                ((Control)o).Invalidate();
        }
    }

    public class GaugeCollection<T> : Collection<T> where T : GaugeItem
    {
        private readonly object owner;

        internal GaugeCollection(object owner) { this.owner = owner; }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                    if (item.Name == name)
                        return item;
                return null;
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.Owner = owner;
            base.InsertItem(index, item);
        }
    }

    // Position and size in percent of the parent's area.
    public class GaugeLocation
    {
        public float X { get; set; }
        public float Y { get; set; }
    }

    public class GaugeSize
    {
        public float Width { get; set; } = 100F;
        public float Height { get; set; } = 100F;
    }

    public class BackFrame
    {
        public Color BackColor { get; set; }
        public Color BackGradientEndColor { get; set; }
        public GradientType BackGradientType { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public Color FrameColor { get; set; }
        public Color FrameGradientEndColor { get; set; }
        public GradientType FrameGradientType { get; set; }
        public BackFrameShape FrameShape { get; set; }
        public BackFrameStyle FrameStyle { get; set; }
        public float FrameWidth { get; set; }

        internal void Paint(Graphics g, RectangleF r)
        {
            if (BackColor.A > 0)
                using (Brush b = new SolidBrush(BackColor))
                    g.FillRectangle(b, r);
            Color edge = BorderColor.A > 0 ? BorderColor : FrameColor;
            if (edge.A > 0)
                using (Pen p = new Pen(edge, Math.Max(1, BorderWidth)))
                    g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
        }
    }

    public class LabelStyle
    {
        public float DistanceFromScale { get; set; }
        public Font Font { get; set; }
        public string FormatString { get; set; }
    }

    public class TickMark
    {
        public int BorderWidth { get; set; }
        public Color FillColor { get; set; } = Color.Black;
        public Placement Placement { get; set; }
        public float Width { get; set; }
        public float Length { get; set; } = 14F;
    }

    public class ScalePin
    {
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public float Length { get; set; }
    }

    public class LinearScale : GaugeItem
    {
        private double maximum = 100, interval;

        public Color FillColor { get; set; } = Color.Black;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public TickMark MajorTickMark { get; } = new TickMark();
        public TickMark MinorTickMark { get; } = new TickMark();
        public ScalePin MaximumPin { get; } = new ScalePin();
        public float Position { get; set; } = 50F;
        public float ShadowOffset { get; set; }
        public float Width { get; set; }
        public double Maximum { get { return maximum; } set { maximum = value; Changed(); } }
        public double Interval { get { return interval; } set { interval = value; Changed(); } }

        // Without an Interval the scale gets about five major ticks at a round step.
        internal double Step()
        {
            if (interval > 0)
                return interval;
            double raw = Math.Max(maximum, 1e-9) / 5, unit = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            return raw / unit < 1.5 ? unit : raw / unit < 3.5 ? 2 * unit : raw / unit < 7.5 ? 5 * unit : 10 * unit;
        }
    }

    public class LinearPointer : GaugeItem
    {
        private double value;

        public int BorderWidth { get; set; }
        public float DistanceFromScale { get; set; }
        public Color FillColor { get; set; } = Color.Black;
        public Color FillGradientEndColor { get; set; }
        public GradientType FillGradientType { get; set; }
        /// <summary>
        /// Held but ignored here, so a pointer cannot be dragged with the mouse, unlike Dundas
        /// Gauge, where an interactive pointer follows the mouse and changes its Value.
        /// </summary>
        public bool Interactive { get; set; }
        public float ShadowOffset { get; set; }
        public double SnappingInterval { get; set; }
        public Color ThermometerBackColor { get; set; }
        public Color ThermometerBackGradientEndColor { get; set; }
        public string ValueSource { get; set; }
        public double Value { get { return value; } set { this.value = value; Changed(); } }
    }

    public class LinearGauge : GaugeItem
    {
        public LinearGauge()
        {
            Pointers = new GaugeCollection<LinearPointer>(this);
            Scales = new GaugeCollection<LinearScale>(this);
        }

        public BackFrame BackFrame { get; } = new BackFrame();
        public GaugeLocation Location { get; } = new GaugeLocation();
        public GaugeSize Size { get; } = new GaugeSize();
        public GaugeCollection<LinearPointer> Pointers { get; }
        public GaugeCollection<LinearScale> Scales { get; }

        // A horizontal scale from 0 to Maximum across the gauge, at Position percent of its
        // height, with a labelled major tick every Interval and the pointers as markers pointing at it.
        internal void Paint(Graphics g, RectangleF r, Font font)
        {
            BackFrame.Paint(g, r);
            if (Scales.Count == 0)
                return;
            LinearScale s = Scales[0];
            float left = r.Left + r.Width * 0.06f, width = r.Width * 0.88f, y = r.Top + r.Height * s.Position / 100;
            double max = s.Maximum > 0 ? s.Maximum : 1, step = s.Step();
            Func<double, float> x = v => left + width * (float)(Math.Min(max, Math.Max(0, v)) / max);
            float major = s.MajorTickMark.Length * r.Height / 200, minor = s.MinorTickMark.Length * r.Height / 200;
            Font labelFont = s.LabelStyle.Font ?? font;
            using (Pen line = new Pen(s.FillColor, 2))
            using (Pen majorPen = new Pen(s.MajorTickMark.FillColor, 2))
            using (Pen minorPen = new Pen(s.MinorTickMark.FillColor, 1))
            using (Brush text = new SolidBrush(s.FillColor))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                g.DrawLine(line, left, y, left + width, y);
                for (int i = 0; i * step / 5 <= max + step * 1e-6 && i < 1000; i++)
                {
                    float tx = x(i * step / 5);
                    bool isMajor = i % 5 == 0;
                    float half = isMajor ? major : minor;
                    g.DrawLine(isMajor ? majorPen : minorPen, tx, y - half, tx, y + half);
                    if (isMajor)
                        g.DrawString((i * step / 5).ToString(s.LabelStyle.FormatString ?? "0"), labelFont, text, tx, y + major + 1, center);
                }
            }
            float size = Math.Max(8, r.Height * 0.09f);
            foreach (LinearPointer p in Pointers)
            {
                float px = x(p.Value), tip = y - 1;
                using (Brush b = new SolidBrush(p.FillColor))
                    g.FillPolygon(b, new[] { new PointF(px, tip), new PointF(px - size / 2, tip - size), new PointF(px + size / 2, tip - size) });
            }
        }
    }

    public class NumericIndicator : GaugeItem
    {
        private double value;
        private Color backColor, digitColor = Color.Black;
        private string formatString;

        public GaugeLocation Location { get; } = new GaugeLocation();
        public GaugeSize Size { get; } = new GaugeSize();
        public Color BackColor { get { return backColor; } set { backColor = value; Changed(); } }
        public Color BackGradientEndColor { get; set; }
        public GradientType BackGradientType { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public Color DecimalColor { get; set; }
        public Color DigitColor { get { return digitColor; } set { digitColor = value; Changed(); } }
        public int Digits { get; set; } = 6;
        public Font Font { get; set; }
        public FontUnit FontUnit { get; set; }
        public string FormatString { get { return formatString; } set { formatString = value; Changed(); } }
        public NumericIndicatorStyle IndicatorStyle { get; set; }
        public Color LedDimColor { get; set; }
        public double Minimum { get; set; }
        public string Parent { get; set; }
        public float RefreshRate { get; set; }
        public bool ShowDecimalPoint { get; set; }
        public bool ShowLeadingZeros { get; set; } = true;
        public ShowSign ShowSign { get; set; }
        public double Value { get { return value; } set { this.value = value; Changed(); } }

        // FormatString when set; otherwise up to two decimals in the Digits left after the
        // whole part. The text is sized to fill the indicator's box.
        internal void Paint(Graphics g, RectangleF r, Font font)
        {
            if (backColor.A > 0)
                using (Brush b = new SolidBrush(backColor))
                    g.FillRectangle(b, r);
            if (BorderWidth > 0 && BorderColor.A > 0)
                using (Pen p = new Pen(BorderColor, BorderWidth))
                    g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
            string text = formatString;
            if (text == null)
            {
                int whole = Math.Abs(value) < 1 ? 1 : (int)Math.Floor(Math.Log10(Math.Abs(value))) + 1;
                text = value.ToString("F" + (ShowDecimalPoint ? Math.Max(0, Math.Min(2, Digits - whole)) : 0));
            }
            else
                text = value.ToString(text);
            float px = Math.Max(4, Math.Min(r.Height * 0.75f, r.Width / (0.62f * Math.Max(1, text.Length))));
            using (Font f = new Font((Font ?? font).FontFamily, px, FontStyle.Bold, GraphicsUnit.Pixel))
            using (Brush b = new SolidBrush(digitColor))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(text, f, b, r, center);
        }
    }

    public abstract class CalculatedValue : GaugeItem
    {
        public string BaseValueName { get; set; }
        public long Period { get; set; }
        public DurationType PeriodType { get; set; }
        public PeriodType RefreshRateType { get; set; }
    }

    public class CalculatedValueMin : CalculatedValue
    {
    }

    public class CalculatedValueMax : CalculatedValue
    {
    }

    public class InputValue : GaugeItem
    {
        public InputValue() { CalculatedValues = new GaugeCollection<CalculatedValue>(this); }

        public GaugeCollection<CalculatedValue> CalculatedValues { get; }
        /// <summary>
        /// Setting Value here only stores the number: no pointer whose ValueSource names this input
        /// moves, and no calculated minimum or maximum is worked out, whereas in Dundas Gauge an
        /// input value drives the pointers bound to it.
        /// </summary>
        public double Value { get; set; }
    }

    public class GaugeContainer : Control, ISupportInitialize
    {
        public GaugeContainer()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            LinearGauges = new GaugeCollection<LinearGauge>(this);
            NumericIndicators = new GaugeCollection<NumericIndicator>(this);
            Values = new GaugeCollection<InputValue>(this);
            BackFrame = new BackFrame();
        }

        public bool AutoLayout { get; set; }
        public bool InternalBackgroundPaint { get; set; }
        public float ShadowIntensity { get; set; }
        public double RefreshRate { get; set; }
        public BackFrame BackFrame { get; }
        public GaugeCollection<LinearGauge> LinearGauges { get; }
        public GaugeCollection<NumericIndicator> NumericIndicators { get; }
        public GaugeCollection<InputValue> Values { get; }

        private static RectangleF Place(RectangleF parent, GaugeLocation l, GaugeSize s)
        {
            return new RectangleF(parent.X + parent.Width * l.X / 100, parent.Y + parent.Height * l.Y / 100,
                parent.Width * s.Width / 100, parent.Height * s.Height / 100);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            RectangleF all = ClientRectangle;
            BackFrame.Paint(g, all);
            foreach (LinearGauge lg in LinearGauges)
                lg.Paint(g, Place(all, lg.Location, lg.Size), Font);
            foreach (NumericIndicator ni in NumericIndicators)
            {
                // Parent "LinearGauges.Default" places the indicator inside that gauge.
                LinearGauge lg = ni.Parent != null && ni.Parent.StartsWith("LinearGauges.")
                    ? LinearGauges[ni.Parent.Substring("LinearGauges.".Length)] : null;
                ni.Paint(g, Place(lg == null ? all : Place(all, lg.Location, lg.Size), ni.Location, ni.Size), Font);
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { Invalidate(); }
    }
}

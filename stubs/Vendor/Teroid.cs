// Stand-in for Teroid's MultiSegmentDisplay control (Teroid.MultiSegmentDisplay): a readout
// panel that shows its DisplayText in bright characters on a dark face.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teroid.MultiSegmentDisplay
{
    public class MultiSegmentDisplay : Control
    {
        private string displayText = "";

        public MultiSegmentDisplay()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.Black;
            ForeColor = Color.Lime;
        }

        public string DisplayText
        {
            get { return displayText; }
            set { displayText = value ?? ""; Invalidate(); }
        }

        // The characters are sized to fill the height of the panel, right-aligned like a meter.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float size = Math.Max(4, Math.Min(Height * 0.6f, Width / (0.7f * Math.Max(1, displayText.Length))));
            using (Font font = new Font(FontFamily.GenericMonospace, size, FontStyle.Bold, GraphicsUnit.Pixel))
            using (Brush brush = new SolidBrush(ForeColor))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
                e.Graphics.DrawString(displayText, font, brush, Rectangle.Inflate(ClientRectangle, -4, 0), format);
        }
    }
}

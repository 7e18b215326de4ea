namespace DordaNia.iContact.WinClient
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// A label drawn in a rounded frame, with a small drop-down arrow when a click on it opens a
    /// menu.
    /// </summary>
    public class ExLabelControl : LabelControl
    {
        /// <summary>
        /// Diameter of the frame's rounded corners.
        /// </summary>
        private const int CornerSize = 6;
        private bool _displayDropDown = false;

        public ExLabelControl()
        {
            this.RoundColor = Color.Gray;
            this.Padding = new Padding(3, 2, 3, 2);
        }

        public Color RoundColor { get; set; }

        /// <summary>
        /// Shows the drop-down arrow, in room kept on the right of the text.
        /// </summary>
        public bool DisplayDropDown
        {
            get { return _displayDropDown; }
            set
            {
                _displayDropDown = value;
                this.Padding = new Padding(3, 2, value ? 13 : 3, 2);
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle frame = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            using (GraphicsPath path = new GraphicsPath())
            using (Pen pen = new Pen(this.RoundColor))
            {
                path.AddArc(frame.Left, frame.Top, CornerSize, CornerSize, 180, 90);
                path.AddArc(frame.Right - CornerSize, frame.Top, CornerSize, CornerSize, 270, 90);
                path.AddArc(frame.Right - CornerSize, frame.Bottom - CornerSize, CornerSize, CornerSize, 0, 90);
                path.AddArc(frame.Left, frame.Bottom - CornerSize, CornerSize, CornerSize, 90, 90);
                path.CloseFigure();
                e.Graphics.DrawPath(pen, path);
            }

            if (_displayDropDown)
            {
                int x = this.Width - 11;
                int y = this.Height / 2 - 1;
                using (Brush brush = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.FillPolygon(brush, new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
                }
            }
        }
    }
}

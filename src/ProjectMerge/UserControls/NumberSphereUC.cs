/*
 * Control that draws the Sphere resource image stretched to its full size and centers the
 * formatted Number on it. The NumberFormat, NumberFont and NumberBrush setters repaint only when
 * the new value differs. Setting Number does not invalidate, so a new number appears on the next
 * repaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Vector.DaVinci.ProjectMerge.UserControls
{
    public partial class NumberSphereUC : UserControl
    {
        /// <summary>
        /// Composite format in which {0} is Number; for example "#{0}" draws 3 as "#3".
        /// </summary>
        private string _numberFormat = "{0}";
        private Font _numberFont = SystemFonts.DefaultFont;
        private Brush _numberBrush = new SolidBrush(Color.Black);
        public NumberSphereUC()
        {
            InitializeComponent();
        }

        [EditorBrowsable]
        public int Number { get; set; }

        public string NumberFormat
        {
            get
            {
                return _numberFormat;
            }
            set
            {
                // For a string, != compares values, so assigning an equal format does not repaint.
                if (_numberFormat != value)
                {
                    _numberFormat = value;
                    Invalidate();
                }
            }
        }

        public Font NumberFont
        {
            get
            {
                return _numberFont;
            }
            set
            {
                // Font and Brush have no == overload, so this compares references. An equal but
                // separate object still repaints.
                if (_numberFont != value)
                {
                    _numberFont = value;
                    Invalidate();
                }
            }
        }

        public Brush NumberBrush
        {
            get
            {
                return _numberBrush;
            }
            set
            {
                if (_numberBrush != value)
                {
                    _numberBrush = value;
                    Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.DrawImage(Properties.Resources.Sphere, new Rectangle(0, 0, Width, Height));

            // A format that refers to an index above {0} throws FormatException here during
            // painting.
            string numberStr = string.Format(NumberFormat, Number);
            var stringSize = e.Graphics.MeasureString(numberStr, NumberFont);

            // Example: a 41×40 control with 12×14 text draws at (14, 13). Width / 2 is integer
            // division (41 / 2 = 20) before the float half-width of 6 is subtracted.
            e.Graphics.DrawString(numberStr, NumberFont, NumberBrush, new PointF(Width / 2 - stringSize.Width / 2, Height / 2 - stringSize.Height / 2));
        }
    }
}

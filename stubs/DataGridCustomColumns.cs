// Stands in for the DataGridCustomColumns library of custom DataGrid column styles for the .NET
// Compact Framework (DataGridCustomCheckBoxColumn, DataGridCustomTextBoxColumn,
// FormattableTextBoxColumn), built on the WinForms DataGrid column styles.
using System.Drawing;
using System.Windows.Forms;

namespace DataGridCustomColumns
{
    /// <summary>A check box column over a bool cell; toggling a cell raises the CheckBox's events.</summary>
    public class DataGridCustomCheckBoxColumn : DataGridBoolColumn
    {
        private sealed class CellCheckBox : CheckBox
        {
            public CellCheckBox()
            {
                AutoCheck = false;
            }

            public void RaiseClick()
            {
                OnClick(System.EventArgs.Empty);
            }
        }

        private readonly CellCheckBox checkBox = new CellCheckBox();

        public DataGridCustomCheckBoxColumn()
        {
            AllowNull = false;
        }

        public DataGrid Owner { get; set; }

        private SolidBrush alternatingBrush;

        // Every other row is painted in this colour.
        public Color AlternatingBackColor
        {
            get { return alternatingBrush == null ? Color.Empty : alternatingBrush.Color; }
            set { alternatingBrush = new SolidBrush(value); }
        }

        public CheckBox CheckBox
        {
            get { return checkBox; }
        }

        protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
        {
            base.SetColumnValueAtRow(source, rowNum, value);
            checkBox.CheckState = value is bool && (bool)value ? CheckState.Checked : CheckState.Unchecked;
            checkBox.RaiseClick();
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            base.Paint(g, bounds, source, rowNum, rowNum % 2 == 1 && alternatingBrush != null ? alternatingBrush : backBrush, foreBrush, alignToRight);
        }
    }

    /// <summary>A text box column with alternating row colour.</summary>
    public class DataGridCustomTextBoxColumn : DataGridTextBoxColumn
    {
        public DataGrid Owner { get; set; }

        private SolidBrush alternatingBrush;

        // Every other row is painted in this colour.
        public Color AlternatingBackColor
        {
            get { return alternatingBrush == null ? Color.Empty : alternatingBrush.Color; }
            set { alternatingBrush = new SolidBrush(value); }
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            base.Paint(g, bounds, source, rowNum, rowNum % 2 == 1 && alternatingBrush != null ? alternatingBrush : backBrush, foreBrush, alignToRight);
        }
    }

    /// <summary>A text box column that draws a check mark in cells whose text equals the value given to setComp.</summary>
    public class FormattableTextBoxColumn : DataGridTextBoxColumn
    {
        private string comp;

        public void setComp(string value)
        {
            comp = value;
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            object cell = GetColumnValueAtRow(source, rowNum);
            if (comp == null || cell == null || cell.ToString() != comp)
            {
                base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
                return;
            }
            g.FillRectangle(backBrush, bounds);
            int side = System.Math.Min(bounds.Width, bounds.Height);
            ControlPaint.DrawMenuGlyph(g, new Rectangle(bounds.X + (bounds.Width - side) / 2, bounds.Y + (bounds.Height - side) / 2, side, side), MenuGlyph.Checkmark);
        }
    }
}

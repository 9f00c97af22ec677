/*
 * Supplies a DataGridView button column whose cells can be disabled. A disabled cell passes no
 * mouse press or release on to the base button cell, and it paints its button greyed. The column
 * puts the constructor's flag on its template cell, and the grid copies that template through
 * Clone for each row, which is why Clone has to carry Enabled across.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MsgAuthentication.helper
{
    /// <summary>
    /// 可禁用的按钮列
    /// </summary>
    public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
    {
        public DataGridViewDisableButtonColumn(bool enabled)
        {
            // Every row's cell starts from this template, so the constructor's flag decides
            // whether the whole column starts enabled.
            CellTemplate = new DataGridViewDisableButtonCell() { Enabled = enabled };
            MinimumWidth = 48;
        }
    }

    /// <summary>
    /// 可禁用的按钮单元格：禁用时灰色显示，点击无效
    /// </summary>
    public class DataGridViewDisableButtonCell : DataGridViewButtonCell
    {
        public bool Enabled { get; set; } = true;

        public override object Clone()
        {
            // base.Clone copies only what the base button cell knows about, so Enabled is copied
            // here; without this step every cloned cell would fall back to true.
            DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
            cell.Enabled = Enabled;
            return cell;
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (Enabled)
                base.OnMouseDown(e);
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            if (Enabled)
                base.OnMouseUp(e);
        }

        /// <summary>
        /// 画按钮及其文字（空值时为列的NullValue）；禁用时灰色
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            using (SolidBrush background = new SolidBrush(cellStyle.BackColor))
            {
                graphics.FillRectangle(background, cellBounds);
            }
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            Rectangle border = BorderWidths(advancedBorderStyle);
            // The button is inset 2 pixels inside the borders on each side. For a 100×24 cell with
            // only 1-pixel right and bottom borders (X=Y=0, Width=Height=1), it lies at (2,2) and
            // measures 100-0-1-4=95 by 24-0-1-4=19.
            Rectangle buttonArea = new Rectangle(cellBounds.X + border.X + 2, cellBounds.Y + border.Y + 2, cellBounds.Width - border.X - border.Width - 4, cellBounds.Height - border.Y - border.Height - 4);
            ControlPaint.DrawButton(graphics, buttonArea, Enabled ? ButtonState.Normal : ButtonState.Inactive);
            string text = Convert.ToString(formattedValue);
            // Convert.ToString turns a null value into an empty string, so an empty cell shows the
            // column's NullValue instead, which DgvHelper sets to the button caption.
            TextRenderer.DrawText(graphics, text.Length > 0 ? text : Convert.ToString(OwningColumn.DefaultCellStyle.NullValue), cellStyle.Font, buttonArea, Enabled ? SystemColors.ControlText : SystemColors.GrayText);
        }
    }
}

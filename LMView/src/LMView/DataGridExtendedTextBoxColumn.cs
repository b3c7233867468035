/*
 * Paints a DataGrid text column so that marker rows stand out. When a row's "Sr.No" value is TAG,
 * D, T, E, A or R, the cell is filled light blue and this column's value is drawn centred in a
 * font copied from the parent grid. All other rows are painted by the base column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace LMView
{
    public class DataGridExtendedTextBoxColumn : DataGridTextBoxColumn
    {
        private DataGrid parent;
        public DataGridExtendedTextBoxColumn(DataGrid parent)
            : base()
        {
            this.parent = parent;
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source,
            int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            Brush fBrush = new SolidBrush(Color.White);
            String text = "";

            Font boldFont = new Font(parent.Font.Name,parent.Font.Size,parent.Font.Style);

            DataRowView dataview = (DataRowView)source.List[rowNum];
            DataRow row = dataview.Row;
            // Every row bound to the grid must have a "Sr.No" column, or this lookup throws.
            Object obj  = row["Sr.No"];
            text = obj.ToString();


            if (text == "TAG" ||  text == "D" || text =="T" || text == "E" || text == "A" ||  text == "R")
            {
                
                 obj = row[this.MappingName];
                 text = obj.ToString();
                fBrush = new SolidBrush(Color.LightBlue);
                g.FillRectangle(fBrush, bounds.X, bounds.Y, bounds.Width, bounds.Height);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                // For marker rows the backBrush argument is not used; the text is drawn with
                // foreBrush over the light blue fill.
                g.DrawString(text, boldFont, foreBrush, new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height), format);
            }
            else
            {
                base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
            }
        }
    }
}

// Stand-in for the clsGridList grid library: a grid of 1-based rows and columns that draws
// itself onto a Graphics it is handed (the control hands it its PictureBox's), with a text,
// fore colour, back colour, bold and underline for each cell, hit testing and hover events.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace clsGridList
{
    public class clsGridList
    {
        public delegate void MouseOverEventHandler(long Row, long Col, float x, float y);
        public delegate void MouseLeaveEventHandler(long Row, long Col);

        public event MouseOverEventHandler MouseOver;
        public event MouseLeaveEventHandler MouseLeave;

        private class Column
        {
            public string Caption;
            public float Width;
            public bool Visible = true;
        }

        private class Cell
        {
            public string Text = "";
            public Color ForeColor = Color.Empty;
            public Color BackColor = Color.Empty;
            public bool Bold;
            public bool Underline;
        }

        private readonly List<Column> m_Columns = new List<Column>();
        private readonly List<List<Cell>> m_Rows = new List<List<Cell>>();
        private long m_OverRow;
        private long m_OverCol;

        public long LeftPos { get; set; }
        public long TopPos { get; set; }
        public long RowSel { get; private set; }
        public long ColSel { get; private set; }
        public bool ColumnHeaderVisible { get; set; } = true;
        public Font Font { get; set; } = SystemFonts.DefaultFont;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.White;
        public Color LineColor { get; set; } = Color.Gray;
        // The columns that hold text, aligned left; the others are aligned right.
        public long[] TextCol { get; set; } = new long[0];

        public long Rows
        {
            get { return m_Rows.Count; }
        }

        public long Width
        {
            get { return (long)Math.Round(m_Columns.Where(c => c.Visible).Sum(c => c.Width)); }
        }

        private float RowHeight
        {
            get { return Font.GetHeight() + 6; }
        }

        private float HeaderHeight
        {
            get { return ColumnHeaderVisible ? RowHeight : 0; }
        }

        public void AddColumn(string Caption, float Width)
        {
            m_Columns.Add(new Column { Caption = Caption, Width = Width });
            foreach (List<Cell> oRow in m_Rows)
            {
                oRow.Add(new Cell());
            }
        }

        public void AddItem(string Text)
        {
            List<Cell> oRow = m_Columns.Select(c => new Cell()).ToList();
            if (oRow.Count > 0)
            {
                oRow[0].Text = Text;
            }
            m_Rows.Add(oRow);
        }

        private Cell GetCell(long Row, long Col)
        {
            return m_Rows[(int)Row - 1][(int)Col - 1];
        }

        public string get_TextMatrix(long Row, long Col) { return GetCell(Row, Col).Text; }
        public void set_TextMatrix(long Row, long Col, string Value) { GetCell(Row, Col).Text = Value; }
        public Color get_ForeColorMatrix(long Row, long Col) { return GetCell(Row, Col).ForeColor.IsEmpty ? ForeColor : GetCell(Row, Col).ForeColor; }
        public void set_ForeColorMatrix(long Row, long Col, Color Value) { GetCell(Row, Col).ForeColor = Value; }
        public void set_BackColorMatrix(long Row, long Col, Color Value) { GetCell(Row, Col).BackColor = Value; }
        public void set_FontBoldMatrix(long Row, long Col, bool Value) { GetCell(Row, Col).Bold = Value; }
        public void set_TextUnderlineMatrix(long Row, long Col, bool Value) { GetCell(Row, Col).Underline = Value; }
        public void set_ColumnVisible(long Col, bool Value) { m_Columns[(int)Col - 1].Visible = Value; }
        public void set_ColumnWidth(long Col, long Value) { m_Columns[(int)Col - 1].Width = Value; }

        // The left edge of a visible column, or NaN where the column is hidden.
        private float ColumnLeft(int Col)
        {
            if (!m_Columns[Col - 1].Visible)
            {
                return float.NaN;
            }
            return LeftPos + m_Columns.Take(Col - 1).Where(c => c.Visible).Sum(c => c.Width);
        }

        public void DrawColumns(Graphics g)
        {
            float fHeight = HeaderHeight + m_Rows.Count * RowHeight;
            using (var oLine = new Pen(LineColor))
            using (var oBack = new SolidBrush(BackColor))
            using (var oFore = new SolidBrush(ForeColor))
            {
                for (int c = 1; c <= m_Columns.Count; c++)
                {
                    float x = ColumnLeft(c);
                    if (float.IsNaN(x))
                    {
                        continue;
                    }
                    var oRect = new RectangleF(x, TopPos, m_Columns[c - 1].Width, fHeight);
                    g.FillRectangle(oBack, oRect);
                    g.DrawRectangle(oLine, oRect.X, oRect.Y, oRect.Width, oRect.Height);
                    if (ColumnHeaderVisible)
                    {
                        var oHeader = new RectangleF(x, TopPos, m_Columns[c - 1].Width, RowHeight);
                        using (StringFormat oFormat = CellFormat(c))
                            g.DrawString(m_Columns[c - 1].Caption, Font, oFore, oHeader, oFormat);
                        g.DrawRectangle(oLine, oHeader.X, oHeader.Y, oHeader.Width, oHeader.Height);
                    }
                }
            }
        }

        public void DrawRows(Graphics g)
        {
            for (int r = 1; r <= m_Rows.Count; r++)
            {
                for (int c = 1; c <= m_Columns.Count; c++)
                {
                    DrawCell(r, c, g);
                }
            }
        }

        public void DrawCell(long Row, long Col, Graphics g)
        {
            float x = ColumnLeft((int)Col);
            if (float.IsNaN(x))
            {
                return;
            }
            Cell oCell = GetCell(Row, Col);
            var oRect = new RectangleF(x, TopPos + HeaderHeight + (Row - 1) * RowHeight, m_Columns[(int)Col - 1].Width, RowHeight);
            using (var oBack = new SolidBrush(oCell.BackColor.IsEmpty ? BackColor : oCell.BackColor))
            using (var oFore = new SolidBrush(get_ForeColorMatrix(Row, Col)))
            using (var oLine = new Pen(LineColor))
            using (var oFont = new Font(Font, oCell.Bold ? FontStyle.Bold : FontStyle.Regular))
            using (StringFormat oFormat = CellFormat((int)Col))
            {
                g.FillRectangle(oBack, oRect);
                g.DrawString(oCell.Text, oFont, oFore, oRect, oFormat);
                if (oCell.Underline)
                {
                    // Drawn as a line under the text, since not every GDI+ underlines a font.
                    SizeF oText = g.MeasureString(oCell.Text, oFont);
                    float x0 = TextCol.Contains(Col) ? oRect.X : oRect.Right - oText.Width;
                    float y0 = oRect.Y + (oRect.Height + oText.Height) / 2 - 2;
                    using (var oUnderline = new Pen(oFore))
                        g.DrawLine(oUnderline, x0, y0, Math.Min(x0 + oText.Width, oRect.Right), y0);
                }
                g.DrawRectangle(oLine, oRect.X, oRect.Y, oRect.Width, oRect.Height);
            }
        }

        private StringFormat CellFormat(int Col)
        {
            return new StringFormat(StringFormatFlags.NoWrap)
            {
                Alignment = TextCol.Contains(Col) ? StringAlignment.Near : StringAlignment.Far,
                LineAlignment = StringAlignment.Center,
                Trimming = StringTrimming.EllipsisCharacter
            };
        }

        // Finds the cell under a point; hidden columns and the caption row are never hit.
        private bool HitTest(float x, float y, out long Row, out long Col)
        {
            Row = 0;
            Col = 0;
            float fTop = TopPos + HeaderHeight;
            if (y < fTop || y >= fTop + m_Rows.Count * RowHeight)
            {
                return false;
            }
            for (int c = 1; c <= m_Columns.Count; c++)
            {
                float fLeft = ColumnLeft(c);
                if (!float.IsNaN(fLeft) && x >= fLeft && x < fLeft + m_Columns[c - 1].Width)
                {
                    Row = (long)((y - fTop) / RowHeight) + 1;
                    Col = c;
                    return true;
                }
            }
            return false;
        }

        public bool OnMouseDown(float x, float y)
        {
            long r, c;
            if (!HitTest(x, y, out r, out c))
            {
                return false;
            }
            RowSel = r;
            ColSel = c;
            return true;
        }

        public void OnMouseOver(float x, float y)
        {
            long r, c;
            bool bHit = HitTest(x, y, out r, out c);
            if (m_OverRow > 0 && (r != m_OverRow || c != m_OverCol))
            {
                MouseLeave?.Invoke(m_OverRow, m_OverCol);
                m_OverRow = 0;
            }
            if (bHit)
            {
                m_OverRow = r;
                m_OverCol = c;
                MouseOver?.Invoke(r, c, x, y);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace GridCtrl
{
    /// <summary>
    /// A cell of the grid: a row and a column.
    /// </summary>
    public class Cell
    {
        public Row Row { get; }

        public Column Column { get; }

        public Cell(Row row, Column column)
        {
            Row = row;
            Column = column;
        }
    }

    public class Grid : Control
    {
        // Single-line editor that keeps Enter and Escape for itself.
        private class CellEditor : TextBox
        {
            protected override bool IsInputKey(Keys keyData)
            {
                Keys k = keyData & Keys.KeyCode;
                return k == Keys.Enter || k == Keys.Escape || base.IsInputKey(keyData);
            }
        }

        private readonly VScrollBar vScroll = new VScrollBar();
        private readonly int rowHeight;
        private CellEditor editor;
        private Row selRow;
        private Column selColumn;
        private Row editRow;
        private Column editColumn;
        private bool editing;

        public List<Column> Columns { get; } = new List<Column>();

        /// <summary>
        /// Rows[0] is the header row (column titles); data rows follow.
        /// </summary>
        public List<Row> Rows { get; } = new List<Row>();

        public Grid()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            TabStop = true;
            BackColor = SystemColors.Window;
            rowHeight = Font.Height + 6;
            Rows.Add(new Row(this, rowHeight));
            vScroll.Dock = DockStyle.Right;
            vScroll.Visible = false;
            vScroll.ValueChanged += (s, e) =>
            {
                EndEdit(true);
                Invalidate();
            };
            Controls.Add(vScroll);
        }

        public List<Row> GetRowList()
        {
            return Rows;
        }

        public Cell SelectedCell
        {
            get
            {
                if (selRow == null || selColumn == null || Rows.IndexOf(selRow) < 1 || !Columns.Contains(selColumn))
                {
                    return null;
                }
                return new Cell(selRow, selColumn);
            }
        }

        public int RowIndex(Cell cell)
        {
            if (cell == null)
            {
                return -1;
            }
            return Rows.IndexOf(cell.Row);
        }

        public Row AddRow()
        {
            Row row = NewRow();
            Rows.Add(row);
            AdjustScrollbars();
            Invalidate();
            return row;
        }

        public void InsertRow(int index)
        {
            index = Math.Max(1, Math.Min(index, Rows.Count));
            Rows.Insert(index, NewRow());
            AdjustScrollbars();
            Invalidate();
        }

        public void DeleteRow(int index)
        {
            if (index < 1 || index >= Rows.Count)
            {
                return;
            }
            EndEdit(false);
            bool wasSelected = Rows[index] == selRow;
            Rows.RemoveAt(index);
            if (wasSelected)
            {
                // The row that takes its place (or the new last row) becomes the selected one.
                int next = Math.Min(index, Rows.Count - 1);
                selRow = next >= 1 ? Rows[next] : null;
            }
            AdjustScrollbars();
            Invalidate();
        }

        private Row NewRow()
        {
            Row row = new Row(this, rowHeight);
            for (int c = 0; c < Columns.Count; c++)
            {
                row[c] = row[c];
            }
            return row;
        }

        /// <summary>
        /// Selects a cell by row index (1 = first data row) and column index.
        /// </summary>
        internal void SelectCell(int rowIndex, int columnIndex)
        {
            if (rowIndex < 1 || rowIndex >= Rows.Count || columnIndex < 0 || columnIndex >= Columns.Count)
            {
                return;
            }
            EndEdit(true);
            selRow = Rows[rowIndex];
            selColumn = Columns[columnIndex];
            EnsureVisible(rowIndex);
            Invalidate();
        }

        public void CancelEditing()
        {
            EndEdit(false);
        }

        // ==================== Editing rules ====================

        /// <summary>
        /// Whether the typed char c is accepted in a cell of the column whose text (without the
        /// selected part that the char replaces) is text; c may be mapped (upper case, decimal
        /// separator). Control chars (backspace...) are always accepted.
        /// </summary>
        internal static bool AcceptChar(Column column, string text, ref char c)
        {
            if (char.IsControl(c))
            {
                return true;
            }
            text = text ?? "";
            switch (column.Type)
            {
                case Column.ColumnType.Numeric:
                    if (c >= '0' && c <= '9')
                    {
                        return true;
                    }
                    if (c == '.' || c == ',')
                    {
                        c = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
                        return text.IndexOf('.') < 0 && text.IndexOf(',') < 0;
                    }
                    return c == '-' && column.Minimum < 0 && text.IndexOf('-') < 0;
                case Column.ColumnType.TextUFS:
                    c = char.ToUpperInvariant(c);
                    return UFS_ALPHABET.IsValidAsciiChar(c) && (column.MaxLength <= 0 || text.Length < column.MaxLength);
                default:
                    return column.MaxLength <= 0 || text.Length < column.MaxLength;
            }
        }

        /// <summary>
        /// Stores text in the cell (row, column) by the column's rules. Returns false, leaving the
        /// old value, when a numeric text does not parse.
        /// </summary>
        internal bool CommitText(Row row, Column column, string text)
        {
            int c = Columns.IndexOf(column);
            if (row == null || c < 0)
            {
                return false;
            }
            text = text ?? "";
            if (column.Type == Column.ColumnType.Numeric)
            {
                double v;
                if (!double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                {
                    return false;
                }
                if (column.Increment > 0)
                {
                    v = Math.Round(v / column.Increment, MidpointRounding.AwayFromZero) * column.Increment;
                }
                v = Math.Max(column.Minimum, Math.Min(column.Maximum, v));
                row[c] = Math.Round(v, Math.Max(0, Math.Min(15, column.DecimalPlace)), MidpointRounding.AwayFromZero);
            }
            else
            {
                if (column.Type == Column.ColumnType.TextUFS)
                {
                    string s = "";
                    foreach (char ch in text.ToUpperInvariant())
                    {
                        if (UFS_ALPHABET.IsValidAsciiChar(ch))
                        {
                            s += ch;
                        }
                    }
                    text = s;
                }
                if (column.MaxLength > 0 && text.Length > column.MaxLength)
                {
                    text = text.Substring(0, column.MaxLength);
                }
                row[c] = text;
            }
            Invalidate();
            return true;
        }

        private string FormatValue(Row row, int c)
        {
            Column column = Columns[c];
            object v = row[c];
            if (column.Type == Column.ColumnType.Numeric && v is IConvertible && !(v is string))
            {
                return Convert.ToDouble(v).ToString("F" + Math.Max(0, column.DecimalPlace), CultureInfo.CurrentCulture);
            }
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        private void BeginEdit(string initialText)
        {
            Cell cell = SelectedCell;
            if (cell == null)
            {
                return;
            }
            EndEdit(true);
            int r = Rows.IndexOf(cell.Row);
            EnsureVisible(r);
            if (editor == null)
            {
                editor = new CellEditor();
                editor.BorderStyle = BorderStyle.None;
                editor.Visible = false;
                editor.KeyDown += Editor_KeyDown;
                editor.KeyPress += Editor_KeyPress;
                editor.Leave += (s, e) => EndEdit(true);
                Controls.Add(editor);
            }
            Rectangle rect = CellRect(r, Columns.IndexOf(cell.Column));
            editor.Font = Font;
            editor.MaxLength = cell.Column.Type != Column.ColumnType.Numeric && cell.Column.MaxLength > 0 ? cell.Column.MaxLength : 32767;
            editor.Text = initialText ?? FormatValue(cell.Row, Columns.IndexOf(cell.Column));
            editor.Bounds = new Rectangle(rect.X + 2, rect.Y + (rect.Height - editor.PreferredHeight) / 2 + 1, rect.Width - 3, editor.PreferredHeight);
            editRow = cell.Row;
            editColumn = cell.Column;
            editing = true;
            editor.Visible = true;
            editor.Focus();
            if (initialText == null)
            {
                editor.SelectAll();
            }
            else
            {
                editor.Select(editor.Text.Length, 0);
            }
        }

        private void EndEdit(bool commit)
        {
            if (!editing)
            {
                return;
            }
            editing = false;
            if (commit)
            {
                CommitText(editRow, editColumn, editor.Text);
            }
            if (editor.Focused)
            {
                Focus();
            }
            editor.Visible = false;
            Invalidate();
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                EndEdit(e.KeyCode == Keys.Enter);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void Editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!editing)
            {
                e.Handled = true;
                return;
            }
            char c = e.KeyChar;
            string rest = editor.Text.Remove(editor.SelectionStart, editor.SelectionLength);
            if (!AcceptChar(editColumn, rest, ref c))
            {
                e.Handled = true;
            }
            else if (c != e.KeyChar)
            {
                e.Handled = true;
                editor.SelectedText = c.ToString();
            }
        }

        // ==================== Layout ====================

        public void AdjustScrollbars()
        {
            int dataRows = Rows.Count - 1;
            int visible = VisibleRowCount();
            if (dataRows > visible)
            {
                vScroll.Value = Math.Max(0, Math.Min(vScroll.Value, dataRows - visible));
                vScroll.Minimum = 0;
                vScroll.Maximum = dataRows - 1;
                vScroll.LargeChange = Math.Max(1, visible);
                vScroll.SmallChange = 1;
                vScroll.Visible = true;
            }
            else
            {
                vScroll.Value = 0;
                vScroll.Visible = false;
            }
        }

        private int HeaderHeight
        {
            get { return Rows.Count > 0 ? Rows[0].Size : rowHeight; }
        }

        private int VisibleRowCount()
        {
            return Math.Max(0, (ClientSize.Height - HeaderHeight) / rowHeight);
        }

        private int FirstVisibleRow
        {
            get { return vScroll.Visible ? vScroll.Value + 1 : 1; }
        }

        private void EnsureVisible(int rowIndex)
        {
            if (!vScroll.Visible || rowIndex < 1)
            {
                return;
            }
            int visible = Math.Max(1, VisibleRowCount());
            int first = vScroll.Value;
            if (rowIndex - 1 < first)
            {
                first = rowIndex - 1;
            }
            else if (rowIndex - 1 >= first + visible)
            {
                first = rowIndex - visible;
            }
            vScroll.Value = Math.Max(0, Math.Min(first, Rows.Count - 1 - visible));
        }

        // Left edge of each column, plus the right edge of the last; spare width goes by FillSize.
        private int[] ColumnEdges()
        {
            int width = ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0) - 1;
            int total = 0;
            double fill = 0;
            foreach (Column column in Columns)
            {
                total += column.Size;
                fill += Math.Max(0, column.FillSize);
            }
            int spare = width - total;
            int[] x = new int[Columns.Count + 1];
            int sum = 0;
            double cumFill = 0;
            for (int i = 0; i < Columns.Count; i++)
            {
                sum += Columns[i].Size;
                cumFill += Math.Max(0, Columns[i].FillSize);
                x[i + 1] = sum + (spare > 0 && fill > 0 ? (int)(spare * cumFill / fill) : 0);
            }
            return x;
        }

        // Top of row r on screen, or -1 when scrolled out above.
        private int RowTop(int r)
        {
            if (r == 0)
            {
                return 0;
            }
            int first = FirstVisibleRow;
            if (r < first)
            {
                return -1;
            }
            int y = HeaderHeight;
            for (int i = first; i < r; i++)
            {
                y += Rows[i].Size;
            }
            return y;
        }

        private Rectangle CellRect(int r, int c)
        {
            int[] x = ColumnEdges();
            return new Rectangle(x[c], RowTop(r), x[c + 1] - x[c], Rows[r].Size);
        }

        private bool HitTest(Point p, out int r, out int c)
        {
            r = -1;
            c = -1;
            int[] x = ColumnEdges();
            for (int i = 0; i < Columns.Count; i++)
            {
                if (p.X >= x[i] && p.X < x[i + 1])
                {
                    c = i;
                }
            }
            if (p.Y >= 0 && p.Y < HeaderHeight)
            {
                r = 0;
            }
            int y = HeaderHeight;
            for (int i = FirstVisibleRow; i < Rows.Count && y <= p.Y; i++)
            {
                if (p.Y < y + Rows[i].Size)
                {
                    r = i;
                }
                y += Rows[i].Size;
            }
            return r >= 0 && c >= 0;
        }

        // ==================== Drawing and input ====================

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int[] x = ColumnEdges();
            int first = FirstVisibleRow;
            int y = 0;
            for (int r = 0; r < Rows.Count && y < ClientSize.Height; r = (r == 0 ? first : r + 1))
            {
                int h = Rows[r].Size;
                for (int c = 0; c < Columns.Count; c++)
                {
                    Rectangle rect = new Rectangle(x[c], y, x[c + 1] - x[c], h);
                    Color fore = ForeColor;
                    TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
                    string text;
                    if (r == 0)
                    {
                        g.FillRectangle(SystemBrushes.Control, rect);
                        text = Columns[c].Text;
                        flags |= TextFormatFlags.HorizontalCenter;
                    }
                    else
                    {
                        if (Rows[r] == selRow && Columns[c] == selColumn)
                        {
                            g.FillRectangle(Focused || editing ? SystemBrushes.Highlight : SystemBrushes.ControlDark, rect);
                            fore = SystemColors.HighlightText;
                        }
                        text = FormatValue(Rows[r], c);
                        flags |= Columns[c].Type == Column.ColumnType.Numeric ? TextFormatFlags.Right : TextFormatFlags.Left;
                    }
                    g.DrawRectangle(SystemPens.ControlDark, rect);
                    Rectangle textRect = Rectangle.Inflate(rect, -3, 0);
                    TextRenderer.DrawText(g, text, Font, textRect, fore, flags);
                }
                y += h;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            EndEdit(true);
            AdjustScrollbars();
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            EndEdit(true);
            Focus();
            int r, c;
            if (HitTest(e.Location, out r, out c) && r >= 1)
            {
                SelectCell(r, c);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (vScroll.Visible)
            {
                int v = vScroll.Value - e.Delta / 120 * 3;
                vScroll.Value = Math.Max(0, Math.Min(v, vScroll.Maximum - vScroll.LargeChange + 1));
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Enter:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        // Every typed character is the grid's own, so Mono's menu doesn't take a letter as its mnemonic.
        protected override bool IsInputChar(char charCode)
        {
            return true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Cell cell = SelectedCell;
            int r = cell == null ? 1 : Rows.IndexOf(cell.Row);
            int c = cell == null ? 0 : Columns.IndexOf(cell.Column);
            switch (e.KeyCode)
            {
                case Keys.Up:
                    r -= cell == null ? 0 : 1;
                    break;
                case Keys.Down:
                    r += cell == null ? 0 : 1;
                    break;
                case Keys.Left:
                    c -= cell == null ? 0 : 1;
                    break;
                case Keys.Right:
                    c += cell == null ? 0 : 1;
                    break;
                case Keys.Enter:
                case Keys.F2:
                    BeginEdit(null);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                default:
                    return;
            }
            SelectCell(r, c);
            e.Handled = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            Cell cell = SelectedCell;
            char ch = e.KeyChar;
            if (cell == null || editing || char.IsControl(ch))
            {
                return;
            }
            if (AcceptChar(cell.Column, "", ref ch))
            {
                BeginEdit(ch.ToString());
            }
            e.Handled = true;
        }
    }
}

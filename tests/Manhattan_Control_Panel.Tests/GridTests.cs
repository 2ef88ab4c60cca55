using GridCtrl;
using Xunit;

namespace Manhattan_Control_Panel.Tests
{
    public class GridTests
    {
        private static Grid MakeGrid()
        {
            var g = new Grid();
            g.Columns.Add(new Column(g, 60, 400, 1400, 1, 0) { Text = "FPS" });
            g.Columns.Add(new Column(g, 60, 5, 30, 0.1, 1) { Text = "V" });
            g.Columns.Add(new Column(g, 60, 4, true) { Text = "Name" });
            g.Columns.Add(new Column(g, 60, 5, false) { Text = "Note" });
            return g;
        }

        private static bool Accept(Column column, string text, ref char c)
        {
            return Grid.AcceptChar(column, text, ref c);
        }

        [Fact]
        public void TypedCharsFollowTheColumnType()
        {
            Grid g = MakeGrid();
            char c = 'a';
            Assert.False(Accept(g.Columns[0], "", ref c));
            c = '7';
            Assert.True(Accept(g.Columns[0], "", ref c));
            c = '-';
            Assert.False(Accept(g.Columns[0], "", ref c));
            c = '.';
            Assert.False(Accept(g.Columns[1], "1,2", ref c));
            c = 'b';
            Assert.True(Accept(g.Columns[2], "", ref c));
            Assert.Equal('B', c);
            c = '#';
            Assert.False(Accept(g.Columns[2], "", ref c));
            c = 'Z';
            Assert.False(Accept(g.Columns[2], "ABCD", ref c));
            c = 'x';
            Assert.False(Accept(g.Columns[3], "abcde", ref c));
        }

        [Fact]
        public void CommitAppliesTheColumnRules()
        {
            Grid g = MakeGrid();
            Row row = g.AddRow();
            Assert.Equal(400.0, row[0]);
            Assert.Equal("", row[2]);

            g.CommitText(row, g.Columns[0], "5000");
            Assert.Equal(1400.0, row[0]);
            g.CommitText(row, g.Columns[0], "777.6");
            Assert.Equal(778.0, row[0]);
            g.CommitText(row, g.Columns[1], "12,36");
            Assert.Equal(12.4, row[1]);
            Assert.False(g.CommitText(row, g.Columns[1], "abc"));
            Assert.Equal(12.4, row[1]);
            g.CommitText(row, g.Columns[2], "ab#cdef");
            Assert.Equal("ABCD", row[2]);
            g.CommitText(row, g.Columns[3], "hello world");
            Assert.Equal("hello", row[3]);
        }

        [Fact]
        public void InsertAndDeleteRows()
        {
            Grid g = MakeGrid();
            Assert.Single(g.Rows);
            Row a = g.AddRow();
            Row b = g.AddRow();
            Assert.Equal(-1, g.RowIndex(g.SelectedCell));

            g.InsertRow(2);
            Assert.Equal(4, g.Rows.Count);
            Assert.Same(a, g.Rows[1]);
            Assert.Same(b, g.Rows[3]);
            Assert.Equal(400.0, g.Rows[2][0]);

            g.SelectCell(3, 1);
            Assert.Equal(3, g.RowIndex(g.SelectedCell));
            Assert.Same(g.Columns[1], g.SelectedCell.Column);

            g.DeleteRow(1);
            Assert.Equal(3, g.Rows.Count);
            Assert.DoesNotContain(a, g.Rows);
            Assert.Equal(2, g.RowIndex(g.SelectedCell));
        }
    }
}

using System.Linq;
using System.Windows.Forms;
using Manhattan_Control_Panel;
using Xunit;

namespace Manhattan_Control_Panel.Tests
{
    public class FacTableTreeViewTests
    {
        [Fact]
        public void BarrelFlagsDecideWhichBarrelNodesExist()
        {
            var tv = new FacTableTreeView();
            int n = Limits.NUMBER_OF_BARREL_LENGTHS;
            Assert.Equal(Limits.CALIBER_STRINGS.Length, tv.Nodes.Count);
            for (int c = 0; c < tv.Nodes.Count; c++)
            {
                var expected = Enumerable.Range(0, n).Where(b => Limits.BARREL_STRINGS[n + c * n + b] != "false");
                var actual = tv.Nodes[c].Nodes.Cast<TreeNode>().Select(b => (int)b.Tag);
                Assert.Equal(expected, actual);
            }
            // 0.25" and 0.30" have no 17" barrel
            Assert.DoesNotContain(tv.Nodes[2].Nodes.Cast<TreeNode>(), b => (int)b.Tag == 0);
            Assert.DoesNotContain(tv.Nodes[3].Nodes.Cast<TreeNode>(), b => (int)b.Tag == 0);
            Assert.Null(tv.AddTable(2, 0, "10.3"));
        }

        [Fact]
        public void AddTableStopsAtTableMaxCombinations()
        {
            var tv = new FacTableTreeView();
            int raised = 0;
            tv.AddNewTable += e => raised++;
            for (int i = 0; i < Limits.TABLE_MAX_COMBINATIONS; i++)
            {
                TreeNode node = tv.AddTable(i % 2, 1, "w" + i);
                Assert.NotNull(node);
                Assert.Equal(i % 2, tv.Caliber(node));
                Assert.Equal(1, tv.Barrel(node));
            }
            Assert.Null(tv.AddTable(3, 2, "extra"));
            Assert.Equal(Limits.TABLE_MAX_COMBINATIONS, tv.TableNodes().Count());
            Assert.Equal(Limits.TABLE_MAX_COMBINATIONS, raised);
        }

        [Fact]
        public void EmptyWeightAddsNothing()
        {
            var tv = new FacTableTreeView();
            int raised = 0;
            tv.AddNewTable += e => raised++;
            Assert.Null(tv.AddTable(0, 0, ""));
            Assert.Null(tv.AddTable(0, 0, null));
            Assert.Empty(tv.TableNodes());
            Assert.Equal(0, raised);
        }
    }
}

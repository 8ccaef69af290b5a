/*
 * Runs two result views as real WinForms controls and reads back what they display by finding
 * inner controls by name. The first test fills a result tree with one child check per verdict,
 * then reads the icons and the details text. The second test toggles the expandable details
 * control and compares its heights.
 */
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.UserControls;
using Xunit;

namespace Vector.DaVinci.ProjectMerge.Tests
{
    /// <summary>
    /// The result views: the tree with verdict icons and its details pane, and the expandable
    /// details control.
    /// </summary>
    public class ViewTests
    {
        [Fact]
        public void ResultTreeShowsVerdictIconsAndDetailsOfTheSelectedCheck()
        {
            // The root's own verdict is Error, but only its children's icons are asserted. Each
            // child gets a Name and Reason taken from its verdict, so the details text can be
            // predicted.
            var result = new PreconditionCheckResult() { Name = "Precondition check", Type = PreconditionCheckType.Error };
            // The order of this array matters. The assertion below expects the i-th child to carry
            // image index i, so Ok maps to 0 and Initial maps to 4.
            foreach (PreconditionCheckType type in new[] { PreconditionCheckType.Ok, PreconditionCheckType.Warning,
                PreconditionCheckType.Error, PreconditionCheckType.Failure, PreconditionCheckType.Initial })
            {
                result.AddDetail(new PreconditionCheckResult() { Name = type.ToString(), Type = type, Reason = "Reason of " + type });
            }
            using (var form = new Form())
            using (var view = new PreconditionCheckResultUC() { Result = result })
            {
                form.Controls.Add(view);
                // The view is hosted in a shown form, so the tree is built and selection behaves
                // as it would on screen.
                form.Show();
                TreeView tree = TestProjects.Find<TreeView>(view, "treeView1");
                // The whole result is expected as a single root node, with its details as child
                // nodes.
                Assert.Single(tree.Nodes);
                TreeNodeCollection checks = tree.Nodes[0].Nodes;
                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, new[] { checks[0].ImageIndex, checks[1].ImageIndex,
                    checks[2].ImageIndex, checks[3].ImageIndex, checks[4].ImageIndex });
                Assert.Equal(5, TestProjects.Find<TreeView>(view, "treeView1").ImageList.Images.Count);

                // Selecting the Warning child must refresh tbDetails with that check's Name and
                // Reason, as set in the loop above.
                tree.SelectedNode = checks[1];
                string details = TestProjects.Find<TextBox>(view, "tbDetails").Text;
                Assert.Contains("Name: Warning", details);
                Assert.Contains("Reason: Reason of Warning", details);
            }
        }

        [Fact]
        public void ExpandableDetailsCollapseToTheirHeaderAndExpandBack()
        {
            // This control is tested without a form, by reading and setting Height directly.
            using (var view = new PreconditionCheckDetailsExpandableUC())
            {
                // The control starts expanded, and this height is what a later Toggle must
                // restore.
                int expandedHeight = view.Height;
                Assert.True(view.IsExpanded);
                view.Toggle();
                Assert.False(view.IsExpanded);
                Assert.Equal(view.CollapseHeight, view.Height);
                // While collapsed, setting a new height is expected to be held at CollapseHeight.
                view.Height = 200;
                Assert.Equal(view.CollapseHeight, view.Height);
                view.Toggle();
                // Expanding restores the height from before the collapse, not the 200 set while
                // collapsed.
                Assert.Equal(expandedHeight, view.Height);
            }
        }
    }
}

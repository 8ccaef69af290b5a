/*
 * Shows a PreconditionCheckResult as a tree on the left, with details for the selected entry on
 * the right. Setting Result rebuilds the tree recursively from the result and its Details, with
 * one icon for each result type. Selecting a node passes the result stored in its Tag to the
 * details control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Data;

namespace Vector.DaVinci.ProjectMerge.UserControls
{
    internal class PreconditionCheckResultUC : UserControl
    {
        private IContainer components;
        private PreconditionCheckDetailsUC preconditionCheckDetailsUC1;
        private TreeView treeView1;
        private SplitContainer splitContainer1;
        private ImageList ilResultType;
        private PreconditionCheckResult _result;

        public PreconditionCheckResult Result
        {
            get
            {
                return _result;
            }
            set
            {
                // Assigning the same result again skips the rebuild.
                if (_result != value)
                {
                    _result = value;
                    ShowResult(_result);
                }
            }
        }

        public PreconditionCheckResultUC()
        {
            InitializeComponent();
        }

        private void ShowResult(PreconditionCheckResult result)
        {
            InitializeTree(this.treeView1, result);
        }

        /// <summary>
        /// Clear also removes the designer's Node0/Node1 placeholders. Only top-level nodes are
        /// expanded, so the root's children show but deeper levels start collapsed.
        /// </summary>
        private void InitializeTree(TreeView treeView, PreconditionCheckResult result)
        {
            treeView.Nodes.Clear();
            AddTreeNode(treeView, null, result);

            foreach (TreeNode node in treeView.Nodes)
            {
                node.Expand();
            }
        }

        /// <summary>
        /// Adds nodes depth-first in Details order. Each node keeps its result in Tag, which is
        /// what the selection handler reads.
        /// </summary>
        private void AddTreeNode(TreeView treeView, TreeNode parent, PreconditionCheckResult result)
        {
            // Normal and selected icons use the same index, so the icon does not change when a
            // node is selected.
            TreeNode node = new TreeNode(result.Name, GetImageIndex(result.Type), GetImageIndex(result.Type));
            node.Tag = result;

            if (parent != null)
            {
                parent.Nodes.Add(node);
            }
            else if (treeView != null)
            {
                treeView.Nodes.Add(node);
            }

            foreach (var item in result.Details)
            {
                AddTreeNode(treeView, node, item);
            }
        }

        /// <summary>
        /// These indexes follow the ImageList key order: 0 check, 1 check_gold, 2 check_red, 3
        /// cross, 4 notExecuted. Failure and any value not listed get 3.
        /// </summary>
        private int GetImageIndex(PreconditionCheckType preconditionCheckType)
        {
            switch (preconditionCheckType)
            {
                case PreconditionCheckType.Initial:
                    return 4;
                case PreconditionCheckType.Warning:
                    return 1;
                case PreconditionCheckType.Ok:
                    return 0;
                case PreconditionCheckType.Error:
                    return 2;
                case PreconditionCheckType.Failure:
                default:
                    return 3;
            }
        }

        private void ShowResultDetails(PreconditionCheckResult preconditionCheckResult)
        {
            preconditionCheckDetailsUC1.Result = preconditionCheckResult;
        }

        /// <summary>
        /// A node without a result Tag, such as a designer placeholder, passes null to the details
        /// control.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                ShowResultDetails(e.Node.Tag as PreconditionCheckResult);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer adds placeholder nodes Node0 and Node1, which stay visible until Result is
        /// first set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node1");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Node0", new System.Windows.Forms.TreeNode[] {
            treeNode1});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreconditionCheckResultUC));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.ilResultType = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.preconditionCheckDetailsUC1 = new PreconditionCheckDetailsUC();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.ilResultType;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "Node1";
            treeNode1.Text = "Node1";
            treeNode2.Name = "Node0";
            treeNode2.Text = "Node0";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2});
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowLines = false;
            this.treeView1.Size = new System.Drawing.Size(290, 366);
            this.treeView1.TabIndex = 1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // ilResultType
            // 
            this.ilResultType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilResultType.ImageStream")));
            this.ilResultType.TransparentColor = System.Drawing.Color.Transparent;
            this.ilResultType.Images.SetKeyName(0, "check.png");
            this.ilResultType.Images.SetKeyName(1, "check_gold.png");
            this.ilResultType.Images.SetKeyName(2, "check_red.png");
            this.ilResultType.Images.SetKeyName(3, "cross.png");
            this.ilResultType.Images.SetKeyName(4, "notExecuted.png");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel2.Controls.Add(this.preconditionCheckDetailsUC1);
            this.splitContainer1.Size = new System.Drawing.Size(650, 366);
            this.splitContainer1.SplitterDistance = 290;
            this.splitContainer1.TabIndex = 2;
            // 
            // preconditionCheckDetailsUC1
            // 
            this.preconditionCheckDetailsUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preconditionCheckDetailsUC1.Location = new System.Drawing.Point(0, 0);
            this.preconditionCheckDetailsUC1.MinimumSize = new System.Drawing.Size(270, 200);
            this.preconditionCheckDetailsUC1.Name = "preconditionCheckDetailsUC1";
            this.preconditionCheckDetailsUC1.Result = null;
            this.preconditionCheckDetailsUC1.Size = new System.Drawing.Size(356, 366);
            this.preconditionCheckDetailsUC1.TabIndex = 0;
            // 
            // PreconditionCheckResultUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PreconditionCheckResultUC";
            this.Size = new System.Drawing.Size(650, 366);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

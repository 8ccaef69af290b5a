/*
 * A subclass of the expandable panel with a "Details" header, a tree view and a precondition
 * details control placed below the header.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Vector.DaVinci.ProjectMerge.UserControls
{
    public class PreconditionCheckDetailsExpandableUC : ExpandableUC
    {
        private IContainer components;
        private TreeView treeView1;
        private PreconditionCheckDetailsUC preconditionCheckDetailsUC1;

        public PreconditionCheckDetailsExpandableUC()
        {
            InitializeComponent();
            // The base constructor has already set CollapseHeight from the header. This line pins
            // the expanded height to the 346 that InitializeComponent sets.
            ExpandHeight = Height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.preconditionCheckDetailsUC1 = new PreconditionCheckDetailsUC();
            this.SuspendLayout();
            // 
            // lHeader
            // 
            this.lHeader.BackColor = System.Drawing.SystemColors.Control;
            this.lHeader.Size = new System.Drawing.Size(58, 17);
            this.lHeader.Text = "Details";
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeView1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.treeView1.Location = new System.Drawing.Point(27, 23);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(201, 320);
            this.treeView1.TabIndex = 2;
            // 
            // preconditionCheckDetailsUC1
            // 
            this.preconditionCheckDetailsUC1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.preconditionCheckDetailsUC1.Location = new System.Drawing.Point(234, 23);
            this.preconditionCheckDetailsUC1.Name = "preconditionCheckDetailsUC1";
            this.preconditionCheckDetailsUC1.Result = null;
            this.preconditionCheckDetailsUC1.Size = new System.Drawing.Size(251, 323);
            this.preconditionCheckDetailsUC1.TabIndex = 3;
            // 
            // PreconditionCheckDetailsExpandableUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.preconditionCheckDetailsUC1);
            this.ExpandHeight = 346;
            this.Name = "PreconditionCheckDetailsExpandableUC";
            this.Size = new System.Drawing.Size(485, 346);
            this.Controls.SetChildIndex(this.preconditionCheckDetailsUC1, 0);
            this.Controls.SetChildIndex(this.treeView1, 0);
            this.Controls.SetChildIndex(this.lHeader, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

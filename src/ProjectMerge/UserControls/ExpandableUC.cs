/*
 * A panel with a header label and an expander picture that collapses to a header strip and expands
 * back. Clicking the label, the picture, or a point inside ToggleArea calls Toggle. Collapse
 * stores the current height in ExpandHeight and shrinks to CollapseHeight, and Expand restores
 * that height. The SizeChanged handler keeps a collapsed panel pinned to CollapseHeight and
 * records resizes made while expanded. The IsExpandingOrIsCollapsing flag hides the control's own
 * height changes from that handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Properties;

namespace Vector.DaVinci.ProjectMerge.UserControls
{

    public class ExpandableUC : UserControl
    {
        /// <summary>
        /// Set around each height change made by Expand, Collapse or the resize handler, so
        /// SizeChanged neither records nor re-clamps those changes.
        /// </summary>
        bool IsExpandingOrIsCollapsing;
        private IContainer components;
        private PictureBox pbExpander;
        protected Label lHeader;

        [Browsable(true)]
        public int ExpandHeight { get; set; }
        public int CollapseHeight { get; set; }
        public Rectangle ToggleArea { get; set; }
        public bool IsExpanded { get; private set; }

        public ExpandableUC()
        {
            IsExpanded = true;
            // Subscribed before InitializeComponent, so the designer's 212x75 size already fires
            // the handler while IsExpanded is true, and 75 becomes ExpandHeight.
            SizeChanged += ExpandableUC_SizeChanged;
            InitializeComponent();
            // A strip 20 pixels high and as wide as the control is now. It is not updated when
            // Width changes later.
            ToggleArea = new System.Drawing.Rectangle(0, 0, Width, 20);
            // Gives the same margin below the header as above it. With the designer label at y 3
            // and 17 high, Bottom is 20, so CollapseHeight is 23.
            CollapseHeight = lHeader.Bottom + lHeader.Top;
        }

        void ExpandableUC_SizeChanged(object sender, EventArgs e)
        {
            if (!IsExpandingOrIsCollapsing)
            {
                if (!IsExpanded)
                {
                    IsExpandingOrIsCollapsing = true;
                    // While collapsed, any resize from outside, such as docking or anchoring, is
                    // forced back to the collapsed height.
                    Height = CollapseHeight;
                    IsExpandingOrIsCollapsing = false;
                }
                else
                {
                    // While expanded, any size the control takes becomes the height that Expand
                    // restores later.
                    ExpandHeight = Height;
                }
            }
        }

        public void Toggle()
        {
            if (IsExpanded)
            {
                Collapse();
            }
            else
            {
                Expand();
            }
        }

		public void Expand()
		{
			IsExpanded = true;
			IsExpandingOrIsCollapsing = true;
			Height = ExpandHeight;
			IsExpandingOrIsCollapsing = false;
			pbExpander.Image = Resources.collapse;
			pbExpander.Invalidate();
		}

		public void Collapse()
		{
			IsExpanded = false;
			// The height is saved before shrinking, so the next Expand returns to the last
			// expanded height rather than the designer value.
			ExpandHeight = Height;
			IsExpandingOrIsCollapsing = true;
			Height = CollapseHeight;
			IsExpandingOrIsCollapsing = false;
			pbExpander.Image = Resources.elapse;
			pbExpander.Invalidate();
		}
		/// <summary>
		/// Fires only for clicks on the control's own surface, not on its children. The label and
		/// picture have their own click handlers.
		/// </summary>
		private void ExpandableUC_MouseClick(object sender, MouseEventArgs e)
		{
			if (ToggleArea.Contains(e.Location))
				Toggle();
		}

		private void lHeader_Click(object sender, EventArgs e)
		{
			Toggle();
		}

		private void pbExpander_Click(object sender, EventArgs e)
		{
			Toggle();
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
            this.lHeader = new System.Windows.Forms.Label();
            this.pbExpander = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbExpander)).BeginInit();
            this.SuspendLayout();
            // 
            // lHeader
            // 
            this.lHeader.AutoSize = true;
            this.lHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lHeader.Location = new System.Drawing.Point(24, 3);
            this.lHeader.Name = "lHeader";
            this.lHeader.Size = new System.Drawing.Size(52, 17);
            this.lHeader.TabIndex = 1;
            this.lHeader.Text = "label1";
            this.lHeader.Click += new System.EventHandler(this.lHeader_Click);
            // 
            // pbExpander
            // 
            this.pbExpander.Image = Resources.collapse;
            this.pbExpander.Location = new System.Drawing.Point(3, 3);
            this.pbExpander.Name = "pbExpander";
            this.pbExpander.Size = new System.Drawing.Size(15, 17);
            this.pbExpander.TabIndex = 0;
            this.pbExpander.TabStop = false;
            this.pbExpander.Click += new System.EventHandler(this.pbExpander_Click);
            // 
            // ExpandableUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lHeader);
            this.Controls.Add(this.pbExpander);
            this.MinimumSize = new System.Drawing.Size(0, 20);
            this.Name = "ExpandableUC";
            this.Size = new System.Drawing.Size(212, 75);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ExpandableUC_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.pbExpander)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

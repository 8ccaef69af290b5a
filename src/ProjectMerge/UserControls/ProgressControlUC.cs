/*
 * Shows where the wizard stands. UpdateProgressState takes the page index and the page, puts the
 * one-based step number in the sphere and copies the page's Header and Description into the two
 * labels.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Vector.DaVinci.Wizard;

namespace Vector.DaVinci.ProjectMerge.UserControls
{
    /// <summary>
    /// Header of the wizard: the number of the current step in a sphere, beside the page's Header
    /// and Description.
    /// </summary>
    internal class ProgressControlUC : UserControl, IProgressControl
    {
        private IContainer components = null;
        private NumberSphereUC numberSphereUC1;
        private Label lHeader;
        private Label lDescription;

        public ProgressControlUC()
        {
            InitializeComponent();
        }

        #region IProgressControl Members

        /// <summary>
        /// Steps are counted from one, so page index 0 shows 1.
        /// </summary>
        public void UpdateProgressState(int pageIndex, IPage page)
        {
            this.numberSphereUC1.Number = pageIndex + 1;
            // NumberSphereUC does not repaint by itself when Number changes.
            this.numberSphereUC1.Invalidate();
            // page must not be null: its Header and Description are read without a check, after
            // the sphere has already been updated.
            this.lHeader.Text = page.Header;
            this.lDescription.Text = page.Description;
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The labels start at x 58, right of the 48 wide sphere, and are anchored left and right
        /// so they widen with the header.
        /// </summary>
        private void InitializeComponent()
        {
            this.numberSphereUC1 = new Vector.DaVinci.ProjectMerge.UserControls.NumberSphereUC();
            this.lHeader = new System.Windows.Forms.Label();
            this.lDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // numberSphereUC1
            // 
            this.numberSphereUC1.Location = new System.Drawing.Point(0, 8);
            this.numberSphereUC1.Name = "numberSphereUC1";
            this.numberSphereUC1.NumberFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.numberSphereUC1.Size = new System.Drawing.Size(48, 48);
            this.numberSphereUC1.TabIndex = 0;
            // 
            // lHeader
            // 
            this.lHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lHeader.Location = new System.Drawing.Point(58, 8);
            this.lHeader.Name = "lHeader";
            this.lHeader.Size = new System.Drawing.Size(591, 18);
            this.lHeader.TabIndex = 1;
            // 
            // lDescription
            // 
            this.lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lDescription.Location = new System.Drawing.Point(58, 28);
            this.lDescription.Name = "lDescription";
            this.lDescription.Size = new System.Drawing.Size(591, 32);
            this.lDescription.TabIndex = 2;
            // 
            // ProgressControlUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.numberSphereUC1);
            this.Controls.Add(this.lHeader);
            this.Controls.Add(this.lDescription);
            this.Name = "ProgressControlUC";
            this.Size = new System.Drawing.Size(652, 64);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

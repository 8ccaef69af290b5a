/*
 * Renders one PreconditionCheckResult as read-only text. Assigning Result stores it and redraws at
 * once, and ShowResult either writes seven labeled lines or clears the box on null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Data;

namespace Vector.DaVinci.ProjectMerge.UserControls
{
    /// <summary>
    /// Shows the fields of one check result, one per line. A null result shows nothing.
    /// </summary>
    internal class PreconditionCheckDetailsUC : UserControl
    {
        private IContainer components = null;
        private TextBox tbDetails;
        private PreconditionCheckResult _result;

        public PreconditionCheckDetailsUC()
        {
            InitializeComponent();
        }

        public PreconditionCheckResult Result
        {
            get
            {
                return _result;
            }
            // Every assignment redraws, so setting the same object again refreshes the text after
            // its fields have changed.
            set
            {
                _result = value;
                ShowResult(_result);
            }
        }

        private void ShowResult(PreconditionCheckResult result)
        {
            if (result == null)
            {
                this.tbDetails.Text = string.Empty;
                return;
            }
            // Each field is appended to its label by string concatenation, so a null field leaves
            // just the label, such as "Help: ", and Type shows its ToString text.
            this.tbDetails.Text = string.Join(Environment.NewLine, new string[]
            {
                "Name: " + result.Name,
                "Type: " + result.Type,
                "Description: " + result.Description,
                "Value: " + result.Value,
                "Other value: " + result.OtherValue,
                "Reason: " + result.Reason,
                "Help: " + result.Help
            });
        }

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
        /// Multiline lets the newline-joined text show as separate lines, and the white back color
        /// keeps the read-only box from looking disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbDetails = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbDetails
            // 
            this.tbDetails.BackColor = System.Drawing.Color.White;
            this.tbDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbDetails.Multiline = true;
            this.tbDetails.Name = "tbDetails";
            this.tbDetails.ReadOnly = true;
            this.tbDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDetails.TabIndex = 0;
            // 
            // PreconditionCheckDetailsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbDetails);
            this.Name = "PreconditionCheckDetailsUC";
            this.Size = new System.Drawing.Size(270, 200);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

/*
 * A dialog that shows one PreconditionCheckResult in a log control filling its client area. The
 * Result setter passes the value straight to that control, and pressing Escape closes the dialog.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.UserControls;

namespace Vector.DaVinci.ProjectMerge.Forms
{
    public class PreconditionCheckResultForm : Form
    {
        private IContainer components;
        private PreconditionCheckLogUC preconditionCheckLogUC1;

        internal PreconditionCheckResult Result
        {
            set
            {
                preconditionCheckLogUC1.Result = value;
            }
        }

        public PreconditionCheckResultForm()
        {
            InitializeComponent();
            // With KeyPreview on, the form sees key events before the focused child control, so
            // Escape closes the dialog whichever control has focus.
            KeyPreview = true;
            KeyUp += PreconditionCheckResultForm_KeyUp;
        }

        void PreconditionCheckResultForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreconditionCheckResultForm));
            this.preconditionCheckLogUC1 = new Vector.DaVinci.ProjectMerge.UserControls.PreconditionCheckLogUC();
            this.SuspendLayout();
            // 
            // preconditionCheckLogUC1
            // 
            this.preconditionCheckLogUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preconditionCheckLogUC1.Location = new System.Drawing.Point(0, 0);
            this.preconditionCheckLogUC1.Name = "preconditionCheckLogUC1";
            this.preconditionCheckLogUC1.Size = new System.Drawing.Size(683, 360);
            this.preconditionCheckLogUC1.TabIndex = 0;
            // 
            // PreconditionCheckResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 360);
            this.Controls.Add(this.preconditionCheckLogUC1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PreconditionCheckResultForm";
            this.Text = "Precondition Check Details";
            this.ResumeLayout(false);
        }
    }
}

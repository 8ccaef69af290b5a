/*
 * Top-level window that hosts the merge wizard, shows the product version and closes itself when
 * the wizard is canceled. Init hands over the ProjectMerger and runs its validation; the first
 * wizard page appears only once the form has been shown.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Vector.DaVinci.ProjectMerge.LinqHelper;

#endregion

namespace Vector.DaVinci.ProjectMerge
{
    class ProjectMergeForm : Form
    {
        #region Construction

        internal ProjectMergeForm()
        {
            InitializeComponent();

            this.Shown += Form_Shown;

            // Replaces the designer placeholder text with the running application's product
            // version.
            lVersion.Text = String.Format(@"Version: {0}", Application.ProductVersion);

            projectMergeWizardUC1.Wizard.Canceled += Wizard_Canceled;
        }
        #endregion

        void Wizard_Canceled()
        {
            this.Close();
        }

        #region Event Handlers

        /// <summary>
        /// With the wizard index still at -1, ShowPage(0) has no page to check and moves to the
        /// first page, which raises PageChanged so the wizard control puts that page's UI in place.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            projectMergeWizardUC1.Wizard.ShowPage(0);
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null merger is rejected with ApplicationException before the wizard is touched;
        /// validation runs only after the merger is assigned.
        /// </summary>
        public void Init(ProjectMerger projectMerger)
        {
            if (projectMerger == null)
            {
                throw new ApplicationException("Project Merge User Interface could not be initialized.");
            }

            this.projectMergeWizardUC1.ProjectMerger = projectMerger;

            projectMerger.ExecuteValidation();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Vector.DaVinci.ProjectMerge.UserControls.ProjectMergeWizardUC projectMergeWizardUC1;
        private Label lVersion;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectMergeForm));
            this.lVersion = new System.Windows.Forms.Label();
            this.projectMergeWizardUC1 = new Vector.DaVinci.ProjectMerge.UserControls.ProjectMergeWizardUC();
            this.SuspendLayout();
            // 
            // lVersion
            // 
            this.lVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lVersion.AutoSize = true;
            this.lVersion.Location = new System.Drawing.Point(9, 245);
            this.lVersion.Margin = new System.Windows.Forms.Padding(0);
            this.lVersion.Name = "lVersion";
            this.lVersion.Size = new System.Drawing.Size(78, 13);
            this.lVersion.TabIndex = 2;
            this.lVersion.Text = "<Version Text>";
            this.lVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // projectMergeWizardUC1
            // 
            this.projectMergeWizardUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectMergeWizardUC1.Location = new System.Drawing.Point(0, 0);
            this.projectMergeWizardUC1.Margin = new System.Windows.Forms.Padding(0);
            this.projectMergeWizardUC1.Name = "projectMergeWizardUC1";
            this.projectMergeWizardUC1.ProjectMerger = null;
            this.projectMergeWizardUC1.Size = new System.Drawing.Size(571, 270);
            this.projectMergeWizardUC1.TabIndex = 0;
            // 
            // ProjectMergeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 270);
            this.Controls.Add(this.lVersion);
            this.Controls.Add(this.projectMergeWizardUC1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProjectMergeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DaVinci Project Merge Assistant";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

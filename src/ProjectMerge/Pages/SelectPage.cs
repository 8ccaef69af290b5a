/*
 * First wizard page, where the user picks the project to merge into the current one. Both "other
 * project" error ids are mapped to tbOther. Typing there restarts the delayed validation, while a
 * pick from the file dialog or the recent list validates at once. Entering the page binds the
 * fields to the merger's data and rebuilds the recent-projects menu; leaving it asks the merger to
 * add the project to the recent list.
 */
using System;
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Data;

namespace Vector.DaVinci.ProjectMerge.Pages
{
    internal partial class SelectPage : MasterPage
    {
        public SelectPage()
            : base()
        {
            InitializeComponent();

            this.Header = "Select the project to be merged";
            this.Description = "Select a compliant project to be merged with this project. The compliance will be checked in the next step.";
            tbOther.TextChanged += StartDelayValidation;

            AddValidationBinding((int)ProjectMergeDataValidator.Errors.OtherDoesNotExists, tbOther);
            AddValidationBinding((int)ProjectMergeDataValidator.Errors.OtherNotSelected, tbOther);
        }

        private void ShowContextMenu()
        {
            contextMenuStrip1.Show(Cursor.Position);
        }

        private void BrowseForOtherProject()
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tbOther.Text = openFileDialog1.FileName;
                // Setting Text above fired TextChanged and started the timer. Validating now and
                // then stopping the timer avoids a second, delayed validation run.
                CheckValidity();
                StopDelayValidation();
            }
        }

        public override void OnPageEnter()
        {
            base.OnPageEnter();
            CheckValidity();
            projectMergeDataBindingSource.DataSource = ProjectMerger.Data;
            // Also drops the designer's "<Select project ... >" item, so the menu lists only
            // recent projects.
            contextMenuStrip1.Items.Clear();
            foreach (string projectName in ProjectMerger.GetRecentMergedProject())
            {
                ToolStripItem item = contextMenuStrip1.Items.Add(projectName);
                item.Click += SelectRecentMergedProject;
            }
        }

        private void SelectRecentMergedProject(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
            {
                // The menu item's text is used as the project path.
                tbOther.Text = item.Text;
                CheckValidity();
                StopDelayValidation();
            }
        }

        public override void OnPageLeave()
        {
            ProjectMerger.AddRecentMergedProject();
        }

        private void pbBrowseProject_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            BrowseForOtherProject();
        }

        private void pbSelectRecent_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ShowContextMenu();
        }
    }
}

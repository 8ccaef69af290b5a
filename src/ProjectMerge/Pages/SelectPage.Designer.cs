namespace Vector.DaVinci.ProjectMerge.Pages
{
    partial class SelectPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbOther;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.BindingSource projectMergeDataBindingSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem selectProjectToolStripMenuItem;
        private System.Windows.Forms.PictureBox pbRecent;
        private System.Windows.Forms.PictureBox pbBrowseProject;
        private System.Windows.Forms.ToolTip toolTip1;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.projectMergeDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.tbOther = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pbRecent = new System.Windows.Forms.PictureBox();
            this.pbBrowseProject = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.projectMergeDataBindingSource)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRecent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBrowseProject)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "This project:";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectMergeDataBindingSource, "Self", true));
            this.textBox1.Location = new System.Drawing.Point(124, 21);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(325, 20);
            this.textBox1.TabIndex = 2;
            // 
            // projectMergeDataBindingSource
            // 
            this.projectMergeDataBindingSource.DataSource = typeof(Vector.DaVinci.ProjectMerge.Data.ProjectMergeData);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Project to be merged:";
            // 
            // tbOther
            // 
            this.tbOther.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOther.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectMergeDataBindingSource, "Other", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.tbOther.Location = new System.Drawing.Point(124, 49);
            this.tbOther.Name = "tbOther";
            this.tbOther.Size = new System.Drawing.Size(325, 20);
            this.tbOther.TabIndex = 2;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "DaVinci Project Assistant Files (*.dpa)|*.dpa";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectProjectToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(177, 26);
            // 
            // selectProjectToolStripMenuItem
            // 
            this.selectProjectToolStripMenuItem.Name = "selectProjectToolStripMenuItem";
            this.selectProjectToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.selectProjectToolStripMenuItem.Text = "<Select project ... >";
            // 
            // pbRecent
            // 
            this.pbRecent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbRecent.Image = global::Vector.DaVinci.ProjectMerge.Properties.Resources.pfeil_down_dark;
            this.pbRecent.Location = new System.Drawing.Point(467, 58);
            this.pbRecent.Name = "pbRecent";
            this.pbRecent.Size = new System.Drawing.Size(10, 7);
            this.pbRecent.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbRecent.TabIndex = 3;
            this.pbRecent.TabStop = false;
            this.toolTip1.SetToolTip(this.pbRecent, "Select recent projects");
            this.pbRecent.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbSelectRecent_MouseClick);
            // 
            // pbBrowseProject
            // 
            this.pbBrowseProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbBrowseProject.Image = global::Vector.DaVinci.ProjectMerge.Properties.Resources.File;
            this.pbBrowseProject.Location = new System.Drawing.Point(450, 49);
            this.pbBrowseProject.Name = "pbBrowseProject";
            this.pbBrowseProject.Size = new System.Drawing.Size(18, 20);
            this.pbBrowseProject.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbBrowseProject.TabIndex = 3;
            this.pbBrowseProject.TabStop = false;
            this.toolTip1.SetToolTip(this.pbBrowseProject, "Browse for project to be merged");
            this.pbBrowseProject.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbBrowseProject_MouseClick);
            // 
            // SelectPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbOther);
            this.Controls.Add(this.pbRecent);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.pbBrowseProject);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.MinimumSize = new System.Drawing.Size(200, 75);
            this.Name = "SelectPage";
            this.Size = new System.Drawing.Size(480, 82);
            ((System.ComponentModel.ISupportInitialize)(this.projectMergeDataBindingSource)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbRecent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBrowseProject)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

/*
 * User control that lays out the wizard header, page area, navigation buttons and Cancel button
 * and wires them to a WizardControl. The pages are registered in a fixed order (select,
 * precondition check, merge), and each page change swaps the new page's UI into the page area. The
 * Cancel button only raises the wizard's Canceled event, so the subscriber decides what happens.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Forms;
using Vector.DaVinci.ProjectMerge.Pages;
using Vector.DaVinci.Wizard;

#endregion

namespace Vector.DaVinci.ProjectMerge.UserControls
{
    class ProjectMergeWizardUC : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.pageContainer = new System.Windows.Forms.Panel();
            this.pHeader = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lHeaderLine = new System.Windows.Forms.Label();
            this.lContentLine = new System.Windows.Forms.Label();
            this.bCancel = new System.Windows.Forms.Button();
            this.progressControlUC1 = new Vector.DaVinci.ProjectMerge.UserControls.ProgressControlUC();
            this.navigationControlUC1 = new Vector.DaVinci.ProjectMerge.UserControls.NavigationControlUC();
            this.pHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pageContainer
            // 
            this.pageContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pageContainer.Location = new System.Drawing.Point(16, 87);
            this.pageContainer.Name = "pageContainer";
            this.pageContainer.Size = new System.Drawing.Size(778, 237);
            this.pageContainer.TabIndex = 1;
            // 
            // pHeader
            // 
            this.pHeader.BackColor = System.Drawing.Color.White;
            this.pHeader.Controls.Add(this.pictureBox1);
            this.pHeader.Controls.Add(this.lHeaderLine);
            this.pHeader.Controls.Add(this.progressControlUC1);
            this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHeader.Location = new System.Drawing.Point(0, 0);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(797, 81);
            this.pHeader.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Vector.DaVinci.ProjectMerge.Properties.Resources.ProjectMergeAssistant;
            this.pictureBox1.Location = new System.Drawing.Point(730, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // lHeaderLine
            // 
            this.lHeaderLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lHeaderLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lHeaderLine.Location = new System.Drawing.Point(1, 79);
            this.lHeaderLine.Name = "lHeaderLine";
            this.lHeaderLine.Size = new System.Drawing.Size(796, 2);
            this.lHeaderLine.TabIndex = 3;
            this.lHeaderLine.Text = "label1";
            // 
            // lContentLine
            // 
            this.lContentLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lContentLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lContentLine.Location = new System.Drawing.Point(1, 327);
            this.lContentLine.Name = "lContentLine";
            this.lContentLine.Size = new System.Drawing.Size(796, 2);
            this.lContentLine.TabIndex = 4;
            this.lContentLine.Text = "label1";
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.Location = new System.Drawing.Point(719, 350);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 5;
            this.bCancel.Text = "&Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // progressControlUC1
            // 
            this.progressControlUC1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressControlUC1.BackColor = System.Drawing.Color.White;
            this.progressControlUC1.Location = new System.Drawing.Point(16, 13);
            this.progressControlUC1.Margin = new System.Windows.Forms.Padding(0);
            this.progressControlUC1.Name = "progressControlUC1";
            this.progressControlUC1.Size = new System.Drawing.Size(652, 64);
            this.progressControlUC1.TabIndex = 2;
            // 
            // navigationControlUC1
            // 
            this.navigationControlUC1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.navigationControlUC1.EnableNext = true;
            this.navigationControlUC1.EnablePrevious = true;
            this.navigationControlUC1.Location = new System.Drawing.Point(550, 350);
            this.navigationControlUC1.Name = "navigationControlUC1";
            this.navigationControlUC1.Size = new System.Drawing.Size(163, 31);
            this.navigationControlUC1.TabIndex = 0;
            // 
            // ProjectMergeWizardUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.lContentLine);
            this.Controls.Add(this.pHeader);
            this.Controls.Add(this.pageContainer);
            this.Controls.Add(this.navigationControlUC1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ProjectMergeWizardUC";
            this.Size = new System.Drawing.Size(797, 384);
            this.pHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Properties

        public ProjectMerger ProjectMerger { get; set; }

        public WizardControl Wizard { get; private set; }

        #endregion

        #region Construction

        public ProjectMergeWizardUC()
        {
            InitializeComponent();

            // The wizard is built after InitializeComponent because it needs the designer-created
            // navigation and progress controls; these are added before the pages so each AddPage
            // already refreshes their button state.
            this.Wizard = new WizardControl();
            this.Wizard.PageChanged += ShowPage;

            this.Wizard.AddNavigationControl(this.navigationControlUC1);
            this.Wizard.AddProgressControl(this.progressControlUC1);

            this.Wizard.AddPage(new SelectPage() { });
            this.Wizard.AddPage(new CheckPreconditionPage());
            this.Wizard.AddPage(new MergePage() { });
        }

        #endregion

        #region Widget Handler

        /// <summary>
        /// Adapter matching the wizard's PageDelegate signature; the sender is ignored.
        /// </summary>
        void ShowPage(WizardControl sender, IPage page)
        {
            this.ShowPage(page);
        }

        /// <summary>
        /// The container is emptied first so at most one page UI is shown; a null page or UI leaves
        /// it empty. On the merge page the button reads Close, elsewhere Cancel.
        /// </summary>
        void ShowPage(IPage page)
        {
            pageContainer.Controls.Clear();

            if (page != null && page.Ui != null)
            {
                if (page.Ui is MergePage)
                {
                    bCancel.Text = "&Close";
                }
                else
                {
                    bCancel.Text = "&Cancel";
                }

                page.Ui.Dock = DockStyle.Fill;
                pageContainer.Controls.Add(page.Ui);
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            Wizard.Cancel();
        }

        #endregion

        private System.Windows.Forms.Panel pageContainer;

        private NavigationControlUC navigationControlUC1;
        private ProgressControlUC progressControlUC1;
        private Panel pHeader;
        private Label lHeaderLine;
        private PictureBox pictureBox1;
        private Label lContentLine;
        private Button bCancel;

    }
}

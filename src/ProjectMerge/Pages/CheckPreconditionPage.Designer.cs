namespace Vector.DaVinci.ProjectMerge.Pages
{
    partial class CheckPreconditionPage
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
            this.lPreconditionCheckState = new System.Windows.Forms.Label();
            this.pbState = new System.Windows.Forms.PictureBox();
            this.bDetails = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbState)).BeginInit();
            this.SuspendLayout();
            // 
            // lPreconditionCheckState
            // 
            this.lPreconditionCheckState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lPreconditionCheckState.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lPreconditionCheckState.Location = new System.Drawing.Point(41, 3);
            this.lPreconditionCheckState.Name = "lPreconditionCheckState";
            this.lPreconditionCheckState.Size = new System.Drawing.Size(274, 46);
            this.lPreconditionCheckState.TabIndex = 0;
            this.lPreconditionCheckState.Text = "label1";
            this.lPreconditionCheckState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbState
            // 
            this.pbState.Location = new System.Drawing.Point(3, 9);
            this.pbState.Name = "pbState";
            this.pbState.Size = new System.Drawing.Size(32, 32);
            this.pbState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbState.TabIndex = 2;
            this.pbState.TabStop = false;
            // 
            // bDetails
            // 
            this.bDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bDetails.Enabled = false;
            this.bDetails.Location = new System.Drawing.Point(243, 46);
            this.bDetails.Name = "bDetails";
            this.bDetails.Size = new System.Drawing.Size(75, 23);
            this.bDetails.TabIndex = 3;
            this.bDetails.Text = "&Details";
            this.bDetails.UseVisualStyleBackColor = true;
            this.bDetails.Click += new System.EventHandler(this.bDetails_Click);
            // 
            // CheckPreconditionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bDetails);
            this.Controls.Add(this.pbState);
            this.Controls.Add(this.lPreconditionCheckState);
            this.Description = "Check project compliance.";
            this.Name = "CheckPreconditionPage";
            this.Size = new System.Drawing.Size(318, 80);
            ((System.ComponentModel.ISupportInitialize)(this.pbState)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lPreconditionCheckState;
        private System.Windows.Forms.PictureBox pbState;
        private System.Windows.Forms.Button bDetails;
    }
}

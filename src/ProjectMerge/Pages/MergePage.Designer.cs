namespace Vector.DaVinci.ProjectMerge.Pages
{
    partial class MergePage
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pbMergeSoftwareDesign;
        private System.Windows.Forms.PictureBox pbMergeECUConfiguration;
        private System.Windows.Forms.Panel pMergeSoftwareDesign;
        private System.Windows.Forms.Panel pMergeECUConfiguration;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbMergeECUConfiguration = new System.Windows.Forms.PictureBox();
            this.pbMergeSoftwareDesign = new System.Windows.Forms.PictureBox();
            this.pMergeSoftwareDesign = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pMergeECUConfiguration = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbMergeECUConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMergeSoftwareDesign)).BeginInit();
            this.pMergeSoftwareDesign.SuspendLayout();
            this.pMergeECUConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbMergeECUConfiguration
            // 
            this.pbMergeECUConfiguration.Image = global::Vector.DaVinci.ProjectMerge.Properties.Resources.Window_32x32;
            this.pbMergeECUConfiguration.Location = new System.Drawing.Point(3, 6);
            this.pbMergeECUConfiguration.Name = "pbMergeECUConfiguration";
            this.pbMergeECUConfiguration.Size = new System.Drawing.Size(32, 32);
            this.pbMergeECUConfiguration.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMergeECUConfiguration.TabIndex = 1;
            this.pbMergeECUConfiguration.TabStop = false;
            this.pbMergeECUConfiguration.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MergeEcuConfigurationEventHandler);
            this.pbMergeECUConfiguration.MouseEnter += new System.EventHandler(this.MergeLink_MouseEnter);
            this.pbMergeECUConfiguration.MouseLeave += new System.EventHandler(this.MergeLink_MouseLeave);
            // 
            // pbMergeSoftwareDesign
            // 
            this.pbMergeSoftwareDesign.Image = global::Vector.DaVinci.ProjectMerge.Properties.Resources.DaVinciDEV;
            this.pbMergeSoftwareDesign.Location = new System.Drawing.Point(3, 3);
            this.pbMergeSoftwareDesign.Name = "pbMergeSoftwareDesign";
            this.pbMergeSoftwareDesign.Size = new System.Drawing.Size(32, 32);
            this.pbMergeSoftwareDesign.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbMergeSoftwareDesign.TabIndex = 1;
            this.pbMergeSoftwareDesign.TabStop = false;
            this.pbMergeSoftwareDesign.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MergeSoftwareDesignEventHandler);
            this.pbMergeSoftwareDesign.MouseEnter += new System.EventHandler(this.MergeLink_MouseEnter);
            this.pbMergeSoftwareDesign.MouseLeave += new System.EventHandler(this.MergeLink_MouseLeave);
            // 
            // pMergeSoftwareDesign
            // 
            this.pMergeSoftwareDesign.Controls.Add(this.label1);
            this.pMergeSoftwareDesign.Controls.Add(this.pbMergeSoftwareDesign);
            this.pMergeSoftwareDesign.Location = new System.Drawing.Point(3, 54);
            this.pMergeSoftwareDesign.Name = "pMergeSoftwareDesign";
            this.pMergeSoftwareDesign.Size = new System.Drawing.Size(211, 41);
            this.pMergeSoftwareDesign.TabIndex = 3;
            this.pMergeSoftwareDesign.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MergeSoftwareDesignEventHandler);
            this.pMergeSoftwareDesign.MouseEnter += new System.EventHandler(this.MergeLink_MouseEnter);
            this.pMergeSoftwareDesign.MouseLeave += new System.EventHandler(this.MergeLink_MouseLeave);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(41, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 32);
            this.label1.TabIndex = 2;
            this.label1.Text = "Merge DaVinci workspace...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MergeSoftwareDesignEventHandler);
            this.label1.MouseEnter += new System.EventHandler(this.MergeLink_MouseEnter);
            this.label1.MouseLeave += new System.EventHandler(this.MergeLink_MouseLeave);
            // 
            // pMergeECUConfiguration
            // 
            this.pMergeECUConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.pMergeECUConfiguration.Controls.Add(this.label2);
            this.pMergeECUConfiguration.Controls.Add(this.pbMergeECUConfiguration);
            this.pMergeECUConfiguration.Location = new System.Drawing.Point(3, 3);
            this.pMergeECUConfiguration.Name = "pMergeECUConfiguration";
            this.pMergeECUConfiguration.Size = new System.Drawing.Size(211, 45);
            this.pMergeECUConfiguration.TabIndex = 4;
            this.pMergeECUConfiguration.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MergeEcuConfigurationEventHandler);
            this.pMergeECUConfiguration.MouseEnter += new System.EventHandler(this.MergeLink_MouseEnter);
            this.pMergeECUConfiguration.MouseLeave += new System.EventHandler(this.MergeLink_MouseLeave);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(41, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(167, 32);
            this.label2.TabIndex = 2;
            this.label2.Text = "Merge ECU configuration...";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.MergeEcuConfigurationEventHandler);
            this.label2.MouseEnter += new System.EventHandler(this.MergeLink_MouseEnter);
            this.label2.MouseLeave += new System.EventHandler(this.MergeLink_MouseLeave);
            // 
            // MergePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pMergeECUConfiguration);
            this.Controls.Add(this.pMergeSoftwareDesign);
            this.Name = "MergePage";
            this.Size = new System.Drawing.Size(269, 99);
            ((System.ComponentModel.ISupportInitialize)(this.pbMergeECUConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMergeSoftwareDesign)).EndInit();
            this.pMergeSoftwareDesign.ResumeLayout(false);
            this.pMergeECUConfiguration.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

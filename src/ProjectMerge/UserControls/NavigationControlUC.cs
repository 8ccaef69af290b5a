/*
 * Relays the two wizard buttons to whoever subscribes: a click raises the parameterless Previous
 * or Next event and nothing more. The control keeps no page state of its own, so the wizard
 * decides what each step means. The wizard in turn grays out either button by writing
 * EnablePrevious or EnableNext, which read and write the buttons' Enabled property directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vector.DaVinci.Wizard;

namespace Vector.DaVinci.ProjectMerge.UserControls
{
    /// <summary>
    /// Back and Next buttons of the wizard. A click raises Previous or Next; the wizard enables the
    /// buttons through EnablePrevious and EnableNext.
    /// </summary>
    internal class NavigationControlUC : UserControl, INavigationControl
    {
        private IContainer components = null;
        private Button bPrevious;
        private Button bNext;

        public NavigationControlUC()
        {
            InitializeComponent();
        }

        #region INavigationControl Members

        public event LinqHelper.GenericDelegates.Action Next;

        public event LinqHelper.GenericDelegates.Action Previous;

        public event Action<IPage> ShowPage;

        public bool EnableNext
        {
            get { return this.bNext.Enabled; }
            set { this.bNext.Enabled = value; }
        }

        public bool EnablePrevious
        {
            get { return this.bPrevious.Enabled; }
            set { this.bPrevious.Enabled = value; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// With no subscriber the click is dropped; the null check keeps an unhandled click from
        /// throwing.
        /// </summary>
        private void bPrevious_Click(object sender, EventArgs e)
        {
            if (this.Previous != null)
            {
                this.Previous();
            }
        }

        private void bNext_Click(object sender, EventArgs e)
        {
            if (this.Next != null)
            {
                this.Next();
            }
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
        /// Both buttons are 75 wide, Back at x 3 and Next at x 84, leaving a 6 pixel gap; the
        /// ampersands make B and N the Alt access keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.bPrevious = new System.Windows.Forms.Button();
            this.bNext = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bPrevious
            // 
            this.bPrevious.Location = new System.Drawing.Point(3, 0);
            this.bPrevious.Name = "bPrevious";
            this.bPrevious.Size = new System.Drawing.Size(75, 23);
            this.bPrevious.TabIndex = 0;
            this.bPrevious.Text = "< &Back";
            this.bPrevious.UseVisualStyleBackColor = true;
            this.bPrevious.Click += new System.EventHandler(this.bPrevious_Click);
            // 
            // bNext
            // 
            this.bNext.Location = new System.Drawing.Point(84, 0);
            this.bNext.Name = "bNext";
            this.bNext.Size = new System.Drawing.Size(75, 23);
            this.bNext.TabIndex = 1;
            this.bNext.Text = "&Next >";
            this.bNext.UseVisualStyleBackColor = true;
            this.bNext.Click += new System.EventHandler(this.bNext_Click);
            // 
            // NavigationControlUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.bPrevious);
            this.Controls.Add(this.bNext);
            this.Name = "NavigationControlUC";
            this.Size = new System.Drawing.Size(163, 31);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

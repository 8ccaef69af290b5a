/*
 * Wizard page offering two clickable links, each made of a panel, an icon and a label, which start
 * merging the software design or the ECU configuration through ProjectMerger. A shared disabled
 * list marks links that must not react. OnPageEnter adds links the merger does not support and
 * greys their icons, and a click adds its link for 2500 ms through a timer whose tick removes it
 * again. IsEnable checks that list for the control and each of its parents, so a click on an icon
 * or label is blocked while its panel is listed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Vector.DaVinci.ProjectMerge.Pages
{
    internal partial class MergePage : MasterPage
    {
        /// <summary>
        /// Entries may repeat, and each Remove in the timer tick drops only one occurrence.
        /// </summary>
        private List<object> disabled = new List<object>();
        /// <summary>
        /// Keeps each EnableTimer created by Disable until its tick has re-enabled the control.
        /// </summary>
        private List<Timer> enableTimers = new List<Timer>();

        public MergePage()
        {
            InitializeComponent();
            
            Header = "Merge the project files";
            Description = "Start the DaVinci tools to merge the DaVinci workspace and the ECU configuration files.";
        }

        private void MergeLink_MouseEnter(object sender, EventArgs e)
        {
            if (IsEnable(sender))
            {
                // The hand cursor appears only over enabled links, so blocked links do not look
                // clickable.
                this.Cursor = Cursors.Hand;
            }
        }

        private void MergeLink_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void MergeEcuConfigurationEventHandler(object sender, MouseEventArgs e)
        {
            try
            {
                // Checks the panel rather than the sender, so clicks on the icon, the label or the
                // panel all share one blocked state.
                if (IsEnable(this.pMergeECUConfiguration))
                {
                    // The link is blocked before the merge call, so repeated clicks within 2500 ms
                    // do not start the merge again. If the merge throws, the timer still runs and
                    // unblocks the link.
                    Disable(this.pMergeECUConfiguration, 2500);
                    this.ProjectMerger.MergeEcuConfiguration();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Could not merge ecu configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public override void OnPageEnter()
        {
            base.OnPageEnter();
            
            // Runs on every page entry. An unsupported link is added again each time the page is
            // entered, so the Remove branches take out every earlier Add.
            if (ProjectMerger.SupportsMergeSoftwareDesign())
            {
                this.pbMergeSoftwareDesign.Image = Properties.Resources.DaVinciDEV;
                this.disabled.RemoveAll(o => o == this.pMergeSoftwareDesign);
            }
            else
            {
                this.pbMergeSoftwareDesign.Image = Properties.Resources.DaVinciDEV_bw;
                this.disabled.Add(this.pMergeSoftwareDesign);
            }

            if (ProjectMerger.SupportsMergeECUConfiguration())
            {
                this.pbMergeECUConfiguration.Image = Properties.Resources.Window_32x32;
                this.disabled.RemoveAll(o => o == this.pMergeECUConfiguration);
            }
            else
            {
                this.pbMergeECUConfiguration.Image = Properties.Resources.Window_32x32_bw;
                this.disabled.Add(this.pMergeECUConfiguration);
            }
        }

        private class EnableTimer : Timer
        {
            public EnableTimer(object sender, EventHandler action, int interval)
            {
                // Tag carries the control so the tick handler knows which entry to remove from the
                // disabled list.
                this.Tag = sender;
                
                if (this.Tag != null)
                {
                    this.Start();

                    this.Interval = interval;
                    this.Tick += action;

                    this.Start();
                }
            }
        }

        private void MergeSoftwareDesignEventHandler(object sender, MouseEventArgs e)
        {
            try
            {
                if (IsEnable(pMergeSoftwareDesign))
                {
                    Disable(pMergeSoftwareDesign, 2500);
                    this.ProjectMerger.MergeSoftwareDesign(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Could not merge software design", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool IsEnable(object sender)
        {
            // Walks from the control up through its parents and returns false at the first one
            // found in the disabled list.
            for (Control c = sender as Control; c != null; c = c.Parent)
            {
                if (this.disabled.Contains(c))
                {
                    return false;
                }
            }

            return !this.disabled.Contains(sender);
        }

        private void Disable(object sender, int interval)
        {
            this.disabled.Add(sender);
            
            // Keeping the timer in enableTimers holds a reference to it until its tick removes and
            // disposes it.
            this.enableTimers.Add(new EnableTimer(sender, new EventHandler(EnableTimer_Tick), interval));
            
            // Resets the cursor because the link has just become blocked.
            this.Cursor = Cursors.Default;
        }

        private void EnableTimer_Tick(object sender, EventArgs e)
        {
            // store the last mouse position...
            System.Drawing.Point pos = System.Windows.Forms.Cursor.Position;
            
            Timer timer = sender as Timer;
            // Stopping first makes each timer fire only once.
            timer.Stop();

            this.disabled.Remove(timer.Tag);

            // if we are still hovering over the control after it
            // was enabled...
            Control childAtPoint = this.GetChildAtPoint(this.PointToClient(pos));
            // GetChildAtPoint returns the page's direct child under the pointer. For these links
            // that is the panel even when the pointer is over its icon or label, so it matches the
            // panel held in Tag.
            if (childAtPoint == timer.Tag)
            {
                this.Cursor = Cursors.Hand;
            }

            this.enableTimers.Remove(timer);
            // Disposing after removal from enableTimers frees the timer once its single job is
            // done.
            timer.Dispose();
        }
    }
}

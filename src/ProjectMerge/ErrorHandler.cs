/*
 * Marks a failed validation on a form. Set places a 10×10 error icon just left of the result's
 * control and shows the reason as a tooltip on both. Each change is recorded as an undo action,
 * and Unset replays and discards them. The set flag makes repeated Set or Unset calls no-ops. Set
 * only changes the form when the result is a ProjectMergeValidationResult with a Control.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.LinqHelper.GenericDelegates;
using Vector.DaVinci.Wizard;

namespace Vector.DaVinci.ProjectMerge
{
    class ErrorHandler
    {
        /// <summary>
        /// True between Set and Unset. It is set even when there is no control to mark.
        /// </summary>
        private bool set;
        private ToolTip _toolTip = new ToolTip();
        private List<Action> _undos = new List<Action>();

        public ErrorHandler(ValidationResult result)
        {
            BaseResult = result;
            // Null when the result is a plain ValidationResult. Set then marks nothing.
            Result = result as ProjectMergeValidationResult;

            _toolTip.ToolTipIcon = ToolTipIcon.Warning;
            _toolTip.ToolTipTitle = "Invalid value";
        }

        public ValidationResult BaseResult { get; set; }
        public ProjectMergeValidationResult Result { get; set; }

        public void Set()
        {
            if (!set)
            {
                set = true;

                if (Result != null && Result.Control != null)
                {
                    var pictureBox = new PictureBox() { SizeMode = PictureBoxSizeMode.Zoom, Image = global::Vector.DaVinci.ProjectMerge.Properties.Resources.Error8, Width = 10, Height = 10 };
                    // Example: a control at Left 100, Top 40 gets the icon at Left 88 (100 − 10 −
                    // 2 px gap) and Top 45, since half the icon's width is 5.
                    pictureBox.Left = Result.Control.Left - pictureBox.Width - 2; 
                    pictureBox.Top = Result.Control.Top + pictureBox.Width / 2;
                    pictureBox.BringToFront();
                    pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    Result.Control.SendToBack();

                    // The control must already have a Parent, or this line throws.
                    Result.Control.Parent.Controls.Add(pictureBox);
                    // Each change is recorded as an undo action, which Unset runs once, in order.
                    _undos.Add(() => { Result.Control.Parent.Controls.Remove(pictureBox); pictureBox.Dispose(); });

                    _toolTip.SetToolTip(Result.Control, Result.Reason);
                    _toolTip.SetToolTip(pictureBox, Result.Reason);
                    
                    // RemoveAll clears every tooltip on this handler's ToolTip, covering both the
                    // control and the icon.
                    _undos.Add(() => { _toolTip.RemoveAll(); });
                }
            }
        }

        public void Unset()
        {
            if (set)
            {
                set = false;

                foreach (var undo in _undos)
                {
                    undo();
                }
                _undos.Clear();
            }
        }

        /// <summary>
        /// Runs the Action stored in the menu item's Tag, then removes the marker. If the Tag is
        /// not an Action, nothing happens.
        /// </summary>
        private void autoResolve_Click(object sender, System.EventArgs e)
        {
            var action = ((MenuItem)sender).Tag as Action;

            if (action != null)
            {
                action();
                Unset();
            }
        }
    }
}

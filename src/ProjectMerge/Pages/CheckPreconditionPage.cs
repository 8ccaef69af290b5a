/*
 * Runs the project precondition check on a BackgroundWorker, shows the outcome as text and a
 * verdict image, and sets IsValid for the wizard. Entering the page calls CheckValidity, which
 * starts a run only when none is active and either the merge data changed since the last run or no
 * run has happened yet. BeforeFirstEnter attaches the data-change handler that raises that flag.
 * The worker hands its UI updates to the control's thread, and the Details button is enabled only
 * after a check has returned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.Forms;
using Vector.DaVinci.ProjectMerge.Properties;

using GenericDelegates = Vector.DaVinci.ProjectMerge.LinqHelper.GenericDelegates;

namespace Vector.DaVinci.ProjectMerge.Pages
{
    partial class CheckPreconditionPage : MasterPage
    {
        #region CheckPreconditionState enum

        enum CheckPreconditionState
        {
            Passed,
            Running,
            Warning,
            Failed,
            Initial,
            Error
        }

        #endregion

        #region Construction

        /// <summary>
        /// One worker per page instance; the IsBusy test in CheckValidity keeps runs from
        /// overlapping.
        /// </summary>
        readonly BackgroundWorker _preconditionCheckBackgroundWorker = new BackgroundWorker();

        public CheckPreconditionPage()
        {
            InitializeComponent();

            Header = "Precondition check";

            _preconditionCheckBackgroundWorker.DoWork += bgw_DoWork;
            _preconditionCheckBackgroundWorker.RunWorkerCompleted += bgw_RunWorkerCompleted;
        }

        #endregion

        #region PreconditionCheck

        /// <summary>
        /// Runs on the worker thread: Details is disabled and Running shown before the check, then
        /// the button is re-enabled and the mapped state shown. IsValid is true when the result
        /// compares at or below PreconditionCheckType.Warning in that enum's order, so validity
        /// follows the raw result rather than the display state.
        /// </summary>
        void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            Invoke(bDetails, () => bDetails.Enabled = false);

            SetPreconditionCheckState(CheckPreconditionState.Running);
            var state = ProjectMerger.CheckPreconditions();
            Invoke(bDetails, () => bDetails.Enabled = true);

            this.SetPreconditionCheckState(GetPreconditionCheckState(state));

            IsValid = (state <= PreconditionCheckType.Warning);
        }

        /// <summary>
        /// A check that threw leaves the page invalid; it shows the Error state and the message.
        /// </summary>
        void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                SetPreconditionCheckState(CheckPreconditionState.Error);
                MessageBox.Show(e.Error.Message, "Could not check preconditions", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private delegate void SetPreconditionCheckStateDelegate(CheckPreconditionState state);

        /// <summary>
        /// Maps a check result to a display state, e.g. Ok to Passed and Failure to Failed; any
        /// value not listed falls back to Initial.
        /// </summary>
        private CheckPreconditionState GetPreconditionCheckState(PreconditionCheckType preconditionCheckType)
        {
            switch (preconditionCheckType)
            {
                case PreconditionCheckType.Ok:
                    return CheckPreconditionState.Passed;
                case PreconditionCheckType.Warning:
                    return CheckPreconditionState.Warning;
                case PreconditionCheckType.Initial:
                    return CheckPreconditionState.Initial;
                case PreconditionCheckType.Failure:
                // Error is shown as Failed; the Error state is kept for a check that threw.
                case PreconditionCheckType.Error:
                    return CheckPreconditionState.Failed;
                default:
                    return CheckPreconditionState.Initial;
            }
        }

        private delegate void InvokeDelegate(Control control, GenericDelegates.Action action);


        /// <summary>
        /// Runs the action at once on the UI thread, or blocks the worker until the control's
        /// thread has run it.
        /// </summary>
        private void Invoke(Control control, GenericDelegates.Action action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Callable from the worker: a call off the UI thread is forwarded to the label's thread
        /// and returns, so the switch below runs only on that thread.
        /// </summary>
        private void SetPreconditionCheckState(CheckPreconditionState state)
        {
            if (lPreconditionCheckState.InvokeRequired)
            {
                lPreconditionCheckState.Invoke(new SetPreconditionCheckStateDelegate(SetPreconditionCheckState), new object[] { state });

                return;
            }

            switch (state)
            {
                case CheckPreconditionState.Running:
                    lPreconditionCheckState.Text = "Running";
                    pbState.Image = Resources.VerdictInconclusive;
                    break;
                case CheckPreconditionState.Failed:
                case CheckPreconditionState.Error:
                    lPreconditionCheckState.Text = "Precondition for project merge not fulfilled. The projects cannot be merged." + Environment.NewLine + Environment.NewLine + "Please push “Details” button for more information.";
                    pbState.Image = Resources.VerdictFailed;
                    break;
                case CheckPreconditionState.Passed:
                case CheckPreconditionState.Warning:
                    lPreconditionCheckState.Text = "Precondition for project merge fulfilled." + Environment.NewLine + Environment.NewLine + "Please switch to the next page to start the merge.";
                    pbState.Image = (state == CheckPreconditionState.Passed) ? Resources.VerdictPassed : Resources.VerdictWarning;
                    break;
                default:
                    lPreconditionCheckState.Text = String.Empty;
                    pbState.Image = Resources.VerdictUnknown;
                    break;
            }
        }

        /// <summary>
        /// Starts true so the first entry runs a check; cleared when a run starts and set again by
        /// any data change, even one during a run, which then triggers another check on the next
        /// CheckValidity.
        /// </summary>
        private bool _modifiedOrFirst = true;

        /// <summary>
        /// The wizard calls this once per page, before its first OnPageEnter, so the handler is
        /// attached only once.
        /// </summary>
        public override void BeforeFirstEnter()
        {
            ProjectMerger.Data.PropertyChanged += Data_PropertyChanged;
        }

        void Data_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _modifiedOrFirst = true;
        }

        public override void OnPageEnter()
        {
            CheckValidity();
        }

        /// <summary>
        /// Does nothing while a check runs or when nothing changed; otherwise it marks the page
        /// invalid before starting the worker, so navigation that needs a valid page stays blocked
        /// until the worker sets IsValid.
        /// </summary>
        public override void CheckValidity()
        {
            if (!_preconditionCheckBackgroundWorker.IsBusy)
            {
                if (_modifiedOrFirst)
                {
                    _modifiedOrFirst = false;
                    IsValid = false;
                    _preconditionCheckBackgroundWorker.RunWorkerAsync();
                }
            }
        }

        #endregion

        /// <summary>
        /// Shows the result of the most recent check modally, centred on the parent; the form is
        /// disposed once closed.
        /// </summary>
        private void bDetails_Click(object sender, EventArgs e)
        {
            using (var form = new PreconditionCheckResultForm()
            {
                Result = ProjectMerger.PreconditionCheckResult,
                StartPosition = FormStartPosition.CenterParent
            })
            {
                form.ShowDialog();
            }
        }
    }
}

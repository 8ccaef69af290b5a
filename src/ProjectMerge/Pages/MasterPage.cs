/*
 * Base class for the merge wizard's pages that gives each page delayed validation and error marks
 * on its controls. Subclasses map validation result ids to their own controls with
 * AddValidationBinding. Edits restart a timer via StartDelayValidation, and on its tick
 * CheckValidity runs the merger's validation and marks the page invalid only if some result id is
 * bound to this page. Setting IsValid raises Valid or Invalid on a change and keeps the
 * ErrorHandler marks in step with the merger's results. The merger is found through the nearest
 * enclosing ProjectMergeWizardUC, so validation needs the page to be hosted inside one.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.UserControls;
using Vector.DaVinci.Wizard;

namespace Vector.DaVinci.ProjectMerge.Pages
{
    [System.ComponentModel.TypeDescriptionProvider(typeof(ConcreteTypeProvider<MasterPage, ConcreteMasterPage>))]
    abstract partial class MasterPage : UserControl, Wizard.IPage
    {
        /// <summary>
        /// Acts as a one-shot timer: the tick handler stops it before validating.
        /// </summary>
        private Timer _validationTimer = new Timer();
        /// <summary>
        /// Marks currently shown; ResetValidations unsets and forgets them.
        /// </summary>
        private List<ErrorHandler> _errorHandlers = new List<ErrorHandler>();
        /// <summary>
        /// Null means not yet validated. IsValid then reads false, and the first assignment always
        /// counts as a change.
        /// </summary>
        private bool? isValid = null;
        /// <summary>
        /// Several ids may map to one control, and nothing prevents duplicates; lookup takes the
        /// first match.
        /// </summary>
        private List<KeyValuePair<int, Control>> validationBindings = new List<KeyValuePair<int, Control>>();
        private ProjectMergeWizardUC _projectMergeWizardUC;

        public MasterPage()
        {
            InitializeComponent();
            // Disposed with the page's components, so it can no longer tick on a disposed page.
            this.components.Add(_validationTimer);
            _validationTimer.Tick += OnValidationTimerTick;

            this.RequiresValid = true;
            this.ValidationDelay = 500;
        }

        public string Header
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public PageData PageData
        {
            get;
            set;
        }

        public bool IsValid
        {
            get
            {
                return isValid.HasValue && isValid.Value;
            }
            protected set
            {
                // Events fire only on a transition. A page that stays invalid gets its error marks
                // redrawn below, since another result may be the failing one now.
                if (!isValid.HasValue || (value != isValid.GetValueOrDefault()))
                {
                    isValid = value;
                    if (isValid.Value)
                    {
                        // Old marks are removed before listeners hear that the page became valid.
                        ResetValidations();

                        if (Valid != null)
                        {
                            Valid(this);
                        }
                    }
                    else
                    {
                        ShowValidations(this.ProjectMerger.ValidationResults);

                        if (Invalid != null)
                        {
                            Invalid(this);
                        }
                    }
                }
                else if (!value)
                {
                    ResetValidations();
                    ShowValidations(this.ProjectMerger.ValidationResults);
                }
            }
        }

        [System.ComponentModel.Browsable(true)]
        public int ValidationDelay { get; set; }

        public ProjectMerger ProjectMerger
        {
            get
            {
                // Null while the page is not hosted in a wizard control.
                return ProjectMergeWizardUC != null ? ProjectMergeWizardUC.ProjectMerger : null;
            }
        }

        public ProjectMergeWizardUC ProjectMergeWizardUC
        {
            get
            {
                // Walks up the parent chain starting at the page itself. A hit is cached; a miss
                // is searched again on each later read.
                if (_projectMergeWizardUC == null)
                {
                    Control c = this;
                    while (_projectMergeWizardUC == null && c != null && c.Parent != null)
                    {
                        _projectMergeWizardUC = c as ProjectMergeWizardUC;
                        c = c.Parent;
                    }
                }
                return _projectMergeWizardUC;
            }
        }

        public bool RequiresValid { get; set; }
        public bool RequiresValidForPrevious { get; set; }

        public Control Ui
        {
            get
            {
                return this;
            }
        }

        public IEnumerable<ValidationResult> Validations
        {
            get
            {
                // Not filtered by this page's bindings, so it includes results meant for other
                // pages.
                foreach (var item in ProjectMerger.ValidationResults)
                {
                    yield return item;
                }
            }
        }

        public virtual void CheckValidity()
        {
            IEnumerable<ProjectMergeValidationResult> validationResults = this.ProjectMerger.ExecuteValidation();
            // Invalid when at least one result id is bound here; results for ids of other pages do
            // not block this page.
            IsValid = !HandleValidationResult(validationResults);
        }

        private bool HandleValidationResult(IEnumerable<ProjectMergeValidationResult> validationResults)
        {
            foreach (ProjectMergeValidationResult item in validationResults)
            {
                if (GetValidationControl(item.Id) != null)
                {
                    return true;
                }
            }
            return false;
        }

        private Control GetValidationControl(int id)
        {
            // With no match, Find returns a default pair whose Value is null, so an unbound id
            // yields null.
            KeyValuePair<int, Control> match = validationBindings.Find(kvp => kvp.Key == id);
            return match.Value;
        }

        protected void AddValidationBinding(int id, Control control)
        {
            validationBindings.Add(new KeyValuePair<int,Control>(id, control));
        }

        public event PageDelegate Valid;

        public event PageDelegate Invalid;

        public virtual void OnPageEnter()
        {

        }

        public virtual void OnPageLeave()
        {

        }

        public virtual void BeforeFirstEnter()
        {

        }

        protected void OnValidationTimerTick(object sender, EventArgs e)
        {
            // Stopping first makes each StartDelayValidation lead to at most one validation.
            StopDelayValidation();
            ValidatePage();
        }

        protected void StartDelayValidation(object sender, EventArgs e)
        {
            StartDelayValidation();
        }

        protected void StopDelayValidation(object sender, EventArgs e)
        {
            StopDelayValidation();
        }

        protected void StartDelayValidation()
        {
            // Restarting resets the countdown, so steady typing postpones validation until
            // ValidationDelay ms pass without an edit.
            StopDelayValidation();
            // Windows Forms timers need a positive interval, so small values are raised: 500 stays
            // 500 ms, while 0 or -5 become 10 ms.
            _validationTimer.Interval = System.Math.Max(10, this.ValidationDelay);
            _validationTimer.Start();
        }

        protected void StopDelayValidation()
        {
            _validationTimer.Stop();
        }

        protected void ValidatePage()
        {
            CheckValidity();
        }

        protected void ShowValidations(IEnumerable<ProjectMergeValidationResult> validations)
        {
            foreach(ProjectMergeValidationResult item in validations)
            {
                try
                {
                    Control control = GetValidationControl(item.Id);
                    if (control != null)
                    {
                        // The result carries its control so the ErrorHandler knows where to draw
                        // the mark.
                        item.Control = control;
                        ErrorHandler handler = new ErrorHandler(item);
                        handler.Set();
                        _errorHandlers.Add(handler);
                    }
                }
                catch (UnknownErrorException e)
                {
                    // A mark that cannot be shown is reported, and the remaining results are still
                    // processed.
                    MessageBox.Show("Error is not shown in form..." + e.Message);
                }
            }
        }

        protected void ResetValidations()
        {
            foreach (ErrorHandler handler in _errorHandlers)
            {
                handler.Unset();
            }
            // Cleared only after every mark is unset, so no mark stays on screen untracked.
            _errorHandlers.Clear();
        }
    }
}

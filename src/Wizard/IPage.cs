using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Vector.DaVinci.Wizard
{
    /// <summary>
    /// A single wizard step. Valid and Invalid are raised by CheckValidity, and RequiresValid and
    /// RequiresValidForPrevious decide whether that state blocks moving forward or back.
    /// </summary>
    public interface IPage
    {
        Control Ui
        {
            get;
        }

        [EditorBrowsable]
        string Header { get; set; }
        string Description { get; set; }

        bool IsValid
        {
            get;
        }

        IEnumerable<ValidationResult> Validations
        {
            get;
        }

        void CheckValidity();

        event PageDelegate Valid;
        event PageDelegate Invalid;

        /// <summary>
        /// Determines if the Page requires a valid state to move next
        /// </summary>
        bool RequiresValid
        {
            get;
            set;
        }

        /// <summary>
        /// Determines if the Page requires a valid state to move to the previous page
        /// </summary>
        bool RequiresValidForPrevious
        {
            get;
            set;
        }

        PageData PageData
        {
            get;
            set;
        }

        /// <summary>
        /// OnPageEnter and OnPageLeave run on each visit, while BeforeFirstEnter is meant for setup
        /// before the first one.
        /// </summary>
        void OnPageEnter();
        void OnPageLeave();
        void BeforeFirstEnter();
    }

    public delegate void PageDelegate(IPage page );
}

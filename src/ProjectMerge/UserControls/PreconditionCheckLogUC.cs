/*
 * Shows a precondition check result tree as text in a read-only box. Assigning Result clears the
 * box and writes each result depth first, a parent before its details. Each entry ends with a
 * blank line.
 */
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Data;

namespace Vector.DaVinci.ProjectMerge.UserControls
{
    internal partial class PreconditionCheckLogUC : UserControl
    {
        /// <summary>
        /// Write-only: the result is rendered on assignment and not kept.
        /// </summary>
        public PreconditionCheckResult Result
        {
            set
            {
                ShowResult(value);
            }
        }

        public PreconditionCheckLogUC()
        {
            InitializeComponent();
        }

        private void ShowResult(PreconditionCheckResult result)
        {
            tbLog.Clear();
            AddEntry(tbLog, result);
        }

        private void AddEntry(TextBox log, PreconditionCheckResult result)
        {
            if (result != null)
            {
                log.AppendText(string.Format("Check: {0}: {1}{2}", result.Name, ToString(result.Type), System.Environment.NewLine));
                if (result.Type != PreconditionCheckType.Ok)
                {
                    // Reason and Help are joined with no separator between them.
                    if (!string.IsNullOrEmpty(result.Reason) || !string.IsNullOrEmpty(result.Help))
                    {
                        log.AppendText(string.Format("[{0}] {1}{2}{3}", ToString(result.Type), result.Reason, result.Help, System.Environment.NewLine));
                    }
                }
                // Keeps one blank line between entries. For example, after "Check: A: Ok" plus a
                // newline, the text ends in a single newline, so one more is added.
                if (!log.Text.EndsWith(System.Environment.NewLine + System.Environment.NewLine))
                {
                    log.AppendText(System.Environment.NewLine);
                }
                foreach (PreconditionCheckResult detail in result.Details)
                {
                    AddEntry(log, detail);
                }
            }
        }

        private string ToString(PreconditionCheckType preconditionCheckType)
        {
            switch (preconditionCheckType)
            {
                case PreconditionCheckType.Warning:
                    return "Warning";
                case PreconditionCheckType.Ok:
                    return "Ok";
                case PreconditionCheckType.Error:
                    return "Error";
                default:
                    // Any value not listed above is shown as "Fault".
                    return "Fault";
            }
        }
    }
}

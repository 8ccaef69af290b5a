/*
 * Validation result that also names the form control an error marker attaches to.
 */
using System.Windows.Forms;
using Vector.DaVinci.Wizard;

namespace Vector.DaVinci.ProjectMerge.Data
{
    class ProjectMergeValidationResult : ValidationResult
    {
        public ProjectMergeValidationResult(int id) : base(id)
        {
        }

        public Control Control { get; set; }

    }
}

/*
 * Plain list of project-merge validation results with no added members.
 */
using System.Collections.Generic;

namespace Vector.DaVinci.ProjectMerge.Data
{
    class ProjectMergeValidationResults : List<ProjectMergeValidationResult>
    {
    }
}

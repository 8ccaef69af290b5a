/*
 * Checks the two project paths given for a merge and collects errors. Self and Other are checked
 * independently, and each can add at most one error. The checks run in order: path empty, file
 * missing, parsed data null. A null argument yields an empty result.
 */
using System.Collections.Generic;
using System.IO;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.Wizard;

namespace Vector.DaVinci.ProjectMerge
{
    internal class ProjectMergeDataValidator
    {
        #region Static

        /// <summary>
        /// Each member is cast to int and used as the result code. Codes follow declaration order,
        /// so OtherNotSelected is 0 and SelfIsNotValidDPAFile is 5, and reordering the members
        /// changes the codes.
        /// </summary>
        internal enum Errors
        {
            OtherNotSelected,
            OtherDoesNotExists,
            OtherIsNotValidDPAFile,
            SelfDoesNotExist,
            SelfNotSelected,
            SelfIsNotValidDPAFile
        }

        public static IEnumerable<ProjectMergeValidationResult> Validate(ProjectMergeData data)
        {
            ProjectMergeValidationResults result = new ProjectMergeValidationResults();
            // Null data is not reported as an error; the collection is simply returned empty.
            if (data != null)
            {
                // This is an else-if chain, so only the first failing check is reported. For
                // example, a path that does not exist gives SelfDoesNotExist and never reaches the
                // SelfData check.
                if (string.IsNullOrEmpty(data.Self))
                {
                    result.Add(new ProjectMergeValidationResult((int)Errors.SelfNotSelected)
                    {
                        Level = ValidationLevel.Error,
                        Reason = "Self project is not specified."
                    });
                }
                else if (!File.Exists(data.Self))
                {
                    // File.Exists also returns false for a directory or for a path that cannot be
                    // accessed, so those cases are reported here too.
                    result.Add(new ProjectMergeValidationResult((int)Errors.SelfDoesNotExist)
                    {
                        Level = ValidationLevel.Error,
                        Reason = "Self project does not exist."
                    });
                }
                else if (data.SelfData == null)
                {
                    // Reached only when the file exists. A null SelfData is reported as an invalid
                    // project assistant file.
                    result.Add(new ProjectMergeValidationResult((int)Errors.SelfIsNotValidDPAFile)
                    {
                        Level = ValidationLevel.Error,
                        Reason = "Self is not a valid project assistant file."
                    });
                }

                // Other is checked even when Self already failed. With both paths empty, the
                // result holds SelfNotSelected followed by OtherNotSelected. Only Other's errors
                // carry Help text.
                if (string.IsNullOrEmpty(data.Other))
                {
                    result.Add(new ProjectMergeValidationResult((int)Errors.OtherNotSelected)
                    {
                        Level = ValidationLevel.Error,
                        Reason = "Other project is not specified.",
                        Help = "Specify other project."
                    });
                }
                else if (!File.Exists(data.Other))
                {
                    result.Add(new ProjectMergeValidationResult((int)Errors.OtherDoesNotExists)
                    {
                        Level = ValidationLevel.Error,
                        Reason = "Other project does not exist.",
                        Help = "Check the path of other project.",
                    });
                }
                else if (data.OtherData == null)
                {
                    result.Add(new ProjectMergeValidationResult((int)Errors.OtherIsNotValidDPAFile)
                    {
                        Level = ValidationLevel.Error,
                        Reason = "Other is not a valid project assistant file."
                    });
                }
            }
            return result;
        }
        #endregion
    }
}

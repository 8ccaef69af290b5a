/*
 * List of validation results that can check whether all results are at acceptable levels.
 */
using System.Collections.Generic;
using Vector.DaVinci.ProjectMerge.LinqHelper;

namespace Vector.DaVinci.Wizard
{
    public class ValidationResults : List<ValidationResult>
    {
        #region public methods

        /// <summary>
        /// Returns true only if every result's Level is among allowedLevels. An empty list is
        /// always valid; calling with no levels makes any non-empty list invalid.
        /// </summary>
        public bool AreValid(params ValidationLevel[] allowedLevels)
        {
            foreach (var validationResult in this)
            {
                if (!Queries.Contains(allowedLevels, validationResult.Level))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}

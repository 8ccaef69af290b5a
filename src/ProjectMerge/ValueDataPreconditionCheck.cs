/*
 * Value-compare check with an added StringComparison setting. Construction and Execute are
 * inherited unchanged from ValueCompareDataPreconditionCheck.
 */
using System;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.LinqHelper.GenericDelegates;

namespace Vector.DaVinci.ProjectMerge
{
    internal class ValueDataPreconditionCheck : ValueCompareDataPreconditionCheck
    {
        /// <summary>
        /// Defaults to StringComparison.CurrentCulture, the enum's zero value, unless assigned.
        /// </summary>
        public StringComparison StringComparision { get; set; }

        public ValueDataPreconditionCheck(string name, string description, string help, string reason, PreconditionCheckType level,
            LinqHelper.GenericDelegates.Func<ProjectMergeData, string> getValue,
            LinqHelper.GenericDelegates.Func<ProjectMergeData, string> getOtherValue,
            LinqHelper.GenericDelegates.Func<string, string, bool> check) : base(name, description, help, reason, level, getValue, getOtherValue, check)
        {
        }
    }
}

using System;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.LinqHelper.GenericDelegates;

namespace Vector.DaVinci.ProjectMerge
{
    /// <summary>
    /// Compare check that also carries a StringComparison setting.
    /// </summary>
    internal class ValueDataPreconditionCheck : ValueCompareDataPreconditionCheck
    {
        public StringComparison StringComparision { get; set; }
    }
}

/*
 * Check that reads two values from the merge data, usually one per project, and passes them to a
 * two-argument predicate. The inherited one-argument Check is hidden by this class's own Check and
 * set to null through the base constructor. Execute never calls the base version.
 */
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.LinqHelper.GenericDelegates;

namespace Vector.DaVinci.ProjectMerge
{
    internal class ValueCompareDataPreconditionCheck : DataPreconditionCheck
    {
        public Func<ProjectMergeData, string> GetOtherValue { get; set; }
        /// <summary>
        /// new hides the base property. Code that holds the object as a DataPreconditionCheck sees
        /// the null one-argument Check instead.
        /// </summary>
        public new Func<string, string, bool> Check { get; set; }

        public ValueCompareDataPreconditionCheck(string name, string description, string help, string reason, PreconditionCheckType level,
            Func<ProjectMergeData, string> getValue,
            Func<ProjectMergeData, string> getOtherValue,
            Func<string,string, bool> check) : base(name, description, help, reason, level, getValue, null)
        {
            this.GetValue = getValue;
            this.GetOtherValue = getOtherValue;
            this.Check = check;
        }

        internal override void Execute(ProjectMergeData data)
        {
            if(Check == null)
            {
                throw new System.ApplicationException("No action specified.");
            }

            // Each run replaces Result and starts at Level. Value and OtherValue are both stored,
            // so a failing result shows the two values that were compared.
            Result = new PreconditionCheckResult() { Name = this.Name, Description = this.Description, Help = this.Help, Reason = this.Reason, Type = this.Level };
            Result.Value = GetValue(data);
            Result.OtherValue = GetOtherValue(data);

            if (Check(Result.Value, Result.OtherValue))
            {
                Result.Type = PreconditionCheckType.Ok;
                Result.Reason = "";
                Result.Help = "";
            }
        }
    }
}

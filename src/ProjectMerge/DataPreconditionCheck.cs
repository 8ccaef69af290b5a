using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.LinqHelper.GenericDelegates;

namespace Vector.DaVinci.ProjectMerge
{
    /// <summary>
    /// Check that reads one string from the project data and passes it to a single-argument
    /// predicate.
    /// </summary>
    internal class DataPreconditionCheck : PreconditionCheck
    {
        public Func<ProjectMergeData, string> GetValue { get; set; }
        public Func<string, bool> Check { get; set; }

        public DataPreconditionCheck(string name, string description, string help, string reason, PreconditionCheckType level,
            Func<ProjectMergeData, string> getValue,
            Func<string, bool> check) : base(name, description, help, reason, level)
        {
            this.GetValue = getValue;
            this.Check = check;
        }

        internal override void Execute(ProjectMergeData data)
        {
            // Throws before Result is replaced, so an earlier result stays as it was.
            if(Check == null)
            {
                throw new System.ApplicationException("No action specified.");
            }

            // Each run starts from a result that carries the check's texts, typed as its Level.
            // A passing check changes Type to Ok and clears Reason and Help.
            Result = new PreconditionCheckResult() { Name = this.Name, Description = this.Description, Help = this.Help, Reason = this.Reason, Type = this.Level };
            Result.Value = GetValue(data);

            if (Check(Result.Value))
            {
                Result.Type = PreconditionCheckType.Ok;
                Result.Reason = "";
                Result.Help = "";
            }
        }
    }
}

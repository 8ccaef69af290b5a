/*
 * Abstract base for runnable checks. It holds the texts shown to the user and a Level, which is
 * the severity a failing check reports. Subclasses override Execute to build Result from
 * ProjectMergeData.
 */
using Vector.DaVinci.ProjectMerge.Data;

namespace Vector.DaVinci.ProjectMerge
{
    abstract class PreconditionCheck
    {
        public string Description { get; set; }
        public string Help { get;  set; }
        public string Reason { get;  set; }
        public string Name { get;  set; }
        public PreconditionCheckType Level { get;  set; }
        public PreconditionCheckResult Result { get; set; }

        public PreconditionCheck(string name, string description, string help, string reason,  PreconditionCheckType level)
        {
            // Result stays null until a subclass's Execute assigns it.
            Result = null;
            Name = name;
            Description = description;
            Help = help;
            Reason = reason;
            Level = level;
        }
        internal abstract void Execute(ProjectMergeData data);

    }
}

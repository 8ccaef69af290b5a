/*
 * Holds the outcome of one precondition check: display texts, the compared values, a severity
 * type, and a tree of nested detail results. Clone copies the whole tree, so a copy can be filled
 * in and extended without touching the result it came from.
 */
using System;
using System.Collections.Generic;

namespace Vector.DaVinci.ProjectMerge.Data
{
    class PreconditionCheckResult : ICloneable
    {
        /// <summary>
        /// Child results, kept in insertion order; Details exposes them read-only, and only
        /// AddDetail and ClearDetails change them.
        /// </summary>
        private List<PreconditionCheckResult> _details = new List<PreconditionCheckResult>();
        public PreconditionCheckResult()
            : base()
        {
            // A new result starts as Initial with empty texts. OtherValue is the only property
            // left null, so a check that never sets it can be told apart from one that compared
            // against an empty string.
            Type = PreconditionCheckType.Initial;
            Description = string.Empty;
            Help = string.Empty;
            Name = string.Empty;
            OtherValue = null;
            Value = string.Empty;
            Reason = string.Empty;
        }

        public string Name { get; set; }
        public string Reason { get; set; }
        public string Value { get; set; }
        public string OtherValue { get; set; }
        public string Description { get; set; }
        public string Help { get; set; }
        public PreconditionCheckType Type { get; set; }

        public IEnumerable<PreconditionCheckResult> Details
        {
            get { return _details; }
        }

        public void AddDetail(PreconditionCheckResult preconditionCheckResult)
        {
            _details.Add(preconditionCheckResult);
        }

        public object Clone()
        {
            var preconditionCheckResult = new PreconditionCheckResult();
            preconditionCheckResult.Description = this.Description;
            preconditionCheckResult.Help = this.Help;
            preconditionCheckResult.Name = this.Name;
            preconditionCheckResult.OtherValue = this.OtherValue;
            preconditionCheckResult.Reason = this.Reason;
            preconditionCheckResult.Type = this.Type;
            preconditionCheckResult.Value = this.Value;

            // Each child is cloned in turn, so the copy gets new nodes at every depth. Adding or
            // clearing details on the copy leaves the source tree, such as a Precondition
            // template, unchanged.
            foreach (var subCheck in Details)
            {
                preconditionCheckResult.AddDetail((PreconditionCheckResult)subCheck.Clone());
            }

            return preconditionCheckResult;
        }

        internal void ClearDetails()
        {
            _details.Clear();
        }
    }
}

/*
 * Exception for a failed precondition that carries, besides the message, the Name of what failed.
 */
using System.IO.Compression;
using System.Xml.Serialization;
using System;
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.UserControls;
using Vector.DaVinci.Wizard;

namespace Vector.DaVinci.ProjectMerge
{
    internal class PreconditionException : Exception
    {
        public string Name
        {
            get;
            set;
        }

        public PreconditionException(string message, string name) : base(message)
        {
            this.Name = name;
        }
    }
}

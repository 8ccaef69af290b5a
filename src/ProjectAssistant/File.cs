/*
 * Holds one path entry of a loaded project, stored as written and resolved against the folder of
 * the project's own file only when Path is read. Equality and hashing use OrderIndex alone, so two
 * entries with the same index compare equal even when their values differ.
 */
using System.IO;
namespace Vector.DaVinci.ProjectAssistant
{
    internal class File
    {
        public File(Data project)
        {
            Project = project;
            Value = null;
            // Entries built for folders and tools keep -1, so any two of them compare equal.
            OrderIndex = -1;
        }

        public Data Project { get; set; }

        public string Value { get; set; }
        public int OrderIndex { get; set; }

        public string Path
        {
            get
            {
                if (Project != null && Value != null)
                {
                    // Example: project file C:\p\a.dpa and Value "x\y.cfg" give C:\p\x\y.cfg. A
                    // rooted Value comes back unchanged from Combine.
                    return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Project.Path), Value);
                }
                else
                {
                    return this.Value;
                }
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as File);
        }

        public bool Equals(File other)
        {
            if (other == null) return false;
            return this.OrderIndex == other.OrderIndex;
        }

        public override int GetHashCode()
        {
            return this.OrderIndex.GetHashCode();
        }
    }
}

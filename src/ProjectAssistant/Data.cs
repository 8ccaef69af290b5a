/*
 * Holds the settings of one project: its path, several descriptive strings, four File entries, an
 * ECU instance name, a list of input files, and a tree of name/value GenericProperty entries.
 * IsCFG5 decides the project kind from which of three File entries carry a value.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Vector.DaVinci.ProjectAssistant
{
    internal class Data
    {
        public string Path { get; set; }

        public string FileVersion { get; set; }

        public string Name { get; set; }

        public string Version { get; set; }

        public string Author { get; set; }

        public File Developer { get; set; }

        public File CFG { get; set; }

        public File Geny { get; set; }

        public File SIP { get; set; }

        public string EcuInstance { get; set; }

        public List<File> InputFiles { get; set; }

        public List<GenericProperty> GenericProperties { get; set; }

        /// <summary>
        /// Every list and every File property starts non-null, so IsCFG5 can read .Value without
        /// checking for null unless a caller later assigns null.
        /// </summary>
        public Data()
        {
            GenericProperties = new List<GenericProperty>();
            InputFiles = new List<File>();

            SIP = new File(null);
            Developer = new File(null);
            CFG = new File(null);
            Geny = new File(null);
        }

        /// <summary>
        /// True only when Geny and CFG are null or empty and SIP has a value. For example, SIP "a"
        /// with CFG "" gives true, while any CFG value gives false.
        /// </summary>
        public bool IsCFG5
        {
            get
            {
                return string.IsNullOrEmpty(Geny.Value) &&
                    string.IsNullOrEmpty(CFG.Value) &&
                    !string.IsNullOrEmpty(SIP.Value);
            }
        }
    }

    internal class GenericProperty
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public List<GenericProperty> GenericProperties { get; set; }

        public GenericProperty()
        {
            GenericProperties = new List<GenericProperty>();
        }

        /// <summary>
        /// Gives "Name=Value", or just "Name" when Value is null. An empty Value gives "Name=".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}{1}", Name, (Value != null ? '=' + Value : string.Empty));
        }
    }
}

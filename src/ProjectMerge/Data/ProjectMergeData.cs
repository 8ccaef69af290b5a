/*
 * Holds the two project assistant file paths of a merge, Self and Other, as wizard page data, and
 * loads the parsed file behind each path on demand. Setting a path to a new value drops that
 * path's cached data and raises PropertyChanged with the property name, so the next SelfData or
 * OtherData read loads the file again. Equality, hashing, ToString and Clone depend only on the
 * two path strings, not on any loaded data.
 */
using System;
using System.IO;

namespace Vector.DaVinci.ProjectMerge.Data
{
    internal class ProjectMergeData : Vector.DaVinci.Wizard.PageData, System.ComponentModel.INotifyPropertyChanged, ICloneable
    {
        #region Fields

        private string _self;
        private string _other;

        /// <summary>
        /// Cached load results. Null means either not loaded yet or the last load produced nothing.
        /// </summary>
        private Vector.DaVinci.ProjectAssistant.Data _selfData;
        private Vector.DaVinci.ProjectAssistant.Data _otherData;

        #endregion

        #region Properties

        public string Self
        {
            get
            {
                return _self;
            }
            set
            {
                // Assigning the same string again keeps the cache and raises no event.
                if (_self != value)
                {
                    _self = value;
                    _selfData = null;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Self"));
                    }
                }
            }
        }

        public string Other
        {
            get
            {
                return _other;
            }
            set
            {
                if (_other != value)
                {
                    _other = value;
                    _otherData = null;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Other"));
                    }
                }
            }
        }

        public Vector.DaVinci.ProjectAssistant.Data SelfData
        {
            get
            {
                // A null result is not remembered, so a path whose file is missing or fails to
                // load is tried again on every read.
                if (_selfData == null)
                {
                    _selfData = GetProjectAssistantData(this.Self);
                }
                return _selfData;
            }
        }

        public Vector.DaVinci.ProjectAssistant.Data OtherData
        {
            get
            {
                if (_otherData == null)
                {
                    _otherData = GetProjectAssistantData(this.Other);
                }
                return _otherData;
            }
        }

        #endregion

        #region Methods

        private Vector.DaVinci.ProjectAssistant.Data GetProjectAssistantData(string projectAssistantFile)
        {
            try
            {
                // Returns null for an empty path, a missing file, or any exception thrown while
                // loading, and callers cannot tell these cases apart.
                if (!string.IsNullOrEmpty(projectAssistantFile) && File.Exists(projectAssistantFile))
                {
                    return Vector.DaVinci.ProjectAssistant.Persistency.Load(projectAssistantFile);
                }
            }
            catch (Exception)
            { }

            return null;
        }

        #endregion

        #region Constructor

        public ProjectMergeData()
        {
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Equality Members

        public override bool Equals(object obj)
        {
            return Equals(obj as ProjectMergeData);
        }

        public bool Equals(ProjectMergeData other)
        {
            if (other == null)
            {
                return false;
            }
            // Path strings are compared with ordinal, case-sensitive equality, unlike FileCompare,
            // which ignores case.
            return this.Self == other.Self && this.Other == other.Other;
        }

        public override int GetHashCode()
        {
            // Hashes the "Self;Other" string, so two objects that are equal by both paths get
            // equal hashes.
            return this.ToString().GetHashCode();        
        }

        #endregion

        #region Object overrides

        public override string ToString()
        {
            return string.Format("{0};{1}", Self, Other);
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Setting the paths through the property setters starts the copy with empty caches, so
            // it loads its own data when first read.
            return new ProjectMergeData() { Other = this.Other, Self = this.Self };
        }

        #endregion
    }
}

/*
 * Converts a merge pair's Self and Other paths to and from one line of the form "self;other".
 */
using Vector.DaVinci.ProjectMerge.Data;

namespace Vector.DaVinci.ProjectMerge
{
    class Persistency
    {

        #region internal methods

        internal static ProjectMergeData Deserialize(string line)
        {
            if (!string.IsNullOrEmpty(line))
            {
                // Empty parts are dropped before the count is checked. So "a;;b" still gives Self
                // a and Other b, while "a" or "a;b;c" return null.
                string[] strings = line.Split(new string[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries);

                if (strings.Length == 2)
                {
                    return new ProjectMergeData { Self = strings[0], Other = strings[1] };
                }
            }
            return null;
        }

        internal static string Serialize(ProjectMergeData projectMergeData)
        {
            return string.Format("{0};{1}", projectMergeData.Self, projectMergeData.Other);
        }

        #endregion
    }
}

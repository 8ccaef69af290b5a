using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Vector.DaVinci.ProjectMerge.Tests
{
    /// <summary>
    /// Finds the sample projects, the built stand-ins and a check's result, writes projects into a
    /// temporary folder, and pumps the Windows Forms messages while a test waits for the UI.
    /// </summary>
    internal static class TestProjects
    {
        /// <summary>
        /// Root is computed first, so the paths below can rely on it.
        /// </summary>
        internal static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
        internal static readonly string SampleSelf = Path.Combine(Root, "samples", "Self", "Sample.dpa");
        internal static readonly string SampleOther = Path.Combine(Root, "samples", "Other", "Sample.dpa");
        internal static readonly string Developer = Path.Combine(Root, "stubs", "bin", "Developer", "DaVinciDEV.exe");
        internal static readonly string DeveloperApi = Path.Combine(Root, "stubs", "bin", "Developer", "DVDevApp.dll");
        internal static readonly string Configurator = Path.Combine(Root, "stubs", "bin", "Configurator", "Configurator.exe");

        private static string FindRoot(string folder)
        {
            while (!Directory.Exists(Path.Combine(folder, "samples")))
            {
                // TrimEnd drops a trailing separator so GetDirectoryName gives the parent, e.g.
                // "C:\r\tests\bin\" becomes "C:\r\tests". If no ancestor has "samples", this
                // reaches null at the drive root and Path.Combine throws.
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            return folder;
        }

        /// <summary>
        /// Writes name.dpa with one input file into a new folder below a fresh temporary one, and
        /// returns its path.
        /// </summary>
        internal static string Write(string side, string name = "Project", string cfg = null, string dev = null,
            string sip = "../SIP", string ecu = "Ecu", string input = "<ecu/>", int order = 1)
        {
            // A new Guid folder per call keeps projects from separate calls apart; side only names
            // the last folder.
            string folder = Path.Combine(Path.GetTempPath(), "ProjectMergeTests", Guid.NewGuid().ToString("N"), side);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "input.arxml"), input);
            string dpa = Path.Combine(folder, name + ".dpa");
            File.WriteAllText(dpa, string.Format(
                "<ProjectAssistant Version=\"1.0\"><Folders><SIP>{0}</SIP></Folders>" +
                "<Tools><DEV>{1}</DEV><CFG>{2}</CFG></Tools>" +
                "<Input><ECUINST>{3}</ECUINST><File Order=\"{4}\">input.arxml</File></Input></ProjectAssistant>",
                sip, dev ?? Developer, cfg ?? Configurator, ecu, order));
            return dpa;
        }

        internal static ProjectMerger Merger(string self, string other)
        {
            var projectMerger = new ProjectMerger();
            projectMerger.Data.Self = self;
            projectMerger.Data.Other = other;
            return projectMerger;
        }

        /// <summary>
        /// Processes window messages until the condition holds or the time is up.
        /// </summary>
        internal static bool PumpUntil(LinqHelper.GenericDelegates.Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // The 20 ms sleep between DoEvents calls keeps the loop from spinning at full speed.
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // Checked once more, so a condition that turns true at the deadline still counts.
            return condition();
        }

        internal static Data.PreconditionCheckResult Detail(Data.PreconditionCheckResult result, string name)
        {
            return LinqHelper.Queries.FirstOrDefault(result.Details, d => d.Name == name);
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants, and throws if no control has the name or the first match
            // is not a T.
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}

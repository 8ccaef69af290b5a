/*
 * Entry point. It reads the self project path and an optional other project path from the command
 * line into ProjectMerger.Data and refuses to start without the self path. It allows only one
 * running instance per self project through a named mutex, then shows ProjectMergeForm modally.
 * ApplicationException messages are shown as they are; any other exception is shown behind a
 * generic "ended in an unexpected way" text.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Vector.DaVinci.ProjectMerge
{
    static class Program
    {
        /// <summary>
        /// Kept in a static field so the owned mutex stays referenced while the program runs.
        /// </summary>
        private static Mutex _mutex;

        #region internal methods

        private static bool IsSingleInstance(string selfDpa)
        {
            // Example: a self path of C:\p\a.dpa gives the name
            // "Vector.DaVinci.ProjectMerge.Program-C:-p-a.dpa".
            string name = string.Format("{0}-{1}", typeof(Program).FullName,
                selfDpa.Replace(Path.DirectorySeparatorChar.ToString(), "-"));

            // The name is cut to 260 characters. Two long paths that differ only after that point
            // share one mutex.
            if (name.Length > 260)
            {
                name = name.Substring(0, 260);
            }
            try
            {
                // Succeeding here means another process created the name, so this instance must
                // not run.
                Mutex.OpenExisting(name);
                return false;
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // Created owned by this process, unless another instance created it meanwhile.
                bool createdNew;
                _mutex = new Mutex(true, name, out createdNew);
                return createdNew;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                using (var projectMerger = new ProjectMerger())
                {
                    var form = new ProjectMergeForm();

                    // parse commandline if any
                    if (Environment.GetCommandLineArgs().Length > 1)
                    {
                        projectMerger.Data.Self = Environment.GetCommandLineArgs()[1];
                        if (Environment.GetCommandLineArgs().Length > 2)
                        {
                            projectMerger.Data.Other = Environment.GetCommandLineArgs()[2];
                        }
                    }
                    // Checked before the mutex, so a missing argument ends the program without
                    // creating one.
                    if (string.IsNullOrEmpty(projectMerger.Data.Self))
                    {
                        throw new ApplicationException("Please specify the self project as program argument.");
                    }

                    if(!IsSingleInstance(projectMerger.Data.Self))
                    {
                        throw new ApplicationException("Project Merge Assistant cannot run parallel.");
                    }
                    // Init must come before ShowDialog. ShowDialog blocks until the form closes,
                    // after which the using block disposes projectMerger.
                    form.Init(projectMerger);
                    form.ShowDialog();

                }
            }
            catch (ApplicationException ex)
            {
                // The exception's own message is the body; the title is the generic text.
                MessageBox.Show(ex.Message, "The program ended in an unexpected way.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Other exceptions get a fixed heading with their message appended after
                // "Reason:".
                MessageBox.Show("The program ended in an unexpected way.\r\n\r\nReason: " + ex.Message, "Exception occurred", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

    }
}

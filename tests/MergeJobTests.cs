/*
 * Drives the merge jobs and the library wrapper end to end and checks them through what the called
 * programs record. The configurator program appends its arguments to Configurator.log, and the log
 * beside TestProjects.DeveloperApi is read back as one line per call made. Each test deletes the
 * relevant log first, so only lines from its own run are compared. The last two tests build
 * projects whose tools lack a usable version or API library, and expect the matching merge to be
 * reported as a warning and refused.
 */
using System;
using System.IO;
using Vector.DaVinci.Interface;
using Vector.DaVinci.ProjectMerge.Data;
using Xunit;

namespace Vector.DaVinci.ProjectMerge.Tests
{
    /// <summary>
    /// The merge page's two jobs and the Developer API wrapper, run against the stand-ins, which
    /// record what they were asked to do.
    /// </summary>
    public class MergeJobTests
    {
        /// <summary>
        /// Both logs are looked for in the folder of the program or library that writes them.
        /// </summary>
        private static readonly string ConfiguratorLog = Path.Combine(Path.GetDirectoryName(TestProjects.Configurator), "Configurator.log");
        private static readonly string DeveloperLog = Path.Combine(Path.GetDirectoryName(TestProjects.DeveloperApi), "DVDevApp.log");

        [Fact]
        public void MergeEcuConfigurationStartsTheConfiguratorWithBothProjects()
        {
            File.Delete(ConfiguratorLog);
            using (var projectMerger = TestProjects.Merger(TestProjects.SampleSelf, TestProjects.SampleOther))
            {
                Assert.True(projectMerger.SupportsMergeECUConfiguration());
                projectMerger.MergeEcuConfiguration();
            }
            // The log is read only after PumpUntil sees that it exists and holds text; asserting
            // its result makes a timeout fail the test instead of comparing an empty file.
            Assert.True(TestProjects.PumpUntil(() => File.Exists(ConfiguratorLog) && File.ReadAllText(ConfiguratorLog).Length > 0));
            // Options are bare and values quoted, as in -f "a.dpa" -mergeWith "b.dpa"; Trim drops
            // the newline the configurator appends.
            Assert.Equal(string.Format("-f \"{0}\" -mergeWith \"{1}\"", TestProjects.SampleSelf, TestProjects.SampleOther),
                File.ReadAllText(ConfiguratorLog).Trim());
        }

        [Fact]
        public void MergeSoftwareDesignCallsProjectMergeWithoutWaiting()
        {
            File.Delete(DeveloperLog);
            using (var projectMerger = TestProjects.Merger(TestProjects.SampleSelf, TestProjects.SampleOther))
            {
                Assert.True(projectMerger.SupportsMergeSoftwareDesign());
                projectMerger.MergeSoftwareDesign(false);
            }
            // Passing false wraps ProjectMerge in SetWait(false) and SetWait(true), so the wait
            // flag is back on once the merge call has been made.
            Assert.Equal(new[]
            {
                "SetWait(false)",
                string.Format("ProjectMerge(\"{0}\", \"{1}\")", TestProjects.SampleSelf, TestProjects.SampleOther),
                "SetWait(true)"
            }, File.ReadAllLines(DeveloperLog));
        }

        [Fact]
        public void WrapperReachesEveryExportOfTheLibrary()
        {
            File.Delete(DeveloperLog);
            using (var api = new DVDevApp())
            {
                api.Init(TestProjects.DeveloperApi);
                Assert.True(api.SupportsNewWorkspace() && api.SupportsNewWorkspaceMode() && api.SupportsUpdateECUProject()
                    && api.SupportsSaveWorkspaceAs() && api.SupportsProjectMerge() && api.SupportsWait());
                Assert.Equal(0, api.NewWorkspace("a.dpa"));
                Assert.Equal(0, api.NewWorkspaceMode("a.dpa", "AR4"));
                Assert.Equal(0, api.UpdateECUProject("a.dpa"));
                Assert.Equal(0, api.SaveWorkspaceAs("a.dpa", "new.dcf", "old.dcf", "XML"));
                api.Wait = false;
                // Disposing inside the using block means the using disposes a second time at its
                // end, which must not throw. A call after the first Dispose throws
                // ApplicationException and never reaches the library, so the log ends with
                // SetWait(false).
                api.Dispose();
                Assert.Throws<ApplicationException>(() => api.NewWorkspace("a.dpa"));
            }
            Assert.Equal(new[]
            {
                "NewWorkspace(\"a.dpa\")",
                "NewWorkspaceMode(\"a.dpa\", \"AR4\")",
                "UpdateECUProject(\"a.dpa\")",
                "SaveWorkspaceAs(\"a.dpa\", \"new.dcf\", \"old.dcf\", \"XML\")",
                "SetWait(false)"
            }, File.ReadAllLines(DeveloperLog));
        }

        [Fact]
        public void MissingExportsAreUnsupportedAndThrow()
        {
            // This library loads but has none of the wrapper's exports, so every Supports check is
            // false and each call, as well as the Wait setter, throws.
            string library = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libkernel32.so");
            using (var api = new DVDevApp())
            {
                api.Init(library);
                Assert.False(api.SupportsNewWorkspace() || api.SupportsNewWorkspaceMode() || api.SupportsUpdateECUProject()
                    || api.SupportsSaveWorkspaceAs() || api.SupportsProjectMerge() || api.SupportsWait());
                Exception e = Assert.Throws<ApplicationException>(() => api.ProjectMerge("a.dpa", "b.dpa"));
                Assert.Equal(string.Format("Project merge is not supported by the loaded library '{0}'.", library), e.Message);
                Assert.Throws<ApplicationException>(() => api.NewWorkspace("a.dpa"));
                Assert.Throws<ApplicationException>(() => { api.Wait = true; });
            }
            var missing = new DVDevApp();
            // A file that cannot be loaded makes Init throw, and the wrapper then reports nothing
            // as supported.
            Assert.StartsWith("Could not load library", Assert.Throws<ApplicationException>(() => missing.Init("missing.dll")).Message);
            Assert.False(missing.SupportsProjectMerge());
        }

        [Fact]
        public void ConfiguratorWithoutVersionInRangeGreysEcuMergeAndWarns()
        {
            // A file named Configurator.exe that holds plain text has no version to read. The test
            // expects a warning rather than an error, with only the ECU merge refused.
            string plainFile = Path.Combine(Path.GetDirectoryName(TestProjects.Write("Tools")), "Configurator.exe");
            File.WriteAllText(plainFile, "no version");
            using (var projectMerger = TestProjects.Merger(TestProjects.Write("Self", cfg: plainFile), TestProjects.Write("Other", cfg: plainFile)))
            {
                Assert.Equal(PreconditionCheckType.Warning, projectMerger.CheckPreconditions());
                // Detail finds the result by its name exactly as written, spacing included.
                Assert.Equal(PreconditionCheckType.Warning, TestProjects.Detail(projectMerger.PreconditionCheckResult, "Compatible  DaVinci Configurator version").Type);
                Assert.False(projectMerger.SupportsMergeECUConfiguration());
                Assert.True(projectMerger.SupportsMergeSoftwareDesign());
            }
        }

        [Fact]
        public void DeveloperWithoutApiLibraryGreysWorkspaceMergeAndWarns()
        {
            string developer = Path.Combine(Path.GetDirectoryName(TestProjects.Write("Tools")), "DaVinciDEV.exe");
            // Only the executable is copied, so its new folder holds no API library beside it.
            File.Copy(TestProjects.Developer, developer);
            File.Delete(DeveloperLog);
            using (var projectMerger = TestProjects.Merger(TestProjects.Write("Self", dev: developer), TestProjects.Write("Other", dev: developer)))
            {
                Assert.Equal(PreconditionCheckType.Warning, projectMerger.CheckPreconditions());
                Assert.Equal(PreconditionCheckType.Warning, TestProjects.Detail(projectMerger.PreconditionCheckResult, "Compatible DaVinci Developer version").Type);
                PreconditionCheck developerCheck = LinqHelper.Queries.FirstOrDefault(Precondition.GetPreconditionChecks(projectMerger));
                developerCheck.Execute(projectMerger.Data);
                Assert.Equal(new[] { "Compatible DaVinci Developer version", "Warning", "Installed version does not support merging." },
                    new[] { developerCheck.Result.Name, developerCheck.Result.Type.ToString(), developerCheck.Result.Reason });
                Assert.False(projectMerger.SupportsMergeSoftwareDesign());
                Assert.True(projectMerger.SupportsMergeECUConfiguration());
                // Calling the refused merge anyway does not throw and calls nothing; the missing
                // log below shows that no library call was made.
                projectMerger.MergeSoftwareDesign(false);
            }
            Assert.False(File.Exists(DeveloperLog));
        }
    }
}

/*
 * Exercises the precondition checks at three levels: single checks built from selectors and
 * executed on a merger's Data, the version range parsing, and CheckPreconditions on whole project
 * pairs, whose nested results are read by name through TestProjects.Detail. The last test shows
 * that result templates are handed out fresh on each request.
 */
using System;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.Properties;
using Xunit;

namespace Vector.DaVinci.ProjectMerge.Tests
{
    /// <summary>
    /// The data checks, the version range and the rules by which CheckPreconditions judges two
    /// projects.
    /// </summary>
    public class PreconditionTests
    {
        [Fact]
        public void DataChecksExecuteOnTheProjects()
        {
            using (var projectMerger = TestProjects.Merger(TestProjects.SampleSelf, TestProjects.SampleOther))
            {
                // The first check GetPreconditionChecks yields is the developer check; on success
                // its Value is the developer path and its Name is copied into the result.
                PreconditionCheck developerCheck = LinqHelper.Queries.FirstOrDefault(Precondition.GetPreconditionChecks(projectMerger));
                developerCheck.Execute(projectMerger.Data);
                Assert.Equal(PreconditionCheckType.Ok, developerCheck.Result.Type);
                Assert.Equal(projectMerger.Data.SelfData.Developer.Path, developerCheck.Result.Value);
                Assert.Equal(developerCheck.Name, developerCheck.Result.Name);
                // Joining Reason and Help to an empty string shows that both are empty or null
                // when the check passes.
                Assert.Equal("", developerCheck.Result.Reason + developerCheck.Result.Help);

                // Arguments are name, description, help, reason, the type to report on failure,
                // the two selectors and the comparer. Both projects name SampleEcu, so the check
                // passes, and OtherValue holds the second selector's value.
                var sameEcu = new ValueDataPreconditionCheck("Same ECU", "", "help", "reason", PreconditionCheckType.Error,
                    p => p.SelfData.EcuInstance, p => p.OtherData.EcuInstance, (a, b) => a == b);
                sameEcu.Execute(projectMerger.Data);
                Assert.Equal(PreconditionCheckType.Ok, sameEcu.Result.Type);
                Assert.Equal("SampleEcu", sameEcu.Result.OtherValue);

                var differs = new ValueDataPreconditionCheck("Differs", "", "help", "reason", PreconditionCheckType.Error,
                    p => p.Self, p => p.Other, (a, b) => a == b);
                // The two paths differ, so the result takes the failure type given, Error, and the
                // reason text passed as the fourth argument.
                differs.Execute(projectMerger.Data);
                Assert.Equal(PreconditionCheckType.Error, differs.Result.Type);
                Assert.Equal("reason", differs.Result.Reason);

                var noCheck = new DataPreconditionCheck("None", "", "", "", PreconditionCheckType.Error, p => p.Self, null);
                // With a null action Execute throws and leaves Result null rather than storing a
                // partial result.
                Assert.Equal("No action specified.", Assert.Throws<ApplicationException>(() => noCheck.Execute(projectMerger.Data)).Message);
                Assert.Null(noCheck.Result);
            }
        }

        [Fact]
        public void ConfiguratorVersionMustLieInTheRange()
        {
            string minimum = Resources.CFG_MINIMUM_VERSION;
            string maximum = Resources.CFG_MAXIMUM_VERSION_EXCLUDED;
            Assert.True(ProjectMerger.CheckVersion(minimum, maximum, "6.0.0.0"));
            Assert.True(ProjectMerger.CheckVersion(minimum, maximum, "6.9.99.99"));
            Assert.False(ProjectMerger.CheckVersion(minimum, maximum, "5.99.0.0"));
            Assert.False(ProjectMerger.CheckVersion(minimum, maximum, "7.0"));
            // With no maximum given only the minimum applies. Components compare as numbers, so
            // 3.10 passes where 3.9.9899.5 fails, the reverse of a text comparison.
            Assert.False(ProjectMerger.CheckVersion(Resources.DEV_MINIMUM_VERSION, null, "3.9.9899.5"));
            Assert.True(ProjectMerger.CheckVersion(Resources.DEV_MINIMUM_VERSION, null, "3.10"));
            // CheckVersionSafe answers false for a null version instead of throwing, while
            // ParseVersionInformation throws on a non-numeric part and on more than four parts.
            Assert.False(ProjectMerger.CheckVersionSafe(minimum, maximum, null));
            Assert.Throws<ApplicationException>(() => ProjectMerger.ParseVersionInformation("6.x"));
            Assert.Throws<ApplicationException>(() => ProjectMerger.ParseVersionInformation("1.2.3.4.5"));
        }

        [Fact]
        public void InputFilesArePairedByOrderAndComparedByContent()
        {
            // order: 2 gives the other project's input file a different order index, so the files
            // no longer pair up. The result is an error with no details and a reason naming both
            // the missing and the new file.
            using (var projectMerger = TestProjects.Merger(TestProjects.Write("Self"), TestProjects.Write("Other", order: 2)))
            {
                Assert.Equal(PreconditionCheckType.Error, projectMerger.CheckPreconditions());
                PreconditionCheckResult inputFiles = TestProjects.Detail(projectMerger.PreconditionCheckResult, "Same input files");
                Assert.Equal(PreconditionCheckType.Error, inputFiles.Type);
                Assert.Empty(inputFiles.Details);
                Assert.Contains("missing", inputFiles.Reason);
                Assert.Contains("new", inputFiles.Reason);
            }
            // With name: "Renamed" the input file check is still Ok, since the files are compared
            // by content; the overall result is only a warning.
            using (var projectMerger = TestProjects.Merger(TestProjects.Write("Self"), TestProjects.Write("Other", name: "Renamed")))
            {
                Assert.Equal(PreconditionCheckType.Warning, projectMerger.CheckPreconditions());
                Assert.Equal(PreconditionCheckType.Ok, TestProjects.Detail(projectMerger.PreconditionCheckResult, "Same input files").Type);
            }
        }

        [Fact]
        public void ProjectsThatCannotBeMergedFail()
        {
            // Choosing the same file twice fails the Not the same project check.
            using (var projectMerger = TestProjects.Merger(TestProjects.SampleSelf, TestProjects.SampleSelf))
            {
                Assert.Equal(PreconditionCheckType.Error, projectMerger.CheckPreconditions());
                Assert.Equal(PreconditionCheckType.Error, TestProjects.Detail(projectMerger.PreconditionCheckResult, "Not the same project").Type);
            }
            // An empty ECU instance fails a nested check under Required project information, and
            // the Same SIP check then has no result at all.
            using (var projectMerger = TestProjects.Merger(TestProjects.Write("Self", ecu: ""), TestProjects.Write("Other")))
            {
                Assert.Equal(PreconditionCheckType.Error, projectMerger.CheckPreconditions());
                PreconditionCheckResult required = TestProjects.Detail(projectMerger.PreconditionCheckResult, "Required project information");
                Assert.Equal(PreconditionCheckType.Error, TestProjects.Detail(required, "ECU Instance is specified").Type);
                Assert.Null(TestProjects.Detail(projectMerger.PreconditionCheckResult, "Same SIP"));
            }
            using (var projectMerger = TestProjects.Merger(TestProjects.SampleSelf, TestProjects.SampleOther))
            {
                Assert.True(projectMerger.IsValid());
                // Data that fail validation stop CheckPreconditions before any check runs, with
                // the reason Settings are not valid.
                projectMerger.Data = new ProjectMergeData() { Self = TestProjects.SampleSelf, Other = "missing.dpa" };
                Assert.Equal(PreconditionCheckType.Error, projectMerger.CheckPreconditions());
                Assert.Equal("Settings are not valid.", projectMerger.PreconditionCheckResult.Reason);
            }
        }

        [Fact]
        public void TemplatesAreHandedOutAsCopies()
        {
            // Each request returns a new copy of the template, so changing the type and adding a
            // detail here leaves the next copy at Error with no details.
            PreconditionCheckResult copy = Precondition.GetPreconditionCheckResult(Preconditions.SipDiffers);
            copy.Type = PreconditionCheckType.Ok;
            copy.AddDetail(new PreconditionCheckResult());
            PreconditionCheckResult next = Precondition.GetPreconditionCheckResult(Preconditions.SipDiffers);
            Assert.Equal(PreconditionCheckType.Error, next.Type);
            Assert.Empty(next.Details);
            Assert.Equal(PreconditionCheckType.Initial, Precondition.GetPreconditionCheckResult(Preconditions.ProjectSettings).Type);
        }
    }
}

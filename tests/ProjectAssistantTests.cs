/*
 * Covers reading project assistant files, validating a chosen project pair, the recent partner
 * list kept in settings as semicolon-separated entries, and the byte comparison of files. Most
 * tests feed small files written by WriteFile or TestProjects.Write and check the messages or
 * results that come back.
 */
using System;
using System.IO;
using Vector.DaVinci.Helper;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.Properties;
using Xunit;

namespace Vector.DaVinci.ProjectMerge.Tests
{
    /// <summary>
    /// Reading .dpa files, validating the chosen projects, the recent list and the file
    /// comparison.
    /// </summary>
    public class ProjectAssistantTests
    {
        /// <summary>
        /// Every call overwrites the same file.dpa, placed in the folder that TestProjects.Write
        /// creates for Files.
        /// </summary>
        private static string WriteFile(string text)
        {
            string path = Path.Combine(Path.GetDirectoryName(TestProjects.Write("Files")), "file.dpa");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void DpaFileIsRead()
        {
            ProjectAssistant.Data data = ProjectAssistant.Persistency.Load(TestProjects.SampleSelf);
            Assert.Equal("1.0", data.FileVersion);
            Assert.Equal("Sample", data.Name);
            Assert.Equal("SampleEcu", data.EcuInstance);
            // The SIP value keeps its relative path as written, while the CFG and input file paths
            // read back as files that exist.
            Assert.Equal("../SIP", data.SIP.Value);
            Assert.True(File.Exists(data.CFG.Path));
            Assert.Equal(1, data.InputFiles[0].OrderIndex);
            Assert.True(File.Exists(data.InputFiles[0].Path));
            Assert.False(data.IsCFG5);
            Assert.Equal("ProjectAssistant", data.GenericProperties[0].Name);
        }

        [Fact]
        public void UnsupportedDpaFilesAreRefused()
        {
            // Malformed XML gives the format error; well-formed XML with a different root, or with
            // the right root but no version, is refused as unsupported.
            Assert.StartsWith("Invalid DPA file format.", Assert.Throws<ApplicationException>(
                () => ProjectAssistant.Persistency.Load(WriteFile("<ProjectAssistant"))).Message);
            Assert.StartsWith("File is not a supported project assistant file.", Assert.Throws<ApplicationException>(
                () => ProjectAssistant.Persistency.Load(WriteFile("<Project Version=\"1\"/>"))).Message);
            Assert.StartsWith("File is not a supported project assistant file.", Assert.Throws<ApplicationException>(
                () => ProjectAssistant.Persistency.Load(WriteFile("<ProjectAssistant/>"))).Message);
        }

        [Fact]
        public void ValidatorNamesTheFirstFaultOfEachSide()
        {
            Assert.Empty(ProjectMergeDataValidator.Validate(null));
            Assert.Empty(ProjectMergeDataValidator.Validate(new ProjectMergeData { Self = TestProjects.SampleSelf, Other = TestProjects.SampleOther }));
            // Only the first fault of each side is reported: an empty Self gives SelfNotSelected
            // and an Other that is not XML gives OtherIsNotValidDPAFile, two results in all.
            var results = new System.Collections.Generic.List<ProjectMergeValidationResult>(ProjectMergeDataValidator.Validate(
                new ProjectMergeData { Self = "", Other = WriteFile("not xml") }));
            Assert.Equal((int)ProjectMergeDataValidator.Errors.SelfNotSelected, results[0].Id);
            Assert.Equal((int)ProjectMergeDataValidator.Errors.OtherIsNotValidDPAFile, results[1].Id);
            Assert.Equal(2, results.Count);
        }

        [Fact]
        public void RecentMergedProjectsAreKeptAndOfferedNewestFirst()
        {
            // Clearing the setting first keeps entries from earlier runs out of the counts.
            Settings.Default.RecentMergedProjects = string.Empty;
            string self = TestProjects.Write("Self");
            using (var projectMerger = TestProjects.Merger(self, null))
            {
                for (int i = 0; i < 12; i++)
                {
                    projectMerger.Data.Other = "other" + i + ".dpa";
                    projectMerger.AddRecentMergedProject();
                }
                // Adding other0 again moves it to the front rather than adding a second entry.
                projectMerger.Data.Other = "other0.dpa";
                projectMerger.AddRecentMergedProject();
                Assert.Equal("other0.dpa", LinqHelper.Queries.FirstOrDefault(projectMerger.GetRecentMergedProject()));
            }
            using (var projectMerger = TestProjects.Merger(self, null))
            {
                var offered = new System.Collections.Generic.List<string>(projectMerger.GetRecentMergedProject());
                // A new merger for the same Self reads back only ten of the twelve partners, with
                // other0 listed once. SampleSelf, never used here, has none, so the list is kept
                // per Self project.
                Assert.Equal(10, offered.Count);
                Assert.Single(offered.FindAll(o => o == "other0.dpa"));
            }
            using (var projectMerger = TestProjects.Merger(TestProjects.SampleSelf, null))
            {
                Assert.Empty(projectMerger.GetRecentMergedProject());
            }
        }

        [Fact]
        public void RecentEntriesReadBackOnlyAsPairs()
        {
            ProjectMergeData data = Persistency.Deserialize(Persistency.Serialize(new ProjectMergeData { Self = "a.dpa", Other = "b.dpa" }));
            // Serialize and Deserialize round trip the pair, and ProjectMergeData compares by
            // value. An empty part between separators is skipped, while a lone part or three parts
            // give null.
            Assert.Equal(new ProjectMergeData { Self = "a.dpa", Other = "b.dpa" }, data);
            Assert.Equal("b.dpa", Persistency.Deserialize("a.dpa;;b.dpa").Other);
            Assert.Null(Persistency.Deserialize("a.dpa;"));
            Assert.Null(Persistency.Deserialize("a;b;c"));
        }

        [Fact]
        public void FilesCompareByEveryByte()
        {
            byte[] data = new byte[23];
            // Arrays count as equal only at the same length with every byte equal; a difference at
            // index 5 or at the last index, 22, is caught.
            Assert.True(FileHelper.Compare(data, new byte[23]));
            Assert.False(FileHelper.Compare(data, new byte[22]));
            byte[] other = new byte[23];
            other[5] = 1;
            Assert.False(FileHelper.Compare(data, other));
            other[5] = 0;
            other[22] = 1;
            Assert.False(FileHelper.Compare(data, other));
            string path = Path.Combine(Path.GetTempPath(), "Missing.arxml");
            // The test expects true for a path that does not exist, given once as is and once
            // lower-cased.
            Assert.True(FileHelper.FileCompare(path, path.ToLowerInvariant()));
        }
    }
}

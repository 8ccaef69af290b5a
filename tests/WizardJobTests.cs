/*
 * Runs the merge wizard the way the program starts it: a shown ProjectMergeForm backed by a
 * ProjectMerger over sample projects or freshly written ones. The tests click buttons found by
 * name. They pump the message loop with TestProjects.PumpUntil until delayed validation, the
 * precondition check or launched tools show an effect. The cases are the first page's layout,
 * delayed validation of a typed other project with its error mark, and the way from the
 * precondition page to the merge page and back. They also cover merge links that pick up tool
 * files which appear between visits, and the per-check log of a failed precondition check.
 */
using System.IO;
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.Forms;
using Vector.DaVinci.ProjectMerge.UserControls;
using Xunit;

namespace Vector.DaVinci.ProjectMerge.Tests
{
    /// <summary>
    /// The wizard as the program starts it: ProjectMergeForm with a ProjectMerger for the given
    /// projects, shown on its first page.
    /// </summary>
    public class WizardJobTests
    {
        /// <summary>
        /// Gives the merger to the form before showing it, then pumps messages until tbOther
        /// exists, which means the select page has been built. The caller owns and disposes the
        /// returned form.
        /// </summary>
        private static ProjectMergeForm Start(ProjectMerger projectMerger)
        {
            var form = new ProjectMergeForm();
            form.Init(projectMerger);
            form.Show();
            Assert.True(TestProjects.PumpUntil(() => form.Controls.Find("tbOther", true).Length == 1));
            return form;
        }

        private static Button Button(Form form, string name)
        {
            return TestProjects.Find<Button>(form, name);
        }

        [Fact]
        public void StartOpensSelectPageWithStepOneHeader()
        {
            // No other project is given, so Next must stay disabled on the first page.
            using (var projectMerger = TestProjects.Merger(TestProjects.SampleSelf, null))
            using (var form = Start(projectMerger))
            {
                Assert.Equal(1, TestProjects.Find<NumberSphereUC>(form, "numberSphereUC1").Number);
                Assert.Equal("Select the project to be merged", TestProjects.Find<Label>(form, "lHeader").Text);
                Assert.StartsWith("Select a compliant project", TestProjects.Find<Label>(form, "lDescription").Text);
                Assert.Equal(TestProjects.SampleSelf, TestProjects.Find<TextBox>(form, "textBox1").Text);
                Assert.False(Button(form, "bPrevious").Enabled);
                Assert.False(Button(form, "bNext").Enabled);
                Assert.Equal("&Cancel", Button(form, "bCancel").Text);
                // bNext sits inside a container, so its parent's Top is added to compare it with
                // bCancel. The two buttons must line up in one row.
                Assert.Equal(Button(form, "bCancel").Top, Button(form, "bNext").Parent.Top + Button(form, "bNext").Top);
            }
        }

        [Fact]
        public void TypedOtherIsValidatedAfterTheDelay()
        {
            using (var projectMerger = TestProjects.Merger(TestProjects.SampleSelf, TestProjects.SampleOther))
            using (var form = Start(projectMerger))
            {
                TextBox tbOther = TestProjects.Find<TextBox>(form, "tbOther");
                // Validation runs after a delay, so the test waits for Next to be enabled before
                // counting the controls next to tbOther.
                Assert.True(TestProjects.PumpUntil(() => Button(form, "bNext").Enabled));
                int controls = tbOther.Parent.Controls.Count;

                // A path to a missing file must disable Next. It must also add one PictureBox mark
                // to the left of the text box, and record a validation result tied to tbOther.
                tbOther.Text = Path.Combine(TestProjects.Root, "missing.dpa");
                Assert.True(TestProjects.PumpUntil(() => !Button(form, "bNext").Enabled));
                Assert.Equal(controls + 1, tbOther.Parent.Controls.Count);
                // The mark is expected as the last control in the parent, at the index of the
                // earlier count.
                PictureBox mark = (PictureBox)tbOther.Parent.Controls[controls];
                Assert.True(mark.Right < tbOther.Left);
                Assert.Contains(projectMerger.ValidationResults, r => r.Reason == "Other project does not exist." && r.Control == tbOther);

                tbOther.Text = string.Empty;
                Assert.True(TestProjects.PumpUntil(() => LinqHelper.Queries.FirstOrDefault(projectMerger.ValidationResults,
                    r => r.Reason == "Other project is not specified." && r.Control == tbOther) != null));
                // An empty path gives a different reason, but the count stays one above the
                // baseline, so the old mark is replaced rather than added to.
                Assert.Equal(controls + 1, tbOther.Parent.Controls.Count);

                tbOther.Text = TestProjects.SampleOther;
                Assert.True(TestProjects.PumpUntil(() => Button(form, "bNext").Enabled));
                // A valid path removes the mark and re-enables Next.
                Assert.Equal(controls, tbOther.Parent.Controls.Count);
            }
        }

        [Fact]
        public void NextChecksPreconditionsAndReachesMergePage()
        {
            using (var projectMerger = TestProjects.Merger(TestProjects.SampleSelf, TestProjects.SampleOther))
            using (var form = Start(projectMerger))
            {
                Assert.True(TestProjects.PumpUntil(() => Button(form, "bNext").Enabled));
                // The first Next starts the precondition check. The second wait lasts until the
                // check has finished and Next is enabled again.
                Button(form, "bNext").PerformClick();
                Assert.True(TestProjects.PumpUntil(() => Button(form, "bNext").Enabled));
                Assert.Equal(2, TestProjects.Find<NumberSphereUC>(form, "numberSphereUC1").Number);
                Assert.StartsWith("Precondition for project merge fulfilled.", TestProjects.Find<Label>(form, "lPreconditionCheckState").Text);
                Assert.Equal(PreconditionCheckType.Ok, projectMerger.PreconditionCheckResult.Type);

                // The merge page is the last page, so Cancel turns into Close and Next is
                // disabled.
                Button(form, "bNext").PerformClick();
                Assert.Equal("Merge the project files", TestProjects.Find<Label>(form, "lHeader").Text);
                Assert.Equal("&Close", Button(form, "bCancel").Text);
                Assert.False(Button(form, "bNext").Enabled);

                Button(form, "bPrevious").PerformClick();
                Assert.Equal(2, TestProjects.Find<NumberSphereUC>(form, "numberSphereUC1").Number);

                // Close must hide the form. The test waits for that instead of asserting it at
                // once.
                Button(form, "bCancel").PerformClick();
                Assert.True(TestProjects.PumpUntil(() => !form.Visible));
            }
        }

        [Fact]
        public void MergeLinksFollowTheToolsWhenTheMergePageIsEnteredAgain()
        {
            // TestProjects.Write returns a file path, and its directory serves as the tools
            // folder. Configurator.exe starts as plain text, and DaVinciDEV.exe is a copy of the
            // test developer tool.
            string tools = Path.GetDirectoryName(TestProjects.Write("Tools"));
            string configurator = Path.Combine(tools, "Configurator.exe");
            string developer = Path.Combine(tools, "DaVinciDEV.exe");
            File.WriteAllText(configurator, "no version");
            File.Copy(TestProjects.Developer, developer);
            using (var projectMerger = TestProjects.Merger(TestProjects.Write("Self", cfg: configurator, dev: developer), TestProjects.Write("Other")))
            using (var form = Start(projectMerger))
            {
                Assert.True(TestProjects.PumpUntil(() => Button(form, "bNext").Enabled));
                Button(form, "bNext").PerformClick();
                Assert.True(TestProjects.PumpUntil(() => Button(form, "bNext").Enabled));
                Button(form, "bNext").PerformClick();
                Button(form, "bPrevious").PerformClick();
                Button(form, "bNext").PerformClick();
                // The tool files are replaced while the merge page is shown. Leaving the page and
                // entering it again makes the links reflect the new files.
                File.Copy(TestProjects.Configurator, configurator, true);
                File.Copy(TestProjects.DeveloperApi, Path.Combine(tools, "DVDevApp.dll"));
                Button(form, "bPrevious").PerformClick();
                Button(form, "bNext").PerformClick();

                foreach (string link in new[] { "pMergeECUConfiguration", "pMergeSoftwareDesign" })
                {
                    // OnMouseClick is protected, so it is called through reflection to simulate a
                    // left click on each link panel.
                    typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(TestProjects.Find<Panel>(form, link), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                }
                // The log files next to the tools are the evidence that both tools were launched.
                // The test waits for the first log and then checks the second.
                Assert.True(TestProjects.PumpUntil(() => File.Exists(Path.Combine(tools, "Configurator.log"))));
                Assert.True(File.Exists(Path.Combine(tools, "DVDevApp.log")));
            }
        }

        [Fact]
        public void FailedPreconditionKeepsNextDisabledAndDetailsListEveryCheck()
        {
            string self = TestProjects.Write("Self");
            // The other project gets different input content, so the "Same input files" check
            // fails while "Same SIP" still passes.
            string other = TestProjects.Write("Other", input: "<other/>");
            using (var projectMerger = TestProjects.Merger(self, other))
            using (var form = Start(projectMerger))
            {
                Assert.True(TestProjects.PumpUntil(() => Button(form, "bNext").Enabled));
                Button(form, "bNext").PerformClick();
                // The check finishes asynchronously, so the test waits for both the enabled
                // details button and the failure text before asserting that Next stays disabled.
                Assert.True(TestProjects.PumpUntil(() => TestProjects.Find<Button>(form, "bDetails").Enabled
                    && TestProjects.Find<Label>(form, "lPreconditionCheckState").Text.StartsWith("Precondition for project merge not fulfilled.")));
                Assert.False(Button(form, "bNext").Enabled);

                // A separate details form is built from the stored result, without going through
                // the details button.
                using (var details = new PreconditionCheckResultForm() { Result = projectMerger.PreconditionCheckResult })
                {
                    string log = TestProjects.Find<TextBox>(details, "tbLog").Text;
                    Assert.Equal("Precondition Check Details", details.Text);
                    // The log lists each check as "Check: name: verdict", from the root check down
                    // to each detail.
                    Assert.Contains("Check: Precondition check: Error", log);
                    Assert.Contains("Check: Same SIP: Ok", log);
                    Assert.Contains("Check: Same input files: Error", log);
                    Assert.Contains("differing", log);
                }
            }
        }
    }
}

/*
 * Checks the navigation rules of WizardControl using three stub pages. The first two pages require
 * validity before moving on, and the third does not. xUnit creates a new class instance for each
 * test, so the constructor gives every test a fresh wizard that has its navigation control, all
 * pages added and page 0 shown. The tests change validity through SetValid, which raises the
 * page's Valid or Invalid event. They then read PageIndex, CanNext and the navigation control's
 * enable flags. Counters on each page record how often the wizard entered, first entered or left
 * it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Vector.DaVinci.ProjectMerge.UserControls;
using Vector.DaVinci.Wizard;
using Xunit;

namespace Vector.DaVinci.ProjectMerge.Tests
{
    /// <summary>
    /// The wizard's navigation rules, with pages whose validity the test sets.
    /// </summary>
    public class WizardControlTests
    {
        /// <summary>
        /// This stub page has no UI and no validations. Its validity changes only through SetValid,
        /// and CheckValidity does nothing.
        /// </summary>
        private class Page : IPage
        {
            public Control Ui { get { return null; } }
            public string Header { get; set; }
            public string Description { get; set; }
            public bool IsValid { get; private set; }
            public IEnumerable<ValidationResult> Validations { get { return null; } }
            public bool RequiresValid { get; set; }
            public bool RequiresValidForPrevious { get; set; }
            public PageData PageData { get; set; }
            /// <summary>
            /// These counters are incremented by OnPageEnter, BeforeFirstEnter and OnPageLeave, and
            /// are compared together at the end of the jump test.
            /// </summary>
            public int Entered, FirstEntered, Left;
            public event PageDelegate Valid;
            public event PageDelegate Invalid;

            public void CheckValidity()
            {
            }

            public void SetValid(bool valid)
            {
                // IsValid is updated before the event is raised, so anything that handles Valid or
                // Invalid reads the new state.
                IsValid = valid;
                (valid ? Valid : Invalid)(this);
            }

            public void OnPageEnter() { Entered++; }
            public void OnPageLeave() { Left++; }
            public void BeforeFirstEnter() { FirstEntered++; }
        }

        private readonly WizardControl _wizard = new WizardControl();
        private readonly NavigationControlUC _navigation = new NavigationControlUC();
        /// <summary>
        /// Only the first two pages require validity. The last page never blocks Next or a jump.
        /// </summary>
        private readonly Page[] _pages = { new Page { RequiresValid = true }, new Page { RequiresValid = true }, new Page() };

        public WizardControlTests()
        {
            _wizard.PageChanged += (sender, page) => { };
            _wizard.AddNavigationControl(_navigation);
            foreach (Page page in _pages)
            {
                _wizard.AddPage(page);
            }
            _wizard.ShowPage(0);
        }

        [Fact]
        public void NextNeedsAValidPageThatRequiresIt()
        {
            // Page 0 is still invalid and requires validity, so Next is disabled and a call to
            // Next leaves the index at 0.
            Assert.Equal(0, _wizard.PageIndex);
            Assert.False(_navigation.EnableNext);
            _wizard.Next();
            Assert.Equal(0, _wizard.PageIndex);

            _pages[0].SetValid(true);
            Assert.True(_navigation.EnableNext);
            // Previous stays disabled on the first page even when that page is valid.
            Assert.False(_navigation.EnablePrevious);
            _wizard.Next();
            Assert.Equal(1, _wizard.PageIndex);
            Assert.True(_navigation.EnablePrevious);
            // Page 1 is still invalid, so requiring validity for Previous keeps the wizard on it.
            _pages[1].RequiresValidForPrevious = true;
            _wizard.Previous();
            Assert.Equal(1, _wizard.PageIndex);

            // Once RequiresValid is cleared, Next passes even though page 1 has never been made
            // valid.
            _pages[1].RequiresValid = false;
            _wizard.Next();
            Assert.Equal(2, _wizard.PageIndex);
            // On the last page there is no next page, so CanNext is false.
            Assert.False(_wizard.CanNext);
        }

        [Fact]
        public void JumpsAreCheckedAgainstEveryPageOnTheWay()
        {
            // A jump from page 0 to page 2 is refused while page 1, which lies in between, is
            // invalid. The same jump succeeds once page 1 is valid.
            _pages[0].SetValid(true);
            _wizard.ShowPage(2);
            Assert.Equal(0, _wizard.PageIndex);
            _pages[1].SetValid(true);
            _wizard.ShowPage(2);
            Assert.Equal(2, _wizard.PageIndex);

            _pages[0].SetValid(false);
            // Going back to an invalid page by its instance is allowed, but Next from that page is
            // then refused.
            _wizard.ShowPage(_pages[0]);
            Assert.Equal(0, _wizard.PageIndex);
            _wizard.Next();
            Assert.Equal(0, _wizard.PageIndex);
            Assert.Equal(new[] { 1, 2, 1, 0 }, new[] { _pages[0].FirstEntered, _pages[0].Entered, _pages[0].Left, _pages[1].Entered });
        }
    }
}

/*
 * Page-based wizard engine holding an ordered page list, the current index, and navigation and
 * progress controls that mirror it. Navigation control events call Next, Previous and ShowPage;
 * each first asks the current page to recheck its validity, then applies the RequiresValid rules
 * before changing PageIndex. The PageIndex setter drives the page lifecycle and raises
 * PageChanged, while page Valid and Invalid events keep the Next and Previous buttons in step.
 */
using System;
using System.Collections.Generic;

namespace Vector.DaVinci.Wizard
{
    class WizardControl
    {
        /// <summary>
        /// -1 means no page is current, so CurrentPage is null and the first move to index 0 is
        /// allowed whenever pages exist.
        /// </summary>
        private int _pageIndex;
        protected List<IProgressControl> _progressControls = new List<IProgressControl>();
        protected List<INavigationControl> _navigationControls = new List<INavigationControl>();
        protected List<IPage> _pages = new List<IPage>();
        /// <summary>
        /// Pages that have already had BeforeFirstEnter, so it runs once per page.
        /// </summary>
        List<IPage> _visitedPages = new List<IPage>();

        public WizardControl()
        {
            _pageIndex = -1;
        }

        public IEnumerable<IProgressControl> ProgressControls
        {
            get
            {
                return _progressControls;
            }
        }

        public IEnumerable<INavigationControl> NavigationControls
        {
            get
            {
                return _navigationControls;
            }
        }

        public IEnumerable<IPage> Pages
        {
            get
            {
                return _pages;
            }
        }

        /// <summary>
        /// Out-of-range and unchanged values are ignored. For a real change the order is:
        /// OnPageLeave on the old page, store the index, raise PageChanged, BeforeFirstEnter on a
        /// first visit, then OnPageEnter; PageChanged handlers therefore see the new page before it
        /// is entered.
        /// </summary>
        public int PageIndex
        {
            get
            {
                return _pageIndex;
            }
            set
            {
                if (value >= 0 && value < _pages.Count)
                {
                    if (_pageIndex != value)
                    {
                        if (CurrentPage != null)
                        {
                            CurrentPage.OnPageLeave();
                        }

                        _pageIndex = value;

                        OnPageChanged();

                        if (CurrentPage != null)
                        {
                            if (!_visitedPages.Contains(CurrentPage))
                            {
                                CurrentPage.BeforeFirstEnter();
                                _visitedPages.Add(CurrentPage);
                            }
                            CurrentPage.OnPageEnter();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When true, a forward move blocked by an invalid current page shows a message box instead
        /// of failing silently.
        /// </summary>
        public bool NextOnValide { get; set; }

        /// <summary>
        /// Same for a blocked backward jump through ShowPage; Previous itself does not report.
        /// </summary>
        public bool PreviousOnValide { get; set; }

        public IPage CurrentPage
        {
            get
            {
                return GetPage(_pageIndex);
            }
        }

        public IPage NextPage
        {
            get
            {
                return GetPage(_pageIndex + 1);
            }
        }

        public IPage PreviousPage
        {
            get
            {
                return GetPage(_pageIndex - 1);
            }
        }

        IPage GetPage(int pageIndex)
        {
            if (pageIndex < 0 || _pages.Count <= pageIndex)
            {
                return null;
            }

            return _pages[pageIndex];
        }

        public delegate void PageDelegate(WizardControl sender, IPage page);

        public event PageDelegate PageChanged;

        public event Vector.DaVinci.ProjectMerge.LinqHelper.GenericDelegates.Action Canceled;

        public bool HasNext
        {
            get
            {
                return _pageIndex + 1 < _pages.Count;
            }
        }

        public bool HasPrevious
        {
            get
            {
                return _pageIndex > 0;
            }
        }

        /// <summary>
        /// Next is allowed when a later page exists and the current page is absent, does not
        /// require validity, or is valid.
        /// </summary>
        public bool CanNext
        {
            get
            {
                return HasNext && (CurrentPage == null || !CurrentPage.RequiresValid || CurrentPage.IsValid);
            }
        }

        public bool CanPrevious
        {
            get
            {
                return HasPrevious && (CurrentPage == null || !CurrentPage.RequiresValidForPrevious || CurrentPage.IsValid);
            }
        }

        /// <summary>
        /// The duplicate check keeps one control from subscribing Next, Previous and ShowPage
        /// twice.
        /// </summary>
        public void AddNavigationControl(INavigationControl navigationControl)
        {
            if (!_navigationControls.Contains(navigationControl))
            {
                _navigationControls.Add(navigationControl);

                navigationControl.Next += new Vector.DaVinci.ProjectMerge.LinqHelper.GenericDelegates.Action(Next);
                navigationControl.Previous += new Vector.DaVinci.ProjectMerge.LinqHelper.GenericDelegates.Action(Previous);
                navigationControl.ShowPage += new Action<IPage>(ShowPage);
            }
        }

        public void AddProgressControl(IProgressControl progressControl)
        {
            if (!_progressControls.Contains(progressControl))
            {
                _progressControls.Add(progressControl);
            }
        }

        /// <summary>
        /// Each add refreshes the navigation buttons, since HasNext may have changed.
        /// </summary>
        public void AddPage(IPage page)
        {
            _pages.Add(page);
            page.Valid += new Vector.DaVinci.Wizard.PageDelegate(page_Valid);
            page.Invalid += new Vector.DaVinci.Wizard.PageDelegate(page_Invalid);

            UpdateNavigationControls();
        }

        void page_Invalid(IPage page)
        {
            UpdateNavigationControls();
        }

        void page_Valid(IPage page)
        {
            UpdateNavigationControls();
        }

        /// <summary>
        /// CheckValidity runs first so the page can refresh IsValid. A jump needs every page passed
        /// over to allow it and, through the Report methods, the current page as well; a target
        /// equal to the current index changes nothing.
        /// </summary>
        public void ShowPage(int index)
        {
            if (CurrentPage != null)
            {
                CurrentPage.CheckValidity();
            }

            if (CanBrowseToPage(index))
            {
                if (index > PageIndex && CanNextReport())
                {
                    PageIndex = index;
                }
                else if (index < PageIndex && CanPreviousReport())
                {
                    PageIndex = index;
                }
            }
        }

        /// <summary>
        /// Checks each page from the current one up to but not including the target. Example: going
        /// from 0 to 2, pages 0 and 1 must pass RequiresValid; going from 2 to 0, pages 2 and 1
        /// must pass RequiresValidForPrevious. Index -1 yields no page and is skipped.
        /// </summary>
        public bool CanBrowseToPage(int index)
        {
            int direction = (index > PageIndex) ? 1 : -1;
            for (int currIndex = PageIndex; currIndex != index; currIndex += direction)
            {
                IPage page = GetPage(currIndex);

                if (page != null)
                {
                    if (((direction > 0) ? page.RequiresValid : page.RequiresValidForPrevious) && !page.IsValid)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A page not in the list gives index -1, which the PageIndex setter ignores, so nothing
        /// moves.
        /// </summary>
        public void ShowPage(IPage page)
        {
            this.ShowPage(GetPageIndex(page));
        }

        /// <summary>
        /// A page whose CheckValidity starts asynchronous work, as the precondition page does, can
        /// still be invalid at this point, and then a move needing validity is refused.
        /// </summary>
        public void Next()
        {
            if (CurrentPage != null)
            {
                CurrentPage.CheckValidity();
            }

            if (CanNextReport())
            {
                PageIndex++;
            }
        }

        public void Cancel()
        {
            if (Canceled != null)
            {
                Canceled();
            }
        }

        /// <summary>
        /// Uses CanPrevious directly, so a blocked move shows no message.
        /// </summary>
        public void Previous()
        {
            if (CurrentPage != null)
            {
                CurrentPage.CheckValidity();
            }

            if (CanPrevious)
            {
                PageIndex--;
            }
        }

        /// <summary>
        /// Returns CanNext; when that is false only because the current page is invalid and
        /// NextOnValide is set, it also tells the user why.
        /// </summary>
        private bool CanNextReport()
        {
            if (CanNext)
            {
                return true;
            }

            if (HasNext && CurrentPage != null && !CurrentPage.IsValid && NextOnValide)
            {
                System.Windows.Forms.MessageBox.Show("Its not allowed to navigate to next page until all fields are valid", "Cannot navigate to next page", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }

            return false;
        }

        private bool CanPreviousReport()
        {
            if (CanPrevious)
            {
                return true;
            }

            if (HasPrevious && CurrentPage != null && !CurrentPage.IsValid && PreviousOnValide)
            {
                System.Windows.Forms.MessageBox.Show("Its not allowed to navigate to next page until all fields are valid", "Cannot navigate to next page", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }

            return false;
        }

        /// <summary>
        /// Compares by reference; returns -1 when the page is not in the list.
        /// </summary>
        private int GetPageIndex(IPage page)
        {
            for (int iPageIndex = 0; iPageIndex < _pages.Count; iPageIndex++)
            {
                if (_pages[iPageIndex] == page)
                {
                    return iPageIndex;
                }
            }

            return -1;
        }

        /// <summary>
        /// Navigation and progress controls are refreshed only when PageChanged has at least one
        /// subscriber.
        /// </summary>
        void OnPageChanged()
        {
            if (PageChanged != null)
            {
                PageChanged(this, CurrentPage);

                UpdateNavigationControls();
                UpdateProgressControls();
            }
        }

        void UpdateProgressControls()
        {
            _progressControls.ForEach(pc => pc.UpdateProgressState(PageIndex, CurrentPage));
        }

        /// <summary>
        /// Also runs on each page add and each Valid or Invalid event, so the buttons follow page
        /// validity.
        /// </summary>
        void UpdateNavigationControls()
        {
            _navigationControls.ForEach(nc =>
                {
                    nc.EnableNext = CanNext;
                    nc.EnablePrevious = CanPrevious;
                });
        }
    }
}

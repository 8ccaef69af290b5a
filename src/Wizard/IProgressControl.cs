/*
 * Declares a single method that takes a page's index and the page itself.
 */
using System.Windows.Forms;

namespace Vector.DaVinci.Wizard
{
    public interface IProgressControl
    {
        void UpdateProgressState(int pageIndex, IPage page);
    }
}

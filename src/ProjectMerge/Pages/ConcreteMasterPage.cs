/*
 * MasterPage subclass that adds no members of its own.
 */
using Vector.DaVinci.Wizard;

namespace Vector.DaVinci.ProjectMerge.Pages
{
    class ConcreteMasterPage : MasterPage
    {
    }
}

/*
 * An empty public class with only a parameterless constructor and no state.
 */
namespace Vector.DaVinci.Wizard
{
    public class PageData
    {
        public PageData()
        {
        }
    }
}

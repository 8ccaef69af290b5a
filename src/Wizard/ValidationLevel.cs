/*
 * Valid is explicitly zero, and Info through Fatal follow as one to four.
 */
namespace Vector.DaVinci.Wizard
{
    public enum ValidationLevel
    {
        Valid = 0,
        Info,
        Warning,
        Error,
        Fatal
    }
}

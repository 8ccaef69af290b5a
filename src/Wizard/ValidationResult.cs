/*
 * Validation outcome with an Id fixed at construction, plus help, reason and severity level.
 */
namespace Vector.DaVinci.Wizard
{
    public class ValidationResult
    {
        public int Id { get; private set; }
        public ValidationResult(int id)
        {
            Id = id;
        }
        public string Help { get; set; }
        public string Reason { get; set; }
        public ValidationLevel Level { get; set; }
    }
}

/*
 * Declares callbacks for reporting a named value outside a minimum or maximum, as strings.
 */
namespace QuareTix.DiwaCalculations
{
    public interface IModelErrorLogger
    {
        void ValueMustBeGreaterThanOrEqualTo(string actualValue, string minValue, string name);

        void ValueMustBeLessThanorEqualTo(string actualValue, string maxValue, string name);
    }
}

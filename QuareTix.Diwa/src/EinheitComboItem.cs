/*
 * Holds a display text together with a TagesprofilEinheit value, so one list entry carries both
 * what is shown and the unit it stands for.
 */
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
    internal class EinheitComboItem
    {
        public string Text { get; set; }
        public TagesprofilEinheit Einheit { get; set; }

        public EinheitComboItem(string text, TagesprofilEinheit einheit)
        {
            Text = text;
            Einheit = einheit;
        }
    }
}

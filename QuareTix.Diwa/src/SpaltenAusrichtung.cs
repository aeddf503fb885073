/*
 * Column alignments whose integer values are stored in formatting lines.
 */
namespace QuareTix.Diwa
{
    internal enum SpaltenAusrichtung
    {
        Links = 0,
        Mitte = 1,
        Rechts = 2,
    }
}

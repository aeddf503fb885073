/*
 * Serial demand: each tap point serves its users in batches of at most ParalleleVerbraucher. Each
 * batch draws for the rounded duration, and the next starts after that duration plus the pause.
 * Every tap point starts from time 0.
 */
using System;

namespace QuareTix.DiwaCalculations
{
    class Berechnungen_Seriell
        : Berechnungen
    {
        protected override void CalculateEntnahmen()
        {
            _bedarf.Init(0, _bedarf.Interval);
            foreach (var z in _model.Bedarf_Seriell.Zapfstellen)
            {
                var zeitVon = 0;
                var nutzeranzahl = z.Nutzeranzahl.SIValue;
                while (nutzeranzahl > 0)
                {
                    // With 0 parallel users the count would never shrink, so the loop stops.
                    if (z.ParalleleVerbraucher.SIValue == 0)
                        break;
                    // Example: 5 users, 2 parallel gives batches of 2, 2 and 1.
                    var d = Math.Min(z.ParalleleVerbraucher.SIValue, nutzeranzahl);
                    _bedarf.Insert(zeitVon, MathHelper.Round(z.Bedarfsdauer.SIValue), z.VerbrauchEnergie.SIValue * d);
                    zeitVon += MathHelper.Round(z.Bedarfsdauer.SIValue) + z.Pause.SIValue;
                    nutzeranzahl -= d;
                }
            }
        }
    }
}

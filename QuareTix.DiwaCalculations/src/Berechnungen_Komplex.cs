/*
 * Builds the demand series from individual tap profiles: the series starts at the model's period
 * start, and each valid profile of an active tap point inserts its energy times its user count at
 * its own start time.
 */
namespace QuareTix.DiwaCalculations
{
    class Berechnungen_Komplex
        : Berechnungen
    {
        protected override void CalculateEntnahmen()
        {
            _bedarf.Init(_model.Bedarf_Komplex.ZeitraumVon.SIValue, _bedarf.Interval);
            foreach (var z in _model.Bedarf_Komplex.Zapfstellen)
            {
                // Each tap point's profiles are checked against the period before Aktiv is read,
                // including tap points that are then skipped.
                z.PruefeZapfprofile(_model.Bedarf_Komplex.ZeitraumVon.SIValue, _model.Bedarf_Komplex.ZeitraumBis.SIValue);
                if (z.Aktiv)
                {
                    foreach (var zp in z.Zapfprofile)
                        if (zp.IsValid)
                            _bedarf.Insert(zp.Startzeit.SIValue, MathHelper.Round(z.Bedarfsdauer.SIValue), z.VerbrauchEnergie.SIValue * zp.Nutzeranzahl.SIValue);
                }
            }
        }
    }
}

/*
 * Distributes a period's hot-water demand over seven bars mirrored around a peak bar 4.
 * SetzeAngesetztenVerbrauch runs first because MinVerbrauch and MaxLeistungZapfstellen only
 * consider tap points whose factor it set above zero. Bar durations always add up to the period.
 * Energies start as fixed fractions of the total demand and are then capped by the parallel
 * demand. They are rebalanced so they sum to the total, raised to the minimum single draw, and
 * spread outward when bar 4 would exceed the tap points' power. _entnahmen stays on the instance,
 * so AlleIntervalleBelegt reflects the last run.
 */
using System;
using System.Linq;

namespace QuareTix.DiwaCalculations
{
    class Berechnungen_NormalverteilungAbweichend
        : Berechnungen
    {
        /// <summary>
        /// Before any calculation all entries are 0, so this is false.
        /// </summary>
        public bool AlleIntervalleBelegt
        {
            get
            {
                return _entnahmen[1] > 1
                    && _entnahmen[2] > 1
                    && _entnahmen[3] > 1;
            }
        }

        protected override void CalculateEntnahmen()
        {
            _bedarf.Init(0, _bedarf.Interval);

            SetzeAngesetztenVerbrauch();

            // Index 0 is unused. Example: period 8000 gives tn4 = 860, tn3 ≈ 1594.6, tn2 ≈ 1659.3,
            // tn1 ≈ 316.1. Because tn1 takes what is left of the half period, the seven durations
            // sum to exactly 8000.
            var tn = new double[8];
            tn[4] = 0.86 * _model.Bedarf_NormalverteilungAbweichend.Periodendauer.SIValue / 8.0;
            tn[3] = (_model.Bedarf_NormalverteilungAbweichend.Periodendauer.SIValue / 2 - tn[4] / 2.0) / 3.0 * 1.34;
            tn[2] = (_model.Bedarf_NormalverteilungAbweichend.Periodendauer.SIValue / 2 - tn[4] / 2.0 - tn[3]) * 0.84;
            tn[1] = _model.Bedarf_NormalverteilungAbweichend.Periodendauer.SIValue / 2 - tn[4] / 2.0 - tn[3] - tn[2];
            tn[5] = tn[3];
            tn[6] = tn[2];
            tn[7] = tn[1];

            var futVSpeicherladung = GesamtbedarfAllerZapfstellen;// maximale Gesamtversorgung
            var futVParallel = GesamtbedarfParallelerZapfstellen + AbweichungMittleresIntervall;// maximaler Bedarf, der dem Kessel innerhalb einer Periode in den Auflegungsbalken zusaetzlich abverlangt wird
            // The seven fractions sum to 0.999116. The shortfall is spread evenly by the balancing
            // loops below.
            _entnahmen[1] = 0.006698 * futVSpeicherladung;
            _entnahmen[7] = _entnahmen[1];
            _entnahmen[2] = 0.0391 * futVSpeicherladung;
            _entnahmen[6] = _entnahmen[2];
            _entnahmen[3] = 0.29376 * futVSpeicherladung;
            _entnahmen[5] = _entnahmen[3];
            _entnahmen[4] = 0.32 * futVSpeicherladung;

            // Bar 4 is cut to twice the parallel demand. Each side gets about half of its half of
            // the cut back. The rest returns through the balancing loops, which restore the total.
            if (_entnahmen[4] / 2.0 >= futVParallel)
            {// haelfte der Spitzenlast (Auflegungsbalken 4) ist groesser als der parallel abgeforderte zusaetzliche Bedarf
                var y = (_entnahmen[4] - 2.0 * futVParallel) / 2.0;
                _entnahmen[4] = 2.0 * futVParallel;
                _entnahmen[3] = _entnahmen[3] + y * 0.34709333333333336;
                _entnahmen[5] = _entnahmen[3];
                _entnahmen[2] = _entnahmen[2] + y * 0.09243333333333334;
                _entnahmen[6] = _entnahmen[2];
                _entnahmen[1] = _entnahmen[1] + y * 0.06003133333333334;
                _entnahmen[7] = _entnahmen[1];
                // Bar 3 may not exceed half of bar 4. The excess goes roughly half to bar 2 and
                // half to bar 1 on each side, with the remainder again restored by balancing.
                if (_entnahmen[3] > _entnahmen[4] / 2.0)
                {
                    y = _entnahmen[3] - _entnahmen[4] / 2.0; _entnahmen[3] = _entnahmen[4] / 2.0;
                    _entnahmen[5] = _entnahmen[3];
                    _entnahmen[2] = _entnahmen[2] + y * 0.26598000000000005;
                    _entnahmen[6] = _entnahmen[2];
                    _entnahmen[1] = _entnahmen[1] + y * 0.23357800000000004;
                    _entnahmen[7] = _entnahmen[1];
                }
                // Bar 2 may not exceed bar 3. Its whole excess moves to bar 1.
                if (_entnahmen[2] > _entnahmen[3])
                {
                    y = _entnahmen[2] - _entnahmen[3];
                    _entnahmen[2] = _entnahmen[3];
                    _entnahmen[6] = _entnahmen[2];
                    _entnahmen[1] = _entnahmen[1] + y;
                    _entnahmen[7] = _entnahmen[1];
                }
            }
            // After this pair of loops the seven bars sum to GesamtbedarfAllerZapfstellen.
            // Example: total 1000 with no cap leaves 0.884, adding about 0.126 to each bar.
            for (int i = 1; i <= 7; i++)
                futVSpeicherladung -= _entnahmen[i];
            for (int i = 1; i <= 7; i++)
                _entnahmen[i] += futVSpeicherladung / 7.0;
            // Enumerable.Min throws if there are no demand units or if a unit has no tap point
            // with a factor above zero.
            var futMinVerbrauch = MinVerbrauch;
            // Raising bar 4 takes half the increase from each neighbour, cascading outward when a
            // neighbour would go negative. The total stays unchanged.
            if (_entnahmen[4] < futMinVerbrauch)
            {// Auflegungsbalken 4 muss MindestVerbrauch angehoben werden
                var y = futMinVerbrauch - _entnahmen[4];
                _entnahmen[4] += y;
                _entnahmen[5] -= y / 2.0;
                _entnahmen[3] -= y / 2.0;
                if (_entnahmen[3] < 0)
                {// benachbarte Auflegungsbalken muessen auch angehoben werden
                    y = -_entnahmen[3];
                    _entnahmen[3] = 0;
                    _entnahmen[5] = 0;
                    _entnahmen[2] -= y;
                    _entnahmen[6] -= y;
                    if (_entnahmen[2] < 0)
                    {
                        y = -_entnahmen[2];
                        _entnahmen[2] = 0;
                        _entnahmen[6] = 0;
                        _entnahmen[1] -= y;
                        _entnahmen[7] -= y;
                    }
                }
            }
            var futMaxLeistungZapfstellen = MaxLeistungZapfstellen;
            // _entnahmen[4] / tn[4] is the bar's average power. Energy above what the tap points
            // can deliver in that time moves outward one bar pair at a time, keeping the total
            // unchanged.
            if (_entnahmen[4] / tn[4] > futMaxLeistungZapfstellen)
            {// Auflegungsbalken 4 muss Leistung der ZS zum Abzapfen reichen
                var y = _entnahmen[4] - futMaxLeistungZapfstellen * tn[4];
                _entnahmen[4] -= y;
                _entnahmen[5] += y / 2.0;
                _entnahmen[3] += y / 2.0;
                if (_entnahmen[3] / tn[3] > futMaxLeistungZapfstellen)
                {// benachbarte Auflegungsbalken muessen auch angehoben werden
                    y = _entnahmen[3] - futMaxLeistungZapfstellen * tn[3];
                    _entnahmen[3] -= y;
                    _entnahmen[5] -= y;
                    _entnahmen[2] += y;
                    _entnahmen[6] += y;
                    if (_entnahmen[2] / tn[2] > futMaxLeistungZapfstellen)
                    {
                        y = _entnahmen[2] - futMaxLeistungZapfstellen * tn[2];
                        _entnahmen[2] -= y;
                        _entnahmen[6] -= y;
                        _entnahmen[1] += y;
                        _entnahmen[7] += y;
                    }
                }
            }

            // The series starts with a zero entry, then gets seven bars of rounded duration.
            _bedarf.Add(0.0);
            for (int i = 1; i <= 7; i++)
                _bedarf.Add(MathHelper.Round(tn[i]), _entnahmen[i]);
        }

        /// <summary>
        /// Indices 1 to 7 hold bar energies, and bars 5 to 7 mirror 3 to 1. Every run overwrites
        /// them.
        /// </summary>
        readonly double[] _entnahmen = new double[8];

        private double MinVerbrauch
        {
            get
            {
                // Smallest single-draw energy among tap points with a factor above zero, minimised
                // over all units.
                return _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten.Min(be => be.Zapfstellen.Where(zz => zz.AngesetzterVerbrauch.SIValue > 0).Min(z => z.VerbrauchEnergie.SIValue));
            }
        }

        private double MaxLeistungZapfstellen
        {
            get
            {
                // Sums unit count times power × parallel users of tap points with a factor above
                // zero.
                double max = 0;
                foreach (var be in _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten)
                    if (be.Zapfstellen.Count > 0)
                        max += be.Anzahl.SIValue * be.Zapfstellen.Where(zz => zz.AngesetzterVerbrauch.SIValue > 0).Sum(z => z.Power * z.ParalleleVerbraucher.SIValue);
                return max;
            }
        }

        private double AbweichungMittleresIntervall
        {
            get
            {
                var dp = 0.0;
                // Example: period 8000 gives tn = 1000, so t = 430 / Bedarfsdauer. A duration of
                // 215 gives t = 2, which adds one extra energy × parallel users. Durations of 430
                // or more add nothing.
                var tn = _model.Bedarf_NormalverteilungAbweichend.Periodendauer.SIValue / 8.0;
                //mittleres Intervall und Entnahmen aus diesem Intervall berechnen
                foreach (var be in _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten)
                    if (be.Zapfstellen.Count > 0)
                        foreach (var z in be.Zapfstellen)
                        {
                            var t = 0.43 * tn / z.Bedarfsdauer.SIValue;
                            if (t > 1)
                                dp += (t - 1) * z.VerbrauchEnergie.SIValue * z.ParalleleVerbraucher.SIValue;
                        }
                return dp;
            }
        }

        private double GesamtbedarfParallelerZapfstellen
        {
            get
            {// maximaler Bedarf, der dem Kessel innerhalb einer Periode in den Auflegungsbalken zusaetzlich abverlangt wird
                double max = 0;
                foreach (var be in _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten.Where(be => be.Zapfstellen.Count > 0))
                {
                    // Only the tap point with the largest energy × parallel users counts per unit,
                    // weighted by share, count and users.
                    var futVDopp = be.Zapfstellen.Max(z => z.VerbrauchEnergie.SIValue * z.ParalleleVerbraucher.SIValue);
                    max += (be.Nutzungsanteil.SIValue * be.Anzahl.SIValue * be.Nutzeranzahl.SIValue * futVDopp);
                }
                return max;
            }
        }

        /// <summary>
        /// With all users on all tap points, every tap point gets the user count as its factor.
        /// Otherwise only Zapfstellen.Groesste gets it and the rest get 0. Units without tap points
        /// are skipped.
        /// </summary>
        private void SetzeAngesetztenVerbrauch()
        {
            foreach (var be in _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten)
                if (be.Zapfstellen.Count > 0)
                {
                    if (be.AlleNutzerAlleZapfstellen) // jeder nutzer nutzt alle zapfstellen
                        be.Zapfstellen.ForEach(z => z.AngesetzterVerbrauch.SIValue = be.Nutzeranzahl.SIValue);
                    else
                    {// nur eine zapfstelle wird benutzt - abhaengigkeit vom Nutzungsanteil vernachlaessigt
                        var maxZapfstelle = be.Zapfstellen.Groesste;
                        be.Zapfstellen.ForEach(z => z.AngesetzterVerbrauch.SIValue = (z == maxZapfstelle) ? be.Nutzeranzahl.SIValue : 0);
                    }
                }
        }

        private double GesamtbedarfAllerZapfstellen
        {
            get
            { // maximale Gesamtversorgung
                // Per unit: the energy sum when every user uses every tap point, otherwise the
                // largest energy, times share, count and users.
                double max = 0;
                foreach (var be in _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten)
                    if (be.Zapfstellen.Count > 0)
                    {
                        if (be.AlleNutzerAlleZapfstellen)
                        {
                            var futVSumme = be.Zapfstellen.Sum(z => z.VerbrauchEnergie.SIValue);
                            max += be.Nutzungsanteil.SIValue * be.Anzahl.SIValue * be.Nutzeranzahl.SIValue * futVSumme;
                        }
                        else
                        {
                            var futVMaximum = be.Zapfstellen.Max(z => z.VerbrauchEnergie.SIValue);
                            max += be.Nutzungsanteil.SIValue * be.Anzahl.SIValue * be.Nutzeranzahl.SIValue * futVMaximum;
                        }
                    }
                return max;
            }
        }

        private double GesamtbedarfGroessterZapfstellen
        {
            get
            {
                // Like GesamtbedarfAllerZapfstellen but always takes the largest tap energy,
                // regardless of AlleNutzerAlleZapfstellen.
                double max = 0;
                foreach (var be in _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten)
                    if (be.Zapfstellen.Count > 0)
                    {
                        double futVMaximum = be.Zapfstellen.Max(z => z.VerbrauchEnergie.SIValue);
                        max += be.Nutzungsanteil.SIValue * be.Anzahl.SIValue * be.Nutzeranzahl.SIValue * futVMaximum;
                    }
                return max;
            }
        }

        internal double MaxBedarfsleistung
        {
            get
            {
                // Peak power: for each tap point, energy × parallel users ÷ draw duration, summed
                // per unit and multiplied by the unit count.
                double max = 0;
                foreach (var be in _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten)
                    if (be.Zapfstellen.Count > 0)
                    {
                        var futVMaximum = be.Zapfstellen.Sum(z => z.VerbrauchEnergie.SIValue * z.ParalleleVerbraucher.SIValue / z.Bedarfsdauer.SIValue);
                        max += be.Anzahl.SIValue * futVMaximum;
                    }
                return max;
            }
        }

        internal int BenoetigteZeitWorstCase
        {
            get
            { // maximale Gesamtversorgung
                // Example: 5 effective users, Groesste allowing 2 in parallel, duration 300 gives
                // round(5 × 300 / 2) = 750. Any unit whose parallel count is 0, including 0
                // rounded users, returns 0 for the whole property.
                int max = 0;
                foreach (var be in _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten)
                    if (be.Zapfstellen.Count > 0)
                    {
                        var futNutzer = MathHelper.Round(be.Nutzeranzahl.SIValue * be.Nutzungsanteil.SIValue);
                        var zs = be.Zapfstellen.Groesste;
                        var parallel = Math.Min(futNutzer, zs.ParalleleVerbraucher.SIValue);
                        if (parallel > 0)
                            max = Math.Max(max, MathHelper.Round((futNutzer * zs.Bedarfsdauer.SIValue) / parallel));
                        else
                            return 0;
                    }
                return max;
            }
        }
    }
}

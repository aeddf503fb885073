/*
 * Computes a demand index from dwelling groups, or takes a fixed one, then derives a boiler
 * surcharge from that index and the standby storage energy. PrepareCalculation runs the two in
 * this order because CalculateKesselzuschlag reads Bedarfskennzahl. CalculateEntnahmen reads the
 * same Bedarfskennzahl, so it relies on PrepareCalculation having run first. It turns the index
 * into nine symmetric bars: draw bars at odd positions and gaps at even ones. Both methods
 * approximate the error function with truncated power series.
 */
using System;

namespace QuareTix.DiwaCalculations
{
    class Berechnungen_Normalverteilung
        : Berechnungen
    {
        #region Properties

        internal double Bedarfskennzahl { get; private set; }
        internal double Kesselzuschlag { get; private set; }

        #endregion

        #region private functions
        /// <summary>
        /// Sums, over every group, room and tap point, apartments times occupancy times tap count
        /// times scheduled energy, then normalises by 3.5 and 5820.
        /// </summary>
        private void CalculateBedarfskennzahl()
        {
            if (_model.Bedarf_Normalverteilung.BedarfskennzahlFix)
            {
                Bedarfskennzahl = _model.Bedarf_Normalverteilung.BedarfskennzahlVorgegeben.SIValue;
            }
            else
            {
                Bedarfskennzahl = 0.0;
                foreach (Wohnungsgruppe wg in _model.Bedarf_Normalverteilung.Wohnungsgruppen)
                {
                    // Stays null when the group has a bathtub, so no tap point can match the
                    // special shower branch below.
                    Zapfstelle groessteDuscheMitFixerBedarfsKennzahl = null;
                    if (!wg.HatBadewanne) // Wenn Wohnungsgruppe keine Badewanne enh?lt, suche die groesste Dusche im Bad
                        groessteDuscheMitFixerBedarfsKennzahl = wg.GroessteDuscheImBadezimmerKleinerAlsNB1();
                    foreach (var r in wg.Raeume)
                    {
                        if (r.Raumtyp == RaumTyp.Badezimmer) // im Bad: Zapfstellen vom Typ Ungenormt werden ignoriert 140 und 160 L Badewannen durch NBN ersetzt
                            r.ErsetzeKleineZapfstellen();

                        foreach (var zs in r.Zapfstellen)
                        {
                            // Rooms of any type other than bathroom or guest room match no case
                            // and keep 0.
                            double angesetzterVerbrauch = 0.0;
                            switch (r.Raumtyp)
                            {
                                case RaumTyp.Badezimmer:
                                    // Inactive bathroom tap points get 1. The largest shower gets
                                    // the NB1 consumption scaled from a 45 °C mix to its own tap
                                    // temperature and divided by its own energy. Example: cold 10,
                                    // tap 40 gives Verbrauch_NB1 × 30 / 35 / VerbrauchEnergie. At
                                    // a tap temperature of 45 the scaling is 1.
                                    if (!zs.Aktiv)
                                        angesetzterVerbrauch = 1;
                                    else if (zs == groessteDuscheMitFixerBedarfsKennzahl)
                                        angesetzterVerbrauch = Zapfstelle.Verbrauch_NB1 / (45 - zs.KaltwasserTemperatur.UserValue) * (zs.Zapftemperatur.UserValue - zs.KaltwasserTemperatur.UserValue) / zs.VerbrauchEnergie.SIValue;
                                    else
                                        switch (zs.Typ)
                                    {
                                        case ZapfstellenTyp.Ungenormt: angesetzterVerbrauch = 1; break;
                                        case ZapfstellenTyp.Badewanne140_NB1: angesetzterVerbrauch = 1; break;
                                        case ZapfstellenTyp.Badewanne160_NB2: angesetzterVerbrauch = 1; break;
                                        case ZapfstellenTyp.KleinraumWanne_KB: angesetzterVerbrauch = 1; break;
                                        case ZapfstellenTyp.GrossraumWanne_GB: angesetzterVerbrauch = 1; break;
                                        // A shower counts fully only with parallel use or when the
                                        // room has no bathtub. Otherwise the bathtub stands in for
                                        // it.
                                        case ZapfstellenTyp.DuscheSparbrause_BRS: angesetzterVerbrauch = r.ParalleleNutzung || !r.HatBadewanne ? 1 : 0; break;
                                        case ZapfstellenTyp.DuscheNormalbrause_BRN: angesetzterVerbrauch = r.ParalleleNutzung || !r.HatBadewanne ? 1 : 0; break;
                                        case ZapfstellenTyp.DuscheLuxusbrause_BRL: angesetzterVerbrauch = r.ParalleleNutzung || !r.HatBadewanne ? 1 : 0; break;
                                        case ZapfstellenTyp.Waschtisch_WT: angesetzterVerbrauch = 0; break;
                                        case ZapfstellenTyp.Handwaschbecken_HT: angesetzterVerbrauch = 0; break;
                                        case ZapfstellenTyp.KuechenSpuele_SP: angesetzterVerbrauch = 0; break;
                                        // A bidet keeps whatever factor is already stored on it.
                                        case ZapfstellenTyp.Bidet_BD: angesetzterVerbrauch = zs.AngesetzterVerbrauch.SIValue; break;
                                        // Any type not listed here makes the whole calculation
                                        // throw.
                                        default: throw new ArgumentOutOfRangeException("Typ");
                                    }
                                    break;
                                // In guest rooms, tubs count half and showers fully. Wash basins,
                                // bidets and hand basins count only if the room has neither shower
                                // nor tub, and the kitchen sink never counts.
                                case RaumTyp.Gaestezimmer:
                                    switch (zs.Typ)
                                    {
                                        case ZapfstellenTyp.Ungenormt: angesetzterVerbrauch = 1; break;
                                        case ZapfstellenTyp.Badewanne140_NB1: angesetzterVerbrauch = 0.5; break;
                                        case ZapfstellenTyp.Badewanne160_NB2: angesetzterVerbrauch = 0.5; break;
                                        case ZapfstellenTyp.KleinraumWanne_KB: angesetzterVerbrauch = 0.5; break;
                                        case ZapfstellenTyp.GrossraumWanne_GB: angesetzterVerbrauch = 0.5; break;
                                        case ZapfstellenTyp.DuscheSparbrause_BRS: angesetzterVerbrauch = 1; break;
                                        case ZapfstellenTyp.DuscheNormalbrause_BRN: angesetzterVerbrauch = 1; break;
                                        case ZapfstellenTyp.DuscheLuxusbrause_BRL: angesetzterVerbrauch = 1; break;
                                        case ZapfstellenTyp.Waschtisch_WT: angesetzterVerbrauch = r.HatDuscheOderBadewanne ? 0 : 1; break;
                                        case ZapfstellenTyp.Bidet_BD: angesetzterVerbrauch = r.HatDuscheOderBadewanne ? 0 : 1; break;
                                        case ZapfstellenTyp.Handwaschbecken_HT: angesetzterVerbrauch = r.HatDuscheOderBadewanne ? 0 : 1; break;
                                        case ZapfstellenTyp.KuechenSpuele_SP: angesetzterVerbrauch = 0; break;
                                        default: throw new ArgumentOutOfRangeException("Typ");
                                    }
                                    break;
                            }
                            // The factor is stored on the tap point before ScheduledEnergy is
                            // called on it in the next statement.
                            zs.AngesetzterVerbrauch.SIValue = angesetzterVerbrauch;
                            // Example: 10 apartments, 2 occupants, 1 tap, ScheduledEnergy 7.2e6
                            // gives 7.2e6 / 3.6e6 × 1000 = 2000, so 10 × 2 × 1 × 2000 = 40000 is
                            // added.
                            Bedarfskennzahl += (wg.Wohnungsanzahl.SIValue * wg.Belegungszahl.SIValue * zs.Anzahl.SIValue) * (zs.ScheduledEnergy() / 3.6e6 * 1000) /* [ Wh/d * (m? W/W) = ml/d ] */;
                        }
                    }
                }
                // Continuing the example, 40000 / 3.5 / 5820 ≈ 1.964. A computed index below 0.145
                // becomes 0, which zeroes the surcharge and makes CalculateEntnahmen do nothing.
                Bedarfskennzahl = Bedarfskennzahl / 3.5 / 5820.0;
                if (Bedarfskennzahl < 0.145)
                    Bedarfskennzahl = 0;
            }
        }

        private void CalculateKesselzuschlag()
        {
            Kesselzuschlag = 123.45;
            // Z is the heat held by the total standby volume between storage temperature and
            // return temperature. It is 0 if either the volume or that difference is 0.
            var Z = DiwaKonstanten.Cp * DiwaKonstanten.Rho * _model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen * (_model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue - _model.Heizen.Ruecklauftemperatur);
            if (Bedarfskennzahl == 0 || Z == 0)
            {
                Kesselzuschlag = 0.0;
            }
            else
            {
                //W. Hörmann, Dimensionierung von Solarspeicherheizsystemen, S. 15
                var z = (1.0 + Math.Sqrt(Bedarfskennzahl)) / Math.Sqrt(Bedarfskennzahl);
                // z equals 1 + 1/√B. For B = 1, z = 2 and u = 0.488.
                var u = z * 0.2440;
                // Five terms of the erf series. For u = 0.488 this gives about 0.510.
                var err = (2 / Math.Sqrt(Math.PI)) * (u - Math.Pow(u, 3) / 3 + Math.Pow(u, 5) / 10 - Math.Pow(u, 7) / 42 + Math.Pow(u, 9) / 216);
                // The three temps are in seconds (× 3600). For B = 1: temp3 = 7.42 / 2 / 2 × 3600
                // = 6678.
                var temp1 = 5820.0 * (Bedarfskennzahl * err + Math.Sqrt(Bedarfskennzahl)) * 3600;
                var temp2 = 5820.0 * Bedarfskennzahl * z * 3600;
                var temp3 = 7.42 / z / 2 * 3600;
                Kesselzuschlag = (temp1 - Z + (temp2 / 2 / temp3 * (2 * temp3 - 3600))) / 2 / temp3;
                // A negative result means the stored standby heat already covers the peak, so it
                // is clamped to 0.
                Kesselzuschlag = Math.Max(0, Kesselzuschlag);
            }
        }
        #endregion

        protected override void PrepareCalculation()
        {
            CalculateBedarfskennzahl();
            CalculateKesselzuschlag();
        }

        protected override void CalculateEntnahmen()
        {
            // Index 0, including values zeroed by CalculateBedarfskennzahl, and fixed indices
            // below 0.001 skip the method, leaving _bedarf untouched.
            if (Bedarfskennzahl >= 0.001)
            {
                const double LitreToKwh = 35.0 /* Wh/l */;

                // zunaechst Rechnung nach Recknagel s. 1033
                var root_PI = Math.Sqrt(Math.PI);
                var z = (1.0 + Math.Sqrt(Bedarfskennzahl)) / Math.Sqrt(Bedarfskennzahl);
                var u_inf = z * 0.2440 / 6.0; // s.1033 Nach. In Recknagel (90) geringfuegig andere Zahlen fuer den ersten Bedarfsbalken
                var u_sup = z * 3.599 / 6.0;// s.1033 Nach. In Recknagel (90) geringfuegig andere Zahlen fuer den ersten Bedarfsbalken

                // Ten-term erf series evaluated at both bounds. For B = 1, u_inf ≈ 0.0813 and
                // u_sup ≈ 1.1997.
                var err_inf = (2 / root_PI) * (u_inf - Math.Pow(u_inf, 3) / 3 + Math.Pow(u_inf, 5) / 10 - Math.Pow(u_inf, 7) / 42 + Math.Pow(u_inf, 9) / 216
                    - Math.Pow(u_inf, 11) / 1320 + Math.Pow(u_inf, 13) / 9360 - Math.Pow(u_inf, 15) / 75600 + Math.Pow(u_inf, 17) / 685440 - Math.Pow(u_inf, 19) / 2298240);
                var err_sup = (2 / root_PI) * (u_sup - Math.Pow(u_sup, 3) / 3 + Math.Pow(u_sup, 5) / 10 - Math.Pow(u_sup, 7) / 42 + Math.Pow(u_sup, 9) / 216
                    - Math.Pow(u_sup, 11) / 1320 + Math.Pow(u_sup, 13) / 9360 - Math.Pow(u_sup, 15) / 75600 + Math.Pow(u_sup, 17) / 685440 - Math.Pow(u_sup, 19) / 2298240);

                var temp1 = 5820.0 * (Bedarfskennzahl * err_inf + Math.Sqrt(Bedarfskennzahl) * err_sup);
                // Bar levels are mirrored around the centre bar 5: l[1] = l[9], l[3] = l[7]. Even
                // indices are gaps with level 0.
                var l = new double[10];
                l[0] = 0;
                l[5] = temp1 / 407.05;
                l[1] = 0.2098 * l[5] + 11.316;
                l[9] = l[1];
                l[3] = 0.693 * l[5] + 4.4;
                l[7] = l[3];
                l[2] = 0;
                l[4] = 0;
                l[6] = 0;
                l[8] = 0;
                var temp2 = 5820.0 * Bedarfskennzahl * z;
                var t_Peak = 7.42 / z;
                // Widths are in minutes and are converted to seconds (× 60) when added. They
                // mirror like the levels, and the centre bar is fixed at 10 minutes.
                var w = new double[10];
                w[0] = 0;
                w[1] = (temp2 - temp1) / (162.82 * (0.2098 * l[5] + 11.316));
                w[9] = w[1];
                w[3] = (temp2 - temp1) / (162.82 * (0.693 * l[5] + 4.4));
                w[7] = w[3];
                w[5] = 10.0;
                // For B = 1, temp3 = 56.676 (log 1 = 0). With z = 2, t_Peak = 3.71, so w[2] =
                // (222.6 − 56.676) / 2 − w[1].
                var temp3 = 11.192 * Math.Log(Bedarfskennzahl) + 56.676;
                w[2] = (60 * t_Peak - temp3) / 2 - w[1];
                w[8] = w[2];
                w[4] = (temp3 - 10) / 2 - w[3];
                w[6] = w[4];

                // The series restarts at 0 with an initial zero entry. Odd bars go through Add
                // with an energy; even bars go through AddLast with only a duration.
                _bedarf.Init(0, _bedarf.Interval);
                _bedarf.Add(0.0);
                // Energy is level × minutes / 860 × 35 Wh/l, then × 3600 × 1000 to reach
                // watt-seconds.
                _bedarf.Add(MathHelper.Round(w[1] * 60.0), l[1] * w[1] / 860.0 * LitreToKwh /* Wh/l */ * 3600 * 1000 /* Ws */);
                _bedarf.AddLast(MathHelper.Round(w[2] * 60.0));
                _bedarf.Add(MathHelper.Round(w[3] * 60.0), l[3] * w[3] / 860.0 * LitreToKwh /* Wh/l */ * 3600 * 1000 /* Ws */);
                _bedarf.AddLast(MathHelper.Round(w[4] * 60.0));
                _bedarf.Add(MathHelper.Round(w[5] * 60.0), l[5] * w[5] / 860.0 * LitreToKwh /* Wh/l */ * 3600 * 1000 /* Ws */);
                _bedarf.AddLast(MathHelper.Round(w[6] * 60.0));
                _bedarf.Add(MathHelper.Round(w[7] * 60.0), l[7] * w[7] / 860.0 * LitreToKwh /* Wh/l */ * 3600 * 1000 /* Ws */);
                _bedarf.AddLast(MathHelper.Round(w[8] * 60.0));
                _bedarf.Add(MathHelper.Round(w[9] * 60.0), l[9] * w[9] / 860.0 * LitreToKwh /* Wh/l */ * 3600 * 1000 /* Ws */);
            }
        }
    }
}

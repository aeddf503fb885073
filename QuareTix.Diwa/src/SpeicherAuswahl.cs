/*
 * Selects storage tanks from the catalogue in DataModule.AlleSpeicher for the current model.
 * BauartPasst first checks a tank's construction type against the model's preheating type, its
 * system type and the view the tank is chosen for. GetSpeicher then applies the enabled criteria
 * of a Speicherfilter one by one and drops a tank at the first criterion it misses. Results keep
 * catalogue order in a new list.
 */
namespace QuareTix.Diwa
{
    using System.Collections.Generic;
    using System.Linq;

    using QuareTix.DiwaCalculations;

    internal class SpeicherAuswahl
    {
        private readonly Model _model;

        internal SpeicherAuswahl(Model model)
        {
            _model = model;
        }

        /// <summary>
        /// Returns false at the first construction rule a tank breaks and true otherwise;
        /// combinations that no case names, such as Ladesystem with EinSpeicher or ZweiSpeicher,
        /// reach the final return and accept every tank.
        /// </summary>
        private bool BauartPasst(DbSpeicher speicher, Speicherfilter filter, SpeicherViewAuswahl typ)
        {
            switch (_model.Heizen.VorwaermungTyp)
            {
                case VorwaermungTyp.Keine:
                    switch (_model.Heizen.Systemtyp)
                    {
                        case Systemtyp.Speichersystem:
                            // Trinkwasser and Kombispeicher tanks qualify here, but Kombispeicher
                            // tanks are dropped when the filter asks for solar.
                            if ((speicher.Typ != SpeicherTyp.Trinkwasser)
                                && (speicher.Typ != SpeicherTyp.Kombispeicher))
                            {
                                return false;
                            }

                            if (filter.MitSolar && (speicher.Typ == SpeicherTyp.Kombispeicher))
                            {
                                return false;
                            }
                            break;
                        case Systemtyp.Ladesystem:
                            if (speicher.Typ != SpeicherTyp.Ladesystem)
                            {
                                return false;
                            }
                            break;
                        case Systemtyp.Friwa:
                            // In a Friwa system the Friwa view lists only Frischwasserstation
                            // entries, and every other view lists only Heizungswasser tanks.
                            if (typ == SpeicherViewAuswahl.Friwa)
                            {
                                if (speicher.Typ != SpeicherTyp.Frischwasserstation)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                if (speicher.Typ != SpeicherTyp.Heizungswasser)
                                {
                                    return false;
                                }
                            }
                            break;
                    }
                    break;
                case VorwaermungTyp.EinSpeicher:
                    switch (_model.Heizen.Systemtyp)
                    {
                        case Systemtyp.Speichersystem:
                            if (speicher.Typ != SpeicherTyp.Trinkwasser)
                            {
                                return false;
                            }

                            // With one preheat tank, a Trinkwasser tank also needs AnzahlWT of at
                            // least 2.
                            if (speicher.AnzahlWT < 2)
                            {
                                return false;
                            }
                            break;
                        case Systemtyp.Friwa:
                            if (typ == SpeicherViewAuswahl.Friwa)
                            {
                                if (speicher.Typ != SpeicherTyp.Frischwasserstation)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                if (speicher.Typ != SpeicherTyp.Heizungswasser)
                                {
                                    return false;
                                }

                                // A Heizungswasser tank qualifies here only if its
                                // Bereitschaftsvolumen is neither zero nor equal to its Volumen.
                                if ((speicher.Bereitschaftsvolumen.SIValue == 0.0) || (speicher.Bereitschaftsvolumen.SIValue == speicher.Volumen.SIValue))
                                {
                                    return false;
                                }
                            }
                            break;
                    }
                    break;
                case VorwaermungTyp.ZweiSpeicher:
                    switch (_model.Heizen.Systemtyp)
                    {
                        case Systemtyp.Speichersystem:
                            if ((speicher.Typ != SpeicherTyp.Trinkwasser)
                                && (speicher.Typ != SpeicherTyp.Kombispeicher))
                            {
                                return false;
                            }

                            if (filter.MitSolar && (speicher.Typ == SpeicherTyp.Kombispeicher))
                            {
                                return false;
                            }
                            break;
                        case Systemtyp.Friwa:
                            if (typ == SpeicherViewAuswahl.Friwa)
                            {
                                if (speicher.Typ != SpeicherTyp.Frischwasserstation)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                if (speicher.Typ != SpeicherTyp.Heizungswasser)
                                {
                                    return false;
                                }
                            }
                            break;
                    }
                    break;
            }

            return true;
        }

        internal List<DbSpeicher> GetSpeicher(Speicherfilter filter, SpeicherViewAuswahl typ)
        {
            List<DbSpeicher> speicher = new List<DbSpeicher>();

            // In a Friwa system the non-Friwa views list Heizungswasser tanks, so the power and
            // Leistungskennzahl checks apply there only to the Friwa view; every other system
            // keeps them on.
            bool hauptSpeicherCheckAllowed = (typ == SpeicherViewAuswahl.Friwa || _model.Heizen.Systemtyp != Systemtyp.Friwa) ? true : false;
            // Volume checks are skipped for the Friwa view in any system.
            bool vorwaermSpeicherCheckAllowed = (typ != SpeicherViewAuswahl.Friwa) ? true : false;

            foreach (DbSpeicher s in DataModule.AlleSpeicher)
            {
                if (BauartPasst(s, filter, typ))
                {
                    // ShowAllProducts still requires the construction check but bypasses every
                    // later criterion.
                    if (filter.ShowAllProducts)
                    {
                        speicher.Add(s);
                        continue;
                    }

                    // The heat-pump filter looks for the text Heatpump inside Baureihe, compared
                    // ordinally and case-sensitively.
                    if (filter.WpSpeicher && !s.Baureihe.Contains("Heatpump"))
                    {
                        continue;
                    }

                    // The flag returned with the power is ignored; the tank is treated as a
                    // preheat tank only in the Vorwaermspeicher view.
                    if (hauptSpeicherCheckAllowed && filter.CheckUebertragungsleistung)
                    {
                        (bool fv, double leistung) = s.Leistungsdaten.CalcLeistung(s.Heizwasserbedarf, _model.Zapftemperatur, _model.Heizen.Bereitschaft.Vorlauftemperatur, _model.Heizen.KaltwasserTemperatur.SIValue, typ == SpeicherViewAuswahl.Vorwaermspeicher, _model.Heizen.Vorwaermung.SpeicherTemperatur.SIValue, 0.0);
                        // Lower bounds are inclusive, and an upper bound of zero or less means no
                        // upper limit; the volume filters below follow the same rule. Example: Von
                        // 20000 with Bis 0 keeps every tank at 20000 or more.
                        if (leistung < filter.UebertragungsleistungVon.SIValue)
                        {
                            continue;
                        }

                        if ((filter.UebertragungsleistungBis.SIValue > 0.0) && (leistung > filter.UebertragungsleistungBis.SIValue))
                        {
                            continue;
                        }
                    }

                    if (vorwaermSpeicherCheckAllowed && filter.CheckBereitschaftsvolumen)
                    {
                        // The Vorwaermspeicher view compares the whole Volumen, and the other
                        // views compare the Bereitschaftsvolumen.
                        double v = (typ == SpeicherViewAuswahl.Vorwaermspeicher) ? s.Volumen.SIValue : s.Bereitschaftsvolumen.SIValue;
                        if (v < filter.BereitschaftsvolumenVon.SIValue)
                        {
                            continue;
                        }

                        if ((filter.BereitschaftsvolumenBis.SIValue > 0.0) && (v > filter.BereitschaftsvolumenBis.SIValue))
                        {
                            continue;
                        }
                    }

                    if (vorwaermSpeicherCheckAllowed && filter.CheckVorwaermvolumen)
                    {
                        // The preheat volume is Volumen minus Bereitschaftsvolumen; for example,
                        // 500 minus 300 gives 200.
                        double va = s.Volumen.SIValue - s.Bereitschaftsvolumen.SIValue;
                        if (va < filter.VorwaermvolumenVon.SIValue)
                        {
                            continue;
                        }

                        if ((filter.VorwaermvolumenBis.SIValue > 0.0) && (va > filter.VorwaermvolumenBis.SIValue))
                        {
                            continue;
                        }
                    }

                    if (filter.CheckAufstellung && (s.Aufstellart != filter.Aufstellung))
                    {
                        continue;
                    }

                    // Leistungskennzahl is checked only for the Normalverteilung variant, and a
                    // NaN result counts as failing.
                    if (hauptSpeicherCheckAllowed && (_model.Berechnungsvariante == Berechnungsvariante.Normalverteilung) && filter.CheckLeistungskennzahl)
                    {
                        double kz = s.Leistungsdaten.CalcLeistungszahl(s.Heizwasserbedarf, _model.Zapftemperatur, _model.Heizen.Bereitschaft.Vorlauftemperatur, _model.Heizen.KaltwasserTemperatur.SIValue, 0.0).Item2;
                        if (double.IsNaN(kz) || (kz < filter.MinLeistungskennzahl.SIValue))
                        {
                            continue;
                        }
                    }

                    if (filter.CheckEinbringmasze)
                    {
                        // The three delivery dimensions are sorted in ascending order, and a
                        // smallest value of zero is skipped by shifting the next two down.
                        double[] maxMasz = new[] { s.EinbringBreite.SIValue, s.EinbringHoehe.SIValue, s.EinbringTiefe.SIValue }.OrderBy(x => x).ToArray<double>();
                        if (maxMasz[0] == 0.0)
                        {
                            maxMasz[0] = maxMasz[1];
                            maxMasz[1] = maxMasz[2];
                        }

                        // The two smallest dimensions must fit the opening in either orientation,
                        // and the tank is dropped only when both orientations fail. Example: 700,
                        // 700, 1800 fits width 750 and height 750; 0, 600, 1900 becomes 600 and
                        // 1900, which fits width 800 and height 2000 but not width 800 and height
                        // 1500.
                        if ((maxMasz[0] > filter.MaxBreite.SIValue) || (maxMasz[1] > filter.MaxHoehe.SIValue))
                        {
                            if ((maxMasz[1] > filter.MaxBreite.SIValue) || (maxMasz[0] > filter.MaxHoehe.SIValue))
                            {
                                continue;
                            }
                        }
                    }

                    // With MitSolar set, only tanks whose Solar flag is true remain.
                    if (filter.MitSolar && !s.Solar)
                    {
                        continue;
                    }

                    // A tank that reaches this point has passed every enabled criterion.
                    speicher.Add(s);
                }
            }

            return speicher;
        }
    }
}

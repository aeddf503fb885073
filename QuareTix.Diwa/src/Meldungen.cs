/*
 * Builds the list of display messages (Meldung entries) for a project's pages by reading the
 * project's Berechnungen, Model and Profile and formatting their values into user units and
 * labels. Each internal Collect entry point clears the list and then runs one or more private
 * collectors, which append headings, hints, warnings and value lines in a fixed order.
 * CollectMeldungen runs the warnings, marks a separator after the last one, then runs the infos.
 * The infos cover general values, the heating line and, at the storage step, the selected storage.
 * Which entries appear depends on the calculation step, the system type, the pre-heating type and
 * the warning preferences.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.Diwa
{
    /// <summary>
    /// Liste der Meldungen für Textbox-Anzeigen in Form EnergieSoftware.Diwa.Meldung
    /// </summary>
    class Meldungen : List<Meldung>
    {
        // Last gültige Projekt-Instanz
        private Projekt _projekt;

        // abgekürzte Schreiben dazu
        private Berechnungen _berechnungen { get { return _projekt.Berechnungen; } }
        /// <summary>
        /// Each shortcut reads through _projekt on every access, so the collectors always see the
        /// Model and Profile the project holds at collection time. _heizen goes through the Model,
        /// the same as _model.
        /// </summary>
        private Model _model { get { return _projekt.Model; } }
        private Heizen _heizen { get { return _projekt.Model.Heizen; } }
        private Profile _profile { get { return _projekt.Profile; } }

        // 1 Kommastelle, sonst zur Kontroll-Relevanz 3
        private int _stellenEnergie
        {
            // Debug mode raises energy output from 1 to 3 decimals. Several lines below pass a
            // fixed 1 or 3 instead, so they are not affected by this switch.
            get { return DebugMode.IsActive ? 3 : 1; }
        }
        private int _stellenLeistung
        {
            // Same rule for power values; it is used for the peak-draw and flow lines in
            // CollectAllgemeineInfos.
            get { return DebugMode.IsActive ? 3 : 1; }
        }

        // mit Vorwärmung
        private bool _mitVorwaermung
        {
            // Any VorwaermungTyp other than Keine counts as pre-heating. This chooses between two
            // and four binding lines and decides whether the pre-heating warning and the
            // pre-heating share are shown.
            get { return _heizen.VorwaermungTyp != VorwaermungTyp.Keine; }
        }

        // ohne Vorwärmung
        private bool _ohneVorwaermung
        {
            get { return !_mitVorwaermung; }
        }

        /// <summary>
        /// Konstruktor gerufen durch Projekt(). Die Liste wird durch das Model gefüllt.
        /// </summary>
        internal Meldungen(Projekt p)
            : base()
        {
            // A null project is rejected at construction, because every shortcut property
            // dereferences _projekt.
            _projekt = p ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Füllt die Liste mit Infos, wie Sie dann auf den Seiten angezeigt werden.
        /// </summary>
        internal void CollectMeldungen()
        {
            // Clearing first makes each call rebuild the list, so repeated calls never accumulate
            // entries.
            Clear();
            CollectWarnungen();
            // The count guard is needed because Last() throws on an empty list. With no warnings,
            // the infos start the list without a separator.
            if (this.Count > 0) { this.Last().TrennerDanach = true; }
            CollectInfos();
        }

        /// <summary>
        /// Füllt die Liste mit Speicher-Infos, wie Sie dann auf den Seiten angezeigt werden.
        /// </summary>
        internal void CollectSpeicherMelungen()
        {
            // Storage-line values only, without warnings or general infos.
            Clear();
            CollectSpeicherInfos();
        }

        /// <summary>
        /// Füllt die Liste von der angezeigten Seite aufgerufen mit Infos, wie Sie dann auf den Seiten angezeigt werden.
        /// Aufruf von XLineDoc_FormularAufruf_Heizlinie().
        /// </summary>
        internal void CollectInfoMelungen()
        {
            // General block only; how much of it appears depends on the calculation step.
            Clear();
            CollectAllgemeineInfos();
        }

        /// <summary>
        /// Aufruf von XLineDoc_FormularAufruf_Heizlinie()
        /// </summary>
        internal void CollectWarnugenMelungen()
        {
            // Warnings only, with no trailing separator.
            Clear();
            CollectWarnungen();
        }

        /// <summary>
        /// Meldungen auf Heizlinienseite
        /// </summary>
        internal void CollectHeizlinieMeldungen()
        {
            Clear();
            // The heading comes before the heating-line values, in the same order CollectInfos
            // uses.
            this.Add(new Meldung(MeldungTyp.Ueberschrift, Resources.rs_Heizlinie, false));
            CollectHeizenInfos();
        }

        /// <summary>
        /// Infos zum Bereitschafts/Vorwärmspeicher
        /// </summary>
        private void CollectHeizenInfos()
        {
            // The heating line passes false to these checks; CollectSpeicherInfos passes true for
            // the same two hints.
            if (_berechnungen.Durchflusserwaermung(false))
            {
                Add(new Meldung(MeldungTyp.Hinweis, Resources.rs_Durchflusserwaermung, false));
            }
            if (_berechnungen.Gesamtbevorratung(false))
            {
                Add(new Meldung(MeldungTyp.Hinweis, Resources.rs_Gesamtbevorratung + " (" + Resources.rs_Heizlinie + ")", false));
            }

            string wert, einheit;

            // Storage capacity is computed from the standby volume, the storage temperature and
            // the return temperature. It is shown only when the volume is positive.
            if (_model.Heizen.Bereitschaft.Volumen.SIValue > 0)
            {
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
                    _heizen.SpeicherWaermeinhalt(_heizen.Bereitschaft.Volumen.SIValue, _heizen.Bereitschaft.SpeicherTemperatur.SIValue, _heizen.Ruecklauftemperatur),
                    Quantity.ThermischeEnergie, _stellenEnergie, out wert, out einheit);
                this.Add(new Meldung(Resources.rs_Speicherkapazitaet.DP(), wert, einheit, false));
            }

            // The minimum capacity is formatted once and then labelled in one of two ways. It is
            // shown only for Speichersystem with a positive standby volume.
            if (this._model.Heizen.Systemtyp == Systemtyp.Speichersystem && _model.Heizen.Bereitschaft.Volumen.SIValue > 0)
            {
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_profile.Heizlinie.Minimalkapazitaet.Wert,
                    Quantity.ThermischeEnergie, _stellenEnergie, out wert, out einheit);

                // Wenn Minkap im Prozess nicht relevant
                if (ModelHelper.MinKapNichtRelevant(_projekt))
                {
                    // Only the label changes when the minimum capacity is not relevant: the suffix
                    // is attached before DP is applied, and the value stays the same.
                    Add(new Meldung((Resources.rs_Minimalkapazitaet + Resources.rs_nichtRelevant.LKK()).DP(), wert, einheit, false));
                }
                else
                {
                    Add(new Meldung((Resources.rs_Minimalkapazitaet).DP(), wert, einheit, false));
                }
            }

            if (_model.Heizen.Bereitschaft.Volumen.SIValue > 0)
            {
                // Dividing by 24 and 3600 spreads a daily quantity over 86,400 seconds, turning
                // energy per day into an average power. For example, 8,640,000 per day becomes
                // 100. The output always uses 3 decimals, regardless of debug mode.
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
                      Speicher.StandardStandbyVerluste(_heizen.Bereitschaft.Volumen.SIValue, _heizen.Bereitschaft.SpeicherTemperatur.SIValue)
                    / 24 / 3600,
                    Quantity.ThermischeLeistung, 3, out wert, out einheit);
                this.Add(new Meldung(Resources.rs_Speicherverluste.DP(), wert, einheit, false));
            }

            // All four bindings are read up front, but only two are used without pre-heating; all
            // four are used with it.
            int meldungGesamteKesselbindung = _profile.Heizlinie.GesamteKesselbindungBereitschaft;
            int meldungGesamteKesselbindungVorwaermung = _profile.Heizlinie.GesamteKesselbindungVorwaermung;
            int meldungLaengsteBindung = _profile.Heizlinie.MaxKesselbindungBereitschaft;
            int meldungLaengsteBindungVorwaermung = _profile.Heizlinie.MaxKesselbindungVorwaermung;

            // Without pre-heating, two lines are shown: the total binding and the longest binding
            // for standby. With pre-heating, the pre-heating pair is shown first, then the standby
            // pair under the WE2 labels.
            if (_ohneVorwaermung)
            {
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungGesamteKesselbindung, Quantity.Bedarfsdauer, _stellenEnergie, out wert, out einheit);
                Add(new Meldung(Resources.rs_GesamtBindungDesWE.DP(), wert, einheit, false));

                // The longest binding always uses 1 decimal, while the total binding follows
                // _stellenEnergie.
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungLaengsteBindung, Quantity.Bedarfsdauer, 1, out wert, out einheit);
                Add(new Meldung(Resources.rs_LaengsteBindung.DP(), wert, einheit, false));
            }
            else
            {
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungGesamteKesselbindungVorwaermung, Quantity.Bedarfsdauer, _stellenEnergie, out wert, out einheit);
                Add(new Meldung(Resources.rs_Bindung_WE1_Vorwaermung.DP(), wert, einheit, false));
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungLaengsteBindungVorwaermung, Quantity.Bedarfsdauer, 1, out wert, out einheit);
                Add(new Meldung(Resources.rs_LaengsteBindungVorwaermung.DP(), wert, einheit, false));

                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungGesamteKesselbindung, Quantity.Bedarfsdauer, _stellenEnergie, out wert, out einheit);
                Add(new Meldung(Resources.rs_Bindung_WE2_Bereitschaft.DP(), wert, einheit, false));
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungLaengsteBindung, Quantity.Bedarfsdauer, 1, out wert, out einheit);
                Add(new Meldung(Resources.rs_LaengsteBindungBereitschaft.DP(), wert, einheit, false));
            }
        }


        /// <summary>
        /// Meldung Anzeige auf Speicherlinienseite
        /// </summary>
        private void CollectSpeicherInfos()
        {
            // The storage line passes true to the same checks that the heating line calls with
            // false.
            if (_berechnungen.Durchflusserwaermung(true))
            {
                Add(new Meldung(MeldungTyp.Hinweis, Resources.rs_Durchflusserwaermung, false));
            }
            if (_berechnungen.Gesamtbevorratung(true))
            {
                Add(new Meldung(MeldungTyp.Hinweis, Resources.rs_Gesamtbevorratung + " (" + Resources.rs_Speicherlinie + ")", false));
            }

            string wert, einheit;
            // Capacity here uses the total volume of all storage at the standby storage
            // temperature. Unlike the heating line, there is no positive-volume guard, so this
            // line is always added.
            UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
                _heizen.SpeicherWaermeinhalt(_berechnungen.GesamtVolumenAllerSpeicher(false), _heizen.Bereitschaft.SpeicherTemperatur.SIValue, _heizen.Ruecklauftemperatur),
                Quantity.ThermischeEnergie, _stellenEnergie, out wert, out einheit);
            this.Add(new Meldung(Resources.rs_Speicherkapazitaet.DP(), wert, einheit, false));

            // For Speichersystem the storage-line minimum capacity is shown without the
            // not-relevant check used on the heating line.
            if (_model.Heizen.Systemtyp == Systemtyp.Speichersystem)
            {
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_profile.HeizlinieSpeicher.Minimalkapazitaet.Wert, Quantity.ThermischeEnergie, _stellenEnergie, out wert, out einheit);
                Add(new Meldung(Resources.rs_Minimalkapazitaet.DP(), wert, einheit, false));
            }

            // Losses come from the model's selected standby storage at the standby temperature.
            // The same division by 24 and 3600 turns them into a power.
            UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
                  (this._model.Speicher.Bereitschaft.GesamtStandbyVerluste(_heizen.Bereitschaft.SpeicherTemperatur.SIValue))
                / 24 / 3600, Quantity.ThermischeLeistung, 3, out wert, out einheit);
            this.Add(new Meldung(Resources.rs_Speicherverluste.DP(), wert, einheit, false));

            // Friwa systems get no binding lines here. The other systems use the same layout as
            // the heating line, but with values from HeizlinieSpeicher.
            if (_model.Heizen.Systemtyp != Systemtyp.Friwa)
            {
                int meldungGesamteKesselbindung = _profile.HeizlinieSpeicher.GesamteKesselbindungBereitschaft;
                int meldungGesamteKesselbindungVorwaermung = _profile.HeizlinieSpeicher.GesamteKesselbindungVorwaermung;
                int meldungLaengsteBindung = _profile.HeizlinieSpeicher.MaxKesselbindungBereitschaft;
                int meldungLaengsteBindungVorwaermung = _profile.HeizlinieSpeicher.MaxKesselbindungVorwaermung;

                if (_ohneVorwaermung)
                {
                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungGesamteKesselbindung, Quantity.Bedarfsdauer, _stellenEnergie, out wert, out einheit);
                    Add(new Meldung(Resources.rs_GesamtBindungDesWE.DP(), wert, einheit, false));

                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungLaengsteBindung, Quantity.Bedarfsdauer, 1, out wert, out einheit);
                    Add(new Meldung(Resources.rs_LaengsteBindung.DP(), wert, einheit, false));
                }
                else
                {
                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungGesamteKesselbindungVorwaermung, Quantity.Bedarfsdauer, _stellenEnergie, out wert, out einheit);
                    Add(new Meldung(Resources.rs_Bindung_WE1_Vorwaermung.DP(), wert, einheit, false));
                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungLaengsteBindungVorwaermung, Quantity.Bedarfsdauer, 1, out wert, out einheit);
                    Add(new Meldung(Resources.rs_LaengsteBindungVorwaermung.DP(), wert, einheit, false));

                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungGesamteKesselbindung, Quantity.Bedarfsdauer, _stellenEnergie, out wert, out einheit);
                    Add(new Meldung(Resources.rs_Bindung_WE2_Bereitschaft.DP(), wert, einheit, false));
                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(meldungLaengsteBindung, Quantity.Bedarfsdauer, 1, out wert, out einheit);
                    Add(new Meldung(Resources.rs_LaengsteBindungBereitschaft.DP(), wert, einheit, false));
                }
            }
        }

        /// <summary>
        /// Aufruf von mehreren Stellen, Ggf. Trenner nach letzter Info hinzufügen.
        /// </summary>
        private void AddTrenner()
        {
            // Sets the flag on the preceding entry instead of inserting an entry; the guard avoids
            // Last() on an empty list. If a group added nothing, the flag is simply set again on
            // the same entry.
            if (this.Count > 0) { this.Last().TrennerDanach = true; }
        }

        /// <summary>
        /// Infos Allgemein, auf Bedarfs- und auf Speicherlinienseite
        /// </summary>
        private void CollectAllgemeineInfos()
        {
            string wert, einheit;

            // The last value of Bedarf is shown as the total demand, together with a second,
            // unlabelled line giving the matching volume.
            if (_profile.Bedarf.Count > 0)
            {
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_profile.Bedarf.Last, Quantity.ThermischeEnergie, _stellenEnergie, out wert, out einheit);
                this.Add(new Meldung(Resources.rs_Gesamtbedarf.DP(), wert, einheit, true));

                // The volume equals energy / (Cp·Rho·ΔT), where ΔT is the maximum tap temperature
                // minus the cold-water temperature. For example, if Cp·Rho were 4.19 MJ/(m³·K) and
                // ΔT 50 K, 20.95 MJ would give 0.1 m³, shown with 0 decimals.
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_profile.Bedarf.Last / DiwaKonstanten.Cp / DiwaKonstanten.Rho / (_model.MaxBedarfZapftemperatur - _model.Heizen.KaltwasserTemperatur.SIValue), Quantity.VolumenFluessigkeit, 0, out wert, out einheit);
                this.Add(new Meldung("", wert, einheit, true));
            }

            AddTrenner();

            // MaxSteigung provides both the peak value and the time it occurs. The time is
            // formatted and appended to the label through KK.
            var spitze_Bedarf = _profile.Bedarf.MaxSteigung;
            UnitConvert.ToUserValueAndUnitWithDecimalPlaces(spitze_Bedarf.Wert, Quantity.ThermischeLeistung, _stellenLeistung, out wert, out einheit);
            string meldungUhrzeit = MathHelper.FormatTime(spitze_Bedarf.Zeit, false);

            Add(new Meldung((Resources.rs_MaxEntnahmeSteigung + " " + meldungUhrzeit.KK()).DP(), wert, einheit, true));

            // The rest runs only at the Heizen or Speicher step. At any other step the block ends
            // after the peak draw, with no separator after it.
            if (!new[] { Berechnungsschritt.Heizen,
                         Berechnungsschritt.Speicher }.Contains(_profile.Berechnungsschritt))
            {
                return;
            }

            // The peak of the heating line's demand including losses, shown as a power.
            UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_profile.Heizlinie.BedarfMitVerlusten.MaxSteigung.Wert, Quantity.ThermischeLeistung, _stellenLeistung, out wert, out einheit);
            Add(new Meldung(Resources.rs_DurchflussMitErklaerung.DP(), wert, einheit, false));

            // friwa
            switch (_model.Heizen.Systemtyp)
            {
                // Friwa shows the maximum pouring rate at the Friwa outlet temperature, and that
                // temperature goes into the label.
                case Systemtyp.Friwa:
                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(ModelHelper.MaxSchuettleistungFriwa(_projekt), Quantity.Bedarfsrate, 1, out wert, out einheit);
                    Add(new Meldung((($"  ({Resources.rs_Austrittstemperatur} = {_model.Heizen.FriwaAustrittTemperatur.ToUserValueAndUnit()})")).DP(), wert, einheit, true));
                    break;

                case Systemtyp.Speichersystem:
                    // Speichersystem shows the maximum tap rate at the maximum demand tap
                    // temperature, with the temperature in whole degrees Celsius.
                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(ModelHelper.MaxZapfrate(_projekt, _model.MaxBedarfZapftemperatur), Quantity.Bedarfsrate, 1, out wert, out einheit);
                    Add(new Meldung((($"  ({Resources.rs_Austrittstemperatur} = "
                        + UnitConvert.ToUserValueWithDecimalPlaces(_model.MaxBedarfZapftemperatur, Unit.Celsius, 0) + " °C)")).DP(), wert, einheit, true));
                    break;

                case Systemtyp.Ladesystem:
                    // Ladesystem computes the tap rate at the standby storage temperature and
                    // shows that temperature in the label.
                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(ModelHelper.MaxZapfrate(_projekt, _heizen.Bereitschaft.SpeicherTemperatur.SIValue), Quantity.Bedarfsrate, 1, out wert, out einheit);
                    Add(new Meldung((($"  ({Resources.rs_Speichertemperatur} = "
                        + _heizen.Bereitschaft.SpeicherTemperatur.ToUserValueAndUnit() + ")")).DP(), wert, einheit, true));
                    break;

                default:
                    // Any other Systemtyp throws, so a new system type needs its own case here
                    // before the info page can be built.
                    throw new ArgumentException();
            }


            AddTrenner();

            // Verteilverluste
            if (!_model.BedarfInklVerteilverlusten)
            {
                // Daily circulation losses are shown as a power with 3 decimals. When the demand
                // already includes distribution losses, a text line with an empty unit is shown
                // instead.
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_model.Heizen.TaeglicheZirkulationsverluste / 24 / 3600, Quantity.ThermischeLeistung, 3, out wert, out einheit);
                this.Add(new Meldung(Resources.rs_Verteilverluste.DP(), wert, einheit, false));
            }
            else
            {
                this.Add(new Meldung(Resources.rs_Verteilverluste.DPL(), Resources.rs_VerteilverlusteImBedarfsprofilEnthalten, "", false));
            }

            AddTrenner();

            // Anteil Vorwärmung
            if (_mitVorwaermung)
            {
                // The pre-heating share uses 1 decimal, and the separator after it is added only
                // in this branch.
                UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_profile.Heizlinie.AnteilVorwaermung, Quantity.Anteil, 1, out wert, out einheit);
                Add(new Meldung(Resources.rs_AnteilVorwaermung.DP(), wert, einheit, false));

                AddTrenner();
            }
        }

        /// <summary>
        /// Meldungsliste für die Info-Webbrowser füllen.
        /// </summary>
        private void CollectInfos()
        {
            // The order is: general values, then the heading and heating-line values, and finally
            // the storage block when it applies.
            CollectAllgemeineInfos();

            this.Add(new Meldung(MeldungTyp.Ueberschrift, Resources.rs_Heizlinie, false));
            CollectHeizenInfos();

            // meldungen für Gewählte Speicher
            if ((_profile.Berechnungsschritt == Berechnungsschritt.Speicher)
             && _model.Speicher.Bereitschaft.Count > 0)
            {
                // The storage block appears only at the Speicher step with at least one selected
                // standby storage, and a separator is placed before its heading.
                AddTrenner();
                Add(new Meldung(MeldungTyp.Ueberschrift, Resources.rs_GewaehlteSpeicher, false));
                CollectSpeicherInfos();
            }
        }

        /// <summary>
        /// Meldungs-Liste für den Warnungswebbrowser füllen.
        /// </summary>
        private void CollectWarnungen()
        {
            // The demand step produces no warnings at all.
            if (_profile.Berechnungsschritt == Berechnungsschritt.Bedarf)
            {
                return;
            }

            // Meldung für Überschreitung ParameterEinstellungen
            if (Preferences.Options.MaxBindungBereitschaftWarnungAusgeben
                && _profile.Heizlinie.MaxKesselbindungBereitschaft > Preferences.Options.MaxBindungBereitschaft.SIValue)
            {
                // The check compares SI values, but the message shows the preference in user
                // units.
                this.Add(new Meldung(MeldungTyp.WarnungHeizen, string.Format(Resources.rs_BindungWEBereitschaftGroesserAls_xx_Min, Preferences.Options.MaxBindungBereitschaft.UserValue), false));
            }
            if (_mitVorwaermung)
            {
                // On the heating line, the pre-heating binding is checked only when pre-heating is
                // set.
                if (Preferences.Options.MaxBindungVorwaermungWarnungAusgeben
                    && _profile.Heizlinie.MaxKesselbindungVorwaermung > Preferences.Options.MaxBindungVorwaermung.SIValue)
                {
                    this.Add(new Meldung(MeldungTyp.WarnungHeizen, string.Format(Resources.rs_BindungWEVorwaermungGroesserAls_xx_Min, Preferences.Options.MaxBindungVorwaermung.UserValue), true));
                }
            }

            // These two heating-line warnings need a positive standby volume.
            if (_profile.Heizlinie.Minimalkapazitaet.Unterschritten && _model.Heizen.Bereitschaft.Volumen.SIValue > 0)
            {
                this.Add(new Meldung(MeldungTyp.WarnungHeizen, Resources.rs_MinimalkapazitaetUnterschritten, false));
            }

            if (_profile.Heizlinie.BedarfslinieUnterschritten && _model.Heizen.Bereitschaft.Volumen.SIValue > 0)
            {
                // With a positive generator delay and VolumenFix differing from LeistungFix, the
                // delay legend replaces the generic message that the heating line is below the
                // demand line.
                if (_heizen.Bereitschaft.VerzoegerungWaermeerzeuger.SIValue > 0 && _model.Heizen.VolumenFix != _model.Heizen.LeistungFix)
                {
                    Add(new Meldung(MeldungTyp.WarnungHeizen, Resources.rs_Legende_VerzoegerungWE, true));
                }
                else
                {
                    this.Add(new Meldung(MeldungTyp.WarnungHeizen, Resources.rs_HeizlinieUnterBedarfslinie, true));
                }
            }

            // Abweichende Normalverteilung
            if (this._model.Berechnungsvariante == Berechnungsvariante.NormalverteilungAbweichend)
            {
                // This branch is used only for the NormalverteilungAbweichend variant, where the
                // maximum demand power is read from the variant-specific calculation.
                var berechnungVar2 = _berechnungen as Berechnungen_NormalverteilungAbweichend;

                double maxBedarf = berechnungVar2.MaxBedarfsleistung;
                // The hint appears when the heating line's peak demand with losses is below
                // maxBedarf. Both values are passed to the message with 1 decimal.
                if (this._profile.Heizlinie.BedarfMitVerlusten.MaxSteigung.Wert < maxBedarf)
                {
                    this.Add(new Meldung(MeldungTyp.Hinweis, String.Format(Resources.rs_Legende_AbweichendBedarfzuGross
                        , UnitConvert.ToUserValueAndUnitWithDecimalPlaces(maxBedarf, Quantity.ThermischeLeistung, 1)
                        , UnitConvert.ToUserValueAndUnitWithDecimalPlaces(_profile.Heizlinie.BedarfMitVerlusten.MaxSteigung.Wert, Quantity.ThermischeLeistung, 1))
                        , true));
                }

                // A separate hint asks to change the variant when not all intervals are occupied.
                if (!berechnungVar2.AlleIntervalleBelegt)
                {
                    this.Add(new Meldung(MeldungTyp.Hinweis, Resources.rs_BerechnungsvarianteBitteAendern, true));
                }
            }

            // Storage-line warnings follow only at steps after Heizen.
            if (this._profile.Berechnungsschritt == Berechnungsschritt.Heizen)
            {
                return;
            }

            // Längste Bindungen
            if (Preferences.Options.MaxBindungBereitschaftWarnungAusgeben
                && _profile.HeizlinieSpeicher.MaxKesselbindungBereitschaft
                > Preferences.Options.MaxBindungBereitschaft.SIValue)
            {
                this.Add(new Meldung(MeldungTyp.WarnungSpeicher, string.Format(Resources.rs_BindungWEBereitschaftGroesserAls_xx_Min,
                    Preferences.Options.MaxBindungBereitschaft.UserValue), false));
            }
            if (Preferences.Options.MaxBindungVorwaermungWarnungAusgeben
                && _profile.HeizlinieSpeicher.MaxKesselbindungVorwaermung
                > Preferences.Options.MaxBindungVorwaermung.SIValue)
            {
                this.Add(new Meldung(MeldungTyp.WarnungSpeicher, string.Format(Resources.rs_BindungWEVorwaermungGroesserAls_xx_Min, Preferences.Options.MaxBindungVorwaermung.UserValue), false));
            }

            // The minimum-capacity warning for the storage line applies only to Speichersystem,
            // and only when Durchflusserwaermung(true) is false.
            if ((_model.Heizen.Systemtyp == Systemtyp.Speichersystem
                  && _profile.HeizlinieSpeicher.Minimalkapazitaet.Unterschritten && !_berechnungen.Durchflusserwaermung(true)))
            {
                this.Add(new Meldung(MeldungTyp.WarnungSpeicher, Resources.rs_MinimalkapazitaetUnterschritten, true));
            }

            // Same choice between the delay legend and the generic message as on the heating line,
            // but using the storage-line flag and WarnungSpeicher.
            if (_profile.HeizlinieSpeicher.BedarfslinieUnterschritten)
            {
                if (_heizen.Bereitschaft.VerzoegerungWaermeerzeuger.SIValue > 0 && _model.Heizen.VolumenFix != _model.Heizen.LeistungFix)
                {
                    Add(new Meldung(MeldungTyp.WarnungSpeicher, Resources.rs_Legende_VerzoegerungWE, true));
                }
                else
                {
                    this.Add(new Meldung(MeldungTyp.WarnungSpeicher, Resources.rs_HeizlinieUnterBedarfslinie, true));
                }
            }
        }

    }
}

/*
 * Builds a hot-water demand curve and then simulates heating curves (Heizlinie) for the heater
 * and, when tanks are selected, for the tanks, searching for whichever volume or power the model
 * leaves open. Calculate is the entry point: it locks the UI and runs the requested steps in the
 * fixed order demand, heating, storage. On success it aligns the end times of all curves and
 * clones the model; on an exception or cancellation it clears both heating curves. The variant
 * subclass picked by CreateBerechnungen fills the demand through PrepareCalculation and
 * CalculateEntnahmen. The searches step a throwaway Heizlinie over power or volume, write results
 * back into the model, and stop on a shared flag set by the progress dialog's cancel handler.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.DiwaCalculations
{
    /// <summary>
    /// Base class for the demand variants. One instance keeps the same model and profile for its
    /// whole life; they are set once by Init, which only the factory calls.
    /// </summary>
    internal abstract class Berechnungen
    {
        /// <summary>
        /// Steps requested by the latest Calculate call. InternalCalculation and
        /// FinalizeCalculation both read this field, so it must be assigned before either of them
        /// runs.
        /// </summary>
        Berechnungsschritt[] _steps;
        /// <summary>
        /// Snapshot of model.Heizen taken at the last SaveResults. ValidResults compares the live
        /// model against it to decide whether the existing heating curve still matches the model.
        /// </summary>
        Heizen _heizenSaved;
        /// <summary>
        /// Set only by CancelIterationHandler and reset at the start of each Calculate. The power
        /// loops and the parallel volume search poll it and throw when they see it set.
        /// </summary>
        bool _cancelled;
        Profile _profile;
        /// <summary>
        /// These properties read through _profile on every access, so they return whatever curves
        /// the profile holds at that moment. They can only be used after Init has assigned the
        /// profile.
        /// </summary>
        protected Dataseries _bedarf { get { return _profile.Bedarf; } }
        protected Heizlinie _heizlinie { get { return _profile.Heizlinie; } }
        protected Heizlinie _heizlinieSpeicher { get { return _profile.HeizlinieSpeicher; } }
        protected Model _model;
        /// <summary>
        /// Clone of the model taken at the end of a successful run. It is null until then, and Init
        /// resets it to null.
        /// </summary>
        protected Model _lastCalculatedModel;
        /// <summary>
        /// Refers to the static shared parameters, so SimIntervall and AbweichungOk values written
        /// here are visible to every instance.
        /// </summary>
        SimulationParameters _simParameters { get { return CalculationPreferences.SimParameters; } }
        /// <summary>
        /// Binds the model and profile, creates a new empty Heizen snapshot and drops any
        /// previously calculated model.
        /// </summary>
        void Init(Model model, Profile profile)
        {
            _model = model;
            _profile = profile;
            _lastCalculatedModel = null;
            _heizenSaved = new Heizen(null, false);
        }

        /// <summary>
        /// Creates the subclass for the variant and binds it to the model. It then forces a filter
        /// reset, invalidates the saved results and runs only the demand step, so the returned
        /// object already holds a demand curve. An unknown variant throws
        /// ArgumentOutOfRangeException before anything in the model is touched.
        /// </summary>
        internal static Berechnungen CreateBerechnungen(Berechnungsvariante variante, Model model, Profile profile)
        {
            Berechnungen berechnungen;
            switch (variante)
            {
                case Berechnungsvariante.Normalverteilung:
                    berechnungen = new Berechnungen_Normalverteilung();
                    // Only this variant overwrites the cold-water temperature, both on the value
                    // object and through the model setter. The other variants keep the value
                    // already in the model.
                    model.Heizen.KaltwasserTemperatur.SIValue = 283.15;
                    model.SetKaltwasserTemperatur(283.15);
                    break;
                case Berechnungsvariante.NormalverteilungAbweichend:
                    berechnungen = new Berechnungen_NormalverteilungAbweichend();
                    break;
                case Berechnungsvariante.Komplex:
                    berechnungen = new Berechnungen_Komplex();
                    break;
                case Berechnungsvariante.Seriell:
                    berechnungen = new Berechnungen_Seriell();
                    break;
                case Berechnungsvariante.Tagesprofil:
                    berechnungen = new Berechnungen_Tagesprofil();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            berechnungen.Init(model, profile);
            model.ForceFilterReset = true;
            berechnungen.InvalidateResults();
            // Only the demand step runs here. The heating and storage curves come from later
            // Calculate calls with their own steps.
            berechnungen.Calculate(Berechnungsschritt.Bedarf);
            return berechnungen;
        }

        /// <summary>
        /// Empty hook. InternalCalculation calls it after resetting the demand series and before
        /// CalculateEntnahmen, so a subclass can prepare its input there.
        /// </summary>
        protected virtual void PrepareCalculation()
        {
        }

        /// <summary>
        /// Empty hook that subclasses override to fill _bedarf. AdaptSimIntervall runs right after
        /// it and picks the interval from the range of the series filled here.
        /// </summary>
        protected virtual void CalculateEntnahmen()
        {
        }

        /// <summary>
        /// Passed to StartIterationProgress. It only sets the flag, so a running loop stops at its
        /// next check, and the task in the middle of a step finishes that step first.
        /// </summary>
        void CancelIterationHandler()
        {
            _cancelled = true;
        }

        /// <summary>
        /// The steps are processed in the fixed order demand, heating, storage, whatever order they
        /// are passed in. With an empty array no curve is computed, but invalid curves are still
        /// cleared, and FinalizeCalculation returns at once.
        /// </summary>
        internal void Calculate(params Berechnungsschritt[] steps)
        {
            _steps = steps;
            _cancelled = false;
            // The UI stays locked through the calculation and its finalization, and is unlocked
            // only afterwards.
            CalculationPreferences.BerechnungenUI.LockUI(true);
            bool fehlgeschlagen = false;
            try
            {
                InternalCalculation();
            }
            catch
            {
                // Every exception lands here, including the "Iteration cancelled" ones thrown by
                // the loops. The progress display is closed here because the loop that threw
                // skipped its own CloseIterationProgress call.
                CalculationPreferences.BerechnungenUI.CloseIterationProgress();
                fehlgeschlagen = true;
            }

            // The cancelled flag is set through the progress dialog's cancel handler during an
            // iteration. A calculation that failed is finished the same way, so no partial
            // curves are kept as results.
            if (_cancelled || fehlgeschlagen)
                FinalizeCancelledCalculation();
            else
                FinalizeCalculation();
            // The unlock runs after both the cancelled path and the successful path.
            CalculationPreferences.BerechnungenUI.LockUI(false);
        }

        /// <summary>
        /// Runs the demand, heating and storage steps in turn. Each step writes into the profile's
        /// shared curves, and later steps read the results of earlier ones.
        /// </summary>
        void InternalCalculation()
        {
            CalculationPreferences.Log("Berechnungen.InternalCalculation", "Begin");
            if (_steps.Contains(Berechnungsschritt.Bedarf))
            {
                CalculationPreferences.Log("Berechnungen.InternalCalculation", "Before DemandCalculation");
                // The interval is reset to 1 while the demand is built, unless the user fixed it.
                // AdaptSimIntervall then widens it once the range of the demand is known.
                _simParameters.SimIntervall = CalculationPreferences.SimParameters.SimIntervallFixed
                    ? CalculationPreferences.SimParameters.SimIntervall : 1;
                // The demand series is reinitialised before the subclass hooks fill it, so no
                // values from an earlier run remain.
                _bedarf.Init(0, _simParameters.SimIntervall);

                PrepareCalculation();
                CalculateEntnahmen();
                // Coarsens the interval of the demand and both heating curves according to the
                // range of the new demand.
                AdaptSimIntervall();
                CalculationPreferences.Log("Berechnungen.InternalCalculation", "After DemandCalculation");
            }

            // An invalid demand clears both curves and skips the heating and storage steps, even
            // when they were requested.
            if (_bedarf.IsInvalid)
            {
                _heizlinie.Clear();
                _heizlinieSpeicher.Clear();
                return;
            }

            // The heating step also needs a valid preheating setup. When it is skipped, the
            // existing curve is kept only while ValidResults still holds.
            if (_steps.Contains(Berechnungsschritt.Heizen) && VolumenUndLeistungGueltig)
            {
                CalculationPreferences.Log("Berechnungen.InternalCalculation", "Before CalculateVolumenOderLeistung");
                CalculateVolumenOderLeistung();
                CalculationPreferences.Log("Berechnungen.InternalCalculation", "After CalculateVolumenOderLeistung");
                // The volume is prepared after CalculateVolumenOderLeistung because that method
                // may have just written a new standby volume into the model.
                _heizlinie.PrepareVolumen(_model.Heizen.Bereitschaft.Volumen.SIValue,
                    _model.Heizen.Vorwaermung.Volumen.SIValue);
                // Flow-rate heating with zero standby volume needs no storage simulation. Output
                // and standby output are copied from the demand with losses, useful heat from the
                // raw demand, and the minimum capacity is cleared.
                if (Durchflusserwaermung() && _model.Heizen.Bereitschaft.Volumen.SIValue == 0)
                {
                    CalculationPreferences.Log("Berechnungen.InternalCalculation","Flow rate heating");
                    _heizlinie.Abgabe.InitFrom(_heizlinie.BedarfMitVerlusten);
                    _heizlinie.AbgabeBereitschaft.InitFrom(_heizlinie.BedarfMitVerlusten);
                    _heizlinie.Nutzwaerme.InitFrom(_profile.Bedarf);
                    _heizlinie.ClearMinimalkapazitaet();
                    SaveResults();
                }
                else
                {
                    CalculationPreferences.Log("Berechnungen.InternalCalculation","Before _heizlinie.Calculate()");
                    _heizlinie.PrepareLeistung();
                    // The second argument reports whether the current standby volume on its own
                    // covers the whole demand.
                    _heizlinie.Calculate(false, Gesamtbevorratung());
                    CalculationPreferences.Log("Berechnungen.InternalCalculation","After _heizlinie.Calculate()");
                    // The minimum capacity is computed only from a valid curve; SaveResults runs
                    // in either case.
                    if (_heizlinie.IsValid)
                        _heizlinie.CalculateMinimalkapazitaet();
                    SaveResults();
                }
            }
            else if (!ValidResults)
                _heizlinie.Clear();

            // The storage step uses sums over the selected tanks instead of the heater volumes and
            // powers stored in the model.
            if (_steps.Contains(Berechnungsschritt.Speicher) && _model.SpeicherAusgewaehlt)
            {
                // The first sum is the standby volume; the second is the preheating volume, which
                // comes from the preheating tanks or from the non-standby part of the standby
                // tanks.
                _heizlinieSpeicher.PrepareVolumen(GesamtVolumenAllerSpeicher(false),
                    GesamtVolumenAllerSpeicher(true));
                switch (_model.Heizen.Systemtyp)
                {
                    case Systemtyp.Speichersystem:
                        // For a Speichersystem, the tanks' continuous outputs serve as target
                        // peaks. They are turned into heat-exchanger ratings by the storage-curve
                        // variant of CalculateNennleistungWT.
                        double nennleistungBereitschaft;
                        double nennleistungVorwaermung;
                        (nennleistungBereitschaft, nennleistungVorwaermung) =
                            CalculateNennleistungWT(
                                GesamtDauerleistungAllerSpeicher(false),
                                GesamtDauerleistungAllerSpeicher(true),
                                _model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen, true);
                        _heizlinieSpeicher.PrepareLeistung(nennleistungBereitschaft,
                            nennleistungVorwaermung);
                        _heizlinieSpeicher.Calculate(false, Gesamtbevorratung());
                        break;
                    // A Ladesystem feeds the standby tanks' continuous output directly and uses no
                    // preheating power.
                    case Systemtyp.Ladesystem:
                        _heizlinieSpeicher.PrepareLeistung(
                            GesamtDauerleistungAllerSpeicher(false), 0);
                        _heizlinieSpeicher.Calculate(false, Gesamtbevorratung());
                        break;
                    // Friwa has no storage curve. It is cleared, and the minimum capacity step
                    // below is skipped for it.
                    case Systemtyp.Friwa:
                        _heizlinieSpeicher.Clear();
                        break;
                    default:
                        throw new Exception("Invalid Systemtyp.");
                }

                // The minimum capacity is computed only from a valid storage curve.
                if (_heizlinieSpeicher.IsValid && _model.Heizen.Systemtyp != Systemtyp.Friwa)
                    _heizlinieSpeicher.CalculateMinimalkapazitaet();
            }
            else if (!_heizlinieSpeicher.IsValid || !_model.SpeicherAusgewaehlt)
                _heizlinieSpeicher.Clear();
            // When the storage step is not run, an existing storage curve is kept only while it is
            // valid and tanks are selected.
            CalculationPreferences.Log("Berechnungen.InternalCalculation", "End");
        }

        /// <summary>
        /// Keine and EinSpeicher are always accepted. ZweiSpeicher needs a preheating power and a
        /// preheating volume that are both above zero; for example, volume 0 with power 5 gives
        /// false, and the heating step is skipped. An unknown type throws.
        /// </summary>
        bool VolumenUndLeistungGueltig
        {
            get
            {
                bool vorwaermLeistungUndVvorwaerm =
                    _model.Heizen.Vorwaermung.Leistung.SIValue > 0 && _model.Heizen.Vorwaermung.Volumen.SIValue > 0;
                switch (_model.Heizen.VorwaermungTyp)
                {
                    case VorwaermungTyp.Keine:
                    case VorwaermungTyp.EinSpeicher:
                        return true;
                    case VorwaermungTyp.ZweiSpeicher:
                        return vorwaermLeistungUndVvorwaerm;
                    default:
                        throw new Exception("Invalid Vorwaermstufe.");
                }
            }
        }

        /// <summary>
        /// Gives the demand and heating series a common end time. Without it, the curves could end
        /// at different times after trimming.
        /// </summary>
        internal void StoppzeitAnpassen(params Berechnungsschritt[] steps)
        {
            // The demand is always included. Heater series are added for Heizen or Speicher, and
            // the storage series only for Speicher.
            List<Dataseries> erzeugteEnergien = new List<Dataseries>() { _bedarf };
            if (steps.Contains(Berechnungsschritt.Speicher))
            {
                erzeugteEnergien.AddRange(_heizlinie.DatenreihenEnergie);
                erzeugteEnergien.AddRange(_heizlinieSpeicher.DatenreihenEnergie);
            }
            else if (steps.Contains(Berechnungsschritt.Heizen))
            {
                erzeugteEnergien.AddRange(_heizlinie.DatenreihenEnergie);
            }

            // Only valid series are trimmed and used to measure the end time.
            List<Dataseries> energien = erzeugteEnergien.Where(d => d.IsValid).ToList();
            if (energien.Any())
            {
                // Trimming comes before Max, so the common end time is taken from the trimmed
                // series.
                energien.ForEach(d => d.TrimLast(10));

                int t_lastChange = energien.Max(d => d.StopTime);

                // The eight temperature series are added after t_lastChange is fixed. They are
                // extended to that time, whether valid or not, but do not affect it.
                energien.Add(_heizlinie.SpeicherMittelTemperaturBereitschaft);
                energien.Add(_heizlinie.SpeicherMittelTemperaturVorwaermung);
                energien.Add(_heizlinie.SpeicherAustrittsTemperaturBereitschaft);
                energien.Add(_heizlinie.SpeicherAustrittsTemperaturVorwaermung);

                energien.Add(_heizlinieSpeicher.SpeicherMittelTemperaturBereitschaft);
                energien.Add(_heizlinieSpeicher.SpeicherMittelTemperaturVorwaermung);
                energien.Add(_heizlinieSpeicher.SpeicherAustrittsTemperaturBereitschaft);
                energien.Add(_heizlinieSpeicher.SpeicherAustrittsTemperaturVorwaermung);

                energien.ForEach(d => d.ZeitErweitern(t_lastChange));

                // The demand with losses is recomputed after the extension so that it covers the
                // new time range.
                if (steps.Contains(Berechnungsschritt.Speicher))
                {
                    _heizlinie.CalculateBedarfMitVerlusten();
                    _heizlinieSpeicher.CalculateBedarfMitVerlusten();
                }
                else if (steps.Contains(Berechnungsschritt.Heizen))
                {
                    _heizlinie.CalculateBedarfMitVerlusten();
                }
            }
        }

        /// <summary>
        /// Runs after an uncancelled, error-free calculation.
        /// </summary>
        void FinalizeCalculation()
        {
            // With no steps requested, nothing is saved, aligned or cloned.
            if (!_steps.Any())
                return;
            if (_steps.Contains(Berechnungsschritt.Heizen) && _heizlinie.IsValid && Gesamtbevorratung() &&
                _model.Heizen.GesamtbevorratungMitLeistung)
            {
                // A negative reheat time is clamped to 0 before it is written. SaveResults must
                // follow, because this write changes model.Heizen and ValidResults compares
                // against the snapshot.
                _model.Heizen.GesamtbevorratungAufheizzeit.SIValueRounded = Math.Max(0, _heizlinie.Wiederaufheizzeit);
                SaveResults();
            }

            StoppzeitAnpassen(_steps);

            // The clone is taken last so that it includes the values written back above.
            _lastCalculatedModel = _model.Clone();
        }

        /// <summary>
        /// Clears both heating curves whatever steps were requested. The demand curve is kept.
        /// </summary>
        void FinalizeCancelledCalculation()
        {
            _heizlinie.Clear();
            _heizlinieSpeicher.Clear();
        }

        /// <summary>
        /// Picks the largest allowed interval that does not exceed dauer. For example, dauer 18
        /// gives 15, dauer 80 gives 60, and dauer 0 is raised to 1 and gives 1. A fixed interval
        /// leaves everything unchanged.
        /// </summary>
        void SetSimIntervall(int dauer)
        {
            if (CalculationPreferences.SimParameters.SimIntervallFixed)
                return;

            int[] verfSimIntervalle = { 1, 5, 15, 30, 60 };
            dauer = Math.Max(dauer, 1);
            int i = verfSimIntervalle.Length - 1;
            while (dauer < verfSimIntervalle[i]) i--;
            _simParameters.SimIntervall = verfSimIntervalle[i];
            // All three curves switch together so that they stay on the same time grid.
            _bedarf.ChangeIntervall(_simParameters.SimIntervall);
            _heizlinie.ChangeIntervall(_simParameters.SimIntervall);
            _heizlinieSpeicher.ChangeIntervall(_simParameters.SimIntervall);
        }

        /// <summary>
        /// Integer division by 500, so a range of 9000 gives 18 and interval 15, and any range
        /// below 500 gives interval 1.
        /// </summary>
        void AdaptSimIntervall()
        {
            SetSimIntervall(_bedarf.Range / 500);
        }

        /// <summary>
        /// A decision tree in which the first matching branch wins. It either derives the
        /// heat-exchanger ratings, sets the volume, or searches for the power or volume the model
        /// leaves open, and writes the result into model.Heizen.
        /// </summary>
        void CalculateVolumenOderLeistung()
        {
            // A fixed volume below 0.0001 is treated as flow-rate heating. The power is set to the
            // peak demand slope plus the distribution loss, and LeistungFix is cleared.
            if (_model.Heizen.VolumenFix &&
                _model.Heizen.Bereitschaft.Volumen.SIValue < 0.0001 /* more or less 0 */)
            {
                CalculationPreferences.Log("Berechnungen.CalculateVolumenOderLeistung", "flow rate (0 litres)");
                _model.Heizen.Bereitschaft.Leistung.SIValue =
                    _bedarf.MaxSteigung.Wert + _model.VerteilverlustLeistung;
                _model.Heizen.LeistungFix = false;
            }
            else if (_model.Heizen.LeistungFix && _model.Heizen.VolumenFix)
            {
                // With both power and volume fixed, only a Speichersystem changes anything: its
                // heat-exchanger ratings are derived from the fixed values. Other system types are
                // left as they are.
                if (_model.Heizen.Systemtyp == Systemtyp.Speichersystem)
                {
                    CalculationPreferences.Log("Berechnungen.CalculateVolumenOderLeistung", "Power/Volume fix, storage tank");
                    double vol = _model.Heizen.Bereitschaft.Volumen.SIValue;
                    HeizenSpeicher bereitschaft = _model.Heizen.Bereitschaft;
                    HeizenSpeicher vorwaermung = _model.Heizen.Vorwaermung;
                    (bereitschaft.NennleistungWT, vorwaermung.NennleistungWT) = CalculateNennleistungWT(_model.Heizen.Bereitschaft.Leistung.SIValue,
                        _model.Heizen.Vorwaermung.Leistung.SIValue, vol);
                }
            }
            else if (Gesamtbevorratung() && !_model.Heizen.LeistungFix)
            {
                // Full storage without a fixed power. With GesamtbevorratungMitLeistung set, only
                // a Speichersystem derives ratings; otherwise the power is searched for a target
                // reheat time.
                if (_model.Heizen.GesamtbevorratungMitLeistung)
                {
                    if (_model.Heizen.Systemtyp == Systemtyp.Speichersystem)
                    {
                        CalculationPreferences.Log("Berechnungen.CalculateVolumenOderLeistung", "Volume fix, total capacity with power, storage tank");
                        double vol = _model.Heizen.Bereitschaft.Volumen.SIValue;
                        HeizenSpeicher bereitschaft = _model.Heizen.Bereitschaft;
                        HeizenSpeicher vorwaermung = _model.Heizen.Vorwaermung;
                        (bereitschaft.NennleistungWT, vorwaermung.NennleistungWT) =
                            CalculateNennleistungWT(
                                _model.Heizen.Bereitschaft.Leistung.SIValue,
                                _model.Heizen.Vorwaermung.Leistung.SIValue, vol);
                    }
                }
                else
                {
                    CalculationPreferences.Log("Berechnungen.CalculateVolumenOderLeistung", "Volume fix, total capacity, storage tank");
                    CalculateLeistungGesamtbevorratung();
                }
            }
            else if (_model.Heizen.LeistungFix)
            {
                // Fixed power: if it already covers flow-rate heating, the volume becomes 0;
                // otherwise the smallest sufficient volume is searched.
                if (Durchflusserwaermung())
                {
                    CalculationPreferences.Log("Berechnungen.CalculateVolumenOderLeistung", "Power fix, flow rate");
                    _model.Heizen.Bereitschaft.Volumen.SIValue = 0;
                }
                else
                {
                    CalculationPreferences.Log("Berechnungen.CalculateVolumenOderLeistung", "Power fix, calculate volume");
                    CalculateVolumen();
                }
            }
            else
            {
                CalculationPreferences.Log("Berechnungen.CalculateVolumenOderLeistung", "Calculate Power");
                // Neither value is fixed and there is no full storage, so the power is searched.
                CalculateLeistung();
            }
        }

        /// <summary>
        /// Zeroes the storage temperature in the saved snapshot. ValidResults compares that
        /// snapshot with the live model, so this is meant to fail until SaveResults copies the
        /// model over it again.
        /// </summary>
        internal void InvalidateResults()
        {
            _heizenSaved.Bereitschaft.SpeicherTemperatur.SIValue = 0;
        }

        /// <summary>
        /// A Speichersystem uses the parallel or synchronous tank search. Other systems search
        /// upward from 0 in steps of 0.001, so the first tested volume is 0.001, until the curve
        /// reports Ok or the maximum is passed.
        /// </summary>
        void CalculateVolumen()
        {
            if (_model.Heizen.Systemtyp == Systemtyp.Speichersystem)
            {
                CalculateVolumenSpeichersysteme();
            }
            else
            {
                Heizlinie heizlinie = Heizlinie.Create(_model, _bedarf, false);
                double volumenSchrittweite = 0.001;
                FloatModelValue volumen = _model.Heizen.Bereitschaft.Volumen;
                volumen.SIValue = 0;
                heizlinie.PrepareLeistung();
                bool gefunden;
                do
                {
                    volumen.SIValue += volumenSchrittweite;
                    heizlinie.PrepareVolumen(volumen.SIValue, _model.Heizen.Vorwaermung.Volumen.SIValue);
                    // The full-storage check here reads the model's current volume, which this
                    // loop is increasing.
                    heizlinie.Calculate(true, Gesamtbevorratung());
                    gefunden = heizlinie.Ok;
                } while (!gefunden && !Gesamtbevorratung() && volumen.SIValue <= volumen.MaxValue);
            }
            // Under full storage the search result is replaced by the smallest full-storage volume
            // found by bisection.
            if (Gesamtbevorratung())
                _model.Heizen.Bereitschaft.Volumen.SIValue = VolumenGesamtbevorratung();
        }

        /// <summary>
        /// Used in API mode. It runs one search from 0.01 in SchrittweiteVolumen steps with no
        /// queue and no progress display, then derives the ratings from the volume where the loop
        /// stopped and stores that volume.
        /// </summary>
        void CalculateVolumenSpeichersystemeSynchronously()
        {
            double volumen = 0.01;
            bool gefunden = false;
            bool abgebrochen = false;
            CalculationPreferences.Log("Berechnungen.CalculateVolumenSpeichersystemeSynchronously", "Begin");
            CalculateVolumenIteration(ref volumen, ref gefunden, _simParameters.SchrittweiteVolumen, ref abgebrochen, null);
            HeizenSpeicher bereitschaft = _model.Heizen.Bereitschaft;
            HeizenSpeicher vorwaermung = _model.Heizen.Vorwaermung;
            (bereitschaft.NennleistungWT, vorwaermung.NennleistungWT) = 
                CalculateNennleistungWT(_model.Heizen.Bereitschaft.Leistung.SIValue,
                          _model.Heizen.Vorwaermung.Leistung.SIValue, volumen);
            _model.Heizen.Bereitschaft.Volumen.SIValue = volumen;
            CalculationPreferences.Log("Berechnungen.CalculateVolumenSpeichersystemeSynchronously", "End");
        }

        /// <summary>
        /// Runs one volume search per processor on an interleaved grid to find the smallest volume
        /// whose curve is Ok. The main thread reports progress and stops tasks that can no longer
        /// yield a smaller result.
        /// </summary>
        void CalculateVolumenSpeichersysteme()
        {
            if (CalculationPreferences.IsApi)
            {
                CalculateVolumenSpeichersystemeSynchronously();
                return;
            }

            CalculationPreferences.Log("Berechnungen.CalculateVolumenSpeichersysteme", "Begin");
            int nrCPUs = Environment.ProcessorCount;
            CalculationPreferences.Log("Berechnungen.CalculateVolumenSpeichersysteme", $"nrCPUs={nrCPUs}");
            Task[] tasks = new Task[nrCPUs];
            double[] volumina = new double[nrCPUs];
            bool[] gefunden = new bool[nrCPUs];
            bool[] abgebrochen = new bool[nrCPUs];
            // Bounded to nrCPUs entries. Each task adds one entry per tested volume, so a task
            // waits in Add when the main loop has not yet taken the earlier entries.
            BlockingCollection<double> fertigeVolumina = new BlockingCollection<double>(nrCPUs);

            CalculationPreferences.BerechnungenUI.StartIterationProgress(
                Resources.rs_VolumenErmitteln, CancelIterationHandler);

            double volumen = 0.01;
            for (int i = 0; i < nrCPUs; i++)
            {
                int i1 = i;
                // Task i starts at 0.01 + i·s and steps by n·s. With n = 4 and s = 0.01, task 0
                // tests 0.05, 0.09, … and task 1 tests 0.06, 0.10, …, so together they cover every
                // grid point.
                volumina[i1] = volumen + i1 * _simParameters.SchrittweiteVolumen;
                gefunden[i1] = false;
                CalculationPreferences.Log("Berechnungen.CalculateVolumenSpeichersysteme", $"Starting task #{i1}");
                // i1 is a fresh copy for each pass, so each lambda captures its own index instead
                // of the shared loop variable.
                tasks[i1] = Task.Factory.StartNew(() => CalculateVolumenIteration(ref volumina[i1], ref gefunden[i1],
                        _simParameters.SchrittweiteVolumen * nrCPUs, ref abgebrochen[i1], fertigeVolumina));
            }

            bool fertig = false;
            while (!fertig)
            {
                if (_cancelled)
                {
                    for (int i = 0; i < nrCPUs; i++)
                        abgebrochen[i] = true;
                    // All tasks are told to stop and awaited before the exception is thrown; the
                    // queue is drained first, as below, so no task stays blocked in Add.
                    // Calculate catches it, closes the progress display, and then the cancelled
                    // flag clears both heating curves.
                    while (fertigeVolumina.TryTake(out double _)) { }
                    Task.WaitAll(tasks);
                    throw new Exception("Iteration cancelled.");
                }

                // Waits until any task reports a tested volume. The progress display then shows
                // the mean of the tasks' current volumes.
                fertigeVolumina.Take();
                double mittelvolumen = volumina.Average();
                CalculationPreferences.BerechnungenUI.UpdateIterationProgress(Resources.rs_Volumen.DPL() +
                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(mittelvolumen, Quantity.VolumenFluessigkeit));
                // When task i has found a result, every task currently at a larger volume is told
                // to stop. Tasks at smaller volumes continue, because they may still find a
                // smaller result.
                for (int i = 0; i < nrCPUs; i++)
                {
                    if (!abgebrochen[i] && gefunden[i])
                    {
                        for (int j = 0; j < nrCPUs; j++)
                        {
                            if (volumina[j] > volumina[i] && i != j)
                                abgebrochen[j] = true;
                        }
                    }
                }

                // The search ends when each task has either been told to stop or reports found.
                fertig = true;
                for (int i = 0; i < nrCPUs; i++)
                {
                    if (!abgebrochen[i] && !gefunden[i])
                    {
                        fertig = false;
                        break;
                    }
                }
            }

            // The smallest volume among the tasks that report found. It stays double.MaxValue if
            // none does.
            double volumenGefunden = double.MaxValue;
            for (int i = 0; i < nrCPUs; i++)
            {
                if (gefunden[i])
                    volumenGefunden = Math.Min(volumenGefunden, volumina[i]);
            }
            CalculationPreferences.Log("Berechnungen.CalculateVolumenSpeichersysteme", $"Volume found ({volumenGefunden} l).");

            // The queue is drained before WaitAll so that no task is still blocked in Add while it
            // is being awaited.
            while (fertigeVolumina.TryTake(out double _)) { }
            CalculationPreferences.Log("Berechnungen.CalculateVolumenSpeichersysteme", "After emptying \"fertigeVolumina\"");
            Task.WaitAll(tasks);
            CalculationPreferences.Log("Berechnungen.CalculateVolumenSpeichersysteme", "After WaitAll");
            HeizenSpeicher bereitschaft = _model.Heizen.Bereitschaft;
            HeizenSpeicher vorwaermung = _model.Heizen.Vorwaermung;
            (bereitschaft.NennleistungWT, vorwaermung.NennleistungWT) =
                CalculateNennleistungWT(_model.Heizen.Bereitschaft.Leistung.SIValue,
                    _model.Heizen.Vorwaermung.Leistung.SIValue, volumenGefunden);
            // The ratings are computed from the found volume before that volume is stored in the
            // model.
            _model.Heizen.Bereitschaft.Volumen.SIValue = volumenGefunden;
            GC.Collect();
            CalculationPreferences.Log("Berechnungen.CalculateVolumenSpeichersysteme", "After GC.Collect");
            CalculationPreferences.BerechnungenUI.CloseIterationProgress();
        }

        /// <summary>
        /// Each call builds its own Heizlinie, so parallel tasks share the model and demand but not
        /// the curve state. volumen, gefunden and abbrechen are shared with the caller through ref.
        /// </summary>
        void CalculateVolumenIteration(ref double volumen, ref bool gefunden,
            double schrittweite, ref bool abbrechen, BlockingCollection<double> fertigeVolumina)
        {
            Heizlinie heizlinie = Heizlinie.Create(_model, _bedarf, false);
            double leistungBereitschaft = _model.Heizen.Bereitschaft.Leistung.SIValue;
            do
            {
                // The stop flag is checked only at the start of each step, so a step that has
                // begun always runs to the end.
                if (abbrechen)
                    break;
                volumen += schrittweite;
                CalculationPreferences.Log($"Berechnungen.CalculateVolumenIteration {volumen}",
                    "Begin inside loop");
                heizlinie.PrepareVolumen(volumen, _model.Heizen.Vorwaermung.Volumen.SIValue);
                double nennleistungBereitschaft, nennleistungVorwaermung;
                (nennleistungBereitschaft, nennleistungVorwaermung) =
                    CalculateNennleistungWT(leistungBereitschaft,
                        _model.Heizen.Vorwaermung.Leistung.SIValue,
                        volumen);
                // The heat-exchanger ratings are re-derived for every tested volume before the
                // curve is simulated.
                heizlinie.PrepareLeistung(nennleistungBereitschaft,
                    nennleistungVorwaermung);
                heizlinie.Calculate(true, Gesamtbevorratung(volumen));
                gefunden = heizlinie.Ok;
                // The queue is null in synchronous mode; otherwise Add blocks while the queue is
                // full.
                fertigeVolumina?.Add(volumen);
                CalculationPreferences.Log($"Berechnungen.CalculateVolumenIteration {volumen}",
                    "Volume added to list");
            } while (!gefunden && !Gesamtbevorratung(volumen) &&
                     volumen <= _model.Heizen.Bereitschaft.Volumen.MaxValue);
            // A task that leaves the loop without being told to stop is marked found, even when it
            // stopped because of full storage or the maximum volume. A stopped task keeps its last
            // Ok value.
            if (!abbrechen)
                gefunden = true;
        }

        /// <summary>
        /// Raises the standby power step by step from 0 until the curve is valid and Ok and its
        /// reheat time is near the target. The loop also ends when flow-rate heating is reached or
        /// the maximum power is passed.
        /// </summary>
        void CalculateLeistungGesamtbevorratung()
        {
            CalculationPreferences.BerechnungenUI.StartIterationProgress(
                Resources.rs_LeistungErmitteln, CancelIterationHandler);
            // The target reheat time is capped at its maximum before any comparison uses it.
            _model.Heizen.GesamtbevorratungAufheizzeit.LimitToMaxValue();
            Heizlinie heizlinie = Heizlinie.Create(_model, _bedarf, false);
            heizlinie.PrepareVolumen(_model.Heizen.Bereitschaft.Volumen.SIValue,
                _model.Heizen.Vorwaermung.Volumen.SIValue);
            double leistungSchrittweite = _simParameters.SchrittweiteLeistung;
            double leistungBereitschaft = 0;
            double leistungVorwaermung = _model.Heizen.Vorwaermung.Leistung.SIValue;
            bool speichersystem = _model.Heizen.Systemtyp == Systemtyp.Speichersystem;
            bool zweispeicherSystem = _model.Heizen.VorwaermungTyp != VorwaermungTyp.Keine;

            do
            {
                if (_cancelled)
                    throw new Exception("Iteration cancelled");

                leistungBereitschaft += leistungSchrittweite;
                CalculationPreferences.BerechnungenUI.UpdateIterationProgress(Resources.rs_Leistung.DPL() +
                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(leistungBereitschaft, Quantity.ThermischeLeistung, 1));

                // The first argument of Calculate is true for storage systems while the tested
                // power is below the peak slope of the demand with losses.
                bool berechnungAbbrechen = speichersystem &&
                                           leistungBereitschaft < heizlinie.BedarfMitVerlusten.MaxSteigung.Wert;
                if (speichersystem && zweispeicherSystem)
                {
                    // In a two-tank storage system, the preheating power is re-derived for each
                    // tested standby power.
                    leistungVorwaermung = CalculateNennleistungWT_Bfix(leistungBereitschaft,
                        _model.Heizen.Bereitschaft.Volumen.SIValue);
                }

                heizlinie.PrepareLeistung(leistungBereitschaft, leistungVorwaermung);
                heizlinie.Calculate(berechnungAbbrechen, true);
                if (heizlinie.IsValid && heizlinie.Ok)
                {
                    // The check passes whenever the reheat time is positive and at most 60 above
                    // the target. For example, with target 3600, a reheat time of 3650 passes
                    // (50), and 1200 also passes.
                    bool aufheizzeitIsCloseToGoal = heizlinie.Wiederaufheizzeit > 0 && (heizlinie.Wiederaufheizzeit - _model.Heizen.GesamtbevorratungAufheizzeit.SIValue) < 60;
                    if (aufheizzeitIsCloseToGoal)
                        break;
                }

            } while (!heizlinie.DurchflusserwaermungErreicht &&
                     leistungBereitschaft <= _model.Heizen.Bereitschaft.Leistung.MaxValue);

            // If the last curve is invalid, the power falls back to its minimum value.
            if (!heizlinie.IsValid)
                leistungBereitschaft = _model.Heizen.Bereitschaft.Leistung.MinValue;
            // For a Speichersystem, the iterated powers become the heat-exchanger ratings, and the
            // model power becomes the curve's peak standby output.
            if (_model.Heizen.Systemtyp == Systemtyp.Speichersystem)
            {
                _model.Heizen.Bereitschaft.NennleistungWT = leistungBereitschaft;
                _model.Heizen.Vorwaermung.NennleistungWT = leistungVorwaermung;
                _model.Heizen.Bereitschaft.Leistung.SIValue = heizlinie.AbgabeBereitschaft.MaxSteigung.Wert;
            }
            else
            {
                _model.Heizen.Bereitschaft.Leistung.SIValue = leistungBereitschaft;
            }
            CalculationPreferences.BerechnungenUI.CloseIterationProgress();
        }

        /// <summary>
        /// Searches the standby power upward from 0 until the curve is valid and Ok, or until
        /// flow-rate heating is reached with zero volume, capped at five times the peak demand
        /// slope.
        /// </summary>
        void CalculateLeistung()
        {
            CalculationPreferences.BerechnungenUI.StartIterationProgress(
                Resources.rs_LeistungErmitteln, CancelIterationHandler);
            // The flag is reset so that an abort from an earlier run does not carry over.
            _model.Heizen.Bereitschaft.IterationAbgebrochen = false;
            Heizlinie heizlinie = Heizlinie.Create(_model, _bedarf, false);
            heizlinie.PrepareVolumen(_model.Heizen.Bereitschaft.Volumen.SIValue,
                _model.Heizen.Vorwaermung.Volumen.SIValue);
            double leistungSchrittweite = _simParameters.SchrittweiteLeistung;
            double leistungBereitschaft = 0;
            double leistungVorwaermung = _model.Heizen.Vorwaermung.Leistung.SIValue;
            bool speichersystem = _model.Heizen.Systemtyp == Systemtyp.Speichersystem;
            bool zweispeicherSystem = _model.Heizen.VorwaermungTyp != VorwaermungTyp.Keine;
            // For example, a peak demand slope of 20 kW stops the search once the power exceeds
            // 100 kW.
            double leistungMax = 5 * _bedarf.MaxSteigung.Wert;
            do
            {
                if (_cancelled)
                    throw new Exception("Iteration cancelled.");
                leistungBereitschaft += leistungSchrittweite;
                CalculationPreferences.BerechnungenUI.UpdateIterationProgress(Resources.rs_Leistung.DPL() +
                    UnitConvert.ToUserValueAndUnitWithDecimalPlaces(leistungBereitschaft,
                        Quantity.ThermischeLeistung, 1));
                bool berechnungAbbrechen = speichersystem && (leistungBereitschaft <
                                                              heizlinie.BedarfMitVerlusten.MaxSteigung.Wert);
                if (speichersystem && zweispeicherSystem)
                {
                    leistungVorwaermung = CalculateNennleistungWT_Bfix(leistungBereitschaft,
                        _model.Heizen.Bereitschaft.Volumen.SIValue);
                }

                heizlinie.PrepareLeistung(leistungBereitschaft, leistungVorwaermung);
                heizlinie.Calculate(berechnungAbbrechen, Gesamtbevorratung());
                // && binds tighter than ||, so the loop breaks either on a valid and Ok curve, or
                // on flow-rate heating together with zero standby volume.
                if (heizlinie.IsValid && heizlinie.Ok ||
                    heizlinie.DurchflusserwaermungErreicht &&
                    _model.Heizen.Bereitschaft.Volumen.SIValue == 0)
                    break;
            } while (leistungBereitschaft <= leistungMax);
            if (_model.Heizen.Systemtyp == Systemtyp.Speichersystem)
            {
                _model.Heizen.Bereitschaft.NennleistungWT = leistungBereitschaft;
                _model.Heizen.Vorwaermung.NennleistungWT = leistungVorwaermung;
                // The peak standby output is stored rounded up. IterationAbgebrochen then records
                // whether the search ended without an Ok curve.
                _model.Heizen.Bereitschaft.Leistung.SIValueRoundedUp = heizlinie.AbgabeBereitschaft.MaxSteigung.Wert;
                _model.Heizen.Bereitschaft.IterationAbgebrochen = !heizlinie.IsValid || !heizlinie.Ok;
            }
            else
            {
                _model.Heizen.Bereitschaft.Leistung.SIValue = leistungBereitschaft;
            }
            CalculationPreferences.BerechnungenUI.CloseIterationProgress();
        }

        /// <summary>
        /// Copies the live heater values into the snapshot that ValidResults compares against.
        /// </summary>
        void SaveResults()
        {
            _model.Heizen.CopyTo(_heizenSaved);
        }

        /// <summary>
        /// True only while the output curve is valid and the live Heizen still equals the state
        /// saved with it.
        /// </summary>
        internal bool ValidResults
        {
            get { return _heizlinie.Abgabe.IsValid && _model.Heizen.Equals(_heizenSaved); }
        }

        /// <summary>
        /// Tests whether the heater power covers the peak demand slope plus distribution loss and
        /// standby loss. The storage curve uses its peak standby output and a strict comparison;
        /// the heater uses its power setting and &gt;=.
        /// </summary>
        internal bool Durchflusserwaermung(bool speicherlinie = false)
        {
            double bedarf = _bedarf.MaxSteigung.Wert + _model.VerteilverlustLeistung;
            if (speicherlinie)
            {
                return _heizlinieSpeicher.AbgabeBereitschaft.MaxSteigung.Wert >
                       bedarf + _heizlinieSpeicher.BereitschaftsspeicherVerlustleistung;
            }

            return _model.Heizen.Bereitschaft.Leistung.SIValue >= bedarf + _heizlinie.BereitschaftsspeicherVerlustleistung;
        }

        /// <summary>
        /// Full storage counts as active only while the power is not fixed; only then is the power
        /// searched.
        /// </summary>
        internal bool GesamtbevorratungAktiv
        {
            get { return Gesamtbevorratung() && !_model.Heizen.LeistungFix; }
        }

        /// <summary>
        /// Checks full storage with the total standby volume of the selected tanks for the storage
        /// curve, or with the heater's standby volume otherwise.
        /// </summary>
        internal bool Gesamtbevorratung(bool speicherlinie = false)
        {
            if (speicherlinie)
                return Gesamtbevorratung(_model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen);
            return Gesamtbevorratung(_model.Heizen.Bereitschaft.Volumen.SIValue);
        }

        /// <summary>
        /// Bisects between 0.001 and 100 until the bounds are within 0.001; that takes 17 halvings,
        /// since 100/2^17 ≈ 0.00076. It returns the upper bound, the smallest tested volume that
        /// gives full storage. It returns 0 when the lower bound already suffices or the upper one
        /// does not.
        /// </summary>
        internal double VolumenGesamtbevorratung()
        {
            double unten = 0.001, oben = 100;
            if (Gesamtbevorratung(unten) || !Gesamtbevorratung(oben))
                return 0;
            while (oben - unten > 0.001)
            {
                double mitte = (unten + oben) / 2;
                if (Gesamtbevorratung(mitte))
                    oben = mitte;
                else
                    unten = mitte;
            }

            return oben;
        }

        /// <summary>
        /// True when the usable heat between storage and return temperature, minus circulation and
        /// standby losses over the demand duration, exceeds the total demand.
        /// </summary>
        bool Gesamtbevorratung(double volumen)
        {
            double t_speicher = _model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue;
            int dauer = _bedarf.LastChange(10) - _bedarf.StartTime;
            double nutzwaerme = _model.Heizen.SpeicherWaermeinhalt(volumen, t_speicher, _model.Heizen.Ruecklauftemperatur);
            // Dividing dauer by the seconds-per-day constant scales the daily losses to the demand
            // duration: a demand spanning half a day takes half the daily loss.
            double zirkulationsverluste = dauer * _model.Heizen.TaeglicheZirkulationsverluste / DiwaKonstanten.SekundenProTag;
            double bereitschaftsverluste = dauer * Speicher.StandardStandbyVerluste(volumen, t_speicher) / DiwaKonstanten.SekundenProTag;
            return nutzwaerme - zirkulationsverluste - bereitschaftsverluste > _bedarf.Last;
        }

        /// <summary>
        /// Sums the performance figures of the standby tanks. Identical tanks in a Speichersystem
        /// take a shortcut that multiplies the first tank's figure by a factor.
        /// </summary>
        internal double GesamtLeistungszahlAllerSpeicher
        {
            get
            {
                // Berechnung der Leistungszahl eines Speichersystems mit gleichen Speichern
                // wird aus Performancegründen gesondert behandelt, da in diesem Fall die
                // ContinousLeistungszahlen nur ungenau berechnet werden.
                // Die genaue Berechnung mit ContinousLeistungszahl mit gleichen Werten geht sehr viel länger.
                if (_model.Speicher.Bereitschaft.AlleGleich && _model.Heizen.Systemtyp == Systemtyp.Speichersystem)
                {
                    double faktor = 0;
                    // Worked factors: 1 tank gives 1, 2 tanks give 2.4, 3 tanks give 3.8, and 6
                    // tanks give 6/3·3.8 = 7.6.
                    if (_model.Speicher.Bereitschaft.Count == 1)
                        faktor = 1;
                    else if (_model.Speicher.Bereitschaft.Count == 2)
                        faktor = 2.4;
                    else
                        faktor = ((_model.Speicher.Bereitschaft.Count / 3.0) * 3.8);

                    return faktor * _model.Speicher.Bereitschaft[0].Leistungsdaten.CalcLeistungszahl(
                               _model.Speicher.Bereitschaft[0].Heizwasserbedarf,
                               _model.Zapftemperatur, _model.Heizen.Bereitschaft.Vorlauftemperatur,
                               _model.Heizen.KaltwasserTemperatur.SIValue,
                               _model.Speicher.Bereitschaft[0].HeizwasserUserDefined.SIValue).result;
                }

                // Otherwise only tanks with performance data are summed, each with its own
                // heating-water settings.
                return _model.Speicher.Bereitschaft.MitLeistungsdaten.Sum(s =>
                    s.Leistungsdaten.CalcLeistungszahl(s.Heizwasserbedarf,
                        _model.Zapftemperatur, _model.Heizen.Bereitschaft.Vorlauftemperatur,
                        _model.Heizen.KaltwasserTemperatur.SIValue, s.HeizwasserUserDefined.SIValue).result);
            }
        }

        /// <summary>
        /// With vorwaermung false, returns the standby volume. With it true, returns the preheating
        /// tanks' full volumes for ZweiSpeicher, or otherwise the non-standby part of each standby
        /// tank.
        /// </summary>
        internal double GesamtVolumenAllerSpeicher(bool vorwaermung)
        {
            return vorwaermung
                ? _model.Heizen.VorwaermungTyp == VorwaermungTyp.ZweiSpeicher
                    ? _model.Speicher.Vorwaermung.Sum(s => s.Volumen.SIValue)
                    : _model.Speicher.Bereitschaft.Sum(s => s.Volumen.SIValue - s.Bereitschaftsvolumen.SIValue)
                : _model.Speicher.Bereitschaft.Sum(s => s.Bereitschaftsvolumen.SIValue);
        }

        /// <summary>
        /// Sums the continuous outputs of the tanks that have performance data: the standby tanks'
        /// output, or for preheating either the preheating tanks' output or a scaled share of the
        /// standby tanks' output.
        /// </summary>
        internal double GesamtDauerleistungAllerSpeicher(bool vorwaermung)
        {
            if (vorwaermung)
            {
                if (_model.Heizen.VorwaermungTyp == VorwaermungTyp.ZweiSpeicher)
                    return _model.Speicher.Vorwaermung.MitLeistungsdaten.Sum(s =>
                        s.Leistungsdaten.CalcLeistung(s.Heizwasserbedarf, _model.Zapftemperatur,
                            _model.Heizen.Vorwaermung.Vorlauftemperatur, _model.Heizen.KaltwasserTemperatur.SIValue,
                            true, _model.Heizen.Vorwaermung.SpeicherTemperatur.SIValue,
                            s.HeizwasserUserDefined.SIValue).result);

                double gesamtleistung = 0;
                foreach (DbSpeicher s in _model.Speicher.Bereitschaft.MitLeistungsdaten)
                {
                    double leistung = s.Leistungsdaten.CalcLeistung(s.Heizwasserbedarf, _model.Zapftemperatur,
                            _model.Heizen.Vorwaermung.Vorlauftemperatur, _model.Heizen.KaltwasserTemperatur.SIValue,
                            false, 0, s.HeizwasserUserDefined.SIValue).result;
                    // A single-tank preheating zone gets the area ratio FlaecheWT3/FlaecheWT1. For
                    // example, 20000 with areas 2 and 0.5 gives 5000.
                    gesamtleistung += (leistung / s.FlaecheWT1.SIValue) * s.FlaecheWT3.SIValue;
                }

                return gesamtleistung;
            }

            return _model.Speicher.Bereitschaft.MitLeistungsdaten.Sum(s =>
                s.Leistungsdaten.CalcLeistung(s.Heizwasserbedarf, _model.Zapftemperatur,
                    _model.Heizen.Bereitschaft.Vorlauftemperatur, _model.Heizen.KaltwasserTemperatur.SIValue,
                    false, 0, s.HeizwasserUserDefined.SIValue).result);
        }

        /// <summary>
        /// Finds the preheating rating for a given standby rating, using a curve prepared with the
        /// given standby volume.
        /// </summary>
        double CalculateNennleistungWT_Bfix(double nennleistung_B, double volumenBereitschaft)
        {
            Heizlinie heizlinie = Heizlinie.Create(_model, _bedarf, false);
            heizlinie.PrepareVolumen(volumenBereitschaft,
                _model.Heizen.Vorwaermung.Volumen.SIValue);
            return CalculateNennleistungWT_V(heizlinie, nennleistung_B, Gesamtbevorratung());
        }

        (double, double) CalculateNennleistungWT(double Pmax_B, double Pmax_V, double volumenBereitschaft, bool speicherlinie = false)
        {
            // Steps the standby rating upward from Pmax_B until the simulated peak standby output
            // exceeds Pmax_B by no more than the tolerance, then returns both ratings. It stops
            // early on too large an overshoot or when the iteration cap is reached, and then
            // returns the best candidate.
            Heizlinie heizlinie = Heizlinie.Create(_model, _bedarf, speicherlinie);
            heizlinie.PrepareVolumen(volumenBereitschaft,
                _model.Heizen.Vorwaermung.Volumen.SIValue);
            bool zweispeicherSystem = _model.Heizen.VorwaermungTyp != VorwaermungTyp.Keine;
            double schleifenSchrittweite = _simParameters.SchrittweiteLeistung;
            // For example, Pmax_B 10000 with step 100 gives a cap of 201. The tolerance is at
            // least half a step, here at least 50.
            int anzIterationenMax = MathHelper.Round(2 * Pmax_B / schleifenSchrittweite) + 1;
            double maxAbweichungPhiNutz = Math.Max(schleifenSchrittweite / 2, (_simParameters.MaxAbweichungPhiEff * Pmax_B));
            double abbruchAbweichungPhiNutz = _simParameters.AbbruchAbweichungPhiEff * maxAbweichungPhiNutz;
            _simParameters.AbweichungOk = false;

            // The first pass adds one step, so Pmax_B itself is the first rating tested.
            double nennleistungBereitschaft = Pmax_B - schleifenSchrittweite;
            double nennleistungBereitschaftIdeal = Pmax_B * 3;
            double nennleistungVorwaermung = 0, deltaPhiIdeal = double.MaxValue;
            bool istGesamtbevorratung = Gesamtbevorratung();
            // Überprüfung, ob die Abgabe überhaupt größer als der Spitzenbedarf sein kann.
            // Kann sie nicht, dann hat es keinen Sinn, die Berechnung fortzusetzen,
            // da immer eine Kapazitätsüberschreitung auftritt.
            heizlinie.PrepareLeistung(Pmax_B * 3, Pmax_V * 3);
            // Precheck: if even three times the targets cannot lift the peak standby output above
            // Pmax_B, the search is skipped, the iteration is flagged aborted and the targets are
            // returned unchanged.
            heizlinie.Calculate(true, istGesamtbevorratung);
            double deltaPhi = heizlinie.AbgabeBereitschaft.MaxSteigung.Wert - Pmax_B;
            if (deltaPhi < 0)
            {
                _model.Heizen.Bereitschaft.IterationAbgebrochen = true;
                return (Pmax_B, Pmax_V);
            }

            int anzIterationen = 0;
            _model.Heizen.Bereitschaft.IterationAbgebrochen = false;
            do
            {
                nennleistungBereitschaft += schleifenSchrittweite;
                if (zweispeicherSystem)
                {
                    // CalculateNennleistungWT_V leaves heizlinie prepared with its last preheating
                    // value, and the standby peak read below comes from that state.
                    nennleistungVorwaermung =
                        CalculateNennleistungWT_V(heizlinie, nennleistungBereitschaft, istGesamtbevorratung);
                }
                else
                {
                    heizlinie.PrepareLeistung(nennleistungBereitschaft, 0);
                    heizlinie.Calculate(true, istGesamtbevorratung);
                }

                // In the two-tank case only a positive preheating rating counts. Otherwise
                // deltaPhi is forced to -1, which makes the loop take another step.
                if (!zweispeicherSystem || nennleistungVorwaermung > 0)
                {
                    deltaPhi = heizlinie.AbgabeBereitschaft.MaxSteigung.Wert - Pmax_B;
                    if (deltaPhi > 0 && deltaPhi < deltaPhiIdeal)
                    {
                        nennleistungBereitschaftIdeal = nennleistungBereitschaft;
                        deltaPhiIdeal = deltaPhi;
                    }
                }
                else
                {
                    deltaPhi = -1;
                }

                anzIterationen += 1;
                // An overshoot beyond the abort threshold jumps the counter to the sentinel value,
                // which ends the loop.
                if (deltaPhi > abbruchAbweichungPhiNutz)
                    anzIterationen = anzIterationenMax + 1;
            } while ((deltaPhi < 0 || deltaPhi > maxAbweichungPhiNutz) && anzIterationen != anzIterationenMax + 1);

            // The sentinel is hit both by a large overshoot and by running all anzIterationenMax +
            // 1 passes. Any other exit means the tolerance was met, and AbweichungOk is set.
            if (anzIterationen != anzIterationenMax + 1)
            {
                _simParameters.AbweichungOk = true;
                return (nennleistungBereitschaft, nennleistungVorwaermung);
            }

            // On the fallback path, the result is the smallest positive overshoot seen, or three
            // times Pmax_B if none was positive; the preheating target comes back unchanged.
            _model.Heizen.Bereitschaft.IterationAbgebrochen = true;
            return (nennleistungBereitschaftIdeal, Pmax_V);
        }

        /// <summary>
        /// Steps the preheating rating upward from the preheating power in five-fold steps until
        /// the peak preheating output exceeds that power by at most half a step. It leaves
        /// heizlinie prepared with the last value tried.
        /// </summary>
        double CalculateNennleistungWT_V(Heizlinie heizlinie, double leistung_B, bool istGesamtbevorratung)
        {
            double leistung_V_max = _model.Heizen.Vorwaermung.Leistung.SIValue;
            double schrittweite = _simParameters.SchrittweiteLeistung * 5;
            // This three-fold default is returned if the loop aborts without any positive
            // overshoot.
            double nennleistung_V = leistung_V_max * 3;
            double abweichung = double.MaxValue;
            double abweichungIdeal = schrittweite / 2;
            int anzIterationenMax = MathHelper.Round(2 * leistung_V_max / schrittweite) + 1;
            double abbruchAbweichungPhiNutz = _simParameters.AbbruchAbweichungPhiEff * abweichungIdeal;

            int anzIterationen = 0;
            double phi = leistung_V_max - schrittweite;
            double deltaPhi;
            do
            {
                phi += schrittweite;
                heizlinie.PrepareLeistung(leistung_B, phi);
                heizlinie.Calculate(true, istGesamtbevorratung);
                deltaPhi = heizlinie.AbgabeVorwaermung.MaxSteigung.Wert - leistung_V_max;
                if (deltaPhi > 0 && deltaPhi < abweichung)
                {
                    nennleistung_V = phi;
                    abweichung = deltaPhi;
                }

                anzIterationen += 1;
                if (deltaPhi > abbruchAbweichungPhiNutz)
                    anzIterationen = anzIterationenMax + 1;
            } while ((deltaPhi < 0 || deltaPhi > abweichungIdeal) && anzIterationen != anzIterationenMax + 1);

            // On abort (the sentinel anzIterationenMax + 1) it returns the best overshoot;
            // otherwise the phi that met the goal.
            return anzIterationen == anzIterationenMax + 1 ? nennleistung_V : phi;
        }

        /// <summary>
        /// Average power is the total demand divided by its duration up to the last change. A zero
        /// duration falls back to 1 kW.
        /// </summary>
        internal double CalculateStartLeistung()
        {
            double bedarf = _bedarf.Last;
            int dauer = _bedarf.LastChange(10) - _bedarf.StartTime;

            return dauer > 0 ? bedarf / dauer : UnitConvert.ToSIvalue(1, Unit.Kilowatt);
        }

        /// <summary>
        /// Removes the demand's mean trend by rotating a trimmed copy. It sizes the tank to hold
        /// the remaining swing between maximum and minimum, corrected by 1/cos of the angle.
        /// </summary>
        internal double CalculateStartVolumen()
        {
            Dataseries d = new Dataseries(_bedarf);
            d.Trim(10);
            double steigungswinkel = Math.Atan(d.MittlereSteigung);
            d.Rotieren(-steigungswinkel);
            double volumen = _model.Heizen.SpeicherVolumen(d.Max - d.Min,
                                 _model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue, _model.Heizen.Ruecklauftemperatur) /
                             Math.Cos(steigungswinkel);
            // If the swing gives less than 0.01, two thirds of the volume holding the peak demand
            // is used instead.
            if (volumen < 0.01)
            {
                volumen = _model.Heizen.SpeicherVolumen(_bedarf.Max,
                    _model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue, _model.Heizen.Ruecklauftemperatur) * 2 / 3;
            }
            // Rounds up to two decimals; for example, 0.123 becomes 0.13.
            return Math.Ceiling(volumen * 100) / 100;
        }
    }
}

/*
 * Presents the heating page: it moves data between an IPageHeizenView, an iteration-parameter
 * dialog and the project's heating model, and triggers the Bedarf-to-Heizen calculation.
 * Activation picks which diagram series to show, records the standby volume and power, and may
 * calculate. Each user request follows the same path: read the view into the model, adjust system
 * temperatures or recalculate, then refresh the view. SetIterationsParameterView must be called
 * before activation or any request, because the dialog is used without a null check. On
 * deactivation, a changed volume or power sets ForceFilterReset on the model.
 */
using QuareTix.DiwaCalculations.Properties;
using QuareTix.DiwaCalculations;
using System.Windows.Forms;
using QuareTix.Diwa;

namespace QuareTix.Diwa
{
    internal class PageHeizenPresenter : AbstractPagePresenter
    {
        /// <summary>
        /// Snapshot taken in ActivateInternal; DeactivateInternal compares the current SI values
        /// against it.
        /// </summary>
        double _initialVolumen;
        double _initialLeistung;
        private IIterationsparameterView _iterationsDlg;

        public PageHeizenPresenter(PageID id, IAbstractPageView view)
            : base(id, view)
        {
        }

        public override Berechnungsschritt DiagramVisible
        {
            get
            {
                // In simplified normal-distribution mode the page has no calculation step to plot.
                if (_model.NormalverteilungVereinfacht)
                {
                    return Berechnungsschritt.NichtDefiniert;
                }

                return Berechnungsschritt.Heizen;
            }
        }

        public override bool BrauchtDefiniertenBedarf { get { return true; } }

        public bool IstFriwa { get { return _projekt.Model.Heizen.Systemtyp == Systemtyp.Friwa; } }

        /// <summary>
        /// The `as` cast yields null if the view does not implement IPageHeizenView, and every
        /// later use would then throw.
        /// </summary>
        private IPageHeizenView _view { get { return View as IPageHeizenView; } }

        protected override void ActivateInternal()
        {
            // On the first visit only the two heating-line series stay visible; on later visits
            // the demand series is hidden unless its visibility was already changed.
            if (FirstVisit)
            {
                _profile.HideAllDataseries();
                _profile.Heizlinie.BedarfMitVerlusten.Visible = true;
                _profile.Heizlinie.Abgabe.Visible = true;
            }
            else if (!_profile.Bedarf.VisibilityChanged)
            {
                _profile.Bedarf.Visible = false;
            }

            _initialVolumen = _heizen.Bereitschaft.Volumen.SIValue;
            _initialLeistung = _heizen.Bereitschaft.Leistung.SIValue;

            _view.DataValid = true;
            _view.GesamtbevorratungVisible = false;
            _view.EnableGroupboxes(_model.NormalverteilungVereinfacht);
            _view.Clear();

            // Passes false here, while BerechnungsmodusChangedRequest passes true; calculation
            // runs only when the helper returns true.
            if (ModelHelper.BerechnungsmodusFestlegen(_projekt, false))
            {
                Calculate();
            }

            UpdateView();
        }

        protected override void DeactivateInternal()
        {
            ReadDataFromView();
            ModelHelper.PruefeUndSetzeSystemTemperaturen(_model);
            // Volume is compared with tolerance 0.001 and power with tolerance 1, so small
            // rounding differences do not force a filter reset.
            if (!MathHelper.Equal(_initialVolumen, _heizen.Bereitschaft.Volumen.SIValue, 0.001) ||
                !MathHelper.Equal(_initialLeistung, _heizen.Bereitschaft.Leistung.SIValue, 1))
            {
                _model.ForceFilterReset = true;
            }
        }

        public override void SpeicherRemoved()
        {
            Calculate();
            UpdateView();
        }

        public void SetIterationsParameterView(IIterationsparameterView view)
        {
            _iterationsDlg = view;
        }

        public void BerechnungsmodusChangedRequest()
        {
            ReadDataFromView();
            if (ModelHelper.BerechnungsmodusFestlegen(_projekt, true))
            {
                Calculate();
            }
            UpdateView();
        }

        public void DataChangedRequest()
        {
            ReadDataFromView();
            ModelHelper.PruefeUndSetzeSystemTemperaturen(_model);
            UpdateView();
        }

        public void SpeichertemperaturChangedRequest()
        {
            ReadDataFromView();
            // For non-Friwa systems, a storage temperature below 333.15 K (60 °C, tolerance 0.01)
            // only produces a warning; the value is left unchanged.
            if (_heizen.Systemtyp != Systemtyp.Friwa && MathHelper.LessThan(_heizen.Bereitschaft.SpeicherTemperatur.SIValue, 333.15, 0.01))
            {
                MessageBox.Show(Resources.rs_DVGW_Warnung, "", MessageBoxButtons.OK,  MessageBoxIcon.Warning);
            }
            // For the normal-distribution variant, any value other than exactly 333.15 K prompts
            // the user; the temperature is reset only on Yes.
            if (_heizen.Systemtyp != Systemtyp.Friwa && _model.Berechnungsvariante == Berechnungsvariante.Normalverteilung &&
                !MathHelper.Equal(_heizen.Bereitschaft.SpeicherTemperatur.SIValue, 333.15) &&
                MessageBox.Show(Resources.rs_DINProjekteNurMit60GradSpeicherTemperaturFrageNachAnpassen, "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation)
                == DialogResult.Yes)
            {
                _heizen.Bereitschaft.SpeicherTemperatur.SIValue = 333.15;
            }

            ModelHelper.PruefeUndSetzeSystemTemperaturen(_model);
            UpdateView();
        }

        public override void ReadDataFromView()
        {
            _view.ReadData(_heizen);
            // Writes into the shared CalculationPreferences.SimParameters, not into project data.
            _iterationsDlg.ReadData(CalculationPreferences.SimParameters);
            _model.SetKaltwasserTemperatur(_heizen.KaltwasserTemperatur.SIValue);
        }

        public void ResetIterationsParameter()
        {
            CalculationPreferences.SimParameters.Reset();
            _projekt.Berechnungen.InvalidateResults();
            UpdateView();
        }

        public override void UpdateView()
        {
            OnUpdateDiagram(_projekt.Berechnungen.ValidResults);
            OnUpdateStatus();
            _view.EnableGroupboxes(_model.NormalverteilungVereinfacht);
            // These two settings apply only in simplified mode; otherwise they are overwritten
            // below by the LeistungFix and VolumenFix flags.
            _heizen.Bereitschaft.Leistung.WithMinMaxCheck = !_model.NormalverteilungVereinfacht;
            _heizen.Bereitschaft.Volumen.WithMinMaxCheck = !_model.NormalverteilungVereinfacht;
            if (!_model.NormalverteilungVereinfacht)
            {
                _view.ZirkulationEnabled = !_model.BedarfInklVerteilverlusten;
                _view.KaltwassertemperaturEnabled = _model.Berechnungsvariante != Berechnungsvariante.Normalverteilung;
                _view.GesamtbevorratungVisible = _projekt.Berechnungen.Gesamtbevorratung(false);
                _view.GesamtbevorratungEnabled = _projekt.Berechnungen.GesamtbevorratungAktiv;
                _view.DataValid = _projekt.Berechnungen.ValidResults;
                // The heat-up time is range-checked only when total storage is active and the
                // power is not used to define it.
                _heizen.GesamtbevorratungAufheizzeit.WithMinMaxCheck = _projekt.Berechnungen.GesamtbevorratungAktiv &&
                    !_heizen.GesamtbevorratungMitLeistung;
                _heizen.Bereitschaft.Leistung.WithMinMaxCheck = _heizen.LeistungFix;
                _heizen.Bereitschaft.Volumen.WithMinMaxCheck = _heizen.VolumenFix;
            }
            _view.DisplayData(_heizen);
            _iterationsDlg.DisplayData(CalculationPreferences.SimParameters, _heizen, _profile);
        }

        void Calculate()
        {
            // Simplified mode never calculates, so the dialog message and front window stay
            // unchanged.
            if (_model.NormalverteilungVereinfacht)
            {
                return;
            }

            // Skips recalculation while results are still valid; Start and Force requests
            // invalidate first so that this branch runs.
            if (!_berechnungen.ValidResults)
            {
                _iterationsDlg.Fehlermeldung = "Berechnung gestartet...";
                _projekt.Berechnungen.Calculate(Berechnungsschritt.Bedarf, Berechnungsschritt.Heizen);
                // After the run, the dialog shows the heating line's error message in place of the
                // start notice.
                _iterationsDlg.Fehlermeldung = _profile.Heizlinie.Error.Message;
            }

            // Runs even when no calculation took place.
            GuiHelper.MainView.BringToFront();
        }

        public void ForceCalculationRequest()
        {
            // Differs from StartCalculationRequest only in the final OnForceUpdateView call.
            _projekt.Berechnungen.InvalidateResults();
            ReadDataFromView();
            Calculate();
            UpdateView();
            OnForceUpdateView();
        }

        public void StartCalculationRequest()
        {
            _projekt.Berechnungen.InvalidateResults();
            ReadDataFromView();
            Calculate();
            UpdateView();
        }

        internal void SetzeGesamtbevorratungRequest()
        {
            // Fixes the volume at the total-storage volume and frees the power, so the calculation
            // solves for power.
            _heizen.LeistungFix = false;
            _heizen.VolumenFix = true;
            _heizen.Bereitschaft.Volumen.SIValue = _projekt.Berechnungen.VolumenGesamtbevorratung();
            // Results are not invalidated here, so this recalculates only if they are already
            // invalid.
            Calculate();
            UpdateView();
        }
    }
}

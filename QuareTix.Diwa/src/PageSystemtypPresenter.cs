/*
 * Heating-system presenter that moves the Heizen settings between its view and the model, checks
 * them after every edit and decides whether the preheating controls are usable. Activation takes a
 * snapshot of the settings. Deactivation reads the view once more, and if anything differs from
 * the snapshot it forces a filter reset and invalidates the calculation results. Changing the
 * system type or the preheating type can delete all stored Speicher after a confirmation, and a
 * system-type change also loads default temperatures for the new type. Refused or corrected
 * changes end in UpdateView, so the view shows the model state again.
 */
namespace QuareTix.Diwa
{
    using System;
    using System.Windows.Forms;

    using Common.UnitConversion;

    using DiwaCalculations;
    using DiwaCalculations.Properties;

    internal class PageSystemtypPresenter : AbstractPagePresenter {
        /// <summary>
        /// Copy of the Heizen settings taken at activation; DeactivateInternal compares against it
        /// to decide whether results must be discarded.
        /// </summary>
        Heizen _initialHeizen;

        public PageSystemtypPresenter(PageID id, IAbstractPageView view)
            : base(id, view) {
        }

        public override Berechnungsschritt DiagramVisible => Berechnungsschritt.Heizen;

        public override Boolean BrauchtDefiniertenBedarf => true;

        private IPageSystemtypView _view => View as IPageSystemtypView;

        /// <summary>
        /// Shows the demand profile, copies the current settings into a fresh Heizen as the
        /// snapshot, then redraws the diagram and fills the view.
        /// </summary>
        protected override void ActivateInternal() {
            _profile.Bedarf.Visible = true;
            _initialHeizen = new Heizen(null, true);
            _heizen.CopyTo(_initialHeizen);
            OnUpdateDiagram(true);
            UpdateView();
        }

        /// <summary>
        /// The view is read first, so edits made just before leaving count in the comparison;
        /// unchanged settings keep the existing results.
        /// </summary>
        protected override void DeactivateInternal() {
            ReadDataFromView();
            if (!_initialHeizen.Equals(_heizen)) {
                _projekt.Model.ForceFilterReset = true;
                _projekt.Berechnungen.InvalidateResults();
            }
        }

        /// <summary>
        /// Order matters here. The view's values must reach the model before the temperature and
        /// power checks run, and UpdateView comes last so any corrected value is shown back to the
        /// user.
        /// </summary>
        public void DataChangedRequest() {
            ReadDataFromView();
            ModelHelper.PruefeUndSetzeSystemTemperaturen(_model);
            PruefeUndSetzeLeistungen();
            UpdateView();
        }

        /// <summary>
        /// Unless the preheating type is Keine, a preheating power above the maximum charging power
        /// raises a warning and lifts the maximum to that power. For example, 20 kW against a
        /// maximum of 15 kW leaves both at 20 kW.
        /// </summary>
        private void PruefeUndSetzeLeistungen() {
            if (_model.Heizen.VorwaermungTyp != VorwaermungTyp.Keine
                && _heizen.Vorwaermung.Leistung.SIValue > _heizen.Vorwaermung.MaxBeladungsleistung.SIValue) {
                _ = MessageBox.Show(Resources.rs_VorwaermungMaxLeistungMussKleinerLeistungSeinMitKorrektur, String.Empty,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _heizen.Vorwaermung.MaxBeladungsleistung.SIValue = _heizen.Vorwaermung.Leistung.SIValue;
            }
        }

        /// <summary>
        /// Besides filling _heizen, this passes the cold-water temperature to the model through
        /// SetKaltwasserTemperatur.
        /// </summary>
        public override void ReadDataFromView() {
            _view.ReadData(_heizen);
            _model.SetKaltwasserTemperatur(_heizen.KaltwasserTemperatur.SIValue);
        }

        /// <summary>
        /// The first matching reason disables preheating and is shown: simplified distribution,
        /// then a Ladesystem, then a Hydra call whose active project forbids preheating. Otherwise
        /// preheating is enabled with an empty reason.
        /// </summary>
        public override void UpdateView() {
            OnUpdateStatus();
            _view.DisplayData(_heizen);
            if (_model.NormalverteilungVereinfacht) {
                _view.EnableVorwaermung = false;
                _view.GrundVorwaermungDisabled = Resources.rs_KeineVorwaermungBeiVereinfachtemDINVerfahren;
            } else if (_heizen.Systemtyp == Systemtyp.Ladesystem) {
                _view.EnableVorwaermung = false;
                _view.GrundVorwaermungDisabled = Resources.rs_KeineVorwaermungBeiLadesystemen;
            } else if (Preferences.CalledFromHydra && !Preferences.HydraSchnittstelle.AktivesProjekt.VorwaermungErlaubt) {
                _view.EnableVorwaermung = false;
                _view.GrundVorwaermungDisabled = $"Im Hydraulik-Assistenten darf auf dem gewählten Verteiler ({Preferences.HydraSchnittstelle.AktivesProjekt.VerteilerName}) kein Abgang mit einer Vorwärmung ausgestattet werden.";
            } else {
                _view.EnableVorwaermung = true;
                _view.GrundVorwaermungDisabled = String.Empty;
            }
        }

        /// <summary>
        /// Selecting the current type again does nothing, not even a view refresh.
        /// </summary>
        public void SystemtypChangedRequest(Systemtyp typ) {
            if (typ == _heizen.Systemtyp) {
                return;
            }

            // With stored Speicher the user must agree to their deletion; No keeps everything and
            // redisplays the unchanged settings.
            if (_model.Speicher.Count > 0) {
                if (DialogResult.No == MessageBox.Show(
                    String.Concat(Resources.rs_DadurchWerdenAlleSpeicherGeloescht,
                                  Environment.NewLine, Environment.NewLine,
                                  Resources.rs_WollenSieFortfahren),
                        String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    UpdateView();
                    return;
                }
            }

            // Each case asks for confirmation, showing the defaults in the user's unit. The values
            // are SI temperatures, so 333.15 is 60 °C and 353.15 is 80 °C. Cancel leaves Systemtyp
            // unchanged, and a type outside these three cases changes nothing.
            switch (typ) {
                case Systemtyp.Speichersystem:
                    if (DialogResult.OK == MessageBox.Show(
                String.Format(Resources.rs_WechselZuSpeichersystemenDefaultTemperaturen,
                              333.15.ToUserValueAndUnitWithDecimalPlaces(Quantity.Temperatur),
                              353.15.ToUserValueAndUnitWithDecimalPlaces(Quantity.Temperatur)),
                            String.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Information)) {

                        _heizen.Systemtyp = typ;
                        _heizen.Bereitschaft.SpeicherTemperatur.SIValue = 333.15;
                        _heizen.Bereitschaft.HeizwasserTemperatur.SIValue = 353.15;
                        _heizen.Vorwaermung.SpeicherTemperatur.SIValue = 313.15;
                        _heizen.Vorwaermung.HeizwasserTemperatur.SIValue = 333.15;
                        _heizen.KaltwasserTemperatur.SIValue = 283.15;
                        // Only this case passes a new cold-water temperature to the model; the
                        // other types keep the current one.
                        _model.SetKaltwasserTemperatur(_heizen.KaltwasserTemperatur.SIValue);
                    }
                    break;

                case Systemtyp.Ladesystem:
                    if (DialogResult.OK == MessageBox.Show(
String.Format(Resources.rs_WechselZuSpeicherLadesystemDefaultTemperaturen,
                              333.15.ToUserValueAndUnitWithDecimalPlaces(Quantity.Temperatur),
                              343.15.ToUserValueAndUnitWithDecimalPlaces(Quantity.Temperatur)),
                            String.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Information)) {

                        _heizen.Systemtyp = typ;
                        _heizen.Bereitschaft.SpeicherTemperatur.SIValue = 333.15;
                        _heizen.Bereitschaft.HeizwasserTemperatur.SIValue = 343.15;
                        // A Ladesystem gets no preheating, which matches the preheating controls
                        // that UpdateView disables for this type.
                        _heizen.VorwaermungTyp = VorwaermungTyp.Keine;
                    }
                    break;

                case Systemtyp.Friwa:
                    if (DialogResult.OK == MessageBox.Show(
                        String.Format(Resources.rs_WechselZuFrischwasserstationenDefaultTemperaturen,
                                      343.15.ToUserValueAndUnitWithDecimalPlaces(Quantity.Temperatur),
                                      333.15.ToUserValueAndUnitWithDecimalPlaces(Quantity.Temperatur)),
                            String.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Information)) {

                        _heizen.Systemtyp = typ;
                        _heizen.Bereitschaft.SpeicherTemperatur.SIValue = 343.15;
                        _heizen.Bereitschaft.HeizwasserTemperatur.SIValue = 343.15;
                        // The outlet temperature is set 10 K below the 343.15 used for both
                        // storage and heating water.
                        _heizen.FriwaAustrittTemperatur.SIValue = 333.15;
                        _heizen.Vorwaermung.SpeicherTemperatur.SIValue = 313.15;
                        _heizen.Vorwaermung.HeizwasserTemperatur.SIValue = 333.15;
                    }
                    break;
            }
            // Speicher are deleted only when the type really changed, so cancelling the defaults
            // dialog keeps them even after the deletion was confirmed.
            if (_heizen.Systemtyp == typ) {
                _model.Speicher.Clear();
            }
            // Heating lines and system temperatures are rebuilt even when the change was
            // cancelled.
            _projekt.Profile.InitHeizlinien(_model);
            ModelHelper.PruefeUndSetzeSystemTemperaturen(_model);
            UpdateView();
        }

        /// <summary>
        /// Unlike the system-type change, there is no check for an unchanged value, so any call
        /// with stored Speicher asks about deleting them.
        /// </summary>
        public void VorwaermungTypChanged(VorwaermungTyp vorwaermung) {
            if (_model.Speicher.Count > 0) {
                if (DialogResult.No == MessageBox.Show(
                    String.Concat(Resources.rs_DadurchWerdenAlleSpeicherGeloescht,
                                  Environment.NewLine, Environment.NewLine,
                                  Resources.rs_WollenSieFortfahren),
                        String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    UpdateView();
                    return;
                }
                // Speicher are deleted right after confirmation, before the new type is set;
                // without stored Speicher no question is asked.
                _model.Speicher.Clear();
            }
            _heizen.VorwaermungTyp = vorwaermung;
            // Every accepted preheating change forces a filter reset and rebuilds the heating
            // lines before the view is refreshed.
            _model.ForceFilterReset = true;
            _projekt.Profile.InitHeizlinien(_model);
            UpdateView();
        }
    }
}

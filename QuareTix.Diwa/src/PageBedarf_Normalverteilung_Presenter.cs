/*
 * Presenter for the normal-distribution demand page. It keeps three nested selections
 * (Wohnungsgruppe, Raum, Zapfstelle) as indices into the lists of _model.Bedarf_Normalverteilung.
 * Each edit request follows the same sequence: first it writes pending view input into the model
 * with ReadDataFromView, then it changes the model or the indices, then it runs Calculate for
 * Berechnungsschritt.Bedarf, and finally it repaints through UpdateView. ActivateInternal takes a
 * copy of the demand data. DeactivateInternal compares the data against that copy and invalidates
 * later results if anything changed.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    internal class PageBedarf_Normalverteilung_Presenter : AbstractPagePresenter
    {
        #region Constructors

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="PageBedarf_Normalverteilung_Presenter"/>-Klasse.
        /// </summary>
        /// <param name="id">Die Id.</param>
        /// <param name="view">Die View.</param>
        public PageBedarf_Normalverteilung_Presenter(PageID id, IAbstractPageView view) : base(id, view) { }

        #endregion

        #region Overrides

        /// <summary>
        /// The diagram is tied to the Bedarf step only when NormalverteilungVereinfacht is off;
        /// otherwise the property reports NichtDefiniert.
        /// </summary>
        public override Berechnungsschritt DiagramVisible => _model.NormalverteilungVereinfacht ? Berechnungsschritt.NichtDefiniert : Berechnungsschritt.Bedarf;

        #endregion

        #region MyRegion

        /// <summary>
        /// Cast with `as` on every access, so it yields null if the base view does not implement
        /// the page interface.
        /// </summary>
        private IPageBedarf_Normalverteilung_View _view => View as IPageBedarf_Normalverteilung_View;

        #endregion

        #region Selection indices

        /// <summary>
        /// Selection indices, where -1 means nothing is selected. Each index only has meaning
        /// relative to the ones above it, so they are reset top-down by InitSelectedRaum and then
        /// InitSelectedZapfstelle.
        /// </summary>
        private int _selectedWohnungsgruppe;
        private int _selectedRaum;
        private int _selectedZapfstelle;

        #endregion

        #region Projekt, berechnungen

        /// <summary>
        /// Assigned in ActivateInternal and used by every Calculate call, so the page must be
        /// activated before any request arrives.
        /// </summary>
        private Berechnungen_Normalverteilung _berechnungen;
        #endregion

        /// <summary>
        /// Copy of the demand data as it stood after activation; DeactivateInternal compares
        /// against it.
        /// </summary>
        private Bedarf_Normalverteilung _initialBedarf;

        #region Interface implementation

        /// <summary>
        /// Gets a value indicating whether this instance needs bedarf.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance needs bedarf; otherwise, <c>false</c>.
        /// </value>
        public override bool BrauchtDefiniertenBedarf => false;

        /// <summary>
        /// Activates the page.
        /// </summary>
        protected override void ActivateInternal()
        {
            _profile.Bedarf.Visible = true;
            _berechnungen = _projekt.Berechnungen as Berechnungen_Normalverteilung;

            // The group index must be set before InitSelectedRaum, which reads it through the
            // Wohnungsgruppe getter. The same applies to the room index before
            // InitSelectedZapfstelle.
            _selectedWohnungsgruppe = _model.Bedarf_Normalverteilung.Wohnungsgruppen.Count > 0 ? 0 : -1;
            InitSelectedRaum();
            InitSelectedZapfstelle();

            _berechnungen.Calculate(Berechnungsschritt.Bedarf);
            UpdateView();

            // The snapshot is taken after Calculate and UpdateView, so it holds the state the user
            // first sees rather than the state from before the calculation.
            _initialBedarf = new Bedarf_Normalverteilung(null);
            _model.Bedarf_Normalverteilung.CopyTo(_initialBedarf);
        }

        /// <summary>
        /// Deactivates the page.
        /// </summary>
        protected override void DeactivateInternal()
        {
            // Reads the view first so that the last unsaved edits count in both the calculation
            // and the comparison with the snapshot.
            ReadDataFromView();
            _berechnungen.Calculate(Berechnungsschritt.Bedarf);
            // Any difference from the activation snapshot forces a filter reset and discards the
            // calculated results.
            if (!_initialBedarf.Equals(_model.Bedarf_Normalverteilung))
            {
                _model.ForceFilterReset = true;
                _berechnungen.InvalidateResults();
            }
        }

        /// <summary>
        /// Reads the data from view.
        /// </summary>
        public override void ReadDataFromView()
        {
            _model.Bedarf_Normalverteilung.KleineWohnungen = _view.KleineWohnungen;
            _model.Bedarf_Normalverteilung.Gebaeudetyp = _view.Gebaeudetyp;
            // The view writes its fields into the items at the current indices. Every request
            // calls this before moving an index, so pending edits land on the item that was
            // selected when they were typed.
            _view.ReadWohnungsgruppe(_selectedWohnungsgruppe);
            _view.ReadRaum(_selectedRaum);
            _view.ReadZapfstelle(_selectedZapfstelle);
            _model.Bedarf_Normalverteilung.BedarfskennzahlVorgegeben.SetUserValue(_view.NLVorgabe);
        }

        /// <summary>
        /// Updates the view.
        /// </summary>
        public override void UpdateView()
        {
            // Events stay suspended while all controls are filled and are resumed before the
            // diagram and status updates are raised.
            _view.SuspendEvents();

            _view.NLeingeben = _model.Bedarf_Normalverteilung.BedarfskennzahlFix;
            _view.KleineWohnungen = _model.Bedarf_Normalverteilung.KleineWohnungen;
            _view.Gebaeudetyp = _model.Bedarf_Normalverteilung.Gebaeudetyp;
            _view.SetWohnungsgruppen(_model.Bedarf_Normalverteilung.Wohnungsgruppen);
            _view.SelectWohnungsgruppe(_selectedWohnungsgruppe);
            _view.SetRaeume(Raeume);
            _view.SelectRaum(_selectedRaum);
            _view.SetZapfstellen(Zapfstellen);
            _view.SelectZapfstelle(_selectedZapfstelle);
            var nlSIValue = _berechnungen.Bedarfskennzahl;
            var sicherheitszuschlagIValue = _berechnungen.Kesselzuschlag;
            // The SI results are converted to user units with two decimal places for the
            // dimensionless value and one for the thermal power.
            var nl = UnitConvert.ToUserValueWithDecimalPlaces(nlSIValue, Quantity.Dimensionslos, 2, null);
            var sicherheitszuschlag = UnitConvert.ToUserValueWithDecimalPlaces(sicherheitszuschlagIValue, Quantity.ThermischeLeistung, 1, null);

            _view.SetErgebnisse(nl, sicherheitszuschlag);

            _view.NLVorgabe = _model.Bedarf_Normalverteilung.BedarfskennzahlVorgegeben.ToUserValue();

            _view.ResumeEvents();
            OnUpdateDiagram(true);
            OnUpdateStatus();

        }

        #endregion

        #region Actions

        /// <summary>
        /// The room and a default tap point are added only when the dialog returns OK. Adding the
        /// tap point means the new room never starts empty, and both become the selected items.
        /// </summary>
        public void AddRaumRequest()
        {
            ReadDataFromView();

            using (var dlg = new AddRaumDlg())
            {
                if (dlg.ShowDialog(GuiHelper.MainView) == DialogResult.OK)
                {
                    AddRaum(dlg.SelectedRaumTyp);
                    AddZapfstelle();
                    Calculate();
                    UpdateView();
                }
            }
        }

        /// <summary>
        /// Requires a selected group; the new room is appended and selected as the last index.
        /// </summary>
        private void AddRaum(RaumTyp typ = RaumTyp.Badezimmer)
        {
            Wohnungsgruppe.AddRaum(typ);
            _selectedRaum = Raeume.Count - 1;
        }

        /// <summary>
        /// Requires a selected room. The tap point is created as Benutzerdefiniert and registered
        /// with the cold water temperature from _model.Heizen, then selected as the last index.
        /// </summary>
        private void AddZapfstelle(ZapfstellenTyp typ = ZapfstellenTyp.Ungenormt)
        {
            var tap = Zapfstelle.Create(Preferences.ModelErrorLogger,
                                        typ,
                                        ZapfstelleUngenormtTyp.Benutzerdefiniert);
            Raum.Zapfstellen.Add(tap, _model.Heizen.KaltwasserTemperatur.SIValue);
            _selectedZapfstelle = Zapfstellen.Count - 1;
        }

        private void AddWohnungsgruppe()
        {
            _model.Bedarf_Normalverteilung.AddWohnungsgruppe();
            _selectedWohnungsgruppe = _model.Bedarf_Normalverteilung.Wohnungsgruppen.Count - 1;
        }

        /// <summary>
        /// The order matters here: AddRaum uses the group that AddWohnungsgruppe just selected, and
        /// AddZapfstelle uses the room that AddRaum just selected.
        /// </summary>
        public void AddWohnungsgruppeRequest()
        {
            ReadDataFromView();

            AddWohnungsgruppe();
            AddRaum();
            AddZapfstelle();
            Calculate();
            UpdateView();
        }

        public void CopyRaumRequest()
        {
            ReadDataFromView();

            // CopyRaum returns the index of the copy, which becomes the selection; the tap point
            // selection then falls back to that room's first entry.
            _selectedRaum = Wohnungsgruppe.CopyRaum(Raum);
            InitSelectedZapfstelle();

            Calculate();
            UpdateView();
        }

        public void CopyWohnungsgruppeRequest()
        {
            ReadDataFromView();

            _selectedWohnungsgruppe = _model.Bedarf_Normalverteilung.CopyWohnungsgruppe(Wohnungsgruppe);
            InitSelectedRaum();
            InitSelectedZapfstelle();

            Calculate();
            UpdateView();
        }

        public void CopyZapfstelleRequest()
        {
            ReadDataFromView();

            // CopyTapConnection returns the index of the copy, which becomes the selected tap
            // point.
            _selectedZapfstelle = Raum.CopyTapConnection(Zapfstelle);

            Calculate();
            UpdateView();
        }

        public void RemoveWohnungsgruppeRequest()
        {
            ReadDataFromView();

            _model.Bedarf_Normalverteilung.RemoveWohnungsgruppe(_selectedWohnungsgruppe);
            // Clamps the index after removal. For example, removing index 2 of 3 groups gives
            // Min(2, 1) = 1, and removing the only group gives Min(0, -1) = -1, after which
            // InitSelectedRaum also yields -1.
            _selectedWohnungsgruppe = Math.Min(_selectedWohnungsgruppe, _model.Bedarf_Normalverteilung.Wohnungsgruppen.Count - 1);
            InitSelectedRaum();
            InitSelectedZapfstelle();

            Calculate();
            UpdateView();
        }

        /// <summary>
        /// A selection change only repaints and does not recalculate.
        /// </summary>
        public void WohnungsgruppeSelectedRequest(int idx)
        {
            ReadDataFromView();

            _selectedWohnungsgruppe = idx;
            InitSelectedRaum();
            InitSelectedZapfstelle();
            UpdateView();
        }

        public void AddZapfstelleRequest()
        {
            ReadDataFromView();

            using (var dlg = new AddZapfstelleDlg())
            {
                if (dlg.ShowDialog(GuiHelper.MainView) == DialogResult.OK)
                {
                    // Reads the view a second time after the modal dialog closes, before the list
                    // changes.
                    ReadDataFromView();
                    Raum.Zapfstellen.Add(dlg.SelectedZapfstelle.Clone(), _model.Heizen.KaltwasserTemperatur.SIValue);
                    _selectedZapfstelle = Zapfstellen.Count - 1;
                    // Anzahl is set only after _selectedZapfstelle points at the newly added
                    // clone, because the Zapfstelle getter resolves through that index.
                    Zapfstelle.Anzahl.SIValue = dlg.Anzahl;
                    Calculate();
                    UpdateView();
                }
            }
        }

        public void RemoveZapfstelleRequest()
        {
            ReadDataFromView();

            Zapfstellen.Remove(_selectedZapfstelle);
            // Same clamping as for groups, so removing the last tap point leaves the previous one
            // selected, or -1 when the list is empty.
            _selectedZapfstelle = Math.Min(_selectedZapfstelle, Zapfstellen.Count - 1);

            Calculate();
            UpdateView();
        }

        public void RemoveRaumRequest()
        {
            ReadDataFromView();

            Wohnungsgruppe.Raeume.RemoveAt(_selectedRaum);
            // Clamps the room index the same way before the tap point selection is reset for the
            // room now selected.
            _selectedRaum = Math.Min(_selectedRaum, Raeume.Count - 1);
            InitSelectedZapfstelle();

            Calculate();
            UpdateView();
        }

        /// <summary>
        /// Unlike group and room selection, this path recalculates before repainting.
        /// </summary>
        public void ZapfstelleSelectedRequest(int idx)
        {
            ReadDataFromView();

            _selectedZapfstelle = idx;
            Calculate();
            UpdateView();
        }

        public void RaumSelectedRequest(int idx)
        {
            ReadDataFromView();

            _selectedRaum = idx;
            InitSelectedZapfstelle();
            UpdateView();
        }

        private void Calculate()
        {
            _view.SuspendEvents();
            _berechnungen.Calculate(Berechnungsschritt.Bedarf);
            _view.ResumeEvents();

            // Zapfstellen is null when no room is selected. After the calculation, the tap point
            // index is clamped to the list length, giving -1 for an empty list.
            if (Zapfstellen != null)
            {
                _selectedZapfstelle = Math.Min(_selectedZapfstelle, Zapfstellen.Count - 1);
            }
        }

        #endregion

        #region Wohnungsgruppen

        public void CalculateBelegungszahlRequest()
        {
            SetBelegungszahl();
        }

        private void SetBelegungszahl()
        {
            // The two tables are parallel and both have 13 entries; each Raumzahl maps to the
            // Belegungszahl at the same position.
            var raumzahlListe = new double[] { 1, 1.5, 2, 2.5, 3, 3.5, 4, 4.5, 5, 5.5, 6, 6.5, 7 };
            var belegungszahlListe = new double[] { 2, 2, 2, 2.3, 2.7, 3.1, 3.5, 3.9, 4.3, 4.6, 5.0, 5.4, 5.6 };

            var wohnungsgruppe = Wohnungsgruppe;
            // Without a selected group nothing is assigned, but the page is still recalculated and
            // repainted.
            if (wohnungsgruppe == null)
            {
                Calculate();
                UpdateView();
                return;
            }
            // Defaults to the Raumzahl itself. A value not found in the table, such as 8,
            // therefore gives a Belegungszahl of 8.
            var belegungszahl = wohnungsgruppe.Raumzahl.SIValue;

            for (var i = 0; i < belegungszahlListe.Length; i++)
            {
                // Matches exactly through Equal. For example, a Raumzahl of 3 gives 2.7 and 2.5
                // gives 2.3, while 2.7 matches no entry and keeps 2.7.
                if (wohnungsgruppe.Raumzahl.SIValue.Equal(raumzahlListe[i]))
                {
                    belegungszahl = belegungszahlListe[i];
                }
            }

            // With KleineWohnungen set, Raumzahl 1, 1.5 and 2 get 0.5 more. For example, 2 becomes
            // 2 + 0.5 = 2.5.
            if (_model.Bedarf_Normalverteilung.KleineWohnungen &&
                (1.0.Equal(wohnungsgruppe.Raumzahl.SIValue) ||
                    1.5.Equal(wohnungsgruppe.Raumzahl.SIValue) ||
                    2.0.Equal(wohnungsgruppe.Raumzahl.SIValue)))
            {
                belegungszahl += 0.5;
            }

            wohnungsgruppe.Belegungszahl.SIValue = belegungszahl;

            Calculate();
            UpdateView();
        }

        public void GebaeudeChangedRequest()
        {
            // Reads the view first so that a changed KleineWohnungen flag is in the model before
            // the Belegungszahl is recomputed.
            ReadDataFromView();
            SetBelegungszahl();
            UpdateView();
        }

        public void RaumzahlChangedRequest(string raumzahl)
        {
            // The user values before and after are compared. Input that leaves the Raumzahl
            // unchanged returns early, so a Belegungszahl already on the group is not overwritten.
            var oldRaumzahl = Wohnungsgruppe.Raumzahl.ToUserValue();
            Wohnungsgruppe.Raumzahl.SetUserValue(raumzahl);
            if (oldRaumzahl.Equals(Wohnungsgruppe.Raumzahl.ToUserValue()))
            {
                return;
            }
            SetBelegungszahl();
            UpdateView();
        }

        #endregion

        #region Zapfstellen

        public void ZapfstelleNameChangedRequest(string name)
        {
            // An empty or whitespace name is rejected with an error message, and the stored name
            // stays as it was. The view is refreshed in both cases.
            if (string.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_NameDerZapfstelleDarfNichtLeerSein, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Zapfstelle.Name = name;
            }

            UpdateView();
        }

        public void DataChangedRequest()
        {
            ReadDataFromView();
            Calculate();
            UpdateView();
        }

        #endregion

        /// <summary>
        /// Sets the speicher removed.
        /// </summary>
        public override void SpeicherRemoved()
        {
            UpdateView();
        }

        public void ZapfstelleBedarfsdauerChangedRequest(string value)
        {
            // Stores the user value and then calls the tap point's matching Changed method before
            // recalculating. The other Zapfstelle setters below follow the same pattern.
            Zapfstelle.Bedarfsdauer.SetUserValue(value);
            Zapfstelle.BedarfsdauerChanged();
            Calculate();
            UpdateView();
        }

        public void ZapfstelleBedarfsrateChangedRequest(string value)
        {
            Zapfstelle.Bedarfsrate.SetUserValue(value);
            Zapfstelle.BedarfsrateChanged();
            Calculate();
            UpdateView();
        }

        public void ZapfstelleTemperaturChangedRequest(string value)
        {
            Zapfstelle.Zapftemperatur.SetUserValue(value);
            // For temperature, the tap point and the model are passed to ModelHelper instead of
            // calling a Changed method on the tap point.
            ModelHelper.PruefeUndSetzeZapfstellenTemperaturen(Zapfstelle, _model);
            Calculate();
            UpdateView();
        }

        public void ZapfstelleVerbrauchEnergieChangedRequest(string value)
        {
            Zapfstelle.VerbrauchEnergie.SetUserValue(value);
            Zapfstelle.VerbrauchEnergieChanged();
            Calculate();
            UpdateView();
        }

        public void ZapfstelleVerbrauchVolumenChangedRequest(string value)
        {
            Zapfstelle.VerbrauchVolumen.SetUserValue(value);
            Zapfstelle.VerbrauchVolumenChanged();
            Calculate();
            UpdateView();
        }

        #region private getters

        /// <summary>
        /// The getters chain: group, then Raeume, then Raum, then Zapfstellen. Each returns null
        /// when an index above it is -1.
        /// </summary>
        private Wohnungsgruppe Wohnungsgruppe => _selectedWohnungsgruppe != -1 ? _model.Bedarf_Normalverteilung.Wohnungsgruppen[_selectedWohnungsgruppe] : null;

        /// <summary>
        /// Indexes without a guard, so callers need a valid _selectedZapfstelle and a selected
        /// room.
        /// </summary>
        private Zapfstelle Zapfstelle => Zapfstellen[_selectedZapfstelle];

        private ZapfstellenListe Zapfstellen => Raum?.Zapfstellen;

        /// <summary>
        /// Both the group index and the room index must be set before a room is returned.
        /// </summary>
        private Raum Raum => _selectedWohnungsgruppe != -1 && _selectedRaum != -1 ? Wohnungsgruppe.Raeume[_selectedRaum] : null;

        private RaumListe Raeume => Wohnungsgruppe?.Raeume;

        #endregion


        /// <summary>
        /// Selects the first room of the current group, or -1 when there is no group or the group
        /// has no rooms.
        /// </summary>
        private void InitSelectedRaum()
        {
            if (Wohnungsgruppe == null)
            {
                _selectedRaum = -1;
                return;
            }
            _selectedRaum = Raeume.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Selects the first tap point of the current room, or -1 when no group or room is selected
        /// or the room has no tap points.
        /// </summary>
        private void InitSelectedZapfstelle()
        {
            if (Wohnungsgruppe == null || Raum == null)
            {
                _selectedZapfstelle = -1;
                return;
            }
            _selectedZapfstelle = Zapfstellen.Count > 0 ? 0 : -1;
        }
    }
}

/*
 * Presenter for a demand page whose model is a list of demand units, each holding tap points, plus
 * one period duration. It tracks the selected unit and tap point by index, with -1 meaning none.
 * Most handlers share one pattern: pull pending edits from the view into the model, change it,
 * recompute the Bedarf step, then refresh the view. Activation snapshots the model so that
 * deactivation can detect edits and invalidate results. UpdateView may lengthen the period when
 * the calculation needs more time than it allows.
 */
using System.Windows.Forms;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.Diwa
{
    #region Class PageBedarf_NormalverteilungAbweichend_Presenter

    internal class PageBedarf_NormalverteilungAbweichend_Presenter : AbstractPagePresenter
    {
        /// <summary>
        /// Index into Bedarfseinheiten, or -1 when the list is empty, in which case Bedarfseinheit
        /// returns null.
        /// </summary>
        private int _selectedBedarfseinheit;
        /// <summary>
        /// Index into the selected unit's Zapfstellen, or -1 when there is none;
        /// InitSelectedZapfstelle resets it whenever the unit selection changes.
        /// </summary>
        private int _selectedZapfstelle;
        /// <summary>
        /// Baseline taken at the end of activation and compared with the model on deactivation.
        /// </summary>
        private Bedarf_NormalverteilungAbweichend _initialBedarf;

        public PageBedarf_NormalverteilungAbweichend_Presenter(PageID id, IAbstractPageView view) : base(id, view) 
        { 
        }

        public override Berechnungsschritt DiagramVisible => Berechnungsschritt.Bedarf;
        public override bool BrauchtDefiniertenBedarf  => false;
        private IPageBedarf_NormalverteilungAbweichend_View _view => View as IPageBedarf_NormalverteilungAbweichend_View;
        /// <summary>
        /// Only meaningful while _selectedZapfstelle points into Zapfstellen; the tap-point
        /// handlers assume one is selected.
        /// </summary>
        private Zapfstelle Zapfstelle => Zapfstellen[_selectedZapfstelle];
        /// <summary>
        /// Null when no unit is selected, because of the null-conditional access.
        /// </summary>
        private ZapfstellenListe Zapfstellen => Bedarfseinheit?.Zapfstellen;
        private Bedarfseinheit Bedarfseinheit
        {
            get
            {
                if (_selectedBedarfseinheit == -1)
                    return null;

                return _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten[_selectedBedarfseinheit];
            }
        }

        protected override void ActivateInternal()
        {
            _profile.Bedarf.Visible = true;
            // Selects the first unit, or -1 for an empty list.
            _selectedBedarfseinheit = _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten.Count > 0 ? 0 : -1;
            InitSelectedZapfstelle();
            Calculate();
            UpdateView();
            // The snapshot is taken after Calculate and UpdateView, so a period lengthened by
            // CheckPeriodendauer during activation is part of the baseline and is not counted as a
            // user edit.
            _initialBedarf = new Bedarf_NormalverteilungAbweichend(null);
            _model.Bedarf_NormalverteilungAbweichend.CopyTo(_initialBedarf);
        }

        protected override void DeactivateInternal()
        {
            ReadDataFromView();
            Calculate();
            // Any difference forces a filter reset and invalidates the project's calculation
            // results.
            if(!_initialBedarf.Equals(_model.Bedarf_NormalverteilungAbweichend))
            {
                _model.ForceFilterReset = true;   
                _projekt.Berechnungen.InvalidateResults();
            }
        }

        private void Calculate()
        {
            // View events are suspended while the calculation runs and resumed afterwards.
            _view.SuspendEvents();
            // Wir berechnen immer die Zapfdaten, egal wie die Wahl auf der Seite aktuell steht
            _projekt.Berechnungen.Calculate(Berechnungsschritt.Bedarf);
            _view.ResumeEvents();
        }

        public void DataChangedRequest()
        {
            ReadDataFromView();
            Calculate();            
            UpdateView();
        }

        public override void ReadDataFromView()
        {
            // The view writes its edits into the unit and tap point at the current indices, so
            // this must run before either index changes.
            _view.ReadBedarfseinheit(_selectedBedarfseinheit);
            _view.ReadZapfstelle(_selectedZapfstelle);
            _model.Bedarf_NormalverteilungAbweichend.Periodendauer.SetUserValue(_view.Periodendauer);
        }

        public void AddZapfstelleRequest()
        {
            using (AddZapfstelleDlg dlg = new AddZapfstelleDlg())
            {
                if (dlg.ShowDialog(GuiHelper.MainView) == DialogResult.OK)
                {
                    ReadDataFromView();
                    // Adds the clone of the dialog's chosen entry, passing the cold-water
                    // temperature from the heating settings.
                    Bedarfseinheit.Zapfstellen.Add(dlg.SelectedZapfstelle.Clone(), _model.Heizen.KaltwasserTemperatur.SIValue);
                    // The new tap point is last in the list; it must be selected before the next
                    // line, because Zapfstelle reads the selection.
                    _selectedZapfstelle = Zapfstellen.Count - 1;
                    Zapfstelle.ParalleleVerbraucher.SIValue = dlg.Anzahl;
                    Calculate();
                    UpdateView();
                }
            }
        }

        public void RemoveZapfstelleRequest()
        {
            Zapfstellen.Remove(_selectedZapfstelle);
            // Clamps the selection after removal: with 3 tap points, removing index 2 leaves 2 and
            // selects min(2, 1) = 1; removing the only one gives min(0, -1) = -1.
            _selectedZapfstelle = System.Math.Min(_selectedZapfstelle, Zapfstellen.Count - 1);
            Calculate();
            UpdateView();
        }

        public void ZapfstelleSelectedRequest(int idx)
        {
            // Stores the edits of the previously selected tap point before switching to the new
            // one.
            ReadDataFromView();
            _selectedZapfstelle = idx;
            UpdateView();
        }

        public void ZapfstelleBedarfsdauerChangedRequest(string value)
        { 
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

        public void ZapfstelleNameChangedRequest(string name)
        {
            // An empty or blank name is rejected and the name stays unchanged; UpdateView still
            // runs so the view shows the model's name again.
            if (string.IsNullOrWhiteSpace(name))
                MessageBox.Show(Resources.rs_NameDerZapfstelleDarfNichtLeerSein, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                Zapfstelle.Name = name;
            UpdateView();
        }

        public void ZapfstelleTemperaturChangedRequest(string value)
        {
            Zapfstelle.Zapftemperatur.SetUserValue(value);
            // After the temperature is stored, the helper checks it against the model and adjusts
            // it.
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

        public void AddBedarfseinheitRequest()
        {
            ReadDataFromView();
            _model.Bedarf_NormalverteilungAbweichend.AddDemandUnit();
            _selectedBedarfseinheit = _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten.Count - 1;
            InitSelectedZapfstelle();
            Calculate();
            UpdateView();
        }

        public void RemoveBedarfseinheitRequest()
        {
            _model.Bedarf_NormalverteilungAbweichend.RemoveDemandUnit(_selectedBedarfseinheit);
            // After removal, the last unit is selected rather than a neighbour, or -1 if none
            // remain.
            _selectedBedarfseinheit = _model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten.Count - 1;
            InitSelectedZapfstelle();
            Calculate();
            UpdateView();
        }

        public void BedarfseinheitSelectedRequest(int idx)
        {
            ReadDataFromView();
            _selectedBedarfseinheit = idx;
            InitSelectedZapfstelle();
            Calculate();
            UpdateView();
        }

        public void CopyBedarfseinheitRequest()
        {
            ReadDataFromView();
            // CopyDemandUnit returns the index of the copy, which becomes the selection.
            _selectedBedarfseinheit = _model.Bedarf_NormalverteilungAbweichend.CopyDemandUnit(Bedarfseinheit);
            InitSelectedZapfstelle();
            Calculate();
            UpdateView();
        }

        public void CopyZapfstelleRequest()
        {
            ReadDataFromView();
            // The copied tap point's index becomes the selection.
            _selectedZapfstelle = Bedarfseinheit.CopyZapfstelle(Zapfstelle);
            Calculate();
            UpdateView();
        }
        /// <summary>
        /// Wird die ausgewählte BEdarfseinheit verändert, so muss die ausgewählte Zapfstelle entsprechend angepasst werden
        /// </summary>
        private void InitSelectedZapfstelle()
        {
            // Zapfstellen is null without a unit, so that case is handled before reading Count.
            if(Bedarfseinheit is null)
                _selectedZapfstelle = -1;
            else
                _selectedZapfstelle = Zapfstellen.Count > 0 ? 0 : -1;
        }

        private void CheckPeriodendauer()
        {
            var pd = _model.Bedarf_NormalverteilungAbweichend.Periodendauer.SIValue;
            // Worst-case time the last calculation needs. For example, with a period of 3600 s and
            // 5400 s needed, the user is told and the period becomes 5400 s.
            var benoetigt = (_projekt.Berechnungen as Berechnungen_NormalverteilungAbweichend).BenoetigteZeitWorstCase;
            if (benoetigt > pd)
            {
                MessageBox.Show(string.Format(Resources.rs_PeriodendauerZuKurzWirdVerlaengertAuf, _model.Bedarf_NormalverteilungAbweichend.Periodendauer.ToUserValue(),
                    MathHelper.FormatTime(benoetigt)), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                _model.Bedarf_NormalverteilungAbweichend.Periodendauer.SIValue = benoetigt;
                // Recomputes so the results match the lengthened period.
                Calculate();
            }
        }

        public override void UpdateView()
        {
            _view.SuspendEvents();
            // Runs before the period is written to the view, so the field shows any lengthened
            // value.
            CheckPeriodendauer();
            _view.SetBedarfseinheiten(_model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten);
            _view.SelectBedarfseinheit(_selectedBedarfseinheit);
            _view.SetZapfstellen(Zapfstellen);
            _view.SelectZapfstelle(_selectedZapfstelle);
            _view.Periodendauer = _model.Bedarf_NormalverteilungAbweichend.Periodendauer.ToUserValue();
            _view.ResumeEvents();
            // The diagram and status are refreshed only after view events have resumed.
            OnUpdateDiagram.Invoke(true);
            OnUpdateStatus.Invoke();
        }               
    }

    #endregion
}

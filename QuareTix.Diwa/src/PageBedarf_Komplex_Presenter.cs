/*
 * Presenter for the Bedarf_Komplex page. It edits a list of Zapfstellen, each with time-ordered
 * Zapfprofile, over a period from ZeitraumVon to ZeitraumBis that is split into steps of
 * Intervall. It keeps one selected Zapfstelle index and one selected Zapfprofil in step across a
 * main page view and a separate table view, which must be set through SetZapfprofilTabelleView
 * before activation. Most requests follow one path: read pending edits from the view, change the
 * model, run Calculate for the Bedarf step, then call UpdateView, which validates and pushes
 * everything to both views and the diagram. On activation the Bedarf is copied, and on
 * deactivation that copy is compared with the current Bedarf to decide whether results are
 * invalidated.
 */
using QuareTix.DiwaCalculations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    class PageBedarf_Komplex_Presenter : AbstractPagePresenter
    {
        /// <summary>
        /// Index into Zapfstellen, or -1 when the list is empty; in that case the Zapfstelle and
        /// Zapfprofile properties return null.
        /// </summary>
        int _selectedZapfstelle;
        /// <summary>
        /// Held as a reference rather than an index, so the selection stays on the same profile
        /// after SortByTime reorders the list; null when there is no profile to select.
        /// </summary>
        Zapfprofil _selectedZapfprofil;
        /// <summary>
        /// Assigned only by SetZapfprofilTabelleView and used without null checks in UpdateView,
        /// DeactivateInternal and the popup handlers, so it must be set before the page is
        /// activated.
        /// </summary>
        IZapfprofilTabelleView _tabelleView;

        /// <summary>
        /// Interval index stored by PopupAddZapfprofilRequest; ZelleChangedRequest later turns it
        /// into the start time of the new profile.
        /// </summary>
        int _selectedIntervall;

        /// <summary>
        /// Copy of the Bedarf made at activation; DeactivateInternal compares it with the current
        /// Bedarf to detect changes.
        /// </summary>
        Bedarf_Komplex _initialBedarf;


        public PageBedarf_Komplex_Presenter(PageID id, IAbstractPageView view)
            : base(id, view)
        {
        }



        public override Berechnungsschritt DiagramVisible
        {
            get { return Berechnungsschritt.Bedarf; }
        }

        public override bool BrauchtDefiniertenBedarf
        {
            get { return false; }
        }

        /// <summary>
        /// Cast with "as", so it is null if the view does not implement IPageBedarf_Komplex_View.
        /// </summary>
        IPageBedarf_Komplex_View _view
        {
            get { return View as IPageBedarf_Komplex_View; }
        }

        Bedarf_Komplex Bedarf
        {
            get { return _model.Bedarf_Komplex; }
        }

        ZapfstellenListe Zapfstellen
        {
            get { return Bedarf.Zapfstellen; }
        }

        /// <summary>
        /// Any index other than -1 is used directly, so callers must keep _selectedZapfstelle
        /// within range of Zapfstellen.
        /// </summary>
        Zapfstelle Zapfstelle
        {
            get
            {
                if (_selectedZapfstelle == -1)
                    return null;

                return Zapfstellen[_selectedZapfstelle];
            }
        }

        ZapfprofilListe Zapfprofile
        {
            get
            {
                if (_selectedZapfstelle == -1)
                    return null;

                return Zapfstelle.Zapfprofile;
            }
        }



        void InitSelectedZapfstelle()
        {
            _selectedZapfstelle = Zapfstellen.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Falls back to the first profile when idx is out of range, and to null when the list is
        /// empty; for example, idx 3 with two profiles selects profile 0.
        /// </summary>
        void InitSelectedZapfprofil(int idx = 0)
        {
            if (_selectedZapfstelle == -1)
            {
                _selectedZapfprofil = null;
            }
            else
            {
                if (idx < Zapfstelle.Zapfprofile.Count)
                    _selectedZapfprofil = Zapfstelle.Zapfprofile[idx];
                else if (Zapfstelle.Zapfprofile.Count > 0)
                    _selectedZapfprofil = Zapfstelle.Zapfprofile[0];
                else
                    _selectedZapfprofil = null;
            }
        }

        /// <summary>
        /// Only ever lowers the interval, capping it at the period length; for example, Von 0 and
        /// Bis 3600 with Intervall 7200 gives Intervall 3600.
        /// </summary>
        void CheckIntervall()
        {
            int dauer = Bedarf.ZeitraumBis.SIValue - Bedarf.ZeitraumVon.SIValue;

            Bedarf.Intervall.SIValue = Math.Min(Bedarf.Intervall.SIValue, dauer);
        }

        /// <summary>
        /// The outcome of the check is read afterwards through Zapfstelle.HasInvalidZapfprofile, as
        /// the Startzeit and Nutzeranzahl handlers do.
        /// </summary>
        void CheckZapfprofile()
        {
            if (_selectedZapfstelle == -1)
                return;

            Zapfstelle.PruefeZapfprofile(Bedarf.ZeitraumVon.SIValue,
                                         Bedarf.ZeitraumBis.SIValue);
        }

        /// <summary>
        /// A narrower refresh than UpdateView: it sorts and validates the profiles, recalculates,
        /// and updates only the profile list and the table row of the selected Zapfstelle. It needs
        /// a selected Zapfstelle, because Zapfprofile is dereferenced.
        /// </summary>
        void UpdateZapfprofile()
        {
            Zapfprofile.SortByTime();

            CheckZapfprofile();
            CheckIntervall();

            Calculate();



            _view.SetZapfprofile(Zapfprofile);
            _view.SelectZapfprofil(_selectedZapfprofil);

            // Table events are suspended so that these programmatic updates do not fire change
            // requests back into this presenter.
            _tabelleView.SuspendEvents();
            _tabelleView.UpdateZapfstelle(_selectedZapfstelle, Zapfstelle);
            _tabelleView.SelectZapfstelle(_selectedZapfstelle);
            _tabelleView.ResumeEvents();

            OnUpdateDiagram(true);
        }


        /// <summary>
        /// View events are suspended while the Bedarf step is recalculated.
        /// </summary>
        void Calculate()
        {
            _view.SuspendEvents();
            _projekt.Berechnungen.Calculate(Berechnungsschritt.Bedarf);
            _view.ResumeEvents();
        }





        /// <summary>
        /// The selection is set first because Calculate and UpdateView both read it.
        /// </summary>
        protected override void ActivateInternal()
        {
            _profile.Bedarf.Visible = true;


            InitSelectedZapfstelle();
            InitSelectedZapfprofil(0);

            Calculate();
            
            UpdateView();

            // The copy is made after Calculate and UpdateView, so adjustments that the checks make
            // during activation do not count as changes at deactivation.
            _initialBedarf = new Bedarf_Komplex(null);
            Bedarf.CopyTo(_initialBedarf);
        }

        protected override void DeactivateInternal()
        {
            // Table edits are read before view edits, and both are read before the final
            // Calculate, so the comparison below sees every pending edit.
            ReadDataFromTable();
            ReadDataFromView();

            Calculate();

            _tabelleView.Hide();

            // A difference from the activation copy sets ForceFilterReset and invalidates the
            // project's computed results.
            if (!_initialBedarf.Equals(Bedarf))
            {
                _model.ForceFilterReset = true;
                _projekt.Berechnungen.InvalidateResults();
            }
        }

        public void SetZapfprofilTabelleView(IZapfprofilTabelleView view)
        {
            _tabelleView = view;
        }


        /// <summary>
        /// The Zapfprofile and Intervall checks run first, so the values shown are already clamped.
        /// The table columns are rebuilt from Von, Bis and Intervall on every call.
        /// </summary>
        public override void UpdateView()
        {
            CheckZapfprofile();
            CheckIntervall();

            _view.SetZeitraum(Bedarf.ZeitraumVon.ToUserValue(), Bedarf.ZeitraumBis.ToUserValue());
            _view.SetZapfstellen(Zapfstellen);
            _view.SelectZapfstelle(_selectedZapfstelle);
            _view.SetZapfprofile(Zapfprofile);
            _view.SelectZapfprofil(_selectedZapfprofil);

            _tabelleView.SuspendEvents();
            _tabelleView.InitColumns(Bedarf.ZeitraumVon.SIValue, Bedarf.ZeitraumBis.SIValue, Bedarf.Intervall.SIValue);
            _tabelleView.SetZapfstellen(Zapfstellen);
            _tabelleView.SelectZapfstelle(_selectedZapfstelle);
            _tabelleView.SetZeitraum(Bedarf.ZeitraumVon.ToUserValue(), Bedarf.ZeitraumBis.ToUserValue(), Bedarf.Intervall.ToUserValue());
            _tabelleView.ResumeEvents();

            OnUpdateDiagram(true);
            OnUpdateStatus();
        }



        /// <summary>
        /// Writes pending view edits into the currently selected Zapfstelle and Zapfprofil. Callers
        /// run it before changing the selection so that edits are stored under the old selection.
        /// </summary>
        public override void ReadDataFromView()
        {
            _view.ReadZapfstelle(_selectedZapfstelle);
            _view.ReadZapfprofil(_selectedZapfprofil);
        }

        void ReadDataFromTable()
        {
            _tabelleView.ReadZapfstelle(_selectedZapfstelle);
        }


        public void DataChangedRequest()
        {
            ReadDataFromView();

            Calculate();

            UpdateView();
        }

        /// <summary>
        /// Each Zapfstelle field handler follows the same pattern: parse the user string, call the
        /// matching Changed method on the Zapfstelle, recalculate, then refresh.
        /// </summary>
        public void ZapfstelleBedarfsdauerChangedRequest(string value)
        {
            Zapfstelle.Bedarfsdauer.SetUserValue(value);
            Zapfstelle.BedarfsdauerChanged();

            Calculate();
            UpdateView();
        }

        public void ZapfstelleBedarfsrateChangedRequest(String value)
        {
            Zapfstelle.Bedarfsrate.SetUserValue(value);
            Zapfstelle.BedarfsrateChanged();

            Calculate();
            UpdateView();
        }

        public void ZapfstelleTemperaturChangedRequest(String value)
        {
            Zapfstelle.Zapftemperatur.SetUserValue(value);

            // Temperature is checked through ModelHelper with the whole model instead of a Changed
            // method on the Zapfstelle.
            ModelHelper.PruefeUndSetzeZapfstellenTemperaturen(Zapfstelle, _model);

            Calculate();
            UpdateView();
        }

        public void ZapfstelleVerbrauchVolumenChangedRequest(String value)
        {
            Zapfstelle.VerbrauchVolumen.SetUserValue(value);
            Zapfstelle.VerbrauchVolumenChanged();

            Calculate();
            UpdateView();
        }

        public void ZapfstelleVerbrauchEnergieChangedRequest(String value)
        {
            Zapfstelle.VerbrauchEnergie.SetUserValue(value);
            Zapfstelle.VerbrauchEnergieChanged();

            Calculate();
            UpdateView();
        }

        public void ZapfstelleNameChangedRequest(string name)
        {
            // An empty or whitespace name is rejected with a message. UpdateView runs in both
            // cases, so the view shows the stored name again.
            if (String.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_NameDerZapfstelleDarfNichtLeerSein, "",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                Zapfstelle.Name = name;
            }

            UpdateView();
        }

        public void ZapfprofilStartzeitChangedRequest(string value)
        {
            // The old value is kept so that an input that makes any profile invalid can be rolled
            // back; UpdateZapfprofile then re-sorts and redraws in either case.
            int startzeitOld = _selectedZapfprofil.Startzeit.SIValue;

            _selectedZapfprofil.Startzeit.SetUserValue(value);

            CheckZapfprofile();

            if (Zapfstelle.HasInvalidZapfprofile)
            {
                _selectedZapfprofil.Startzeit.SIValue = startzeitOld;

                
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_EingegebeneStartzeitNichtGueltig,
                                "",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            UpdateZapfprofile();
        }

        public void ZapfprofilAnzahlNutzerChangedRequest(string value)
        {
            int intValueOld = _selectedZapfprofil.Nutzeranzahl.SIValue;

            _selectedZapfprofil.Nutzeranzahl.SetUserValue(value);

            // First check: the number of users may not exceed ParalleleVerbraucher. For example,
            // with 5 parallel users an input of 6 is restored to the old value and the method
            // returns early.
            if (_selectedZapfprofil.Nutzeranzahl.SIValue > Zapfstelle.ParalleleVerbraucher.SIValue)
            {
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_EingegebeneAnzahlBedarfeZuHoch,
                                "",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);

                _selectedZapfprofil.Nutzeranzahl.SIValue = intValueOld;

                UpdateZapfprofile();

                return;
            }

            // Second check: the input must also pass profile validation over the whole period.
            CheckZapfprofile();

            if (Zapfstelle.HasInvalidZapfprofile)
            {
                _selectedZapfprofil.Nutzeranzahl.SIValue = intValueOld;

                
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_EingegebeneAnzahlBedarfeNichtGueltig,
                                "",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            UpdateZapfprofile();
        }

        public void AddZapfstelleRequest()
        {
            ReadDataFromView();

            using (AddZapfstelleDlg dlg = new AddZapfstelleDlg())
            {
                if (dlg.ShowDialog(GuiHelper.MainView) == DialogResult.OK)
                {
                    ReadDataFromView();
                    // A clone of the template chosen in the dialog is added, together with the
                    // cold water temperature from the Heizen model.
                    Bedarf.Zapfstellen.Add(dlg.SelectedZapfstelle.Clone(), _model.Heizen.KaltwasserTemperatur.SIValue);
                    // The selection moves to the last index, Count - 1.
                    _selectedZapfstelle = Zapfstellen.Count - 1;

                    Zapfstelle.ParalleleVerbraucher.SIValue = dlg.Anzahl;

                    Calculate();

                    InitSelectedZapfprofil(0);

                    UpdateView();
                }
            }
        }

        public void RemoveZapfstelleRequest()
        {
            Bedarf.Zapfstellen.Remove(_selectedZapfstelle);

            // Clamps the selection to the shortened list. Removing index 2 of 3 gives min(2, 1) =
            // 1, and removing the only entry gives -1.
            _selectedZapfstelle = Math.Min(_selectedZapfstelle, Zapfstellen.Count - 1);

            InitSelectedZapfprofil(0);

            Calculate();

            UpdateView();
        }

        public void CopyZapfstelleRequest()
        {
            ReadDataFromView();

            // CopyZapfstelle returns the index that becomes the new selection.
            _selectedZapfstelle = Bedarf.CopyZapfstelle(Zapfstelle);

            InitSelectedZapfprofil(0);

            Calculate();

            UpdateView();
        }

        public void ZapfstelleSelectedRequest(int idx)
        {
            ReadDataFromView();

            // The index is taken as given; the profile selection is reset to the first profile of
            // the new Zapfstelle.
            _selectedZapfstelle = idx;

            InitSelectedZapfprofil(0);

            Calculate();

            UpdateView();
        }

        public void AddZapfprofilRequest()
        {
            ReadDataFromView();

            // The new profile starts at ZeitraumVon with 0 users. It is selected by reference
            // after sorting, so its position in the list does not matter.
            Zapfprofil z = Zapfstelle.AddZapfprofil();
            z.Startzeit.SIValue = Bedarf.ZeitraumVon.SIValue;
            z.Nutzeranzahl.SIValue = 0;

            Zapfprofile.SortByTime();

            _selectedZapfprofil = z;

            UpdateZapfprofile();
        }

        public void RemoveZapfprofilRequest()
        {
            // RemoveZapfprofil returns the index to select next; InitSelectedZapfprofil falls back
            // if that index is out of range.
            int newIdx = Zapfstelle.RemoveZapfprofil(_selectedZapfprofil);

            InitSelectedZapfprofil(newIdx);

            UpdateZapfprofile();
        }

        public void ZapfprofilSelectedRequest(int idx)
        {
            // Only the selection changes here, so there is no Calculate and no full refresh.
            ReadDataFromView();

            _selectedZapfprofil = Zapfstelle.Zapfprofile[idx];
            _view.SelectZapfprofil(_selectedZapfprofil);
        }


        public void ShowZapfprofilTabelleRequest()
        {
            _tabelleView.Show();
            _tabelleView.BringToFront();
        }

        public void ZeitraumChangedRequest(String von, String bis)
        {
            int oldVonSIValue = Bedarf.ZeitraumVon.SIValue;
            int oldBisSIValue = Bedarf.ZeitraumBis.SIValue;

            Bedarf.ZeitraumVon.SetUserValue(von);
            Bedarf.ZeitraumBis.SetUserValue(bis);

            if (Bedarf.ZeitraumVon.SIValue > Bedarf.ZeitraumBis.SIValue)
            {
                // Andersherum eingegeben: Dann drehen
                int neuVon = Bedarf.ZeitraumBis.SIValue;
                int neuBis = Bedarf.ZeitraumVon.SIValue;
                Bedarf.ZeitraumVon.SIValue = neuVon;
                Bedarf.ZeitraumBis.SIValue = neuBis;
            }
            else if (Bedarf.ZeitraumVon.SIValue == Bedarf.ZeitraumBis.SIValue)
            {
                // Zeitraum hat Länge 0: mindestens Länge Intervall setzen
                Bedarf.ZeitraumBis.SIValue = Bedarf.ZeitraumVon.SIValue + 30*60;
            }

            CheckIntervall();

            // When the SI values end up unchanged, only the text fields are rewritten, which shows
            // the input in normalized form. A real change triggers Calculate, a full refresh and a
            // reset of the diagram scaling.
            if ((oldVonSIValue == Bedarf.ZeitraumVon.SIValue) &&
                (oldBisSIValue == Bedarf.ZeitraumBis.SIValue))
            {
                _view.SetZeitraum(Bedarf.ZeitraumVon.ToUserValue(), Bedarf.ZeitraumBis.ToUserValue());
                _tabelleView.SetZeitraum(Bedarf.ZeitraumVon.ToUserValue(), Bedarf.ZeitraumBis.ToUserValue(), Bedarf.Intervall.ToUserValue());
            }
            else
            {
                Calculate();
                UpdateView();

                OnResetDiagramScaling();
            }
        }

        public void TableDataChangedRequest(int idx)
        {
            // The selection moves to the edited row before reading, because ReadDataFromTable
            // reads the selected index.
            _selectedZapfstelle = idx;

            ReadDataFromTable();

            Calculate();

            UpdateView();
        }

        /// <summary>
        /// A table selection changes only the selection, so no edits are read and nothing is
        /// recalculated.
        /// </summary>
        public void TableZapfstelleSelectedRequest(int idx)
        {
            _selectedZapfstelle = idx;

            InitSelectedZapfprofil(0);

            UpdateView();
        }


        public void IntervallChangedRequest(String intervall)
        {
            int oldSIValue = Bedarf.Intervall.SIValue;

            Bedarf.Intervall.SetUserValue(intervall);

            CheckIntervall();

            // An unchanged SI value, including after clamping, only rewrites the table's text
            // fields.
            if (Bedarf.Intervall.SIValue == oldSIValue)
            {
                _tabelleView.SetZeitraum(Bedarf.ZeitraumVon.ToUserValue(), Bedarf.ZeitraumBis.ToUserValue(), Bedarf.Intervall.ToUserValue());
            }
            else
            {
                Calculate();
                UpdateView();
            }
        }

        public void PopupAddZapfprofilRequest(int idx, int intervallIndex)
        {
            if (idx != _selectedZapfstelle)
                ZapfstelleSelectedRequest(idx);

            // The window covers one Bedarfsdauer from the start of the interval. For example, Von
            // 0, Intervall 900 and intervallIndex 2 give time 1800; with a Bedarfsdauer of 600,
            // timeTo is 2399.
            int time = Bedarf.ZeitraumVon.SIValue + intervallIndex * Bedarf.Intervall.SIValue;
            int timeTo = time + MathHelper.Round(Zapfstelle.Bedarfsdauer.SIValue) - 1;

            PopupAddBedarfStatus status;
            int anzVerbraucher;

            if (timeTo > Bedarf.ZeitraumBis.SIValue)
            {
                status = PopupAddBedarfStatus.UeberschreitetPeriodenende;
                anzVerbraucher = 0;
            }
            else
            {
                // The free capacity is ParalleleVerbraucher minus the Bedarfe already in the
                // window, floored at 0; a result of 0 reports Ueberschneidungen.
                anzVerbraucher = Math.Max(0, Zapfstelle.ParalleleVerbraucher.SIValue - Zapfstelle.GetAnzahlBedarfe(time, timeTo));
                if (anzVerbraucher == 0)
                    status = PopupAddBedarfStatus.Ueberschneidungen;
                else
                    status = PopupAddBedarfStatus.Ok;
            }

            // The interval is stored whatever the status, for use by ZelleChangedRequest.
            _selectedIntervall = intervallIndex;

            _tabelleView.ShowPopup(status, anzVerbraucher, Bedarf.Startzeit(intervallIndex));
        }

        public void PopupRemoveZapfprofilRequest(int idx, int intervallIndex)
        {
            if (idx != _selectedZapfstelle)
                ZapfstelleSelectedRequest(idx);


            int time = Bedarf.ZeitraumVon.SIValue + intervallIndex * Bedarf.Intervall.SIValue;
            // The window here is the whole interval, inclusive; with time 1800 and Intervall 900
            // it is 1800 to 2699.
            int timeTo = time + Bedarf.Intervall.SIValue - 1;

            int zapfprofileInsgesamt = Zapfstelle.GetAnzahlStartendeBedarfe(time, timeTo);

            if (zapfprofileInsgesamt == 0)
            {
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_InDiesemIntervallBeginnenKeineZapfprofile, "",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                DialogResult dlgResult;
                // One matching profile gets a fixed question; several get a message formatted with
                // their count.
                if (zapfprofileInsgesamt == 1)
                {
                    dlgResult = MessageBox.Show(DiwaCalculations.Properties.Resources.rs_SollEinZapfprofilEntferntWerden, "",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }
                else
                {
                    dlgResult = MessageBox.Show(string.Format(DiwaCalculations.Properties.Resources.rs_SollenNZapfprofileEntferntWerden, zapfprofileInsgesamt.ToString()), "",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                }

                if (dlgResult == DialogResult.No)
                    return;

                Zapfstelle.RemoveZapfprofileBeginnendZwischen(time, timeTo);

                InitSelectedZapfprofil(0);

                Calculate();

                UpdateZapfprofile();
            }
        }

        /// <summary>
        /// The start time comes from _selectedIntervall, so this depends on
        /// PopupAddZapfprofilRequest having run first for the intended interval. The new profile is
        /// selected by reference after sorting.
        /// </summary>
        public void ZelleChangedRequest(int neueVerbraucher)
        {
            Zapfprofil newZapfprofil = Zapfstelle.AddZapfprofil();
            newZapfprofil.Startzeit.SIValue = Bedarf.Startzeit(_selectedIntervall);
            newZapfprofil.Nutzeranzahl.SIValue = neueVerbraucher;

            Zapfstelle.Zapfprofile.SortByTime();

            _selectedZapfprofil = newZapfprofil;


            Calculate();

            UpdateView();
        }
   }
}

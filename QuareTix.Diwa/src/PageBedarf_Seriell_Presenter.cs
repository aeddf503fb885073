/*
 * Drives the serial demand page: it keeps the index of the selected tap point and turns each view
 * request into reading pending text-box edits, changing the model, recalculating the Bedarf step
 * and refreshing the view. Activation selects the first entry, calculates and stores a copy of the
 * demand. Deactivation reads and calculates again and, if the demand no longer equals that copy,
 * forces a filter reset and invalidates the project's results.
 */
using System;
using System.Windows.Forms;
using QuareTix.DiwaCalculations;
using static QuareTix.DiwaCalculations.Berechnungsschritt;

namespace QuareTix.Diwa
{
  internal class PageBedarf_Seriell_Presenter : AbstractPagePresenter
  {
    /// <summary>
    /// Index of the entry shown in the text boxes, or -1 for none; with -1, Zapfstelle is null.
    /// </summary>
    private int _selectedZapfstelle;

    // im Fall von Aenderung wird ein Reset der Ergebnisse ausgeloest
    private Bedarf_Seriell _initialBedarf;

    public PageBedarf_Seriell_Presenter(PageID id, IAbstractPageView view) : base(id, view) { }

    public override Berechnungsschritt DiagramVisible
    {
      get { return Berechnungsschritt.Bedarf; }
    }

    public override bool BrauchtDefiniertenBedarf { get { return false; } }

    private IPageBedarf_Seriell_View _view
    {
      get { return View as IPageBedarf_Seriell_View; }
    }

    private ZapfstellenListe Zapfstellen
    {
      get { return Bedarf.Zapfstellen; }
    }

    private Zapfstelle Zapfstelle
    {
      get { return _selectedZapfstelle == -1 ? null : Zapfstellen[_selectedZapfstelle]; }
    }

    private Bedarf_Seriell Bedarf
    {
      get { return _model.Bedarf_Seriell; }
    }

    protected override void ActivateInternal()
    {
      _profile.Bedarf.Visible = true;
      InitSelectedZapfstelle();

      // The copy below is taken after this calculation, so deactivation compares against the
      // calculated state.
      Calculate();
      UpdateView();

      // im Fall von Aenderung wird ein Reset der Ergebnisse ausgeloest
      _initialBedarf = new Bedarf_Seriell(null);
      Bedarf.CopyTo(_initialBedarf);
    }

    protected override void DeactivateInternal()
    {
      // Pending edits are read and calculated first so that they count in the comparison with the
      // stored copy.
      ReadDataFromView();
      Calculate();

      // im Fall von Aenderung wird ein Reset der Ergebnisse ausgeloest
      if (!_initialBedarf.Equals(Bedarf))
      {
        _model.ForceFilterReset = true;
        _projekt.Berechnungen.InvalidateResults();
      }
    }

    public void AddZapfstelleRequest()
    {
      ReadDataFromView();

      using (AddZapfstelleDlg dlg = new AddZapfstelleDlg())
      {
        if (dlg.ShowDialog(GuiHelper.MainView) == DialogResult.OK)
        {
          ReadDataFromView();
          Bedarf.Zapfstellen.Add(dlg.SelectedZapfstelle.Clone(), _model.Heizen.KaltwasserTemperatur.SIValue);
          // Selects the last index, e.g. 2 when the list now holds 3 entries, and Zapfstelle on
          // the next line uses that index.
          _selectedZapfstelle = Zapfstellen.Count - 1;
          Zapfstelle.ParalleleVerbraucher.SIValue = dlg.Anzahl;
          Calculate();
          UpdateView();
        }
      }
    }

    private void Calculate()
    {
      // Events are suspended during the calculation so the view sends no requests back meanwhile.
      _view.SuspendEvents();

      _projekt.Berechnungen.Calculate(Berechnungsschritt.Bedarf);

      _view.ResumeEvents();
    }

    public override void ReadDataFromView()
    {
      _view.ReadZapfstelle(_selectedZapfstelle);
    }

    public override void UpdateView()
    {
      _view.SuspendEvents();

      // The list is refilled before the selection is set, since SelectZapfstelle looks the entry
      // up by index in the list box items.
      _view.SetZapfstellen(Zapfstellen);
      _view.SelectZapfstelle(_selectedZapfstelle);

      _view.ResumeEvents();

      OnUpdateDiagram(true);
      OnUpdateStatus();
    }

    public void ZapfstelleBedarfsdauerChangedRequest(string value)
    {
      // These field handlers skip ReadDataFromView; they set one value and call the entry's
      // matching Changed method.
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
      // The temperature is checked and set through ModelHelper with the whole model, not through a
      // Changed method on the entry.
      ModelHelper.PruefeUndSetzeZapfstellenTemperaturen(Zapfstelle, _model);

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

    public void ZapfstelleVerbrauchEnergieChangedRequest(string value)
    {
      Zapfstelle.VerbrauchEnergie.SetUserValue(value);
      Zapfstelle.VerbrauchEnergieChanged();

      Calculate();
      UpdateView();
    }

    public void ZapfstelleNameChangedRequest(string name)
    {
      // A blank name is rejected with a message, and UpdateView then shows the stored name again;
      // a name change triggers no recalculation.
      if (string.IsNullOrWhiteSpace(name))
      {
        MessageBox.Show(DiwaCalculations.Properties.Resources.rs_NameDerZapfstelleDarfNichtLeerSein, "", MessageBoxButtons.OK,
          MessageBoxIcon.Hand);
      }
      else
      {
        Zapfstelle.Name = name;
      }

      UpdateView();
    }

    private void InitSelectedZapfstelle()
    {
      _selectedZapfstelle = Zapfstellen.Count > 0 ? 0 : -1;
    }

    public void RemoveZapfstelleRequest()
    {
      Bedarf.Zapfstellen.Remove(_selectedZapfstelle);
      // Keeps the index in range: removing index 2 of 3 gives Min(2, 1) = 1, and removing the only
      // entry gives Min(0, -1) = -1, which means no selection.
      _selectedZapfstelle = Math.Min(_selectedZapfstelle, Zapfstellen.Count - 1);
      Calculate();
      UpdateView();
    }

    public void CopyZapfstelleRequest()
    {
      ReadDataFromView();
      _selectedZapfstelle = Bedarf.CopyZapfstelle(Zapfstelle);
      Calculate();
      UpdateView();
    }

    public void ZapfstelleSelectedRequest(int idx)
    {
      ReadDataFromView();
      _selectedZapfstelle = idx;
      Calculate();
      UpdateView();
    }

    public void DataChangedRequest()
    {
      ReadDataFromView();
      Calculate();
      UpdateView();
    }
  }
}

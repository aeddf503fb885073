/*
 * Implements the serial demand page view: a list box of tap points, text boxes for the selected
 * entry's values, and add, copy and remove buttons that forward to the presenter. A text box
 * commits its value on Return or when focus leaves it. EditChanged routes by sender: name, rate,
 * duration, temperature, volume and energy each have their own presenter request, and the
 * remaining boxes go through DataChangedRequest, which reads them back via ReadZapfstelle. The
 * fill and selection methods run with events suspended so their own changes to the controls do not
 * come back as requests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
  internal partial class PageBedarf_Seriell_View : AbstractPageView, IPageBedarf_Seriell_View
  {
    internal PageBedarf_Seriell_View()
    {
      InitializeComponent();
    }

    private PageBedarf_Seriell_Presenter _presenter
    {
      get { return _abstractPresenter as PageBedarf_Seriell_Presenter; }
    }

    protected override void InitInternal()
    {
      // Button heights are set from 22 through GuiHelper.ScaleDpi rather than taken from the
      // designer layout.
      BT_AddZapfstelle.Height = GuiHelper.ScaleDpi(22);
      BT_CopyZapfstelle.Height = GuiHelper.ScaleDpi(22);
      BT_RemoveZapfstelle.Height = GuiHelper.ScaleDpi(22);
    }

    public void ReadZapfstelle(int idx)
    {
      // Nothing is read when the list is empty or nothing is selected (idx -1).
      if ((LST_Zapfstellen.Items.Count == 0) || (idx == -1))
      {
        return;
      }

      // The entry is taken from the list box items, which SetZapfstellen filled from the model's
      // list.
      Zapfstelle zapfstelle = LST_Zapfstellen.Items[idx] as Zapfstelle;
      string name = TXT_Z_Name.Text.Trim();

      // A blank name is skipped, so the entry keeps its previous name.
      if (!string.IsNullOrWhiteSpace(name))
      {
        zapfstelle.Name = name;
      }

      zapfstelle.Kuerzel = TXT_Z_Kuerzel.Text.Trim();

      // Only name, short name, count, pause and user count are read here; the other fields reach
      // the model through their own presenter requests.
      zapfstelle.ParalleleVerbraucher.SetUserValue(TXT_Z_Anzahl.Text);
      zapfstelle.Pause.SetUserValue(TXT_Pause.Text);
      zapfstelle.Nutzeranzahl.SetUserValue(TXT_Nutzeranzahl.Text);
    }

    public void SelectZapfstelle(int idx)
    {
      SuspendEvents();

      // With no selection, every value box except the name is emptied, and all fields plus the
      // copy and remove buttons are disabled.
      if (idx == -1)
      {
        TXT_Z_Kuerzel.Text = string.Empty;
        TXT_Z_Anzahl.Text = string.Empty;
        TXT_Z_Temperatur.Text = string.Empty;
        TXT_Z_Bedarfsrate.Text = string.Empty;
        TXT_Z_Bedarfsdauer.Text = string.Empty;
        TXT_Z_VerbrauchVolumen.Text = string.Empty;
        TXT_Z_VerbrauchEnergie.Text = string.Empty;
        TXT_Nutzeranzahl.Text = string.Empty;
        TXT_Pause.Text = string.Empty;

        TXT_Z_Name.Enabled = false;
        TXT_Z_Kuerzel.Enabled = false;
        TXT_Z_Anzahl.Enabled = false;
        TXT_Z_Temperatur.Enabled = false;
        TXT_Z_Bedarfsrate.Enabled = false;
        TXT_Z_Bedarfsdauer.Enabled = false;
        TXT_Z_VerbrauchVolumen.Enabled = false;
        TXT_Z_VerbrauchEnergie.Enabled = false;
        TXT_Nutzeranzahl.Enabled = false;
        TXT_Pause.Enabled = false;
        BT_RemoveZapfstelle.Enabled = false;
        BT_CopyZapfstelle.Enabled = false;

        ResumeEvents();
        return;
      }

      // This is set while events are suspended, so the SelectedIndexChanged handler, which checks
      // EventsAllowed, does not send a selection request back.
      LST_Zapfstellen.SelectedIndex = idx;
      Zapfstelle zapfstelle = LST_Zapfstellen.Items[idx] as Zapfstelle;

      TXT_Z_Name.Text = zapfstelle.Name;
      TXT_Z_Kuerzel.Text = zapfstelle.Kuerzel;
      TXT_Z_Anzahl.Text = zapfstelle.ParalleleVerbraucher.ToUserValue();
      TXT_Z_Temperatur.Text = zapfstelle.Zapftemperatur.ToUserValue();
      TXT_Z_Bedarfsrate.Text = zapfstelle.Bedarfsrate.ToUserValue();
      TXT_Z_Bedarfsdauer.Text = zapfstelle.Bedarfsdauer.ToUserValue();
      TXT_Z_VerbrauchVolumen.Text = zapfstelle.VerbrauchVolumen.ToUserValue();
      TXT_Z_VerbrauchEnergie.Text = zapfstelle.VerbrauchEnergie.ToUserValue();
      TXT_Nutzeranzahl.Text = zapfstelle.Nutzeranzahl.ToUserValue();
      TXT_Pause.Text = zapfstelle.Pause.ToUserValue();

      TXT_Z_Name.Enabled = true;
      TXT_Z_Kuerzel.Enabled = true;
      TXT_Z_Anzahl.Enabled = true;
      TXT_Z_Temperatur.Enabled = true;
      TXT_Z_Bedarfsrate.Enabled = true;
      TXT_Z_Bedarfsdauer.Enabled = true;
      TXT_Z_VerbrauchVolumen.Enabled = true;
      TXT_Z_VerbrauchEnergie.Enabled = true;
      TXT_Nutzeranzahl.Enabled = true;
      TXT_Pause.Enabled = true;
      BT_RemoveZapfstelle.Enabled = true;
      BT_CopyZapfstelle.Enabled = true;

      ResumeEvents();
    }

    public void SetZapfstellen(ZapfstellenListe zapfstellen)
    {
      SuspendEvents();

      LST_Zapfstellen.Items.Clear();
      // Copy and remove are enabled only when the list has at least one entry; a null list leaves
      // the list box empty.
      BT_RemoveZapfstelle.Enabled = (zapfstellen != null) && (zapfstellen.Count > 0);
      BT_CopyZapfstelle.Enabled = BT_RemoveZapfstelle.Enabled;

      if (zapfstellen != null)
      {
        LST_Zapfstellen.Items.AddRange(zapfstellen.ToArray());
      }

      ResumeEvents();
    }

    private void BT_AddZapfstelle_Click(object sender, EventArgs e)
    {
      _presenter.AddZapfstelleRequest();
    }

    private void BT_CopyZapfstelle_Click(object sender, EventArgs e)
    {
      _presenter.CopyZapfstelleRequest();
    }

    private void BT_RemoveZapfstelle_Click(object sender, EventArgs e)
    {
      _presenter.RemoveZapfstelleRequest();
    }

    private void TextBoxKeyUp(object sender, KeyEventArgs e)
    {
      // Return commits the box's text at once instead of waiting for focus to leave.
      if (e.KeyCode == Keys.Return)
      {
        EditChanged(sender);
      }
    }

    private void TextBoxLeave(object sender, EventArgs e)
    {
      if (EventsAllowed)
      {
        EditChanged(sender);
      }
    }

    private void EditChanged(object sender)
    {
      if (!EventsAllowed) { return; }

      // The text is passed on unparsed; the presenter sets it as a user value or, for the name
      // box, as the name.
      string value = (sender as TextBox).Text;

      if (sender == TXT_Z_Bedarfsrate)
      {
        _presenter.ZapfstelleBedarfsrateChangedRequest(value);
      }
      else if (sender == TXT_Z_Bedarfsdauer)
      {
        _presenter.ZapfstelleBedarfsdauerChangedRequest(value);
      }
      else if (sender == TXT_Z_Temperatur)
      {
        _presenter.ZapfstelleTemperaturChangedRequest(value);
      }
      else if (sender == TXT_Z_VerbrauchVolumen)
      {
        _presenter.ZapfstelleVerbrauchVolumenChangedRequest(value);
      }
      else if (sender == TXT_Z_VerbrauchEnergie)
      {
        _presenter.ZapfstelleVerbrauchEnergieChangedRequest(value);
      }
      else if (sender == TXT_Z_Name)
      {
        _presenter.ZapfstelleNameChangedRequest(value);
      }
      else
      {
        _presenter.DataChangedRequest();
      }
    }

    /// <summary>
    /// The list box raises this for each item it shows, because FormattingEnabled is set in the
    /// designer.
    /// </summary>
    private void LST_Zapfstellen_Format(object sender, ListControlConvertEventArgs e)
    {
      // Entries are listed by their full name for Berechnungsvariante.Seriell rather than by
      // ToString.
      e.Value = (e.ListItem as Zapfstelle).GetFullName(Berechnungsvariante.Seriell);
    }

    private void LST_Zapfstellen_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only user selections reach the presenter, which reads the previous entry's boxes before it
      // switches the index.
      if (EventsAllowed)
      {
        _presenter.ZapfstelleSelectedRequest(LST_Zapfstellen.SelectedIndex);
      }
    }
  }
}

/*
 * Runs a WinForms page for picking storage products, with a filter panel, a product grid, a
 * warnings box and radio buttons that choose between Friwa, standby storage and preheating
 * storage. A presenter reached through the base class drives the page. ReadFilter copies control
 * states into a Speicherfilter, ShowFilter writes a filter back into the controls, ShowProducts
 * fills the grid, and user actions go back to the presenter as request calls. Each grid row keeps
 * its SpeicherInfoData in a hidden column, and selection, double-click, tooltips, colouring and
 * the take button all read it from there. Column and control visibility depend on Auswahl and on
 * presenter flags, and InitColumns reads CHK_Leistungskennzahl.Visible, which ShowFilter sets, so
 * the grid follows the state left by the last ShowFilter call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.Diwa
{
  /// <summary>
  /// Implements IPageSpeicherView on top of AbstractPageView, which supplies _abstractPresenter,
  /// InitInternal, SuspendEvents, ResumeEvents and EventsAllowed.
  /// </summary>
  internal class PageSpeicherView : AbstractPageView, IPageSpeicherView
  {
    #region Columns

    /// <summary>
    /// Column indices 0 to 13 share one index space; 1 to 4 are public read-only properties, the
    /// rest are private constants.
    /// </summary>
    private const int COL_NAME = 0;
    public int COL_LEISTUNGSKENNZAHL => 1;
    public int COL_UEBERTRAGUNGSLEISTUNG => 2;
    public int COL_VOLUMENSTROM => 3;
    public int COL_STANDBY_VOLUMEN => 4;
    private const int COL_VORWAERM_VOLUMEN = 5;
    private const int COL_VOLUMEN = 6;
    private const int COL_STANDBY_VERLUST = 7;
    private const int COL_HEIZWASSERBEDARF_HIGH = 8;
    private const int COL_HEIZWASSERBEDARF_LOW = 9;
    private const int COL_B = 10;
    private const int COL_H = 11;
    private const int COL_T = 12;

    /// <summary>
    /// Hidden column holding the SpeicherInfoData object of each row; InitColumns never makes it
    /// visible.
    /// </summary>
    private const int COL_DATA = 13;
    /// <summary>
    /// Total column count, one more than the highest index, so it must grow whenever a new column
    /// index is added.
    /// </summary>
    private const int COL_ANZAHL_SPALTEN = 14;

    #endregion

    internal PageSpeicherView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The 'as' cast gives null if the base presenter is not a PageSpeicherPresenter, and every
    /// member below that uses it would then fail.
    /// </summary>
    private PageSpeicherPresenter _presenter => _abstractPresenter as PageSpeicherPresenter;

    /// <summary>
    /// Derives the storage type from the radio buttons; a hidden selection group or a hidden or
    /// unchecked button falls back to Bereitschaftsspeicher.
    /// </summary>
    public SpeicherViewAuswahl Auswahl
    {
      get
      {
        if(!GRP_AuswahlFriwaUndSpeicher.Visible)
          return SpeicherViewAuswahl.Bereitschaftsspeicher;
        if(RB_Friwa.Visible && RB_Friwa.Checked)
          return SpeicherViewAuswahl.Friwa;
        if(RB_Vorwaermspeicher.Visible && RB_Vorwaermspeicher.Checked)
          return SpeicherViewAuswahl.Vorwaermspeicher;
                
        return SpeicherViewAuswahl.Bereitschaftsspeicher;
      }
    }

    /// <summary>
    /// Tests only group visibility and the check state, not RB_Vorwaermspeicher.Visible as Auswahl
    /// does.
    /// </summary>
    public bool VorwaermspeicherSelected => GRP_AuswahlFriwaUndSpeicher.Visible && RB_Vorwaermspeicher.Checked;

    /// <summary>
    /// Sets a one-line header, or a two-line header with text2 (usually a unit symbol) below text1;
    /// InitColumns later overwrites these alignments for every column.
    /// </summary>
    private void AddColumn(int col, string text1, string text2 = null)
    {
      GRID_Products.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      if(text2 == null)
      {
        GRID_Products.Columns[col].HeaderText = text1;
        GRID_Products.Columns[col].HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
      }
      else
      {
        GRID_Products.Columns[col].HeaderText = text1 + Environment.NewLine + text2;
        GRID_Products.Columns[col].HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
      }
    }

    /// <summary>
    /// Rebuilds all 14 columns from scratch on each call, so column settings made elsewhere do not
    /// survive a refill. An empty grid shows only the name column; otherwise the per-type rules
    /// below hide columns.
    /// </summary>
    private void InitColumns(bool emptyGrid, bool leistungsdatenSichtbar)
    {
      GRID_Products.EnableHeadersVisualStyles = false;

      GRID_Products.AutoGenerateColumns = false;

      GRID_Products.Columns.Clear();

      // Setting ColumnCount creates the unnamed columns that AddColumn then addresses by index.
      GRID_Products.ColumnCount = COL_ANZAHL_SPALTEN;
      GRID_Products.RowCount = 0;
      GRID_Products.GridColor = Color.White;
      GRID_Products.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
      GRID_Products.ColumnHeadersDefaultCellStyle.Font = new Font(GuiHelper.DefaultFont, FontStyle.Bold);
      GRID_Products.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.White;
      GRID_Products.ColumnHeadersDefaultCellStyle.SelectionForeColor = Color.Black;

      AddColumn(COL_NAME, Resources.rs_Baureihe);
      AddColumn(COL_LEISTUNGSKENNZAHL, Resources.rs_NL);
      AddColumn(COL_UEBERTRAGUNGSLEISTUNG, Resources.rs_Abk_Leistung_P, UnitConvert.GetStandardUnit(Quantity.ThermischeLeistung).Symbol);
      AddColumn(COL_VOLUMENSTROM, Resources.rs_Abk_Volumenstrom, UnitConvert.GetStandardUnit(Quantity.Bedarfsrate).Symbol);
      AddColumn(COL_VORWAERM_VOLUMEN, Resources.rs_Abk_Standbyvolumen_V_Vorwaermung, UnitConvert.GetStandardUnit(Quantity.VolumenFluessigkeit).Symbol);

      AddColumn(COL_VOLUMEN, Resources.rs_Abk_Volumen_V, UnitConvert.GetStandardUnit(Quantity.VolumenFluessigkeit).Symbol);
      AddColumn(COL_STANDBY_VOLUMEN, Resources.rs_Abk_Standbyvolumen_V_SB, UnitConvert.GetStandardUnit(Quantity.VolumenFluessigkeit).Symbol);
      AddColumn(COL_STANDBY_VERLUST, Resources.rs_Verlust, UnitConvert.GetStandardUnit(Quantity.ThermischeEnergie).Symbol + "/d");
      AddColumn(COL_HEIZWASSERBEDARF_HIGH, Resources.rs_Hoch, UnitConvert.GetStandardUnit(Quantity.VolumenstromLuft).Symbol);
      AddColumn(COL_HEIZWASSERBEDARF_LOW, Resources.rs_Niedrig, UnitConvert.GetStandardUnit(Quantity.VolumenstromLuft).Symbol);

      AddColumn(COL_B, Resources.rs_Abk_Breite_B, UnitConvert.GetStandardUnit(Quantity.GeometrieMasz).Symbol);
      AddColumn(COL_H, Resources.rs_Abk_Hoehe_H, UnitConvert.GetStandardUnit(Quantity.GeometrieMasz).Symbol);
      AddColumn(COL_T, Resources.rs_Abk_Tiefe_T, UnitConvert.GetStandardUnit(Quantity.GeometrieMasz).Symbol);
      // The hidden data column still needs an entry, since setting it up by index fails if it is
      // missing.
      AddColumn(COL_DATA, "Unsichtbar", string.Empty);

      GRID_Products.Columns[COL_NAME].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
      GRID_Products.Columns[COL_NAME].HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
      
      // Index 0 stays left-aligned and every other column, the hidden one included, is
      // right-aligned to suit numbers.
      for(int i = 1; i < GRID_Products.Columns.Count; i++)
      {
        GRID_Products.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
        GRID_Products.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopRight;
      }


      // First pass: the data column is always hidden; with an empty grid only COL_NAME stays
      // visible, otherwise all do until the rules below narrow them.
      foreach(DataGridViewColumn col in GRID_Products.Columns)
        col.Visible = (!col.Index.Equals(COL_DATA) && (col.Index.Equals(COL_NAME) || !emptyGrid));

      if(!emptyGrid)
      {
        // Example: with Friwa selected, Volumenstrom shows while Volumen, Vorwaerm, Standby volume
        // and loss are hidden, and both heating-water columns are hidden because Auswahl is not
        // Bereitschaftsspeicher. The name and the B, H and T columns are never touched here and
        // stay visible.
        bool isFriwa = (Auswahl == SpeicherViewAuswahl.Friwa);

        // Follows the filter checkbox's visibility, which ShowFilter sets from
        // MitFilterLeistungszahl.
        GRID_Products.Columns[COL_LEISTUNGSKENNZAHL].Visible = CHK_Leistungskennzahl.Visible;
        GRID_Products.Columns[COL_VOLUMENSTROM].Visible = isFriwa;
        GRID_Products.Columns[COL_UEBERTRAGUNGSLEISTUNG].Visible = leistungsdatenSichtbar;

        GRID_Products.Columns[COL_VOLUMEN].Visible = !isFriwa;
        GRID_Products.Columns[COL_VORWAERM_VOLUMEN].Visible = !isFriwa && _presenter.VorwaermungBivalent;
        // In a Friwa system the standby volume and loss columns disappear when the preheating
        // storage is selected.
        GRID_Products.Columns[COL_STANDBY_VOLUMEN].Visible = !isFriwa && (!_presenter.IstFriwasystem || (Auswahl != SpeicherViewAuswahl.Vorwaermspeicher));

        GRID_Products.Columns[COL_STANDBY_VERLUST].Visible = !isFriwa && (!_presenter.IstFriwasystem || (Auswahl != SpeicherViewAuswahl.Vorwaermspeicher));
        GRID_Products.Columns[COL_HEIZWASSERBEDARF_LOW].Visible = !_presenter.IstFriwasystem && (Auswahl == SpeicherViewAuswahl.Bereitschaftsspeicher);
        GRID_Products.Columns[COL_HEIZWASSERBEDARF_HIGH].Visible = !_presenter.IstFriwasystem && (Auswahl == SpeicherViewAuswahl.Bereitschaftsspeicher);
      }
    }

    /// <summary>
    /// Sets labels, stacks the filter rows one step apart below the heat pump checkbox, builds the
    /// type selection panel and then resets the radio buttons. Auswahl is read before
    /// InitAuswahlPanel and the reset run, so it reflects the previous radio state.
    /// </summary>
    protected override void InitInternal()
    {
      bool vorwaermungBivalent = _presenter.VorwaermungBivalent;

      // The same checkbox filters preheating volume when the preheating is bivalent and means
      // solar storage otherwise; ReadFilter and ShowFilter follow the same split.
      CHK_Solarspeicher_Vorwaermvolumen.Text = vorwaermungBivalent ? TextHelper.DP(Resources.rs_Vorwaermvolumen) : Resources.rs_SolarspeicherBivalent;

      CHK_Uebertragungsleistung.Text = (Auswahl == SpeicherViewAuswahl.Friwa) ? TextHelper.DPL(Resources.rs_Entnahmeleistung) : TextHelper.DPL(Resources.rs_Uebertragungsleistung);

      // Row step in device pixels. Example: if it comes out as 29 and the heat pump checkbox sits
      // at 100, the rows land at 129, 158, 187 and 216.
      int numberOfPixels = GuiHelper.ScaleDpi(29);
      CHK_Waermepumpenspeicher.Visible = (Auswahl != SpeicherViewAuswahl.Friwa);
      var top = CHK_Waermepumpenspeicher.Top + numberOfPixels;
      CHK_Einbringmasze.Top = top;
      TXT_MaxBreite.Top = top;
      label5.Top = top;
      label6.Top = top;

      top = top + numberOfPixels;
      TXT_MaxHoehe.Top = top;
      label7.Top = top;
      label8.Top = top;

      top = top + numberOfPixels;
      CHK_Einbauart.Top = top;
      RB_liegend.Top = top;
      RB_stehend.Top = top;

      top = top + numberOfPixels;
      CHK_Leistungskennzahl.Top = top;
      TXT_Leistungskennzahl.Top = top;

      InitAuswahlPanel();

      // Friwa is checked when its button is visible, meaning a Friwa system; otherwise standby
      // storage is checked, and preheating always starts unchecked.
      SuspendEvents();
      RB_Friwa.Checked = RB_Friwa.Visible;
      RB_Bereitschaftsspeicher.Checked = !RB_Friwa.Visible;
      RB_Vorwaermspeicher.Checked = false;
      ResumeEvents();
    }

    /// <summary>
    /// Shows the selection group only when there is a choice, that is a preheating storage or a
    /// Friwa system, and places the visible buttons on evenly spaced x slots.
    /// </summary>
    private void InitAuswahlPanel()
    {
      GRP_AuswahlFriwaUndSpeicher.Visible = _presenter.MitVorwaermSpeicher || _presenter.IstFriwasystem;

      RB_Friwa.Visible = _presenter.IstFriwasystem;
      RB_Bereitschaftsspeicher.Visible = true;
      RB_Vorwaermspeicher.Visible = _presenter.MitVorwaermSpeicher;

      int xAbstand = GRP_Filter.Left + CHK_ShowAllProducts.Left;
      int xEinstiegsleistung = TXT_UebertragungsleistungBis.Left;
      // Third slot, one more step further. Example: with xAbstand 10 and xEinstiegsleistung 150
      // the step is 140, so xSpeicher is 290.
      int xSpeicher = xAbstand + 2 * (xEinstiegsleistung - xAbstand);

      if(_presenter.IstFriwasystem)
      {
        RB_Friwa.Left = xAbstand;
        RB_Bereitschaftsspeicher.Left = xEinstiegsleistung;
        RB_Vorwaermspeicher.Left = xSpeicher;
      }
      else
      {
        RB_Bereitschaftsspeicher.Left = xAbstand;
        RB_Vorwaermspeicher.Left = xEinstiegsleistung;
      }
    }

    /// <summary>
    /// Rebuilds the warnings box from scratch. A null or empty list hides it; otherwise each
    /// non-blank text becomes a label, red when its flag is true and black when it is false.
    /// </summary>
    public void ZeigeHinweise(List<(string, bool)> hinweise)
    {
      if((hinweise == null) || !hinweise.Any())
      {
        GRP_Warnungen.Visible = false;
        return;
      }

      GRP_Warnungen.SuspendLayout();

      GRP_Warnungen.Visible = true;
      GRP_Warnungen.Controls.Clear();

      // Labels stack from y 20 with 5 pixels between them. Example: two labels of height 15 sit at
      // 20 and 40, top ends at 60 and the box gets height 65. If every text is blank, the box
      // stays visible with height 25.
      int top = 20;
      foreach((string hinweis, bool fehler) in hinweise)
      {
        if(string.IsNullOrWhiteSpace(hinweis))
          continue;

        Label lbl = new Label()
        {
          Text = hinweis,
          Location = new Point(5, top),
          AutoSize = true,
          MaximumSize = new Size(GRP_Warnungen.ClientRectangle.Width - 20, 0),
          ForeColor = fehler ? Color.Red : Color.Black,
          Parent = GRP_Warnungen
        };

        GRP_Warnungen.Controls.Add(lbl);
        top += lbl.Height + 5;
      }

      GRP_Warnungen.Height = top + 5;

      GRP_Warnungen.ResumeLayout(true);
    }

    public void EnableRemoveButton(bool enable)
    {
      BT_RemoveAllSpeicher.Enabled = enable;
    }

    /// <summary>
    /// Copies every filter control into the filter, whatever its visibility or enabled state; text
    /// is passed through SetUserValue unchecked.
    /// </summary>
    public void ReadFilter(Speicherfilter filter)
    {
      filter.ShowAllProducts = CHK_ShowAllProducts.Checked;

      filter.WpSpeicher = CHK_Waermepumpenspeicher.Checked;
      filter.CheckUebertragungsleistung = CHK_Uebertragungsleistung.Checked;
      filter.UebertragungsleistungVon.SetUserValue(TXT_UebertragungsleistungVon.Text);
      // An empty upper bound is stored as "-1", and ShowFilter shows any negative SI value as an
      // empty box again, so "no upper limit" survives a round trip. The Von fields get no such
      // substitution.
      filter.UebertragungsleistungBis.SetUserValue(string.IsNullOrWhiteSpace(TXT_UebertragungsleistungBis.Text) ? "-1" : TXT_UebertragungsleistungBis.Text);

      filter.CheckBereitschaftsvolumen = CHK_Bereitschaftsvolumen.Checked;
      filter.BereitschaftsvolumenVon.SetUserValue(TXT_BereitschaftsvolumenVon.Text);
      filter.BereitschaftsvolumenBis.SetUserValue(string.IsNullOrWhiteSpace(TXT_BereitschaftsvolumenBis.Text) ? "-1" : TXT_BereitschaftsvolumenBis.Text);

      filter.CheckEinbringmasze = CHK_Einbringmasze.Checked;
      filter.MaxBreite.SetUserValue(TXT_MaxBreite.Text);
      filter.MaxHoehe.SetUserValue(TXT_MaxHoehe.Text);

      filter.CheckAufstellung = CHK_Einbauart.Checked;
      // Liegend is stored whenever Stehend is not checked, including when neither button is
      // checked.
      filter.Aufstellung = RB_stehend.Checked ? SpeicherAufstellart.Stehend : SpeicherAufstellart.Liegend;

      filter.CheckLeistungskennzahl = CHK_Leistungskennzahl.Checked;

      filter.MinLeistungskennzahl.SetUserValue(TXT_Leistungskennzahl.Text);

      // The shared checkbox maps either to the preheating-volume filter or to MitSolar, and the
      // other flag is forced off.
      if(_presenter.VorwaermungBivalent)
      {
        filter.MitSolar = false;

        filter.CheckVorwaermvolumen = CHK_Solarspeicher_Vorwaermvolumen.Checked;
        filter.VorwaermvolumenVon.SetUserValue(TXT_Vorwaermvolumen_Von.Text);
        filter.VorwaermvolumenBis.SetUserValue(string.IsNullOrWhiteSpace(TXT_Vorwaermvolumen_Bis.Text) ? "-1" : TXT_Vorwaermvolumen_Bis.Text);

      }
      else
      {
        filter.MitSolar = CHK_Solarspeicher_Vorwaermvolumen.Checked;
        filter.CheckVorwaermvolumen = false;
      }
    }

    /// <summary>
    /// Refreshes visibility for the current storage type and presenter flags, then loads the filter
    /// values, then sets enabled states. With ShowAllProducts every filter control is disabled, and
    /// each text field is enabled only while its own checkbox is checked.
    /// </summary>
    public void ShowFilter(Speicherfilter filter)
    {
      CHK_Solarspeicher_Vorwaermvolumen.Visible = (Auswahl != SpeicherViewAuswahl.Friwa) && (_presenter.MitFilterSolarspeicher || _presenter.VorwaermungBivalent);
      CHK_Leistungskennzahl.Visible = _presenter.MitFilterLeistungszahl;
      TXT_Leistungskennzahl.Visible = _presenter.MitFilterLeistungszahl;

      TXT_Vorwaermvolumen_Bis.Visible = (Auswahl != SpeicherViewAuswahl.Friwa) && _presenter.VorwaermungBivalent;
      TXT_Vorwaermvolumen_Von.Visible = (Auswahl != SpeicherViewAuswahl.Friwa) && _presenter.VorwaermungBivalent;
      LBL_VorwaermvolumenPPP.Visible = (Auswahl != SpeicherViewAuswahl.Friwa) && _presenter.VorwaermungBivalent;
      LBL_VorwaermvolumenUnit.Visible = (Auswahl != SpeicherViewAuswahl.Friwa) && _presenter.VorwaermungBivalent;

      CHK_Uebertragungsleistung.Visible = _presenter.MitFilterUebertragungsleistung;

      label1.Visible = _presenter.MitFilterUebertragungsleistung;
      label2.Visible = _presenter.MitFilterUebertragungsleistung;
      TXT_UebertragungsleistungVon.Visible = _presenter.MitFilterUebertragungsleistung;
      TXT_UebertragungsleistungBis.Visible = _presenter.MitFilterUebertragungsleistung;

      CHK_Bereitschaftsvolumen.Visible = (Auswahl != SpeicherViewAuswahl.Friwa);
      label3.Visible = (Auswahl != SpeicherViewAuswahl.Friwa);
      label4.Visible = (Auswahl != SpeicherViewAuswahl.Friwa);
      TXT_BereitschaftsvolumenVon.Visible = (Auswahl != SpeicherViewAuswahl.Friwa);
      TXT_BereitschaftsvolumenBis.Visible = (Auswahl != SpeicherViewAuswahl.Friwa);

      CHK_Einbauart.Visible = (Auswahl != SpeicherViewAuswahl.Friwa);
      RB_liegend.Visible = (Auswahl != SpeicherViewAuswahl.Friwa);
      RB_stehend.Visible = (Auswahl != SpeicherViewAuswahl.Friwa);

      CHK_Waermepumpenspeicher.Visible = (Auswahl != SpeicherViewAuswahl.Friwa);

      // The volume filter is relabelled for the preheating storage, so the same fields hold
      // preheating volume limits in that mode.
      CHK_Bereitschaftsvolumen.Text = VorwaermspeicherSelected ? TextHelper.DP(Resources.rs_Vorwaermvolumen) : TextHelper.DP(Resources.rs_Bereitschaftsvolumen);

      // CHK_Waermepumpenspeicher and CHK_Uebertragungsleistung are wired to CheckedChanged, so
      // setting Checked here raises FilterChangedClick, which acts only while EventsAllowed is
      // true.
      SuspendEvents();
      CHK_ShowAllProducts.Checked = filter.ShowAllProducts;
      // Loads the opposite flag depending on VorwaermungBivalent, mirroring ReadFilter.
      CHK_Solarspeicher_Vorwaermvolumen.Checked = _presenter.VorwaermungBivalent ? filter.CheckVorwaermvolumen : filter.MitSolar;

      CHK_Waermepumpenspeicher.Checked = filter.WpSpeicher;
      CHK_Uebertragungsleistung.Checked = filter.CheckUebertragungsleistung;
      TXT_UebertragungsleistungVon.Text = filter.UebertragungsleistungVon.ToUserValue();
      // A negative upper bound means no limit and is shown as an empty box.
      TXT_UebertragungsleistungBis.Text = (filter.UebertragungsleistungBis.SIValue >= 0) ? filter.UebertragungsleistungBis.ToUserValue() : string.Empty;
      
      CHK_Bereitschaftsvolumen.Checked = filter.CheckBereitschaftsvolumen;
      TXT_BereitschaftsvolumenVon.Text = filter.BereitschaftsvolumenVon.ToUserValue();
      TXT_BereitschaftsvolumenBis.Text = (filter.BereitschaftsvolumenBis.SIValue >= 0) ? filter.BereitschaftsvolumenBis.ToUserValue(): string.Empty;
      TXT_Vorwaermvolumen_Von.Text = filter.VorwaermvolumenVon.ToUserValue();
      TXT_Vorwaermvolumen_Bis.Text = (filter.VorwaermvolumenBis.SIValue >= 0) ? filter.VorwaermvolumenBis.ToUserValue() : string.Empty;

      CHK_Einbringmasze.Checked = filter.CheckEinbringmasze;
      TXT_MaxBreite.Text = filter.MaxBreite.ToUserValue();
      TXT_MaxHoehe.Text = filter.MaxHoehe.ToUserValue();

      CHK_Einbauart.Checked = filter.CheckAufstellung;
      RB_stehend.Checked = (filter.Aufstellung == SpeicherAufstellart.Stehend);
      RB_liegend.Checked = (filter.Aufstellung == SpeicherAufstellart.Liegend);

      CHK_Leistungskennzahl.Checked = filter.CheckLeistungskennzahl;
      TXT_Leistungskennzahl.Text = filter.MinLeistungskennzahl.ToUserValue();

      CHK_Uebertragungsleistung.Enabled = !filter.ShowAllProducts;
      CHK_Solarspeicher_Vorwaermvolumen.Enabled = !filter.ShowAllProducts;
      CHK_Waermepumpenspeicher.Enabled = !filter.ShowAllProducts;

      TXT_UebertragungsleistungVon.Enabled = !filter.ShowAllProducts && filter.CheckUebertragungsleistung;
      TXT_UebertragungsleistungBis.Enabled = !filter.ShowAllProducts && filter.CheckUebertragungsleistung;
      CHK_Bereitschaftsvolumen.Enabled = !filter.ShowAllProducts;

      TXT_BereitschaftsvolumenVon.Enabled = !filter.ShowAllProducts && filter.CheckBereitschaftsvolumen;
      TXT_BereitschaftsvolumenBis.Enabled = !filter.ShowAllProducts && filter.CheckBereitschaftsvolumen;
      // ReadFilter clears CheckVorwaermvolumen when the preheating is not bivalent, which keeps
      // these fields disabled in that case.
      TXT_Vorwaermvolumen_Von.Enabled = !filter.ShowAllProducts && filter.CheckVorwaermvolumen;
      TXT_Vorwaermvolumen_Bis.Enabled = !filter.ShowAllProducts && filter.CheckVorwaermvolumen;

      CHK_Einbringmasze.Enabled = !filter.ShowAllProducts;

      TXT_MaxBreite.Enabled = !filter.ShowAllProducts && filter.CheckEinbringmasze;
      TXT_MaxHoehe.Enabled = !filter.ShowAllProducts && filter.CheckEinbringmasze;
      CHK_Einbauart.Enabled = !filter.ShowAllProducts;
      RB_stehend.Enabled = !filter.ShowAllProducts && filter.CheckAufstellung;
      RB_liegend.Enabled = !filter.ShowAllProducts && filter.CheckAufstellung;
      CHK_Leistungskennzahl.Enabled = !filter.ShowAllProducts;
      TXT_Leistungskennzahl.Enabled = !filter.ShowAllProducts && filter.CheckLeistungskennzahl;

      ResumeEvents();
    }

    /// <summary>
    /// Rebuilds the grid for the given products. The temperatures feed the per-product performance
    /// figures and the scaled standby loss. Layout and auto-sizing stay off while filling and are
    /// restored afterwards; a previous sort is reapplied and the first row is selected.
    /// </summary>
    public void ShowProducts(
    List<SpeicherInfoData> products,
    double T_zapfen,
    double T_heizwasser,
    double T_speicher,
    double T_kaltwasser)
    {
      GRID_Products.SuspendLayout();

      //
      //  According to the documentation, it is a good idea to do the filling of the DataGridView before setting geometric properties
      //  like AutoSizeColumnsMode, AutoSizeRowsMode, etc., and therefore we reset the size properties to "None" and set them after the
      //  filling at the end of this method.
      //

      GRID_Products.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
      GRID_Products.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
      GRID_Products.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      GRID_Products.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

      GRID_Products.Rows.Clear();
      GRID_Products.ClearSelection();

      // An empty list gives one row spanning the visible name column with a message; its data cell
      // stays null, so the take button stays disabled.
      if(products.Count == 0)
      {
        InitColumns(true, false);
        GRP_Products.Text = Resources.rs_Produkte;
        GRID_Products.RowCount = 1;
        GRID_Products.Columns[COL_NAME].Width = GRID_Products.ClientSize.Width;
        GRID_Products.Rows[0].Cells[COL_NAME].Value = Resources.rs_KeineProdukteGefunden;
      }
      else
      {
        // The first product alone decides whether the Leistung column is shown for the whole list.
        InitColumns(false, products[0].MitLeistungsdaten);

        GRID_Products.RowCount = products.Count;

        GRP_Products.Text = Resources.rs_Produkte + TextHelper.LKK(string.Format(Resources.rs_AnzahlGefunden, products.Count.ToString()));
        int index = 0;
        foreach(SpeicherInfoData product in products)
        {
          string leistungskennzahl;
          string leistung;
          string volumenstrom;

          // High-performance data wins over low; with neither, the three figures show "n.n.",
          // which the sort handler places after numeric values. Only CalcLeistung receives the
          // preheating flag and the storage temperature.
          if(product.Leistungsdaten.HasHighPerformanceData)
          {
            var performance = product.Leistungsdaten.CalcLeistung(SpeicherPerformanceTyp.High, T_zapfen, T_heizwasser, T_kaltwasser, VorwaermspeicherSelected, T_speicher);
            leistungskennzahl = UnitConvert.ToUserValueWithSignificantPlaces(product.Leistungsdaten.CalcLeistungszahl(SpeicherPerformanceTyp.High, T_zapfen, T_heizwasser, T_kaltwasser).Item2, Quantity.Dimensionslos, 3);
            leistung = UnitConvert.ToUserValueWithSignificantPlaces(performance.Item2, Quantity.ThermischeLeistung, 3);
            volumenstrom = UnitConvert.ToUserValueWithSignificantPlaces(product.Leistungsdaten.CalcHotWaterVolumeFlow(SpeicherPerformanceTyp.High, T_zapfen, T_heizwasser, T_kaltwasser), Quantity.Bedarfsrate, 3);
          }
          else if(product.Leistungsdaten.HasLowPerformanceData)
          {
            var performance = product.Leistungsdaten.CalcLeistung(SpeicherPerformanceTyp.Low, T_zapfen, T_heizwasser, T_kaltwasser, VorwaermspeicherSelected, T_speicher);
            leistungskennzahl = UnitConvert.ToUserValueWithSignificantPlaces(product.Leistungsdaten.CalcLeistungszahl(SpeicherPerformanceTyp.Low, T_zapfen, T_heizwasser, T_kaltwasser).Item2, Quantity.Dimensionslos, 3);
            leistung = UnitConvert.ToUserValueWithSignificantPlaces(performance.Item2, Quantity.ThermischeLeistung, 3);
            volumenstrom = UnitConvert.ToUserValueWithSignificantPlaces(product.Leistungsdaten.CalcHotWaterVolumeFlow(SpeicherPerformanceTyp.Low, T_zapfen, T_heizwasser, T_kaltwasser), Quantity.Bedarfsrate, 3);
          }
          else
          {
            leistungskennzahl = "n.n.";
            leistung = "n.n.";
            volumenstrom = "n.n.";
          }

          // Heating-water flows are filled per performance type independently, so a product can
          // show one and "n.n." for the other.
          string heizwasserHoch = "n.n.";
          string heizwasserNiedrig = "n.n.";

          if(product.Leistungsdaten.HasHighPerformanceData)
          {
            heizwasserHoch = product.Leistungsdaten.GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.High).ToUserValue();
          }

          if(product.Leistungsdaten.HasLowPerformanceData)
          {
            heizwasserNiedrig = product.Leistungsdaten.GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.Low).ToUserValue();
          }

          // Changes a UnitConvert setting that is not restored when this method ends.
          UnitConvert.WithGroupSeparator = false;
          GRID_Products.Rows[index].Cells[COL_NAME].Value = product.Speicher.Baureihe;
          GRID_Products.Rows[index].Cells[COL_LEISTUNGSKENNZAHL].Value = leistungskennzahl;
          GRID_Products.Rows[index].Cells[COL_UEBERTRAGUNGSLEISTUNG].Value = leistung;
          GRID_Products.Rows[index].Cells[COL_VOLUMENSTROM].Value = volumenstrom;

          GRID_Products.Rows[index].Cells[COL_VOLUMEN].Value = product.Speicher.Volumen.ToUserValue();

          GRID_Products.Rows[index].Cells[COL_STANDBY_VOLUMEN].Value = product.Speicher.Bereitschaftsvolumen.ToUserValue();
          // Preheating volume is total volume minus standby volume in SI units, shown with 0
          // decimals. Example: 0.3 minus 0.2 gives 0.1 in SI before conversion to the user unit.
          GRID_Products.Rows[index].Cells[COL_VORWAERM_VOLUMEN].Value = UnitConvert.ToUserValueWithDecimalPlaces(product.Speicher.Volumen.SIValue - product.Speicher.Bereitschaftsvolumen.SIValue, Quantity.VolumenFluessigkeit, 0);

          // Scales the stored loss linearly with the storage temperature above T_BezugVerluste.
          // Example: if that temperature rise equals BezugsdifferenzSpeicherverluste the stored
          // value is shown unchanged, and twice that rise doubles it.
          GRID_Products.Rows[index].Cells[COL_STANDBY_VERLUST].Value = (UnitConvert.ToUserValueWithDecimalPlaces(product.Speicher.Bereitschaftsverluste.SIValue / DiwaKonstanten.BezugsdifferenzSpeicherverluste * (T_speicher - DiwaKonstanten.T_BezugVerluste), product.Speicher.Bereitschaftsverluste.Quantity, product.Speicher.Bereitschaftsverluste.Precision));

          GRID_Products.Rows[index].Cells[COL_HEIZWASSERBEDARF_LOW].Value = heizwasserNiedrig;
          GRID_Products.Rows[index].Cells[COL_HEIZWASSERBEDARF_HIGH].Value = heizwasserHoch;

          GRID_Products.Rows[index].Cells[COL_B].Value = product.Speicher.EinbringBreite.ToUserValue();
          GRID_Products.Rows[index].Cells[COL_H].Value = product.Speicher.EinbringHoehe.ToUserValue();
          GRID_Products.Rows[index].Cells[COL_T].Value = product.Speicher.EinbringTiefe.ToUserValue();

          // Keeps the product object in the row so that sorting, which moves whole rows, keeps
          // data and display together.
          GRID_Products.Rows[index].Cells[COL_DATA].Value = product;

          index++;
        }
      }

      // Reapplies the user's last column sort, in the same direction, to the new rows.
      if(GRID_Products.SortedColumn != null)
      {
        ListSortDirection direction = (GRID_Products.SortOrder == SortOrder.Ascending) ? ListSortDirection.Ascending : ListSortDirection.Descending;
        GRID_Products.Sort(GRID_Products.SortedColumn, direction);
      }

      GRID_Products.ResumeLayout(true);

      GRID_Products.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      GRID_Products.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
      GRID_Products.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      GRID_Products.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

      // With a single-select, full-row grid this makes the first product current for the take
      // button and double-click.
      if(products.Count > 0)
      {
        // auto select first
        GRID_Products.Rows[0].Selected = true;
      }

      EnableTakeSpeicherButton();
    }

    private void BT_RemoveAllSpeicher_Click(object sender, EventArgs e)
    {
      _presenter.RemoveAllSpeicherRequest();
    }

    private void BT_ResetFilter_Click(object sender, EventArgs e)
    {
      _presenter.ResetFilterRequest();
    }

    /// <summary>
    /// Column indices for SortCompare's tie-break; -1 means no secondary sort.
    /// </summary>
    private int _primaryColumn = -1;
    private int _secondaryColumn = -1;
    /// <summary>
    /// Sorts ascending by the primary column and lets SortCompare break ties with the secondary
    /// column. It selects Rows[0], so it expects the grid to hold at least one row.
    /// </summary>
    public void SortProducts(int primaryColumn, int secondaryColumn)
    {
      _primaryColumn = primaryColumn;
      _secondaryColumn = secondaryColumn;
      GRID_Products.Sort(GRID_Products.Columns[primaryColumn], ListSortDirection.Ascending);
      GRID_Products.ClearSelection();
      GRID_Products.Rows[0].Selected = true;
    }

    /// <summary>
    /// Handles only the numeric columns and leaves others, such as the name, to the grid's default
    /// comparison. A cell that does not parse as double sorts after one that does, so "n.n." goes
    /// last in ascending order.
    /// </summary>
    private void GRID_Products_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
    {
      if(_secondaryColumn != -1)
      {
        //
        //  If we are sorting by a second column, and if the first sort column is the same as our
        //  current (second) sort column, we have to reverse on C# sorting logic because a clicked
        //  column always sorts ascending, while we want it to sort depending on the previous sort direction.
        //
        int secondarySortColumn = (GRID_Products.SortedColumn.Index != _secondaryColumn) ? _secondaryColumn : _primaryColumn;

        if(new int[] { COL_VOLUMEN, COL_VOLUMENSTROM, COL_STANDBY_VERLUST, COL_STANDBY_VOLUMEN, COL_LEISTUNGSKENNZAHL, COL_B, COL_H, COL_T, COL_UEBERTRAGUNGSLEISTUNG, COL_HEIZWASSERBEDARF_LOW, COL_HEIZWASSERBEDARF_HIGH }.Contains(e.Column.Index))
        {
          e.Handled = true;
          if(!double.TryParse(e.CellValue1 as string, out double d1))
          {
            e.SortResult = 1;
          }
          else if(!double.TryParse(e.CellValue2 as string, out double d2))
          {
            e.SortResult = -1;
          }
          else if(d1 == d2)
          {
            if(!double.TryParse(GRID_Products.Rows[e.RowIndex1].Cells[secondarySortColumn].Value as string, out d1))
            {
              e.SortResult = 1;
            }
            else if(!double.TryParse(GRID_Products.Rows[e.RowIndex2].Cells[secondarySortColumn].Value as string, out d2))
            {
              e.SortResult = -1;
            }
            else
              e.SortResult = d1.CompareTo(d2);
          }
          else
            e.SortResult = d1.CompareTo(d2);
        }
      }
      else
      {
        if(new int[] { COL_VOLUMEN, COL_VOLUMENSTROM, COL_STANDBY_VERLUST, COL_STANDBY_VOLUMEN, COL_LEISTUNGSKENNZAHL, COL_B, COL_H, COL_T, COL_UEBERTRAGUNGSLEISTUNG, COL_HEIZWASSERBEDARF_LOW, COL_HEIZWASSERBEDARF_HIGH }.Contains(e.Column.Index))
        {
          e.Handled = true;
          if(!double.TryParse(e.CellValue1 as string, out double d1))
          {
            e.SortResult = 1;
          }
          else if(!double.TryParse(e.CellValue2 as string, out double d2))
          {
            e.SortResult = -1;
          }
          else
            e.SortResult = d1.CompareTo(d2);
        }
      }
    }

    private void BT_TakeSpeicher_Click(object sender, EventArgs e)
    {
      // Takes the single selected row's product; EnableTakeSpeicherButton enables this button only
      // for a selectable product.
      _presenter.AddSpeicherRequest(GRID_Products.SelectedRows[0].Cells[COL_DATA].Value as SpeicherInfoData);
    }

    private void EditLeave(object sender, EventArgs e)
    {
      if(EventsAllowed)
        _presenter.FilterChangedRequest();
    }

    /// <summary>
    /// Enter triggers a refilter without checking EventsAllowed, unlike leaving the box.
    /// </summary>
    private void EditKeyUp(object sender, KeyEventArgs e)
    {
      if(e.KeyCode == Keys.Return)
        _presenter.FilterChangedRequest();
    }

    private void FilterChangedClick(object sender, EventArgs e)
    {
      if(EventsAllowed)
        _presenter.FilterChangedRequest();
    }

    /// <summary>
    /// Header clicks (row -1) and row-header clicks (column -1) are ignored. The product comes from
    /// the selected row, which full-row selection makes the clicked row, and must be selectable.
    /// </summary>
    private void GRID_Products_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      if((e.RowIndex < 0) || (e.ColumnIndex < 0))
        return;

      SpeicherInfoData sid = GRID_Products.SelectedRows[0].Cells[COL_DATA].Value as SpeicherInfoData;

      if((sid != null) && sid.Auswaehlbar)
        _presenter.AddSpeicherRequest(sid);
    }

    #region Code for DGV-Tooltips
    /// <summary>
    /// Read by the Popup and Draw handlers to size and paint the tooltip of the hovered row.
    /// </summary>
    private SpeicherInfoData hoveredProduct;      // die Speicherspezifikation über der die Maus hovert (oder null)
    /// <summary>
    /// The code stores the mouse X and Y inside the cell, not row and column, and skips work while
    /// they are unchanged.
    /// </summary>
    private int lastX, lastY;                     // Zeile und Spalte, in der die Maus zuletzt entlang gefahren ist
    private void GRID_Products_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
    {
      if((e.RowIndex < 0) || !EventsAllowed)
      {
        hoveredProduct = null;
        return;
      }

      if((lastX == e.X) && (lastY == e.Y))
        return;

      hoveredProduct = GRID_Products.Rows[e.RowIndex].Cells[COL_DATA].Value as SpeicherInfoData;

      // The text only makes the tooltip appear; because it is owner-drawn, Popup and Draw replace
      // its size and content with the hovered product's.
      HINT_Produkt.SetToolTip(GRID_Products, "Hallo");

      lastX = e.X;
      lastY = e.Y;
    }

    /// <summary>
    /// Leaves the default size when no product is hovered, for example over the header.
    /// </summary>
    private void HINT_Produkt_Popup(object sender, PopupEventArgs e)
    {
      if(hoveredProduct != null)
        e.ToolTipSize = hoveredProduct.GetTooltipSize();
    }

    private void HINT_Produkt_Draw(object sender, DrawToolTipEventArgs e)
    {
      if(hoveredProduct != null)
        hoveredProduct.DrawHintRequest(e);
    }
    #endregion

    private void SpeicherTyp_Click(object sender, EventArgs e)
    {
      if(EventsAllowed)
        _presenter.SpeichertypChangedRequest();
    }

    private void GRID_Products_Sorted(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Does nothing while events are suspended, leaving the button as it was, so callers that
    /// suspend events call it again after ResumeEvents.
    /// </summary>
    private void EnableTakeSpeicherButton()
    {
      if(!EventsAllowed)
        return;

      if(GRID_Products.SelectedRows.Count == 0)
      {
        BT_TakeSpeicher.Enabled = false;
        return;
      }

      int rowIndex = GRID_Products.SelectedRows[0].Index;
      SpeicherInfoData sid = GRID_Products.Rows[rowIndex].Cells[COL_DATA].Value as SpeicherInfoData;

      // Disabled for the "no products" row, whose data cell is null, and for products that are not
      // selectable.
      BT_TakeSpeicher.Enabled = (sid != null) && sid.Auswaehlbar;
    }

    private void GRID_Products_SelectionChanged(object sender, EventArgs e)
    {
      EnableTakeSpeicherButton();
    }

    /// <summary>
    /// Created once on first use from the grid font and shared by every greyed-out row.
    /// </summary>
    private Font _disabledFont;
    private Font DisabledFont
    {
      get
      {
        if(_disabledFont == null)
          _disabledFont = new Font(GRID_Products.Font, FontStyle.Italic);

        return _disabledFont;
      }
    }

    /// <summary>
    /// Colours each row from its product. Non-selectable products get grey italic text, while a
    /// null font lets selectable rows fall back to the grid's own font. Rows without product data,
    /// such as the empty-result row, are left alone.
    /// </summary>
    public void SetProductColors()
    {
      SuspendEvents();
      for(int Index = 0; Index < GRID_Products.RowCount; Index++)
      {
        SpeicherInfoData sid = GRID_Products.Rows[Index].Cells[COL_DATA].Value as SpeicherInfoData;
        if(sid != null)
        {
          GRID_Products.Rows[Index].DefaultCellStyle.BackColor = sid.BackgroundColor;
          GRID_Products.Rows[Index].DefaultCellStyle.ForeColor = sid.Auswaehlbar ? Color.Black : Color.Gray;
          GRID_Products.Rows[Index].DefaultCellStyle.Font = sid.Auswaehlbar ? null : this.DisabledFont;
        }
      }
      ResumeEvents();

      EnableTakeSpeicherButton();
    }

    #region Designer

    /// <summary>
    /// Owns the tooltip component, so Dispose releases it together with the form.
    /// </summary>
    private IContainer components;
    private GroupBox GRP_Filter;
    private Panel PNL_Buttons;
    private Button BT_RemoveAllSpeicher;
    private Button BT_TakeSpeicher;
    private Button BT_ResetFilter;
    private TextBox TXT_Leistungskennzahl;
    private CheckBox CHK_Leistungskennzahl;
    private CheckBox CHK_Solarspeicher_Vorwaermvolumen;
    private RadioButton RB_liegend;
    private RadioButton RB_stehend;
    private Label label7;
    private Label label5;
    private Label label8;
    private TextBox TXT_MaxHoehe;
    private CheckBox CHK_Einbauart;
    private Label label6;
    private TextBox TXT_MaxBreite;
    private CheckBox CHK_Einbringmasze;
    private Label label3;
    private Label label4;
    private TextBox TXT_BereitschaftsvolumenBis;
    private TextBox TXT_BereitschaftsvolumenVon;
    private CheckBox CHK_Bereitschaftsvolumen;
    private Label label2;
    private Label label1;
    private TextBox TXT_UebertragungsleistungBis;
    private TextBox TXT_UebertragungsleistungVon;
    private CheckBox CHK_Uebertragungsleistung;
    private Panel panel1;
    private CheckBox CHK_ShowAllProducts;
    private GroupBox GRP_Products;
    /// <summary>
    /// Configured read-only, single-select and full-row select, with user adding, deleting and
    /// resizing off; the handlers above depend on one selected row being the current product.
    /// </summary>
    private DataGridView GRID_Products;
    /// <summary>
    /// Owner-drawn, so its content comes entirely from the Popup and Draw handlers.
    /// </summary>
    private ToolTip HINT_Produkt;
    private TableLayoutPanel tableLayoutPanel1;
    private RadioButton RB_Bereitschaftsspeicher;
    private RadioButton RB_Vorwaermspeicher;
    private CheckBox CHK_Waermepumpenspeicher;
    private Label LBL_VorwaermvolumenPPP;
    private Label LBL_VorwaermvolumenUnit;
    private TextBox TXT_Vorwaermvolumen_Bis;
    private TextBox TXT_Vorwaermvolumen_Von;
    private Label label9;
    private RadioButton RB_Friwa;
    private GroupBox GRP_AuswahlFriwaUndSpeicher;
    private GroupBox GRP_Warnungen;

    /// <summary>
    /// Disposes the component container before the base class releases the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and wires the controls. Most positions and texts come from the resource file, while
    /// the code above later moves filter rows, radio buttons and columns at runtime.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(PageSpeicherView));
      this.GRP_Filter = new GroupBox();
      this.label9 = new Label();
      this.LBL_VorwaermvolumenPPP = new Label();
      this.LBL_VorwaermvolumenUnit = new Label();
      this.TXT_Vorwaermvolumen_Bis = new TextBox();
      this.TXT_Vorwaermvolumen_Von = new TextBox();
      this.CHK_Waermepumpenspeicher = new CheckBox();
      this.TXT_Leistungskennzahl = new TextBox();
      this.CHK_Leistungskennzahl = new CheckBox();
      this.CHK_Solarspeicher_Vorwaermvolumen = new CheckBox();
      this.RB_liegend = new RadioButton();
      this.RB_stehend = new RadioButton();
      this.label7 = new Label();
      this.label5 = new Label();
      this.label8 = new Label();
      this.TXT_MaxHoehe = new TextBox();
      this.CHK_Einbauart = new CheckBox();
      this.label6 = new Label();
      this.TXT_MaxBreite = new TextBox();
      this.CHK_Einbringmasze = new CheckBox();
      this.label3 = new Label();
      this.label4 = new Label();
      this.TXT_BereitschaftsvolumenBis = new TextBox();
      this.TXT_BereitschaftsvolumenVon = new TextBox();
      this.CHK_Bereitschaftsvolumen = new CheckBox();
      this.label2 = new Label();
      this.label1 = new Label();
      this.TXT_UebertragungsleistungBis = new TextBox();
      this.TXT_UebertragungsleistungVon = new TextBox();
      this.CHK_Uebertragungsleistung = new CheckBox();
      this.panel1 = new Panel();
      this.CHK_ShowAllProducts = new CheckBox();
      this.BT_ResetFilter = new Button();
      this.PNL_Buttons = new Panel();
      this.BT_RemoveAllSpeicher = new Button();
      this.BT_TakeSpeicher = new Button();
      this.GRP_Products = new GroupBox();
      this.GRID_Products = new DataGridView();
      this.HINT_Produkt = new ToolTip(this.components);
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.GRP_AuswahlFriwaUndSpeicher = new GroupBox();
      this.RB_Friwa = new RadioButton();
      this.RB_Bereitschaftsspeicher = new RadioButton();
      this.RB_Vorwaermspeicher = new RadioButton();
      this.GRP_Warnungen = new GroupBox();
      this.GRP_Filter.SuspendLayout();
      this.PNL_Buttons.SuspendLayout();
      this.GRP_Products.SuspendLayout();
      ((ISupportInitialize)(this.GRID_Products)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.GRP_AuswahlFriwaUndSpeicher.SuspendLayout();
      this.SuspendLayout();
      // 
      // GRP_Filter
      // 
      resources.ApplyResources(this.GRP_Filter, "GRP_Filter");
      this.GRP_Filter.Controls.Add(this.label9);
      this.GRP_Filter.Controls.Add(this.LBL_VorwaermvolumenPPP);
      this.GRP_Filter.Controls.Add(this.LBL_VorwaermvolumenUnit);
      this.GRP_Filter.Controls.Add(this.TXT_Vorwaermvolumen_Bis);
      this.GRP_Filter.Controls.Add(this.TXT_Vorwaermvolumen_Von);
      this.GRP_Filter.Controls.Add(this.CHK_Waermepumpenspeicher);
      this.GRP_Filter.Controls.Add(this.TXT_Leistungskennzahl);
      this.GRP_Filter.Controls.Add(this.CHK_Leistungskennzahl);
      this.GRP_Filter.Controls.Add(this.CHK_Solarspeicher_Vorwaermvolumen);
      this.GRP_Filter.Controls.Add(this.RB_liegend);
      this.GRP_Filter.Controls.Add(this.RB_stehend);
      this.GRP_Filter.Controls.Add(this.label7);
      this.GRP_Filter.Controls.Add(this.label5);
      this.GRP_Filter.Controls.Add(this.label8);
      this.GRP_Filter.Controls.Add(this.TXT_MaxHoehe);
      this.GRP_Filter.Controls.Add(this.CHK_Einbauart);
      this.GRP_Filter.Controls.Add(this.label6);
      this.GRP_Filter.Controls.Add(this.TXT_MaxBreite);
      this.GRP_Filter.Controls.Add(this.CHK_Einbringmasze);
      this.GRP_Filter.Controls.Add(this.label3);
      this.GRP_Filter.Controls.Add(this.label4);
      this.GRP_Filter.Controls.Add(this.TXT_BereitschaftsvolumenBis);
      this.GRP_Filter.Controls.Add(this.TXT_BereitschaftsvolumenVon);
      this.GRP_Filter.Controls.Add(this.CHK_Bereitschaftsvolumen);
      this.GRP_Filter.Controls.Add(this.label2);
      this.GRP_Filter.Controls.Add(this.label1);
      this.GRP_Filter.Controls.Add(this.TXT_UebertragungsleistungBis);
      this.GRP_Filter.Controls.Add(this.TXT_UebertragungsleistungVon);
      this.GRP_Filter.Controls.Add(this.CHK_Uebertragungsleistung);
      this.GRP_Filter.Controls.Add(this.panel1);
      this.GRP_Filter.Controls.Add(this.CHK_ShowAllProducts);
      this.GRP_Filter.Controls.Add(this.BT_ResetFilter);
      this.GRP_Filter.Name = "GRP_Filter";
      this.GRP_Filter.TabStop = false;
      // 
      // label9
      // 
      resources.ApplyResources(this.label9, "label9");
      this.label9.Name = "label9";
      // 
      // LBL_VorwaermvolumenPPP
      // 
      resources.ApplyResources(this.LBL_VorwaermvolumenPPP, "LBL_VorwaermvolumenPPP");
      this.LBL_VorwaermvolumenPPP.Name = "LBL_VorwaermvolumenPPP";
      // 
      // LBL_VorwaermvolumenUnit
      // 
      resources.ApplyResources(this.LBL_VorwaermvolumenUnit, "LBL_VorwaermvolumenUnit");
      this.LBL_VorwaermvolumenUnit.Name = "LBL_VorwaermvolumenUnit";
      // 
      // TXT_Vorwaermvolumen_Bis
      // 
      resources.ApplyResources(this.TXT_Vorwaermvolumen_Bis, "TXT_Vorwaermvolumen_Bis");
      this.TXT_Vorwaermvolumen_Bis.Name = "TXT_Vorwaermvolumen_Bis";
      this.TXT_Vorwaermvolumen_Bis.KeyUp += new KeyEventHandler(this.EditKeyUp);
      this.TXT_Vorwaermvolumen_Bis.Leave += new EventHandler(this.EditLeave);
      // 
      // TXT_Vorwaermvolumen_Von
      // 
      resources.ApplyResources(this.TXT_Vorwaermvolumen_Von, "TXT_Vorwaermvolumen_Von");
      this.TXT_Vorwaermvolumen_Von.Name = "TXT_Vorwaermvolumen_Von";
      this.TXT_Vorwaermvolumen_Von.KeyUp += new KeyEventHandler(this.EditKeyUp);
      this.TXT_Vorwaermvolumen_Von.Leave += new EventHandler(this.EditLeave);
      // 
      // CHK_Waermepumpenspeicher
      // 
      resources.ApplyResources(this.CHK_Waermepumpenspeicher, "CHK_Waermepumpenspeicher");
      this.CHK_Waermepumpenspeicher.Name = "CHK_Waermepumpenspeicher";
      this.CHK_Waermepumpenspeicher.UseVisualStyleBackColor = true;
      this.CHK_Waermepumpenspeicher.CheckedChanged += new EventHandler(this.FilterChangedClick);
      // 
      // TXT_Leistungskennzahl
      // 
      resources.ApplyResources(this.TXT_Leistungskennzahl, "TXT_Leistungskennzahl");
      this.TXT_Leistungskennzahl.Name = "TXT_Leistungskennzahl";
      this.TXT_Leistungskennzahl.KeyUp += new KeyEventHandler(this.EditKeyUp);
      this.TXT_Leistungskennzahl.Leave += new EventHandler(this.EditLeave);
      // 
      // CHK_Leistungskennzahl
      // 
      resources.ApplyResources(this.CHK_Leistungskennzahl, "CHK_Leistungskennzahl");
      this.CHK_Leistungskennzahl.Name = "CHK_Leistungskennzahl";
      this.CHK_Leistungskennzahl.UseVisualStyleBackColor = true;
      this.CHK_Leistungskennzahl.Click += new EventHandler(this.FilterChangedClick);
      // 
      // CHK_Solarspeicher_Vorwaermvolumen
      // 
      resources.ApplyResources(this.CHK_Solarspeicher_Vorwaermvolumen, "CHK_Solarspeicher_Vorwaermvolumen");
      this.CHK_Solarspeicher_Vorwaermvolumen.Name = "CHK_Solarspeicher_Vorwaermvolumen";
      this.CHK_Solarspeicher_Vorwaermvolumen.UseVisualStyleBackColor = true;
      this.CHK_Solarspeicher_Vorwaermvolumen.Click += new EventHandler(this.FilterChangedClick);
      // 
      // RB_liegend
      // 
      resources.ApplyResources(this.RB_liegend, "RB_liegend");
      this.RB_liegend.Name = "RB_liegend";
      this.RB_liegend.TabStop = true;
      this.RB_liegend.UseVisualStyleBackColor = true;
      this.RB_liegend.Click += new EventHandler(this.FilterChangedClick);
      // 
      // RB_stehend
      // 
      resources.ApplyResources(this.RB_stehend, "RB_stehend");
      this.RB_stehend.Name = "RB_stehend";
      this.RB_stehend.TabStop = true;
      this.RB_stehend.UseVisualStyleBackColor = true;
      this.RB_stehend.Click += new EventHandler(this.FilterChangedClick);
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      // 
      // TXT_MaxHoehe
      // 
      resources.ApplyResources(this.TXT_MaxHoehe, "TXT_MaxHoehe");
      this.TXT_MaxHoehe.Name = "TXT_MaxHoehe";
      this.TXT_MaxHoehe.KeyUp += new KeyEventHandler(this.EditKeyUp);
      this.TXT_MaxHoehe.Leave += new EventHandler(this.EditLeave);
      // 
      // CHK_Einbauart
      // 
      resources.ApplyResources(this.CHK_Einbauart, "CHK_Einbauart");
      this.CHK_Einbauart.Name = "CHK_Einbauart";
      this.CHK_Einbauart.UseVisualStyleBackColor = true;
      this.CHK_Einbauart.Click += new EventHandler(this.FilterChangedClick);
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // TXT_MaxBreite
      // 
      resources.ApplyResources(this.TXT_MaxBreite, "TXT_MaxBreite");
      this.TXT_MaxBreite.Name = "TXT_MaxBreite";
      this.TXT_MaxBreite.KeyUp += new KeyEventHandler(this.EditKeyUp);
      this.TXT_MaxBreite.Leave += new EventHandler(this.EditLeave);
      // 
      // CHK_Einbringmasze
      // 
      resources.ApplyResources(this.CHK_Einbringmasze, "CHK_Einbringmasze");
      this.CHK_Einbringmasze.Name = "CHK_Einbringmasze";
      this.CHK_Einbringmasze.UseVisualStyleBackColor = true;
      this.CHK_Einbringmasze.Click += new EventHandler(this.FilterChangedClick);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // TXT_BereitschaftsvolumenBis
      // 
      resources.ApplyResources(this.TXT_BereitschaftsvolumenBis, "TXT_BereitschaftsvolumenBis");
      this.TXT_BereitschaftsvolumenBis.Name = "TXT_BereitschaftsvolumenBis";
      this.TXT_BereitschaftsvolumenBis.KeyUp += new KeyEventHandler(this.EditKeyUp);
      this.TXT_BereitschaftsvolumenBis.Leave += new EventHandler(this.EditLeave);
      // 
      // TXT_BereitschaftsvolumenVon
      // 
      resources.ApplyResources(this.TXT_BereitschaftsvolumenVon, "TXT_BereitschaftsvolumenVon");
      this.TXT_BereitschaftsvolumenVon.Name = "TXT_BereitschaftsvolumenVon";
      this.TXT_BereitschaftsvolumenVon.KeyUp += new KeyEventHandler(this.EditKeyUp);
      this.TXT_BereitschaftsvolumenVon.Leave += new EventHandler(this.EditLeave);
      // 
      // CHK_Bereitschaftsvolumen
      // 
      resources.ApplyResources(this.CHK_Bereitschaftsvolumen, "CHK_Bereitschaftsvolumen");
      this.CHK_Bereitschaftsvolumen.Name = "CHK_Bereitschaftsvolumen";
      this.CHK_Bereitschaftsvolumen.UseVisualStyleBackColor = true;
      this.CHK_Bereitschaftsvolumen.Click += new EventHandler(this.FilterChangedClick);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // TXT_UebertragungsleistungBis
      // 
      resources.ApplyResources(this.TXT_UebertragungsleistungBis, "TXT_UebertragungsleistungBis");
      this.TXT_UebertragungsleistungBis.Name = "TXT_UebertragungsleistungBis";
      this.TXT_UebertragungsleistungBis.KeyUp += new KeyEventHandler(this.EditKeyUp);
      this.TXT_UebertragungsleistungBis.Leave += new EventHandler(this.EditLeave);
      // 
      // TXT_UebertragungsleistungVon
      // 
      resources.ApplyResources(this.TXT_UebertragungsleistungVon, "TXT_UebertragungsleistungVon");
      this.TXT_UebertragungsleistungVon.Name = "TXT_UebertragungsleistungVon";
      this.TXT_UebertragungsleistungVon.KeyUp += new KeyEventHandler(this.EditKeyUp);
      this.TXT_UebertragungsleistungVon.Leave += new EventHandler(this.EditLeave);
      // 
      // CHK_Uebertragungsleistung
      // 
      resources.ApplyResources(this.CHK_Uebertragungsleistung, "CHK_Uebertragungsleistung");
      this.CHK_Uebertragungsleistung.Name = "CHK_Uebertragungsleistung";
      this.CHK_Uebertragungsleistung.UseVisualStyleBackColor = true;
      this.CHK_Uebertragungsleistung.CheckedChanged += new EventHandler(this.FilterChangedClick);
      this.CHK_Uebertragungsleistung.Click += new EventHandler(this.FilterChangedClick);
      // 
      // panel1
      // 
      this.panel1.BorderStyle = BorderStyle.FixedSingle;
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // CHK_ShowAllProducts
      // 
      resources.ApplyResources(this.CHK_ShowAllProducts, "CHK_ShowAllProducts");
      this.CHK_ShowAllProducts.Name = "CHK_ShowAllProducts";
      this.CHK_ShowAllProducts.UseVisualStyleBackColor = true;
      this.CHK_ShowAllProducts.Click += new EventHandler(this.FilterChangedClick);
      // 
      // BT_ResetFilter
      // 
      resources.ApplyResources(this.BT_ResetFilter, "BT_ResetFilter");
      this.BT_ResetFilter.Name = "BT_ResetFilter";
      this.BT_ResetFilter.UseVisualStyleBackColor = true;
      this.BT_ResetFilter.Click += new EventHandler(this.BT_ResetFilter_Click);
      // 
      // PNL_Buttons
      // 
      resources.ApplyResources(this.PNL_Buttons, "PNL_Buttons");
      this.PNL_Buttons.Controls.Add(this.BT_RemoveAllSpeicher);
      this.PNL_Buttons.Controls.Add(this.BT_TakeSpeicher);
      this.PNL_Buttons.Name = "PNL_Buttons";
      // 
      // BT_RemoveAllSpeicher
      // 
      resources.ApplyResources(this.BT_RemoveAllSpeicher, "BT_RemoveAllSpeicher");
      this.BT_RemoveAllSpeicher.Name = "BT_RemoveAllSpeicher";
      this.BT_RemoveAllSpeicher.UseVisualStyleBackColor = true;
      this.BT_RemoveAllSpeicher.Click += new EventHandler(this.BT_RemoveAllSpeicher_Click);
      // 
      // BT_TakeSpeicher
      // 
      resources.ApplyResources(this.BT_TakeSpeicher, "BT_TakeSpeicher");
      this.BT_TakeSpeicher.Name = "BT_TakeSpeicher";
      this.BT_TakeSpeicher.UseVisualStyleBackColor = true;
      this.BT_TakeSpeicher.Click += new EventHandler(this.BT_TakeSpeicher_Click);
      // 
      // GRP_Products
      // 
      this.GRP_Products.Controls.Add(this.GRID_Products);
      resources.ApplyResources(this.GRP_Products, "GRP_Products");
      this.GRP_Products.Name = "GRP_Products";
      this.GRP_Products.TabStop = false;
      // 
      // GRID_Products
      // 
      this.GRID_Products.AllowUserToAddRows = false;
      this.GRID_Products.AllowUserToDeleteRows = false;
      this.GRID_Products.AllowUserToResizeColumns = false;
      this.GRID_Products.AllowUserToResizeRows = false;
      resources.ApplyResources(this.GRID_Products, "GRID_Products");
      this.GRID_Products.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
      this.GRID_Products.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
      this.GRID_Products.BorderStyle = BorderStyle.None;
      this.GRID_Products.CellBorderStyle = DataGridViewCellBorderStyle.None;
      this.GRID_Products.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
      this.GRID_Products.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.GRID_Products.EnableHeadersVisualStyles = false;
      this.GRID_Products.MultiSelect = false;
      this.GRID_Products.Name = "GRID_Products";
      this.GRID_Products.ReadOnly = true;
      this.GRID_Products.RowHeadersVisible = false;
      this.GRID_Products.RowTemplate.Height = 25;
      this.GRID_Products.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.GRID_Products.ShowCellErrors = false;
      this.GRID_Products.ShowCellToolTips = false;
      this.GRID_Products.ShowEditingIcon = false;
      this.GRID_Products.ShowRowErrors = false;
      this.GRID_Products.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.GRID_Products_CellMouseDoubleClick);
      this.GRID_Products.CellMouseMove += new DataGridViewCellMouseEventHandler(this.GRID_Products_CellMouseMove);
      this.GRID_Products.SelectionChanged += new EventHandler(this.GRID_Products_SelectionChanged);
      this.GRID_Products.SortCompare += new DataGridViewSortCompareEventHandler(this.GRID_Products_SortCompare);
      this.GRID_Products.Sorted += new EventHandler(this.GRID_Products_Sorted);
      // 
      // HINT_Produkt
      // 
      this.HINT_Produkt.OwnerDraw = true;
      this.HINT_Produkt.Draw += new DrawToolTipEventHandler(this.HINT_Produkt_Draw);
      this.HINT_Produkt.Popup += new PopupEventHandler(this.HINT_Produkt_Popup);
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.GRP_Products, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.GRP_Filter, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.PNL_Buttons, 2, 2);
      this.tableLayoutPanel1.Controls.Add(this.GRP_AuswahlFriwaUndSpeicher, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.GRP_Warnungen, 0, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // GRP_AuswahlFriwaUndSpeicher
      // 
      resources.ApplyResources(this.GRP_AuswahlFriwaUndSpeicher, "GRP_AuswahlFriwaUndSpeicher");
      this.tableLayoutPanel1.SetColumnSpan(this.GRP_AuswahlFriwaUndSpeicher, 2);
      this.GRP_AuswahlFriwaUndSpeicher.Controls.Add(this.RB_Friwa);
      this.GRP_AuswahlFriwaUndSpeicher.Controls.Add(this.RB_Bereitschaftsspeicher);
      this.GRP_AuswahlFriwaUndSpeicher.Controls.Add(this.RB_Vorwaermspeicher);
      this.GRP_AuswahlFriwaUndSpeicher.Name = "GRP_AuswahlFriwaUndSpeicher";
      this.GRP_AuswahlFriwaUndSpeicher.TabStop = false;
      // 
      // RB_Friwa
      // 
      resources.ApplyResources(this.RB_Friwa, "RB_Friwa");
      this.RB_Friwa.Name = "RB_Friwa";
      this.RB_Friwa.TabStop = true;
      this.RB_Friwa.UseVisualStyleBackColor = true;
      this.RB_Friwa.Click += new EventHandler(this.SpeicherTyp_Click);
      // 
      // RB_Bereitschaftsspeicher
      // 
      resources.ApplyResources(this.RB_Bereitschaftsspeicher, "RB_Bereitschaftsspeicher");
      this.RB_Bereitschaftsspeicher.Name = "RB_Bereitschaftsspeicher";
      this.RB_Bereitschaftsspeicher.TabStop = true;
      this.RB_Bereitschaftsspeicher.UseVisualStyleBackColor = true;
      this.RB_Bereitschaftsspeicher.Click += new EventHandler(this.SpeicherTyp_Click);
      // 
      // RB_Vorwaermspeicher
      // 
      resources.ApplyResources(this.RB_Vorwaermspeicher, "RB_Vorwaermspeicher");
      this.RB_Vorwaermspeicher.Name = "RB_Vorwaermspeicher";
      this.RB_Vorwaermspeicher.TabStop = true;
      this.RB_Vorwaermspeicher.UseVisualStyleBackColor = true;
      this.RB_Vorwaermspeicher.Click += new EventHandler(this.SpeicherTyp_Click);
      // 
      // GRP_Warnungen
      // 
      resources.ApplyResources(this.GRP_Warnungen, "GRP_Warnungen");
      this.tableLayoutPanel1.SetColumnSpan(this.GRP_Warnungen, 2);
      this.GRP_Warnungen.Name = "GRP_Warnungen";
      this.GRP_Warnungen.TabStop = false;
      // 
      // PageSpeicherView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "PageSpeicherView";
      this.GRP_Filter.ResumeLayout(false);
      this.GRP_Filter.PerformLayout();
      this.PNL_Buttons.ResumeLayout(false);
      this.GRP_Products.ResumeLayout(false);
      ((ISupportInitialize)(this.GRID_Products)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.GRP_AuswahlFriwaUndSpeicher.ResumeLayout(false);
      this.GRP_AuswahlFriwaUndSpeicher.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
  }
}

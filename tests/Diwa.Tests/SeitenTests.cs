/*
 * UI tests that drive the real program: each test starts a fresh MainView and MainPresenter, moves
 * between pages through the presenter, types into and clicks controls it finds by name, and checks
 * the model, the profile curves and the calculation objects that the pages' handlers changed.
 * Protected WinForms handlers such as OnClick, OnLeave, OnScroll and OnMouseUp are called by
 * reflection, so the views' own event code runs without a real mouse or keyboard. Modal dialogs
 * are answered through MitDialogen, whose returned list the tests compare with resource message
 * texts. Projekt, Seite, Alle, Feld and AktuelleSeite are static helpers from Programmstart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuareTix.Diwa;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;
using Xunit;
using static Diwa.Tests.Programmstart;

namespace Diwa.Tests
{
  /// <summary>
  /// The page jobs from the program's own start, through the presenters and views as
  /// PageManager joins them: inputs go into the view's controls and its own handlers run.
  /// </summary>
  public class SeitenTests
  {
    /// <summary>
    /// Reaches protected instance methods of Control and TrackBar, and the private msgbox_buttons
    /// field of message box forms.
    /// </summary>
    const BindingFlags Privat = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// The cast throws InvalidCastException if the project's variant is not Normalverteilung, so
    /// call this only while that variant is active.
    /// </summary>
    static double N(MainPresenter p) => ((Berechnungen_Normalverteilung)Projekt(p).Berechnungen).Bedarfskennzahl;

    /// <summary>
    /// Searches the whole control tree under the root. Single throws when the name matches no
    /// control or more than one, and the cast throws when the control has another type.
    /// </summary>
    static T Control<T>(Control wurzel, string name) where T : Control => (T)wurzel.Controls.Find(name, true).Single();

    /// <summary>
    /// Uses the current page's user control as the root, so a name only resolves after navigating
    /// to the page that owns it.
    /// </summary>
    static T Control<T>(MainPresenter p, string name) where T : Control => Control<T>(Seite(p).View.AsUserControl, name);

    /// <summary>
    /// The MethodInfo is taken from Control but invoked with virtual dispatch, so overrides also
    /// run. For example, RadioButton's OnClick checks the button, which is why this also works for
    /// radio buttons and not only for buttons.
    /// </summary>
    static void Klick(Control c) => typeof(Control).GetMethod("OnClick", Privat).Invoke(c, new object[] { EventArgs.Empty });

    /// <summary>
    /// The control is looked up as a plain Control, so any control type on the current page can be
    /// clicked.
    /// </summary>
    static void Klick(MainPresenter p, string name) => Klick(Control<Control>(p, name));

    /// <summary>Types the text and leaves the field, as the user does.</summary>
    static void Eingabe(Control c, string text)
    {
      // The text must be set before OnLeave runs, because handlers that commit on leaving read the
      // field's current text.
      c.Text = text;
      typeof(Control).GetMethod("OnLeave", Privat).Invoke(c, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Same as the overload above, with the control looked up by name on the current page.
    /// </summary>
    static void Eingabe(MainPresenter p, string name, string text) => Eingabe(Control<Control>(p, name), text);

    /// <summary>Answers Yes where a message box offers it, otherwise OK (or the given answer).</summary>
    static List<string> MitJa(Action aktion, DialogResult sonst = DialogResult.OK) => MitDialogen(aktion, DialogResult.OK, (typeof(Form), f =>
      f.DialogResult = f.GetType().GetField("msgbox_buttons", Privat)?.GetValue(f).ToString().StartsWith("Yes") == true ? DialogResult.Yes : sonst));

    /// <summary>
    /// Goes through NavigationChangedRequest, as the navigation does, so page checks and questions
    /// run. The result is what the dialogs showed, and it is empty when none appeared.
    /// </summary>
    static List<string> Gehe(MainPresenter p, PageID id) => MitJa(() => p.NavigationChangedRequest(id));

    /// <summary>
    /// The variant only takes effect through the button's handler. Going to Bedarf afterwards lands
    /// on that variant's own demand page, for example BedarfSeriell.
    /// </summary>
    static void Variante(MainPresenter p, string knopf)
    {
      Gehe(p, PageID.Berechnungsvariante);
      Klick(p, knopf);
      Gehe(p, PageID.Bedarf);
    }

    /// <summary>
    /// Picks a row of AddZapfstelleDlg (0-10: the DIN 4708 draw-off points), on request after sorting by name
    /// downwards, and confirms. Gives the name shown in that row.
    /// </summary>
    static string Zapfstelle(MainPresenter p, int zeile, bool nachNameAbsteigend = false)
    {
      // Stays null if the AddZapfstelleDlg never opens, because only the dialog handler assigns
      // it.
      string gezeigt = null;
      MitDialogen(() => Klick(p, "BT_AddZapfstelle"), DialogResult.OK, (typeof(AddZapfstelleDlg), f =>
      {
        var liste = Control<DataGridView>(f, "LST_Zapfstellen");
        // Sorting happens before the row is picked, so zeile counts rows in the sorted order, not
        // in the catalogue order.
        if (nachNameAbsteigend)
          liste.Sort(liste.Columns[0], System.ComponentModel.ListSortDirection.Descending);
        // Setting CurrentCell also moves CurrentRow, which the next line reads for the name shown.
        liste.CurrentCell = liste.Rows[zeile].Cells[0];
        gezeigt = (string)liste.CurrentRow.Cells[0].Value;
        // PerformClick runs the dialog's own OK handler, so the pick is applied the way a user's
        // click would apply it.
        Control<Button>(f, "BT_OK").PerformClick();
      }));
      return gezeigt;
    }

    /// <summary>
    /// Column 13 carries the SpeicherInfoData. Rows without it give null through the as-cast and
    /// the null-conditional, so the list keeps one entry per grid row.
    /// </summary>
    static List<string> Produktnamen(MainPresenter p) => Control<DataGridView>(p, "GRID_Products").Rows.Cast<DataGridViewRow>()
      .Select(r => (r.Cells[13].Value as SpeicherInfoData)?.Speicher.Baureihe).ToList();

    /// <summary>Sizing on the Volumen-und-Leistung page (the first proposal is confirmed), then the first listed product taken.</summary>
    static void SpeicherNehmen(MainPresenter p)
    {
      // The heating page must be reached first so that output and volume exist. Gehe answers the
      // first-proposal dialog with OK.
      Gehe(p, PageID.Heizen);
      Gehe(p, PageID.Speicher);
      // The product grid's first row is the one BT_TakeSpeicher takes.
      Control<DataGridView>(p, "GRID_Products").Rows[0].Selected = true;
      // Yes answers the question whether to take over output and volume, which the product test
      // checks afterwards.
      MitJa(() => Klick(p, "BT_TakeSpeicher"));
    }

    static void Mit(Action<MainView, MainPresenter> test)
    {
      // Each test gets its own start, so no page state carries over between tests.
      var (view, presenter) = Programmstart.Starte();
      try
      {
        test(view, presenter);
      }
      finally
      {
        // Disposed in finally, so a failing assertion still closes the main window.
        view.Dispose();
      }
    }

    [Fact]
    public void Projektdaten_gehen_ins_Modell_und_das_Adressbuch_in_options_ini() => Mit((view, p) =>
    {
      Gehe(p, PageID.Projektdaten);
      // Only Text is set, with no leave. Navigating away at the end must still carry the title
      // into the model.
      Control<TextBox>(p, "TXT_Projekttitel").Text = "Wohnanlage Süd";
      var tabs = Control<TabControl>(p, "tabControl1");
      tabs.SelectedTab = tabs.TabPages["PAGE_Planer"];
      // A logo as "Bild laden" leaves it: a PNG in the project's temp folder.
      using (var bild = new System.Drawing.Bitmap(4, 4))
        bild.Save(Path.Combine(Projekt(p).TempFolder, "logo_test.png"), System.Drawing.Imaging.ImageFormat.Png);
      // The file name is relative, and the image lies in the project's temp folder written just
      // above.
      Projekt(p).Model.Projektdaten.Planer.ImageFilename = "logo_test.png";
      Control<TextBox>(p, "TXT_AnsprechpartnerFirma").Text = "Planbüro Test";
      Assert.NotNull(Control<PictureBox>(p, "IMG_Planer").Image);
      // Saving the address copies the logo into ProgramUserFolder, which the assertions then
      // check.
      Klick(p, "BT_AdresseSpeichern");
      Gehe(p, PageID.Berechnungsvariante);
      var logo = Path.Combine(Preferences.ProgramUserFolder, "logo_test.png");
      try
      {
        Assert.True(File.Exists(logo));
        Assert.Equal("Wohnanlage Süd", Projekt(p).Model.Projektdaten.Title);
        Assert.Equal("Planbüro Test", Projekt(p).Model.Projektdaten.Planer.Comany);
        // The options are re-read, so the address is checked as stored, not as held in memory.
        Preferences.InitOptions();
        Assert.Contains(Preferences.Options.Addressen.Values, a => a.Comany == "Planbüro Test");
      }
      finally
      {
        // The keys are collected with ToList before any Remove, because the dictionary cannot
        // change while it is being enumerated.
        foreach (var k in Preferences.Options.Addressen.Where(a => a.Value.Comany == "Planbüro Test").Select(a => a.Key).ToList())
          Preferences.Options.Addressen.Remove(k);
        // Writes the cleaned options back so later runs do not find the test address.
        Preferences.SaveOptions();
        File.Delete(logo);
      }
    });

    [Fact]
    public void Beenden_uebernimmt_das_Feld_in_Bearbeitung_und_fragt_nach_dem_Speichern() => Mit((view, p) =>
    {
      Gehe(p, PageID.Bedarf);
      // Typed without leaving the field, then Datei → Beenden.
      Control<Control>(p, "TXT_WG_Wohnungsanzahl").Text = "30";
      // Closing the window offers to save. Cancel keeps the window, and the single message is that
      // save question.
      Assert.Equal(new[] { Resources.rs_SpeichernAbfrage }, MitAntwort(DialogResult.Cancel, () => view.Close()));
      // 30 reaches the model even though the field was never left.
      Assert.Equal(30, Projekt(p).Model.Bedarf_Normalverteilung.Wohnungsgruppen[0].Wohnungsanzahl.SIValue);
    });

    [Fact]
    public void Berechnungsvariante_erneuert_die_Berechnungen_und_die_Bedarfsseite() => Mit((view, p) =>
    {
      Variante(p, "BT_NormalverteilungAbweichend");
      // The status panel's two-line variant row grows to its text.
      var zeile = Control<DataGridView>(Alle<ProjektstatusView>(view).Single(), "GRID_Daten").Rows[0];
      // The row must be at least two font lines high, and its actual height is shown if the check
      // fails.
      Assert.True(zeile.Height >= 2 * zeile.Cells[1].InheritedStyle.Font.Height, zeile.Height.ToString());
      Variante(p, "BT_SerielleBedarfe");
      Assert.Equal(Berechnungsvariante.Seriell, Projekt(p).Model.Berechnungsvariante);
      // Only the type's name is compared here.
      Assert.Equal("Berechnungen_Seriell", Projekt(p).Berechnungen.GetType().Name);
      Assert.Equal(PageID.BedarfSeriell, Programmstart.AktuelleSeite(p));
    });

    [Fact]
    public void Din_Bedarf_von_Wohnungen_Raeumen_und_Zapfstellen_gibt_Kennzahl_und_Bedarfskurve() => Mit((view, p) =>
    {
      Gehe(p, PageID.Bedarf);
      Eingabe(p, "TXT_WG_Wohnungsanzahl", "20");
      var n20 = N(p);
      // One default flat gives a little under 1, so 20 flats should lie near 20.
      Assert.InRange(n20, 19, 21);
      Assert.True(Projekt(p).Profile.Bedarf.Max > 0);
      // The label shows the same value formatted with two decimals.
      Assert.Equal(n20.ToString("F2"), Control<Label>(p, "LBL_Bedarfskennzahl").Text);

      // A guest room with a shower through the two dialogs.
      MitDialogen(() => Klick(p, "BT_AddRaum"), DialogResult.OK, (typeof(AddRaumDlg), f => { Control<RadioButton>(f, "RB_Gaestezimmer").Checked = true; Control<Button>(f, "BT_OK").PerformClick(); }));
      // Row 5 of the DIN 4708 list is the normal shower, as the assertion on the type confirms.
      Zapfstelle(p, 5);
      var raum = Projekt(p).Model.Bedarf_Normalverteilung.Wohnungsgruppen[0].Raeume.Last();
      Assert.Equal(RaumTyp.Gaestezimmer, raum.Raumtyp);
      Assert.Equal(ZapfstellenTyp.DuscheNormalbrause_BRN, raum.Zapfstellen.Last().Typ);
      // The added shower raises the demand figure above the value for the 20 flats.
      Assert.True(N(p) > n20);
    });

    [Fact]
    public void Abweichende_Normalverteilung_gibt_eine_Bedarfskurve() => Mit((view, p) =>
    {
      Gehe(p, PageID.Heizen);
      Assert.True(Projekt(p).Profile.Heizlinie.IsValid);
      // The new variant has no demand unit yet, so its demand calculation fails: the old heating curve goes with it.
      Variante(p, "BT_NormalverteilungAbweichend");
      // Switching to a variant without demand units leaves the demand calculation failing, which
      // invalidates the heating curve calculated before.
      Assert.False(Projekt(p).Profile.Heizlinie.IsValid);
      Klick(p, "BT_AddBedarfseinheit");
      Zapfstelle(p, 0);
      Assert.Single(Projekt(p).Model.Bedarf_NormalverteilungAbweichend.Bedarfseinheiten[0].Zapfstellen);
      Assert.True(Projekt(p).Profile.Bedarf.MittlereSteigung > 0);
    });

    [Fact]
    public void Seriell_gibt_eine_Bedarfskurve() => Mit((view, p) =>
    {
      Variante(p, "BT_SerielleBedarfe");
      // A list sorted by name: the row picked is the draw-off point added.
      var gezeigt = Zapfstelle(p, 0, nachNameAbsteigend: true);
      Assert.Single(Projekt(p).Model.Bedarf_Seriell.Zapfstellen);
      // The grid shows names as GetFullName gives them for Normalverteilung, so the comparison
      // uses that variant even under Seriell.
      Assert.Equal(gezeigt, Projekt(p).Model.Bedarf_Seriell.Zapfstellen[0].GetFullName(Berechnungsvariante.Normalverteilung));
      Assert.True(Projekt(p).Profile.Bedarf.MittlereSteigung > 0);
    });

    [Fact]
    public void Komplex_Zapfprofile_im_Formular_und_in_der_Tabelle() => Mit((view, p) =>
    {
      Variante(p, "BT_KomplexeBedarfe");
      Zapfstelle(p, 5);
      Klick(p, "BT_AddZapfprofil");
      Eingabe(p, "TXT_Profil_Nutzeranzahl", "1");
      var zapfstelle = Projekt(p).Model.Bedarf_Komplex.Zapfstellen[0];
      // TXT_Profil_Nutzeranzahl writes into the first profile, which BT_AddZapfprofil created.
      Assert.Equal(1, zapfstelle.Zapfprofile[0].Nutzeranzahl.SIValue);
      // A start time with a letter in its minutes is ignored.
      var start = zapfstelle.Zapfprofile[0].Startzeit.SIValue;
      Eingabe(p, "TXT_Profil_Entnahmebeginn", "10:3O");
      Assert.Equal(start, zapfstelle.Zapfprofile[0].Startzeit.SIValue);
      // Kept so that the mean slope can be compared after the second draw-off profile is added.
      var steigung = Projekt(p).Profile.Bedarf.MittlereSteigung;
      Assert.True(steigung > 0);

      // The table view: a cell's context menu adds a second draw through TabelleKontextMenu.
      Klick(p, "BT_ZapfprofilTabelleAnzeigen");
      var tabelle = Application.OpenForms.OfType<ZapfprofilTabelleView>().Single();
      Assert.True(tabelle.Visible);
      var grid = Control<DataGridView>(tabelle, "GRID_Zapfprofile");
      grid.CurrentCell = grid.Rows[0].Cells[grid.ColumnCount - 4];
      // The menu item is read from a field, because ToolStripMenuItem is not a Control and
      // Controls.Find cannot reach it.
      var dialoge = MitDialogen(() => Feld<ToolStripMenuItem>(tabelle, "MI_AddZapfprofil").PerformClick(), DialogResult.OK,
        (typeof(TabelleKontextMenu), f => Control<Button>(f, "BT_Ok").PerformClick()));
      // Exactly one dialog, the TabelleKontextMenu, must open for the item.
      Assert.Single(dialoge);
      Assert.Equal(2, zapfstelle.Zapfprofile.Count);
      Assert.NotEqual(steigung, Projekt(p).Profile.Bedarf.MittlereSteigung);
    });

    [Fact]
    public void Systemtyp_wechselt_und_entfernt_die_Speicher_nach_Rueckfrage() => Mit((view, p) =>
    {
      SpeicherNehmen(p);
      Assert.Equal(1, Projekt(p).Model.Speicher.Count);
      Gehe(p, PageID.Systemtyp);
      // Yes to deleting the storages, then Cancel on the new type's default temperatures: nothing changes.
      MitJa(() => Control<RadioButton>(p, "RB_Speicherladesystem").Checked = true, DialogResult.Cancel);
      Assert.Equal(Systemtyp.Speichersystem, Projekt(p).Model.Heizen.Systemtyp);
      // The storage remains, so the delete happens only after both questions are answered.
      Assert.Equal(1, Projekt(p).Model.Speicher.Count);
      var dialoge = MitJa(() => Control<RadioButton>(p, "RB_Speicherladesystem").Checked = true);
      // The delete question and the default-temperature question, both answered this time.
      Assert.Equal(2, dialoge.Count);
      Assert.Equal(Systemtyp.Ladesystem, Projekt(p).Model.Heizen.Systemtyp);
      Assert.Equal(0, Projekt(p).Model.Speicher.Count);
      // 343.15 K is 70 °C, the heating water temperature the new system type sets.
      Assert.Equal(343.15, Projekt(p).Model.Heizen.Bereitschaft.HeizwasserTemperatur.SIValue, 3);
    });

    [Fact]
    public void Volumen_und_Leistung_werden_ermittelt_und_die_Iteration_laesst_sich_abbrechen() => Mit((view, p) =>
    {
      var heizen = Projekt(p).Model.Heizen;
      Gehe(p, PageID.Bedarf);
      Eingabe(p, "TXT_WG_Wohnungsanzahl", "5");
      // The first proposal: the output is given, the volume is sought.
      var dialoge = MitDialogen(() => p.NavigationChangedRequest(PageID.Heizen), DialogResult.OK, (typeof(DlgFrageErsterVorschlag), f =>
      {
        Klick(Control<RadioButton>(f, "RB_Leistung"));
        Control<Button>(f, "BT_Close").PerformClick();
      }));
      Assert.Single(dialoge);
      // Choosing RB_Leistung fixes the output and leaves the volume to be found.
      Assert.True(heizen.LeistungFix && !heizen.VolumenFix);
      Assert.True(heizen.Bereitschaft.Volumen.SIValue > 0);
      Assert.True(heizen.Bereitschaft.Leistung.SIValue > 0);
      Assert.True(Projekt(p).Profile.Heizlinie.IsValid);

      // "Berechnung starten" again, cancelled in the progress dialog.
      var abgebrochen = false;
      // A Windows Forms timer ticks on the UI thread inside the modal progress dialog's message
      // loop, because the click below blocks until the calculation ends.
      using (var timer = new Timer { Interval = 20 })
      {
        timer.Tick += (s, e) =>
        {
          // ToList takes a copy, because cancelling can close the dialog and change OpenForms
          // while it is being enumerated.
          foreach (var dlg in Application.OpenForms.OfType<IterationDlg>().ToList())
          {
            abgebrochen = true;
            Klick(Control<Button>(dlg, "BT_Cancel"));
          }
        };
        timer.Start();
        Klick(p, "BT_StartCalculation");
      }
      // Only true if the progress dialog actually appeared and was cancelled.
      Assert.True(abgebrochen);
      Assert.False(Projekt(p).Profile.Heizlinie.IsValid);
      // After cancelling, no progress dialog may be left open.
      Assert.False(Application.OpenForms.OfType<IterationDlg>().Any());
    });

    [Fact]
    public void Produktauswahl_uebernimmt_Speicher_mit_Leistung_und_Volumen_und_entfernt_sie() => Mit((view, p) =>
    {
      var model = Projekt(p).Model;
      SpeicherNehmen(p);
      var speicher = model.Speicher.Bereitschaft.Single();
      Assert.True(Projekt(p).Profile.HeizlinieSpeicher.IsValid);
      // "Take output/volume" answered Yes.
      Assert.Equal(speicher.Bereitschaftsvolumen.SIValue, model.Heizen.Bereitschaft.Volumen.SIValue, 6);
      Assert.True(model.Heizen.LeistungFix && model.Heizen.VolumenFix);
      var status = Alle<ProjektstatusView>(view).Single();
      // The status panel holds one info view per taken storage.
      Assert.Single(Alle<SpeicherInfoView>(status));

      Klick(p, "BT_RemoveAllSpeicher");
      Assert.Equal(0, model.Speicher.Count);
      Assert.False(Projekt(p).Profile.HeizlinieSpeicher.IsValid);
    });

    [Fact]
    public void Speicherreiter_rechnet_mit_dem_gewaehlten_Heizwasserbedarf_und_entfernt_den_Speicher() => Mit((view, p) =>
    {
      SpeicherNehmen(p);
      var berechnungen = Projekt(p).Berechnungen;
      var info = Alle<SpeicherInfoView>(Alle<ProjektstatusView>(view).Single()).Single();
      // The continuous output at the default water demand is kept as the reference for the low
      // setting.
      var hoch = berechnungen.GesamtDauerleistungAllerSpeicher(false);
      Klick(Control<RadioButton>(info, "RB_HeizwasserbedarfNiedrig"));
      Assert.Equal(SpeicherPerformanceTyp.Low, Projekt(p).Model.Speicher.Bereitschaft[0].Heizwasserbedarf);
      // The low heating-water demand setting yields a smaller total continuous output.
      Assert.True(berechnungen.GesamtDauerleistungAllerSpeicher(false) < hoch);

      Klick(Control<Button>(info, "BT_Remove"));
      Assert.Equal(0, Projekt(p).Model.Speicher.Count);
      // Removing the only storage also removes its info view everywhere in the window.
      Assert.Empty(Alle<SpeicherInfoView>(view));
    });

    [Fact]
    public void Diagramm_zoomt_verschiebt_schaltet_Legende_und_zeigt_Tooltip() => Mit((view, p) =>
    {
      Gehe(p, PageID.Bedarf);
      var diagramm = Alle<DiagrammView>(view).Single();
      // The presenter's private _diagramm field holds the builder, whose _xAchse holds the time
      // axis.
      var builder = Feld<DiagramBuilder>(Feld<DiagrammPresenter>(p, "_diagramm"), "_diagramm");
      var achse = Feld<XAchse>(builder, "_xAchse");
      var ganz = achse.GetRange();

      var zoom = Control<TrackBar>(diagramm, "BAR_SkalierungZeitachse");
      // Setting Value alone does not raise Scroll, so OnScroll is called to run the zoom handler.
      zoom.Value = 3;
      typeof(TrackBar).GetMethod("OnScroll", Privat).Invoke(zoom, new object[] { EventArgs.Empty });
      // The default zoom is 10 and 3 of 10 gives about 30 % of the full range.
      Assert.InRange(achse.GetRange(), ganz * 0.29, ganz * 0.31);
      Klick(Control<Button>(diagramm, "BT_MoveFastForward"));
      Klick(Control<Button>(diagramm, "BT_MoveForward"));
      // One fast step plus one normal step, which is 60 s here.
      Assert.Equal(achse.NavigationFastStepSize + 60, achse.StartTime);
      Klick(Control<Button>(diagramm, "BT_Reset"));
      // Reset returns to start 0, the full range and zoom 10.
      Assert.Equal((0, ganz, 10), (achse.StartTime, achse.GetRange(), zoom.Value));

      // The check box of the first legend entry (line 30 px after two 5 px margins, then 5 px).
      var legende = Control<PictureBox>(diagramm, "IMG_Legende");
      // Only the release of the left button is sent, at the point given in the comment above.
      typeof(Control).GetMethod("OnMouseUp", Privat).Invoke(legende, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 50, 16, 0) });
      Assert.False(Projekt(p).Profile.Bedarf.Visible);

      // The tooltip is drawn into an offscreen bitmap, which checks only that drawing three lines
      // does not throw.
      Assert.Equal(3, builder.NrTooltipLines);
      using (var bild = new System.Drawing.Bitmap(400, 100))
      using (var g = System.Drawing.Graphics.FromImage(bild))
        builder.DrawTooltip(g, 100);
    });

    [Fact]
    public void Projektstatus_blaettert_zeigt_Meldungen_und_der_Berichtsknopf_verlangt_einen_Bedarf() => Mit((view, p) =>
    {
      var status = Alle<ProjektstatusView>(view).Single();
      Gehe(p, PageID.Projektdaten);
      // Each next-page click goes through navigation and may raise a question, so each is answered
      // with Yes or OK.
      MitJa(() => Klick(Control<Button>(status, "BT_NextPage")));
      MitJa(() => Klick(Control<Button>(status, "BT_NextPage")));
      // Two steps on from Projektdaten lead to the Normalverteilung demand page.
      Assert.Equal(PageID.BedarfNormverteilung, Programmstart.AktuelleSeite(p));
      Klick(Control<Button>(status, "BT_PreviousPage"));
      Assert.Equal(PageID.Berechnungsvariante, Programmstart.AktuelleSeite(p));

      Gehe(p, PageID.Heizen);
      var meldungen = Feld<Meldungen>(Feld<DiagrammPresenter>(p, "_diagramm"), "_meldungen");
      Assert.NotEmpty(meldungen);
      var liste = Control<DataGridView>(Alle<DiagrammView>(view).Single(), "LST_Meldungen");
      Assert.True(liste.RowCount >= meldungen.Count);
      // The value of a three-column row (text, value, unit) is drawn dark.
      var zeile = meldungen.FindIndex(m => m.Typ == MeldungTyp.Daten);
      var wert = liste.GetCellDisplayRectangle(1, zeile, false);
      using (var bild = new System.Drawing.Bitmap(liste.Width, liste.Height))
      {
        // The whole list is rendered into a bitmap, so the colour inside the value cell can be
        // tested.
        liste.DrawToBitmap(bild, new System.Drawing.Rectangle(0, 0, liste.Width, liste.Height));
        Assert.True(DunklesPixel(bild, wert));
      }

      Variante(p, "BT_SerielleBedarfe");
      // Under Seriell no draw-off point exists yet, so the report button is refused with one
      // message.
      Assert.Equal(new[] { Resources.rs_BitteDefinierenSieVorherEinBedarfsprofil }, MitJa(() => Klick(Control<Button>(status, "BT_Projektbericht"))));
    });

    [Fact]
    public void Ohne_Bedarf_verweigert_GotoPage_die_Seiten_die_einen_brauchen() => Mit((view, p) =>
    {
      Variante(p, "BT_SerielleBedarfe");
      // GotoPage refuses the heating page without a demand and keeps the current page.
      Assert.Equal(new[] { Resources.rs_BitteDefinierenSieVorherEinBedarfsprofil }, Gehe(p, PageID.Heizen));
      Assert.Equal(PageID.BedarfSeriell, Programmstart.AktuelleSeite(p));
      // Project data needs no demand, so that navigation raises no message.
      Assert.Empty(Gehe(p, PageID.Projektdaten));
      Assert.Equal(PageID.Projektdaten, Programmstart.AktuelleSeite(p));
    });

    [Fact]
    public void Produktfilter_schliesst_einen_zu_kleinen_Speicher_aus() => Mit((view, p) =>
    {
      Gehe(p, PageID.Heizen);
      Gehe(p, PageID.Speicher);
      Assert.Contains("Trinkwasserspeicher TS 200", Produktnamen(p));
      // Clicking the check box enables the volume filter, and the 400 entered after it is the
      // lower limit.
      Klick(p, "CHK_Bereitschaftsvolumen");
      Eingabe(p, "TXT_BereitschaftsvolumenVon", "400");
      var namen = Produktnamen(p);
      Assert.DoesNotContain("Trinkwasserspeicher TS 200", namen);
      Assert.Contains("Trinkwasserspeicher TS 500", namen);
      Assert.True(Projekt(p).Model.SpeicherfilterBereitschaft.CheckBereitschaftsvolumen);
    });

    [Fact]
    public void Wert_ausserhalb_des_Bereichs_meldet_UiModelErrorLogger_ein_leeres_Feld_bleibt_folgenlos() => Mit((view, p) =>
    {
      Gehe(p, PageID.Bedarf);
      var zapfstelle = Projekt(p).Model.Bedarf_Normalverteilung.Wohnungsgruppen[0].Raeume[0].Zapfstellen[0];
      // Range errors go to message boxes through this logger, which is why MitJa collects them.
      Assert.IsType<UiModelErrorLogger>(Preferences.ModelErrorLogger);
      // 5000 l/min is over the allowed range, so it is clamped and reported.
      var meldung = MitJa(() => Eingabe(p, "TXT_Z_Bedarfsrate", "5000"));
      // Set to the upper limit, 2000 l/min, which the message names.
      Assert.Equal(2000, zapfstelle.Bedarfsrate.UserValue, 6);
      Assert.Equal(new[] { string.Format(Resources.rs_DerEingegebeneWertMussKleinerOderGleichSeinAls,
        QuareTix.Common.UnitConversion.UnitConvert.ToUserValueAndUnitWithDecimalPlaces(zapfstelle.Bedarfsrate.MaxValue, zapfstelle.Bedarfsrate.Quantity, 2)) }, meldung);
      // The field shows the clamped value again, not the text that was typed.
      Assert.Equal(zapfstelle.Bedarfsrate.ToUserValue(), Control<TextBox>(p, "TXT_Z_Bedarfsrate").Text);

      // An empty entry is ignored without a message, and the clamped value stays.
      Assert.Empty(MitJa(() => Eingabe(p, "TXT_Z_Bedarfsrate", "")));
      Assert.Equal(2000, zapfstelle.Bedarfsrate.UserValue, 6);
      Assert.Empty(MitJa(() => Eingabe(p, "TXT_WG_Wohnungsanzahl", "")));
      // The flat count keeps its previous value of 1.
      Assert.Equal(1, Projekt(p).Model.Bedarf_Normalverteilung.Wohnungsgruppen[0].Wohnungsanzahl.SIValue);
    });

    [Fact]
    public void Frischwassersystem_listet_Stationen_und_Pufferspeicher_in_ihrer_eigenen_Ansicht() => Mit((view, p) =>
    {
      Gehe(p, PageID.Systemtyp);
      // Yes answers the questions of the system type change.
      MitJa(() => Control<RadioButton>(p, "RB_Frischwasserstation").Checked = true);
      Gehe(p, PageID.Heizen);
      Gehe(p, PageID.Speicher);
      // Under Frischwasserstation the storage page switches to its Friwa product choice.
      Assert.Equal(SpeicherViewAuswahl.Friwa, ((PageSpeicherView)Seite(p).View).Auswahl);
      Assert.All(Produktnamen(p), n => Assert.StartsWith("Frischwasserstation", n));
      Assert.True(Control<CheckBox>(p, "CHK_Uebertragungsleistung").Visible);
      Klick(p, "RB_Bereitschaftsspeicher");
      // The buffer-storage choice lists only buffer tanks.
      Assert.Equal(new[] { "Pufferspeicher PS 800" }, Produktnamen(p));
    });
  }
}

/*
 * Contracts through which pages, dialogs, the main window and the diagram are filled and read
 * without the caller touching their controls. Page views inherit IAbstractPageView for a shared
 * lifecycle and event suspension. The other views declare their own Close, or Show, Hide and
 * BringToFront. Most pages pair a DisplayData or Set method with a ReadData or Read method that
 * takes the same model object or list index. List pages add Select methods that choose an entry by
 * index.
 */
using System.Collections.Generic;
using QuareTix.DiwaCalculations;
using System.Windows.Forms;
using System.Drawing;

namespace QuareTix.Diwa
{
  /// <summary>
  /// AsUserControl yields the UserControl form that IMainView.SetPage accepts. SuspendEvents and
  /// ResumeEvents are a pair and should bracket updates made by code.
  /// </summary>
  internal interface IAbstractPageView
  {
    UserControl AsUserControl { get; }
    void SuspendEvents();
    void ResumeEvents();
    void ConfigureGui();
    void Init();
    void Cleanup();
  }

  internal interface IPageBerechnungsvarianteView : IAbstractPageView
  {
    void SetBerechnungsvariante(Berechnungsvariante variante);
    bool KennzahlVorgeben { get; set; }
    bool NormalverteilungVereinfacht { get; set; }
  }

  internal interface IPageProjektdatenView : IAbstractPageView
  {
    void DisplayData(ProjectData daten);
    void ReadData(ProjectData daten);
    void DisplayPlanerImage(string imagePath);
    void DisplayAnwenderdatenImage(string imagePath);
    void DisplayFachunternehmenImage(string imagePath);
    void DisplayProjectImage(string imagePath);

    void SetAddresses(Dictionary<string, Address> addresses, string newKey = "");
    void AdresseVisible();
    string GetSelectedAdressKey();
    string GetSelectedTabName();
  }

  /// <summary>
  /// Handles three lists: Wohnungsgruppen, Raeume and Zapfstellen. Each has Set, Select and Read,
  /// and Select and Read take an index into the list last passed to Set.
  /// </summary>
  internal interface IPageBedarf_Normalverteilung_View : IAbstractPageView
  {
    bool KleineWohnungen { get; set; }
    GebaeudeTyp Gebaeudetyp { get; set; }
    void SetWohnungsgruppen(WohnungsgruppenListe gruppen);
    void SelectWohnungsgruppe(int idx);
    void ReadWohnungsgruppe(int idx);
    void SetRaeume(RaumListe raeume);
    void SelectRaum(int idx);
    void ReadRaum(int idx);
    void SetZapfstellen(ZapfstellenListe zapfstellen);
    void SelectZapfstelle(int idx);
    void ReadZapfstelle(int idx);
 
    /// <summary>
    /// Results arrive as strings rather than numbers.
    /// </summary>
    void SetErgebnisse(string N_L, string QWW);
    /// <summary>
    /// NLeingeben can only be written. NLVorgabe exchanges its value as a string, so any numeric
    /// check has to happen outside the view.
    /// </summary>
    bool NLeingeben { set; }
    string NLVorgabe { get; set; }
  }

  internal interface IPageBedarf_NormalverteilungAbweichend_View : IAbstractPageView
  {
    void SetBedarfseinheiten(BedarfseinheitenListe liste);
    void SelectBedarfseinheit(int idx);
    void ReadBedarfseinheit(int idx);
    void SetZapfstellen(ZapfstellenListe liste);
    void SelectZapfstelle(int idx);
    void ReadZapfstelle(int idx);
    string Periodendauer { get; set; }
  }

  /// <summary>
  /// Unlike the other Bedarf views, this one selects and reads Zapfprofile by object rather than by
  /// index. The time range is passed as two strings.
  /// </summary>
  internal interface IPageBedarf_Komplex_View : IAbstractPageView
  {
    void SetZapfstellen(ZapfstellenListe zapfstellen);

    void SelectZapfstelle(int idx);

    void ReadZapfstelle(int idx);

    void SetZapfprofile(ZapfprofilListe zapfprofile);

    void SelectZapfprofil(Zapfprofil zp);

    void ReadZapfprofil(Zapfprofil zp);

    void SetZeitraum(string von, string bis);
  }

  internal interface IPageBedarf_Seriell_View : IAbstractPageView
  {
    void SetZapfstellen(ZapfstellenListe zapfstellen);

    void SelectZapfstelle(int idx);

    void ReadZapfstelle(int idx);
  }

  internal interface IPageBedarf_Tagesprofil_View : IAbstractPageView
  {
    void DisplayData(Bedarf_Tagesprofil bedarf);
    void ReadData(Bedarf_Tagesprofil bedarf);
  }

  /// <summary>
  /// ZirkulationEnabled, KaltwassertemperaturEnabled, the Gesamtbevorratung switches and DataValid
  /// can only be set, never read back, so the caller must keep its own state for them.
  /// </summary>
  internal interface IPageHeizenView : IAbstractPageView
  {
    void EnableGroupboxes(bool normalverteilungVereinfacht);
    bool ZirkulationEnabled { set; }
    bool KaltwassertemperaturEnabled { set; }
    bool GesamtbevorratungVisible {  set;  }
    bool GesamtbevorratungEnabled { set; }
    void Clear();
    void DisplayData(Heizen data);
    void ReadData(Heizen data);
    bool DataValid { set; }
  }

  /// <summary>
  /// Reads and displays the same Heizen object as IPageHeizenView. The reason for disabling
  /// Vorwaermung is passed as a string alongside the enable switch.
  /// </summary>
  internal interface IPageSystemtypView : IAbstractPageView
  {
    void DisplayData(Heizen data);
    void ReadData(Heizen data);
    bool EnableVorwaermung { set; }
    string GrundVorwaermungDisabled { set; }
  }

  /// <summary>
  /// The COL_ getters return column numbers as int, the type SortProducts takes for its primary and
  /// secondary column.
  /// </summary>
  internal interface IPageSpeicherView : IAbstractPageView
  {
    int COL_LEISTUNGSKENNZAHL { get; }
    int COL_VOLUMENSTROM { get; }
    int COL_STANDBY_VOLUMEN { get; }
    int COL_UEBERTRAGUNGSLEISTUNG { get; }
    SpeicherViewAuswahl Auswahl { get; }
    void ShowFilter(Speicherfilter filter);
    void ReadFilter(Speicherfilter filter);
    /// <summary>
    /// The four temperatures are passed on each call together with the product list, rather than
    /// kept in the view.
    /// </summary>
    void ShowProducts(List<SpeicherInfoData> products, double T_zapfen, double T_heizwasser, double T_speicher, double T_kaltwasser);
    void SetProductColors();
    void SortProducts(int primaryColumn, int secondaryColumn);
    void EnableRemoveButton(bool enable);
    /// <summary>
    /// Each hint is a pair of a text and a bool flag.
    /// </summary>
    void ZeigeHinweise(List<(string, bool)> hinweise);
  }
  /// <summary>
  /// Does not derive from IAbstractPageView, so it has no event suspension or Init/Cleanup.
  /// ImageFullPath is write-only.
  /// </summary>
  internal interface ISpeicherInfoView
  {
    string ImageFullPath { set; }
    void ShowAllgemeineDaten(SpeicherInfoData daten);
    void ShowHeizwasserbedarf(SpeicherInfoData daten);
    void AdjustSize();
    SpeicherPerformanceTyp HeizwasserTyp { get; }
    string HeizwasserBenutzerDefiniert { get; }
  }

  /// <summary>
  /// SetPage takes the page control, its PageID and two layout flags. EnableNavigationEntry enables
  /// or disables the navigation entry for a single PageID.
  /// </summary>
  internal interface IMainView
  {
    void SuspendEvents();
    void ResumeEvents();
    void Close();
    void SetPage(UserControl page, PageID id, bool diagramVisible, bool wholeWindow);
    void SetCaption(string text);
    List<string> LetzteProjekte { set; }
    bool BerichtDruckenEnabled { set; }
    void InitHydra(HydraSchnittstelle hydraProjekt);
    ProjektstatusView Projektstatus { set; }
    UserControl Diagramm { set; }
    bool DatenValid { set; }
    void EnableNavigationEntry(PageID pageID, bool enabled);
  }

  internal interface IPageStartseiteView : IAbstractPageView
  {
    List<string> LetzteProjekte { set; }
  }

  /// <summary>
  /// ImageSize and LegendeWidth are read-only. The diagram and the legend arrive as finished Bitmap
  /// objects through SetDiagram and SetLegende.
  /// </summary>
  internal interface IDiagrammView
  {
    UserControl AsUserControl { get; }
    void SuspendEvents();
    void ResumeEvents();
    Size ImageSize { get; }
    int LegendeWidth { get; }
    void SetDiagram(Bitmap bmp);
    void SetLegende(Bitmap bmp);
    void SetMeldungen(Meldungen meldungen);
    void SetNavigationHints(string fastForward, string fastBack);
    int ZoomStufe { set; }
  }

  /// <summary>
  /// EnableUI gets whether a file exists, its ImportInhalt, and the flags kwKonstant and
  /// wwKonstant. SetDatei gets the file name together with the same existence flag.
  /// </summary>
  internal interface IImportTagesprofilView
  {
    void Close();
    void DisplayData(TagesprofilImport import);
    void ReadData(TagesprofilImport import);
    string Profilname { get; set; }
    void AddTemperaturEinheit(EinheitComboItem item);
    void AddEnergieEinheit(EinheitComboItem item);
    void AddVolumenstromEinheit(EinheitComboItem item);
    void ShowContent(List<string[]> daten);
    void EnableUI(bool dateiVorhanden, ImportInhalt dateiInhalt, bool kwKonstant, bool wwKonstant);
    void SetDatei(string datei, bool dateiVorhanden);
  }

  /// <summary>
  /// The MaxBindung limits are exchanged as strings, and each has its own bool for whether a
  /// warning is issued.
  /// </summary>
  internal interface IOptionenView
  {
    void Close();
    void SuspendEvents();
    void ResumeEvents();
    IterationStartwert IterationStartwert { get; set; }
    string MaxBindungBereitschaft { get; set; }
    bool MaxBindungBereitschaftWarnungAusgeben { get; set; }
    string MaxBindungVorwaermung { get; set; }
    bool MaxBindungVorwaermungWarnungAusgeben { get; set; }
    bool Expertenmodus { get; set; }
}

/// <summary>
/// DisplayData takes Heizen and Profile in addition to SimulationParameters, but ReadData takes
/// only SimulationParameters. Fehlermeldung is write-only.
/// </summary>
internal interface IIterationsparameterView
  {
    void Show();
    void Hide();
    void BringToFront();
    void DisplayData(SimulationParameters data, Heizen heizen, Profile profile);
    void ReadData(SimulationParameters data);
    string Fehlermeldung { set; }
  }

  /// <summary>
  /// SetZeitraum takes range and interval as strings, while InitColumns takes them as ints, so the
  /// caller converts between the two forms. ShowPopup reports a PopupAddBedarfStatus with a maximum
  /// count and an interval start.
  /// </summary>
  internal interface IZapfprofilTabelleView
  {
    void Show();
    void Hide();
    void BringToFront();
    void SuspendEvents();
    void ResumeEvents();
    void SetZeitraum(string von, string bis, string intervall);
    string BereichStart { get; }
    string BereichEnde { get; }
    string Intervall { get; }
    void InitColumns(int von, int bis, int intervall);
    void SetZapfstellen(ZapfstellenListe zapfstellen);
    void SelectZapfstelle(int idx);
    void ReadZapfstelle(int idx);
    void UpdateZapfstelle(int idx, Zapfstelle z);
    void ShowPopup(PopupAddBedarfStatus status, int maxAnzahl, int intervallstart);
  }

  /// <summary>
  /// The outcome passed to IZapfprofilTabelleView.ShowPopup.
  /// </summary>
  internal enum PopupAddBedarfStatus
  {
    Ok, Ueberschneidungen, UeberschreitetPeriodenende
  }

  internal enum ChevronDirection
  {
    Left,
    Right,
    Up,
    Down
  }
}

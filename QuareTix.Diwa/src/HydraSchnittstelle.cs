/*
 * Reads the Hydra2Diwa.xml file from the folder passed to the constructor and makes one
 * HydraProjekt per TWE element. For each one it either creates a new Diwa project file from the
 * default project or loads the existing file to check it. Exportieren later reloads every listed
 * project and writes Diwa2Hydra.xml, converting SI values to kW, °C and litres.
 * ExportierenAbbrechen writes only an empty root element. Laden must run before Exportieren,
 * because Projekte is filled only there, and Exportiert records whether the last full export
 * finished.
 */
using QuareTix.DiwaCalculations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace QuareTix.Diwa
{
  /// <summary>
  /// Verwaltet die Hydraschnittstelle
  /// </summary>
  class HydraSchnittstelle
  {
    /// <summary>
    /// Set once by the constructor; both exchange file paths are built from it.
    /// </summary>
    private string _folder;

    /// <summary>
    /// Die von Hydra aus dem Config-Ordner der HCQuick-Programme übergebene Projekte
    /// </summary>
    public List<HydraProjekt> Projekte { get; private set; }

    /// <summary>
    /// Index des aktiven Projektes in Projekte
    /// </summary>
    public int Aktiv { get; set; }

    /// <summary>
    /// Das aktive Projekt
    /// </summary>
    public HydraProjekt AktivesProjekt { get { return Projekte[Aktiv]; } }

    /// <summary>
    /// Gibt an, ob die Daten an Hydra exportiert wurden
    /// </summary>
    public bool Exportiert { get; set; }

    public HydraSchnittstelle(string folder)
    {
      // Created here so Projekte is never null, even before Laden; AktivesProjekt indexes this
      // list with Aktiv and throws while the list is empty.
      Projekte = new List<HydraProjekt>();
      _folder = folder;
    }

    /// <summary>
    /// Pfad der Import-Datei
    /// </summary>
    private string _hydra2diwaFile { get { return System.IO.Path.Combine(_folder, "Hydra2Diwa.xml"); } }

    /// <summary>
    /// Pfad der Export-Datei
    /// </summary>
    private string _diwa2hydraFile { get { return System.IO.Path.Combine(_folder, "Diwa2Hydra.xml"); } }

    /// <summary>
    /// Die Hydraschnittstelle aktivieren. Projekte aus der Schnittstelle einlesen.
    /// </summary>
    /// <returns>Bei einem Fehler, HydraLadenStatus != Ok</returns>
    public HydraLadenStatus Laden()
    {
      #region Import-Datei lesen

      // Resetting here lets a repeated Laden start fresh; if it stops early, the projects read
      // before the failure stay in the list.
      Projekte.Clear();
      Exportiert = false;

      // Checked before parsing so a missing file gets its own status instead of the generic load
      // error.
      if (!System.IO.File.Exists(_hydra2diwaFile))
        return HydraLadenStatus.SchnittstellendateiNichtGefunden;

      XmlDocument xml = new XmlDocument();

      try
      {
        xml.Load(_hydra2diwaFile);

        // Only direct children of the root element named TWE are taken.
        var twes = xml.DocumentElement.SelectNodes("TWE");

        // A file that parses but holds no TWE elements is reported separately from a broken file.
        if (twes.Count == 0)
          return HydraLadenStatus.KeineProjekteGefunden;

        foreach (XmlNode twe in twes)
        {
          // Stops at the first project that fails; later TWE elements are not read at all.
          if (!ProjektLaden(twe))
            return HydraLadenStatus.ProjektKannNichtGeladenWerden; // Abbruch bei "Projekt laden"
        }
      }
      catch
      {
        // Any exception from parsing, and also from ProjektLaden (for example while saving a new
        // project), ends up here and is reported as a file load error.
        return HydraLadenStatus.SchnittstellendateiKannNichtGeladenWerden;
      }

      #endregion

      return HydraLadenStatus.Ok;
    }

    /// <summary>
    /// Projektdaten einlesen
    /// </summary>
    /// <param name="xmlNode"></param>
    /// <returns>Bei einem Fehler false</returns>
    bool ProjektLaden(XmlNode xmlNode)
    {
      #region Projekt aus Import-Datei lesen

      // Values come from child elements of the TWE node; every project starts inactive.
      HydraProjekt projekt = new HydraProjekt
      {
        Aktiv = false,

        AbgangNr = XmlHelper.ReadInt(xmlNode, "AbgangNr"),
        StationNr = XmlHelper.ReadInt(xmlNode, "StationNr"),
        HydraName = XmlHelper.ReadString(xmlNode, "HydraName"),
        ProjectFileFullPath = XmlHelper.ReadString(xmlNode, "DiwaProjektFullPath"),
        VerteilerName = XmlHelper.ReadString(xmlNode, "VerteilerName"),
        VorwaermungErlaubt = XmlHelper.ReadBool(xmlNode, "VorwaermungErlaubt")
      };

      // Added before the conversion below, so a project whose file cannot be loaded still remains
      // in the list.
      Projekte.Add(projekt);

      #endregion

      #region Projekte umwandeln

      ProjektManager pm = new ProjektManager();

      // An empty or nonexistent path makes a new project file in the default projects folder.
      if (!System.IO.File.Exists(projekt.ProjectFileFullPath))
      {
        int nr = 1;
        string fname;

        // Finds the first free numbered name: if "NeuesHydraProjekt 1.diwa" and "… 2.diwa" exist,
        // names 1, 2 and 3 are tried and the loop ends with 3.
        do
        {
          fname = Path.Combine(Preferences.ProjectsDefaultFolder, "NeuesHydraProjekt " + nr + ".diwa");
          nr++;
        } while (File.Exists(fname));

        // Stored back so Exportieren loads this new file and writes its path as
        // DiwaProjektFullPath.
        projekt.ProjectFileFullPath = fname;

        // The new project is the default project titled with the Hydra name, saved and closed;
        // this branch always returns true.
        pm.LoadDefaultProject();
        pm.Projekt.FullPath = fname;

        pm.Projekt.Model.Projektdaten.Title = projekt.HydraName;

        pm.Save();
        pm.CloseProject();
      }
      else
      {
        // The existing file is loaded only to prove it can be loaded; it is closed whatever the
        // result.
        bool ret = pm.Load(projekt.ProjectFileFullPath);
        pm.CloseProject();
        return ret;
      }

      #endregion

      return true;
    }

    /// <summary>
    /// Ausgabe-Datei an Hydra schreiben. Wehrend des Exports kann keine Bearbeitung in Diwa erfolgen (alle Exportdaten werden in den Berechnungszellen geändert!)
    /// </summary>
    public void Exportieren()
    {
      // The flag is only set once the file has been written completely.
      Exportiert = false;

      try
      {
        // Deleting first means that after any failure below no export file remains and Exportiert
        // stays false.
        if (System.IO.File.Exists(_diwa2hydraFile))
          System.IO.File.Delete(_diwa2hydraFile);

        var doc = GetEmptyExportDocument();

        // One manager is reused for all projects; a project that fails to load is skipped and gets
        // no TWE node.
        ProjektManager pm = new ProjektManager();

        foreach (var projekt in Projekte)
        {
          if (pm.Load(projekt.ProjectFileFullPath))
            ProjektExportieren(doc.DocumentElement, projekt, pm.Projekt);
        }

        // Written indented in UTF-8 and flushed before the writer is disposed.
        using (XmlTextWriter w = new XmlTextWriter(_diwa2hydraFile, Encoding.UTF8))
        {
          w.Formatting = Formatting.Indented;
          doc.WriteTo(w);
          w.Flush();
        }

        // Reached only when no exception occurred; all exceptions are swallowed by the catch
        // below.
        Exportiert = true;
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Ausgabe-Datei an Hydra schreiben. Wehrend des Exports kann keine Bearbeitung in Diwa erfolgen (alle Exportdaten werden in den Berechnungszellen geändert!)
    /// </summary>
    /// <param name="xmlParent"></param>
    /// <param name="hydraProjekt"></param>
    /// <param name="projekt"></param>
    private void ProjektExportieren(XmlNode xmlParent, HydraProjekt hydraProjekt, Projekt projekt)
    {
      var m = projekt.Model;
      var h = m.Heizen;
      double bedarfskennzahl, kesselzuschlag, tKa, tZapf, tHeiB, tSpB;
      XmlNode productsNode, productNode;

      #region Knoten schreiben

      XmlNode twe = XmlHelper.AddNode(xmlParent, "TWE");
      XmlHelper.AddIntNode(twe, "AbgangNr", hydraProjekt.AbgangNr);
      XmlHelper.AddIntNode(twe, "StationNr", hydraProjekt.StationNr);
      XmlHelper.AddStringNode(twe, "DiwaProjektFullPath", hydraProjekt.ProjectFileFullPath);
      XmlHelper.AddStringNode(twe, "HydraName", hydraProjekt.HydraName);
      // Enum values are written as their integer, with the enum name in the Text attribute.
      XmlHelper.AddIntNodeWithAttribute(twe, "Systemtyp", (int)h.Systemtyp, "Text", h.Systemtyp.ToString());
      XmlHelper.AddIntNodeWithAttribute(twe, "VorwaermungTyp", (int)h.VorwaermungTyp, "Text", h.VorwaermungTyp.ToString());
      XmlHelper.AddIntNodeWithAttribute(twe, "Berechnungsvariante", (int)m.Berechnungsvariante, "Text", m.Berechnungsvariante.ToString());
      bedarfskennzahl = 0;
      kesselzuschlag = 0;
      // Only the Normalverteilung variant supplies these two values; every other variant writes 0
      // for both.
      if (m.Berechnungsvariante == Berechnungsvariante.Normalverteilung)
      {
        var nv = projekt.Berechnungen as Berechnungen_Normalverteilung;
        bedarfskennzahl = nv.Bedarfskennzahl;
        // For example 2500 W becomes 2.5 kW.
        kesselzuschlag = nv.Kesselzuschlag / 1000d;  // W in kW umrechnen
      }
      XmlHelper.AddDoubleNode(twe, "Bedarfskennzahl", bedarfskennzahl);
      XmlHelper.AddDoubleNodeWithAttribute(twe, "Kesselzuschlag", kesselzuschlag, "Einheit", "kW");

      tZapf = m.Zapftemperatur;

      // tKa stays in SI units for the performance calculations; only the written value is
      // converted, e.g. 283.15 K becomes 10 °C.
      tKa = h.KaltwasserTemperatur.SIValue;
      XmlHelper.AddDoubleNodeWithAttribute(twe, "Kaltwassertemperatur", tKa - 273.15, "Einheit", "°C");

      #region Bereitschaft

      XmlNode bereitschaftNode = XmlHelper.AddNode(twe, "Bereitschaft");
      XmlHelper.AddDoubleNodeWithAttribute(bereitschaftNode, "BenoetigteLeistung", m.Heizen.Bereitschaft.Leistung.SIValue / 1000, "Einheit", "kW");

      // tHeiB and tSpB hold the standby temperatures here and are overwritten in the preheating
      // section, so each section's products are calculated with their own temperatures while tZapf
      // and tKa are shared.
      tHeiB = h.Bereitschaft.HeizwasserTemperatur.SIValue;
      XmlHelper.AddDoubleNodeWithAttribute(bereitschaftNode, "Heizwassertemperatur", tHeiB - 273.15, "Einheit", "°C");

      tSpB = h.Bereitschaft.SpeicherTemperatur.SIValue;
      XmlHelper.AddDoubleNodeWithAttribute(bereitschaftNode, "Speichertemperatur", tSpB - 273.15, "Einheit", "°C");

      productsNode = XmlHelper.AddNode(bereitschaftNode, "Produkte");

      foreach (var speicher in m.Speicher.Bereitschaft)
      {
        productNode = XmlHelper.AddNode(productsNode, "Produkt");
        XmlHelper.AddStringNode(productNode, "Baureihe", speicher.Baureihe);
        XmlHelper.AddStringNode(productNode, "Artikelnummer", speicher.Artikelnummer);
        XmlHelper.AddIntNodeWithAttribute(productNode, "Typ", (int)speicher.Typ, "Text", speicher.Typ.ToString());
        // Cubic metres to litres, e.g. 0.3 becomes 300 l.
        XmlHelper.AddDoubleNodeWithAttribute(productNode, "Volumen", speicher.Volumen.SIValue * 1000, "Einheit", "l");
        XmlHelper.AddDoubleNodeWithAttribute(productNode, "Bereitschaftsvolumen", speicher.Bereitschaftsvolumen.SIValue * 1000, "Einheit", "l");
        // The SI value is divided by 1000 and by 3600, e.g. 7,200,000 becomes 2.
        XmlHelper.AddDoubleNodeWithAttribute(productNode, "Bereitschaftsverluste", speicher.Bereitschaftsverluste.SIValue / 1000 / 3600, "Einheit", "kWh/d");

        // Heating water storages get 0 for output and performance figure; all other types are
        // calculated with the High performance type, using the second tuple element.
        if (speicher.Typ != SpeicherTyp.Heizungswasser)
        {
          XmlHelper.AddDoubleNodeWithAttribute(productNode, "Leistung", speicher.Leistungsdaten.CalcLeistung(SpeicherPerformanceTyp.High, tZapf, tHeiB, tKa, false, tSpB).Item2 / 1000, "Einheit", "kW");
          XmlHelper.AddDoubleNode(productNode, "Leistungskennzahl", speicher.Leistungsdaten.CalcLeistungszahl(SpeicherPerformanceTyp.High, tZapf, tHeiB, tKa).Item2);
        }
        else
        {
          XmlHelper.AddDoubleNodeWithAttribute(productNode, "Leistung", 0, "Einheit", "kW");
          XmlHelper.AddDoubleNode(productNode, "Leistungskennzahl", 0);
        }
      }

      #endregion

      #region Vorwärmung

      XmlNode vorwaermungNode = XmlHelper.AddNode(twe, "Vorwaermung");
      // Same layout as the standby section, built from the preheating data.
      XmlHelper.AddDoubleNodeWithAttribute(vorwaermungNode, "BenoetigteLeistung", h.Vorwaermung.Leistung.SIValue / 1000, "Einheit", "kW");

      // Overwrites the standby value, which is no longer needed.
      tHeiB = h.Vorwaermung.HeizwasserTemperatur.SIValue;
      XmlHelper.AddDoubleNodeWithAttribute(vorwaermungNode, "Heizwassertemperatur", tHeiB - 273.15, "Einheit", "°C");

      tSpB = h.Vorwaermung.SpeicherTemperatur.SIValue;
      XmlHelper.AddDoubleNodeWithAttribute(vorwaermungNode, "Speichertemperatur", tSpB - 273.15, "Einheit", "°C");

      productsNode = XmlHelper.AddNode(vorwaermungNode, "Produkte");

      // The products use the preheating temperatures set just above.
      foreach (var speicher in m.Speicher.Vorwaermung)
      {
        productNode = XmlHelper.AddNode(productsNode, "Produkt");
        XmlHelper.AddStringNode(productNode, "Baureihe", speicher.Baureihe);
        XmlHelper.AddStringNode(productNode, "Artikelnummer", speicher.Artikelnummer);
        XmlHelper.AddIntNodeWithAttribute(productNode, "Typ", (int)speicher.Typ, "Text", speicher.Typ.ToString());
        XmlHelper.AddDoubleNodeWithAttribute(productNode, "Volumen", speicher.Volumen.SIValue * 1000, "Einheit", "l");
        XmlHelper.AddDoubleNodeWithAttribute(productNode, "Bereitschaftsvolumen", speicher.Bereitschaftsvolumen.SIValue * 1000, "Einheit", "l");
        XmlHelper.AddDoubleNodeWithAttribute(productNode, "Bereitschaftsverluste", speicher.Bereitschaftsverluste.SIValue / 1000 / 3600, "Einheit", "kWh/d");

        if (speicher.Typ != SpeicherTyp.Heizungswasser)
        {
          XmlHelper.AddDoubleNodeWithAttribute(productNode, "Leistung", speicher.Leistungsdaten.CalcLeistung(SpeicherPerformanceTyp.High, tZapf, tHeiB, tKa, false, tSpB).Item2 / 1000, "Einheit", "kW");
          XmlHelper.AddDoubleNode(productNode, "Leistungskennzahl", speicher.Leistungsdaten.CalcLeistungszahl(SpeicherPerformanceTyp.High, tZapf, tHeiB, tKa).Item2);
        }
        else
        {
          XmlHelper.AddDoubleNodeWithAttribute(productNode, "Leistung", 0, "Einheit", "kW");
          XmlHelper.AddDoubleNode(productNode, "Leistungskennzahl", 0);
        }
      }

      #endregion

      #endregion
    }    

    /// <summary>
    /// Ausgabe-Datei an Hydra schreiben, soll heißen Abbruch!
    /// </summary>
    public void ExportierenAbbrechen()
    {
      try
      {
        // Writes an export file with only the empty root element; Exportiert is not changed, and
        // errors are swallowed.
        if (System.IO.File.Exists(_diwa2hydraFile))
          System.IO.File.Delete(_diwa2hydraFile);

        var doc = GetEmptyExportDocument();

        using (XmlTextWriter w = new XmlTextWriter(_diwa2hydraFile, Encoding.UTF8))
        {
          w.Formatting = Formatting.Indented;
          doc.WriteTo(w);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Exportdatei aller genutzten Programme erstellen
    /// </summary>
    /// <returns></returns>
    private XmlDocument GetEmptyExportDocument()
    {
      XmlDocument doc = new XmlDocument();
      // Holds only the root element; the TWE nodes are appended to it by ProjektExportieren.
      doc.AppendChild(doc.CreateElement("Diwa2Hydra"));

      return doc;
    }
  }
}

/*
 * Holds a named daily profile: a time series with start time and interval, a distribution-loss
 * flag, and per-tap info texts and data-source entries. BuildXml and ReadXml store the series in a
 * model XML node as runs of equal values; Save and Load write and parse a .dp text file at
 * FullPath, whose path is split into Name and a private folder. Load does nothing once the series
 * holds data and is the only method that fills Infos and Datenquelle from a file; CopyToInternal
 * copies them, Equals ignores them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.DiwaCalculations
{
  internal class Tagesprofil : AbstractModelBase<Tagesprofil>
  {
    public string Name { get; set; }
    public bool UserDefined { get; set; }
    public Dataseries Profil { get; private set; }
    public bool InklVerteilverlusten { get; set; }

    #region Weiterverwendung der Datei für eine neue Berechnung
    /// <summary>
    /// Infotexte je Zapfstelle aus der Profildatei
    /// </summary>
    public Dictionary<string, List<string>> Infos { get; private set; }
    /// <summary>
    /// Angaben zur Datenquelle aus der Profildatei
    /// </summary>
    public Dictionary<string, string> Datenquelle { get; private set; }
    #endregion

    #region Constructor
    /// <summary>
    /// Name starts empty, so FullPath is just ".dp" until a name or path is set.
    /// </summary>
    internal Tagesprofil(IModelErrorLogger errorHandler)
      : base(errorHandler)
    {
      Name = String.Empty;
      UserDefined = true; // im Gegensatz zu den Systemprofilen

      Profil = new Dataseries("Tagesprofil", 1);
      InklVerteilverlusten = true; // Profile neuerer Berechnungen sind normal per se inkl. VV

      Infos = new Dictionary<string, List<string>>();
      Datenquelle = new Dictionary<string, string>();
    }
    #endregion

    internal string TranslatedName
    {
      get
      {
        // Possibly, the filename is already an internationalized resource string, especially when saving after localization of the application.
        if (!UserDefined)
        {
          // 1) try to get the translated string via corresponding resources key
          var translated = Resources.ResourceManager.GetString(@"rs_Systemprofile_" + Name);
          // 2) if that failed, just use the displayname as-is (for international names sic.)
          return !String.IsNullOrWhiteSpace(translated) ? translated : Name;
        }

        // Since user-defined profile names are always "out-of-language" names, just use them as display name.
        return Name;
      }
    }

    /// <summary>
    /// Vollständiger Pfad der Profildatei aus Verzeichnis, Name und Dateiendung.
    /// Beim Setzen werden Name und Verzeichnis aus dem Pfad übernommen.
    /// </summary>
    internal string FullPath
    {
      // A null folder counts as empty. Example: setting dir/Haus.dp gives Name Haus and folder
      // dir; the getter rebuilds dir/Haus.dp, and any other extension in the set value is replaced
      // by FILE_EXTENSION.
      get
      {
        return Path.Combine(_folder ?? String.Empty, Name + FILE_EXTENSION);
      }
      set
      {
        Name = Path.GetFileNameWithoutExtension(value);
        _folder = Path.GetDirectoryName(value);
      }
    }
    /// <summary>
    /// Written only by the FullPath setter and CopyToInternal; it takes part in Equals.
    /// </summary>
    private string _folder;

    public const string FILE_EXTENSION = ".dp";

    internal override void ReadXml(XmlNode xmlNode)
    {
      Name = XmlHelper.ReadString(xmlNode, "Name");
      Profil.Init(XmlHelper.ReadInt(xmlNode, "Startzeit"), XmlHelper.ReadInt(xmlNode, "Intervall"));
      // A missing InklVerteilverlusten node reads as true.
      InklVerteilverlusten = XmlHelper.ReadOptionalBool(xmlNode, "InklVerteilverlusten", true);

      foreach (XmlNode daten in xmlNode.SelectSingleNode("Daten").ChildNodes)
      {
        double wert = XmlHelper.ReadDoubleAttribute(daten, "Wert");
        int anzahl = XmlHelper.ReadIntAttribute(daten, "Anzahl");

        // Werte kleiner als der letzte Datenpunkt werden übersprungen
        if (wert < Profil.Last)
          continue;

        // Each run repeats its value Anzahl times: runs (3 × 10) and (2 × 12) give 10, 10, 10, 12,
        // 12. A run below the last stored value is left out entirely, not clipped.
        for (int i = 0; i < anzahl; i++)
          Profil.Add(wert);
      }
    }

    internal override void BuildXml(XmlNode xmlNode)
    {
      XmlHelper.AddStringNode(xmlNode, "Name", Name);
      XmlHelper.AddIntNode(xmlNode, "Startzeit", Profil.StartTime);
      XmlHelper.AddIntNode(xmlNode, "Intervall", Profil.Interval);
      XmlHelper.AddBoolNode(xmlNode, "InklVerteilverlusten", InklVerteilverlusten);

      var daten = xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Daten"));

      int t = 0;
      // The inner loop counts how many values from t on equal Profil.Data[t], at least 1 since a
      // value equals itself, and t then jumps past the run: 10, 10, 12 is written as (2, 10) then
      // (1, 12). Values are compared exactly.
      while (t <= Profil.Count - 1)
      {
        // gleiche Werte zu einem gemeinsamen Bereich zusammenfassen
        int anzahl = 0;
        while (t + anzahl <= Profil.Count - 1 && Profil.Data[t] == Profil.Data[t + anzahl])
          anzahl++;

        // Runs are nested Daten elements inside the outer Daten element, which ReadXml iterates.
        var neudaten = daten.AppendChild(xmlNode.OwnerDocument.CreateElement("Daten"));
        XmlHelper.AddIntAttribute(neudaten, "Anzahl", anzahl);
        XmlHelper.AddDoubleAttribute(neudaten, "Wert", Profil.Data[t]);
        t += anzahl;
      }
    }

    /// <summary>
    /// UserDefined, Infos and Datenquelle do not take part in the comparison.
    /// </summary>
    public override bool Equals(Tagesprofil other)
    {
      if (ReferenceEquals(this, other))
        return true;

      if (other == null)
        return false;

      if (!Name.Equals(other.Name))
        return false;

      if (_folder != other._folder)
        return false;

      if (!InklVerteilverlusten.Equals(other.InklVerteilverlusten))
        return false;

      return Profil.Equals(other.Profil);
    }

    internal override void CopyToInternal(AbstractModelBase<Tagesprofil> other)
    {
      var o = other as Tagesprofil;

      o.Name = Name;
      o._folder = _folder;
      o.InklVerteilverlusten = InklVerteilverlusten;

      o.Profil.InitFrom(Profil);

      // Each info list is copied into a new list, so the copy and this profile share no lists.
      o.Infos.Clear();
      foreach (var keyvalue in Infos)
      {
        var neueInfos = new List<string>();
        neueInfos.AddRange(keyvalue.Value);
        o.Infos.Add(keyvalue.Key, neueInfos);
      }
      o.Datenquelle.Clear();
      foreach (var keyvalue in Datenquelle)
        o.Datenquelle.Add(keyvalue.Key, keyvalue.Value);
    }

    /// <summary>
    /// Tagesprofil speichern (Dateityp *.dp).
    /// </summary>
    internal void Save()
    {
      // Writes the five header lines in the order Load expects, then one value per line in
      // invariant culture; the unit line always names joule, and no Datenquelle or Info lines are
      // written.
      var sb = new StringBuilder();

      sb.AppendLine("Name = " + Name);
      sb.AppendLine("Intervall (s) = " + Profil.Interval.ToString());
      sb.AppendLine("Startzeit (s) = " + Profil.StartTime.ToString());
      sb.AppendLine("Inkl. Verteilverlusten = " + (InklVerteilverlusten ? "1" : "0"));
      sb.AppendLine("Einheit = " + Unit.Joule.Symbol);

      for (int i = 0; i < Profil.Count; i++)
        sb.AppendLine(Profil.Data[i].ToString(CultureInfo.InvariantCulture));

      // An existing file at FullPath is overwritten.
      File.WriteAllText(this.FullPath, sb.ToString(), Encoding.UTF8);
    }

    /// <summary>
    /// Tagesprofil einlesen (Dateityp *.dp). Falls das Profil bereits eingelesen ist, tue nichts.
    /// </summary>
    internal void Load()
    {
      // To reload, the series must be empty first.
      if (Profil.Count > 0)
        return;

      string[] parts;
      int i = 0;
      string[] lines = File.ReadAllLines(FullPath, Encoding.UTF8);

      // Each header line must split on '=' into exactly two parts with a non-blank right side, or
      // the exception names the missing entry.
      if (lines.Length < 5)
        throw new Exception("Keine Daten gefunden.");

      // The title is only checked; Name keeps its value from FullPath.
      parts = lines[i].Split('=');
      if (parts.Length != 2 || String.IsNullOrWhiteSpace(parts[1]))
        throw new Exception("Titel nicht gefunden.");

      i++;
      parts = lines[i].Split('=');
      if (parts.Length != 2 || String.IsNullOrWhiteSpace(parts[1]))
        throw new Exception("Intervall nicht gefunden.");

      int interval;
      // int.TryParse accepts the spaces around the number, so "Intervall (s) = 900" yields 900.
      if (!int.TryParse(parts[1], out interval))
        throw new Exception("Intervall nicht gefunden.");

      i++;
      parts = lines[i].Split('=');
      if (parts.Length != 2 || String.IsNullOrWhiteSpace(parts[1]))
        throw new Exception("Startzeit nicht gefunden.");

      int starttime;
      if (!int.TryParse(parts[1], out starttime))
        throw new Exception("Startzeit nicht gefunden.");

      i++;
      parts = lines[i].Split('=');
      if (parts.Length != 2 || String.IsNullOrWhiteSpace(parts[1]))
        throw new Exception("Inkl. Verteilverluste nicht gefunden.");

      int inklverteilverluste;
      if (!int.TryParse(parts[1], out inklverteilverluste))
        throw new Exception("Inkl. Verteilverluste nicht gefunden.");
      // Only 1 sets the flag; any other integer clears it.
      InklVerteilverlusten = inklverteilverluste == 1;

      i++;
      parts = lines[i].Split('=');
      if (parts.Length != 2 || String.IsNullOrWhiteSpace(parts[1]))
        throw new Exception("Einheit nicht gefunden.");

      // Every data value below is converted from this unit to SI.
      var einheit = Unit.FindSymbol(parts[1].Trim());
      if (einheit == null)
        throw new Exception("Einheit nicht gefunden.");

      i++;

      // Datenquelle einlesen:
      Datenquelle = new Dictionary<string, string>();
      // Optional lines starting with Datenquelle: the key is the second '-'-separated part before
      // the first '=', the value follows '='. A line without '=' or '-' throws, as does a repeated
      // key in Dictionary.Add.
      while (i < lines.Length && lines[i].StartsWith("Datenquelle"))
      {
        int gleich = lines[i].IndexOf("=");
        var key = lines[i].Substring(0, gleich).Split('-')[1].Trim();
        var value = lines[i].Substring(gleich + 1).Trim();
        Datenquelle.Add(key, value);
        i++;
      }

      // Infos einlesen:
      var zapfstelle = String.Empty;
      var liste = new List<string>();
      Infos = new Dictionary<string, List<string>>();
      // Consecutive lines with the same tap name extend one list; a new name starts another.
      // Example: Info - A = x, Info - A = y, Info - B = z give A: [x, y] and B: [z]. A name
      // reappearing after another makes Dictionary.Add throw.
      while (i < lines.Length && lines[i].StartsWith("Info"))
      {
        int gleich = lines[i].IndexOf("=");
        var key = lines[i].Substring(0, gleich).Split('-');
        var value = lines[i].Substring(gleich + 1).Trim();
        if (key[1].Trim() != zapfstelle)
        {
          zapfstelle = key[1].Trim();
          liste = new List<string>();
          Infos.Add(zapfstelle, liste);
        }
        liste.Add(value.Trim());
        i++;
      }

      // Init runs only once the whole header has parsed, so a header error never reaches the
      // series.
      Profil.Init(starttime, interval);
      while (i < lines.Length)
      {
        if (String.IsNullOrWhiteSpace(lines[i]))
        {
          i++;
          continue;
        }

        double wert;
        // The reported line is the zero-based index i.
        if (!double.TryParse(lines[i], NumberStyles.Float, CultureInfo.InvariantCulture, out wert))
          throw new Exception("Fehler in zeile " + i.ToString());

        Profil.Add(UnitConvert.ToSIvalue(wert, einheit));
        i++;
      }
    }

    /// <summary>
    /// Maps each of the nine profile unit options to its Unit; any other value throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static Unit GetEinheit(TagesprofilEinheit e)
    {
      switch (e)
      {
        case TagesprofilEinheit.Celsius:
          return Unit.Celsius;
        case TagesprofilEinheit.Kelvin:
          return Unit.Kelvin;
        case TagesprofilEinheit.Wattstunde:
          return Unit.Wattstunden;
        case TagesprofilEinheit.KubikmeterProStunde:
          return Unit.KubikmeterProStunde;
        case TagesprofilEinheit.LiterProStunde:
          return Unit.LiterProStunde;
        case TagesprofilEinheit.LiterProMinute:
          return Unit.LiterProMinute;
        case TagesprofilEinheit.LiterProSekunde:
          return Unit.LiterProSekunde;
        case TagesprofilEinheit.Kilowattstunde:
          return Unit.Kilowattstunde;
        case TagesprofilEinheit.Joule:
          return Unit.Joule;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }
  }
}

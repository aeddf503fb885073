using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.DiwaCalculations
{
  internal class TagesprofilDictionary : Dictionary<string, List<Tagesprofil>>
  {
    /// <summary>
    /// Basisverzeichnis für die Tagesprofildateien
    /// </summary>
    internal string BaseFolder { get; private set; }

    internal TagesprofilDictionary(string folder)
    {
      BaseFolder = folder;
    }

    internal Tagesprofil First()
    {
      // Returns the first profile of the first non-empty list, in dictionary enumeration order.
      var profiles = this.Values.Where(v => v.Any()).Select(v => v);

      if (!profiles.Any())
        return null;

      return profiles.First().First();
    }

    /// <summary>
    /// Ordnername ohne Pfad
    /// </summary>
    /// <param name="key">Ordner</param>
    /// <returns></returns>
    private static string Foldername(string key)
    {
      // With no separator, LastIndexOf gives -1 and the whole key is returned.
      return key.Substring(key.LastIndexOf(Path.DirectorySeparatorChar) + 1);
    }

    /// <summary>
    /// Originaler Ordnername im Tagesprofildictionary (Schlüsselwert) ist ohne Schrägstrich,
    /// drum muss man erst das letzte Vorkommen finden, bevor der relevanten Ordnername, als Schlüsselwert fuer Ressourcen, extrahiert wird:
    /// </summary>
    /// <param name="key"></param>
    internal static string TranslatedFoldername(string key)
    {
      var foldername = Foldername(key);
      // Falls back to the plain folder name when there is no resource entry for it.
      return Resources.ResourceManager.GetString(@"rs_Systemprofile_" + foldername) ?? foldername;
    }
  }
}

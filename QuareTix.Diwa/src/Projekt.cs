using System;
using System.Windows.Forms;
using System.IO.Compression;
using System.IO;
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
  /// <summary>
  /// Haelt alle fuer die Verwaltung der Projektdateien zustaendigen Daten.
  /// </summary>
  class Projekt
  {
    /// <summary>
    /// Live model of the open project. _lastSavedModel holds a clone taken at construction and at
    /// every save, and IsUnsaved compares the two.
    /// </summary>
    private readonly Model _currentModel;
    private Model _lastSavedModel;

    /// <summary>
    /// Verzeichnis der temporaere Datei.
    /// </summary>
    internal string TempFolder { get; private set; }

    /// <summary>
    /// Informationen ueber die letzte Speicherauswahl
    /// </summary>
    internal SpeicherAuswahl SpeicherAuswahl { get; private set; }

    /// <summary>
    /// Berechnungen zum aktuell geoeffneten Projekt
    /// </summary>
    internal Berechnungen Berechnungen { get; private set; }

    /// <summary>
    /// Profile zum aktuell geoeffneten Profil
    /// </summary>
    internal Profile Profile { get; private set; }

    /// <summary>
    /// Dateiname des aktuell geoeffneten Profils
    /// </summary>
    internal string Filename { get; private set; }

    /// <summary>
    /// Verzeichnis des aktuell geoeffneten Profils
    /// </summary>
    internal string Folder { get; private set; }

    /// <summary>
    /// Model zum aktuell geoeffneten Profil
    /// </summary>
    internal Model Model { get { return _currentModel; } }

    /// <summary>
    /// Gibt an, ob das aktuell geoeffnete Profil neu angelegt ist und noch ohne Namen im Temp-Verzeichnis liegt.
    /// </summary>
    internal bool IsNew { get { return string.IsNullOrEmpty(Folder); } }

    /// <summary>
    /// Erzeugt ein Projekt mit den uebergebenen Daten.
    /// </summary>
    /// <param name="m">Das Datenmodell des Projekts</param>
    /// <param name="tempFolder">Das Temp-Verzeichnis, das fuer dieses Projekt verwendet werden soll.</param>
    internal Projekt(Model m, string tempFolder)
    {
      Profile = new Profile(m);
      TempFolder = tempFolder;
      Filename = DiwaCalculations.Properties.Resources.rs_NeuesProjekt;
      Folder = string.Empty;
      _currentModel = m;
      // Snapshot taken right away, so a new or just loaded project does not count as unsaved.
      StoreModel();

      this.SpeicherAuswahl = new SpeicherAuswahl(m);
    }

    /// <summary>
    /// Der vollstaendige Dateiname (Verzeichnis + Dateiname) des zu speichernden Profils.
    /// </summary>
    internal string FullPath
    {
      // For a new project Folder is empty, so FullPath is only the default name from the
      // resources.
      get { return Path.Combine(Folder, Filename); }
      set
      {
        Filename = Path.GetFileName(value);
        Folder = Path.GetDirectoryName(value);
      }
    }

    /// <summary>
    /// Setzt bzw. prueft, ob das aktuelle Projekt ungespeicherte Arbeit enthaelt.<para/>
    /// Wird der Wert false gesetzt, wird der aktuelle Inhalt gesichert, um spaeter
    /// ermitteln zu koennen, ob nach der Sicherung weitere Arbeit unternommen wird.
    /// </summary>
    internal bool IsUnsaved
    {
      get
      {
        // Depends on Model.Equals comparing content, because the snapshot is a separate clone and
        // never the same reference.
        return !_currentModel.Equals(_lastSavedModel);
      }
      set
      {
        if (value)
        {
          // Only false is accepted. Whether the project is unsaved always comes from the model
          // comparison and cannot be forced on.
          throw new ArgumentException($"{nameof(IsUnsaved)} darf nicht auf true gesetzt werden.");
        }

        StoreModel();
      }
    }

    internal void InitBerechnungen(Berechnungsvariante variante)
    {
      Berechnungen = Berechnungen.CreateBerechnungen(variante, _currentModel, Profile);
    }

    /// <summary>
    /// Speichert den Zustand des uebergebenen Datenmodells als letztmalig gespeicherten Zustand
    /// </summary>
    private void StoreModel()
    {
      // If the snapshot shared state with the live model, later edits would never show up as
      // unsaved.
      _lastSavedModel = _currentModel.Clone();
    }
  }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Compression;
using System.IO;
using System.Xml;
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
  class ProjektManager
  {
    internal Projekt Projekt { get; private set; }
    /// <summary>
    /// Held open with FileShare.None while a saved project is open, so other instances see the file
    /// as in use. It is released before saving and on close.
    /// </summary>
    private FileStream _currentProjectfileLock;

    /// <summary>
    /// Erzeugt ein Default-Projekt.
    /// </summary>
    internal void LoadDefaultProject()
    {
      // Deletes the previous temp folder and releases the lock before the default project replaces
      // it.
      CloseProject();

      this.Projekt = new Projekt(new Model(Preferences.ModelErrorLogger), CreateTempFolder());
      this.Projekt.Model.Bedarf_Normalverteilung.Init();
      this.Projekt.Model.Berechnungsvariante = Berechnungsvariante.Normalverteilung;
      this.Projekt.InitBerechnungen(Berechnungsvariante.Normalverteilung);
      // Default-Kaltwassertemperatur setzen
      this.Projekt.Model.SetKaltwasserTemperatur(283.15);
      this.Projekt.Model.Projektdaten.Brand = Preferences.Configuration.PathCompanyName;
      this.Projekt.Model.Projektdaten.Version = ProjectConverter.CurrentVersion;
      // Done last, so the defaults set above count as saved state.
      this.Projekt.IsUnsaved = false;
    }

    private ProjektLadenCheckResult CheckAndConvert(string file)
    {
      // Starts as CorruptFile, so a conversion status the switch does not handle ends as a failed
      // load.
      ProjektLadenCheckResult result = new ProjektLadenCheckResult()
      {
        Marke = string.Empty, Status = ProjectLoadingResult.CorruptFile, ProjectFilenameChanged = false
      };

      // Pruefen, ob die Datei eine .diwa- oder .mdb-Erweiterung hat
      if (!Path.GetExtension(file).Equals(ProjectConverter.PROJECTFILE_EXTENSION) && !Path.GetExtension(file).Equals(ProjectConverter.OLD_PROJECTFILE_EXTENSION))
      {
        // The extension comparison is case-sensitive, so ".DIWA" is rejected.
        result.Status = ProjectLoadingResult.InvalidFileExtension;
        return result;
      }

      // Wurde das selbe Projekt bereits geladem?
      if (this.Projekt != null && this.Projekt.FullPath.Equals(file))
      {
        // Exact, case-sensitive path comparison. A differently spelled path to the same file is
        // not caught here. It fails the next check instead, because this instance holds the lock.
        result.Status = ProjectLoadingResult.AlreadyOpenedInThisInstance;
        return result;
      }

      // Runs before conversion, so a file that is in use is never converted.
      if (this.AlreadyOpenedInOtherInstance(file))
      {
        result.Status = ProjectLoadingResult.AlreadyOpenedInOtherInstance;
        return result;
      }

      ProjectConverter converter = new ProjectConverter();
      ProjectConversionResult conversionResult = converter.Convert(file);

      switch (conversionResult.Status)
      {
        case ProjectConversionStatus.ModelVersionTooNew: 
          result.Status = ProjectLoadingResult.NewerVersion;
          break;
        case ProjectConversionStatus.ModelCorrupt: 
          result.Status = ProjectLoadingResult.CorruptFile;
          break;
        case ProjectConversionStatus.NoConversionNeeded: 
          result.Status = ProjectLoadingResult.Ok; 
          break;
        // An old-format file is converted into a new file, and loading continues with that path.
        case ProjectConversionStatus.ConversionOldFormat:
          result.Status = ProjectLoadingResult.Ok;
          result.ProjectFilenameChanged = true;
          result.NewProjectFilenameFullPath = conversionResult.NewProjectFilenameFullpath;
          break;
        case ProjectConversionStatus.ConversionNewFormat:
          result.Status = ProjectLoadingResult.Ok; 
          break;
      }

      return result;
    }

    private bool AlreadyOpenedInOtherInstance(string file)
    {
      try
      {
        // Opening with FileShare.None fails while any other handle is open, including this
        // instance's own lock. The catch-all also reports a missing file or missing rights as
        // opened elsewhere.
        File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        // Es wird nicht verwendet, also nicht geoeffnet
        return false;
      }
      catch
      {
        // Es wird verwendet, also geoeffnet
        return true;
      }
    }

    /// <summary>
    /// versucht das angegebene Projekt zu laden
    /// </summary>
    /// <param name="file">die Datei, die geladen werden soll</param>
    /// <returns>true, wenn das Projekt auch geladen wurde, sonst false</returns>
    internal bool Load(string file)
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;

        // Pruefung und ggf. Konvertierung
        ProjektLadenCheckResult checkResult = CheckAndConvert(file);
        Cursor.Current = Cursors.Default;

        switch (checkResult.Status)
        {
          case ProjectLoadingResult.CorruptFile:
            if (!Preferences.CalledFromHydra)
            {
              MessageBox.Show($"Projektdatei beschädigt", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
          case ProjectLoadingResult.NewerVersion:
            if (!Preferences.CalledFromHydra)
            {
              MessageBox.Show("Projektdatei zu neu", "Information", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            }
            return false;
          case ProjectLoadingResult.InvalidFileExtension:
            if (!Preferences.CalledFromHydra)
            {
              MessageBox.Show("Projektdatei ungültig", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
          case ProjectLoadingResult.AlreadyOpenedInThisInstance:
            if (!Preferences.CalledFromHydra)
            {
              MessageBox.Show(DiwaCalculations.Properties.Resources.rs_ProjektSchonGeladen, "", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            }
            // From Hydra, a project that is already open counts as not loaded. Otherwise it counts
            // as loaded, since it is already the active project.
            return !Preferences.CalledFromHydra;
          case ProjectLoadingResult.AlreadyOpenedInOtherInstance:
            if (!Preferences.CalledFromHydra)
            {
              MessageBox.Show("Projektdatei in anderer Instanz geöffnet.", "Information", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            }
            return false;
          default:
            // From here on, file is used for FullPath, the recent-projects list and the lock.
            if (checkResult.ProjectFilenameChanged)
            {
              // Mit der konvertierten Projektdatei weiterarbeiten
              file = checkResult.NewProjectFilenameFullPath;
            }

            Cursor.Current = Cursors.WaitCursor;

            // Temp-Verzeichnis erzeugen
            string tempFolder = this.CreateTempFolder();

            // Projektdatei entpacken
            ZipFile.ExtractToDirectory(file, tempFolder);

            // Projektdatei im ueblichen Verfahren laden
            Model loadedModel;
            // The archive must contain model.xml at its root. If it does not, the exception ends
            // in the corrupt-file message. Up to CloseProject below, the open project stays
            // untouched.
            using (FileStream stream = new FileStream(Path.Combine(tempFolder, ProjectConverter.MODEL_FILENAME), FileMode.Open))
            {
              loadedModel = this.LoadModel(stream);
            }

            // Erst das alte Projekt schliessen
            CloseProject();

            // Setting FullPath fills Folder, so IsNew becomes false and Save writes back to this
            // file.
            this.Projekt = new Projekt(loadedModel, tempFolder) { FullPath = file };
            // Berechnungen an geladenes Model anpassen
            this.Projekt.InitBerechnungen(loadedModel.Berechnungsvariante);
            loadedModel.ForceFilterReset = false;

            if (!Preferences.CalledFromHydra)
            {
              // Der Programmaufruf kann z.B. auch nur zur Auswertung einer Hydraux-Schnittstellendatei dienen
              Preferences.Options.AddLetztesProjekt(file);
              Preferences.SaveOptions();
            }

            // Locked last, after the archive has been extracted and model.xml closed.
            this.LockProjectfile();

            Cursor.Current = Cursors.Default;
            return true;
        }
      }
      catch (Exception)
      {
        // Projektdatei beschädigt
        if (!Preferences.CalledFromHydra)
        {
          // Any exception from extraction, XML parsing or model reading is reported as a corrupt
          // file.
          MessageBox.Show("Projektdatei beschädigt", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      finally
      {
        // Resets the cursor on every return path, including the early ones.
        Cursor.Current = Cursors.Default;
      }
      return false;
    }

    /// <summary>
    /// Versucht ein Datenmodell aus dem uebergebenen Stream zu laden.
    /// </summary>
    /// <param name="stream">der Stream, aus dem gelesen wird.</param>
    /// <returns>das Model, wenn der Vorgang erfolgreich war.</returns>
    private Model LoadModel(Stream stream)
    {
      XmlDocument doc = new XmlDocument();
      doc.Load(stream);

      Model m = new Model(Preferences.ModelErrorLogger);
      // The model is read from the first child of the root element, not from the root itself.
      m.ReadXml(doc.DocumentElement.FirstChild);
      return m;
    }

    /// <summary>
    /// Zeigt den Datei-Oeffnen-Dialog an. Wenn der Dialog mit ja beendet wird,
    /// dann wird das ausgewaehlte Projekt geladen.
    /// </summary>
    /// <returns>true, wenn das Projekt geladen wurde, sonst false.</returns>
    internal bool AskAndLoad()
    {
      using (OpenFileDialog dlg = new OpenFileDialog())
      {
        dlg.Filter = GetDialogFilterForProjects();
        dlg.InitialDirectory = Preferences.Options.ProjektePath;
        dlg.Title = DiwaCalculations.Properties.Resources.rs_ProjektOeffnen;
        dlg.DefaultExt = ProjectConverter.PROJECTFILE_EXTENSION;

        if (dlg.ShowDialog() == DialogResult.Cancel)
        {
          return false;
        }
        bool result = this.Load(dlg.FileName);
        // The folder is remembered even when loading failed.
        Preferences.Options.ProjektePath = Path.GetDirectoryName(dlg.FileName);
        Preferences.SaveOptions();

        return result;
      }
    }

    /// <summary>
    /// Prueft, ob das Projekt ungespeicherte Daten aufweist, und dem Anwender die
    /// Moeglichkeit bietet, die Daten zu sichern, falls das Projekt modifiziert wurde.
    /// </summary>
    /// <returns>false, wenn eine Aktion abgebrochen werden soll, sonst true</returns>
    internal bool AskAndSave()
    {
      // Only Cancel returns false. Yes and No both let the calling action go on.
      if (this.Projekt.IsUnsaved)
      {
        DialogResult result =
          MessageBox.Show(DiwaCalculations.Properties.Resources.rs_SpeichernAbfrage,
                                          DiwaCalculations.Properties.Resources.rs_ProjektSpeichern,
                                                          MessageBoxButtons.YesNoCancel,
                                                          MessageBoxIcon.Question,
                                                          MessageBoxDefaultButton.Button1);
        if (result == DialogResult.Yes)
        {
          if (this.Projekt.IsNew)
          {
            // A new project has no folder, so saving goes through the dialog. Cancelling that
            // dialog still returns true here.
            this.SaveAs();
          }
          else
          {
            this.Save();
          }
          return true;
        }
        return result != DialogResult.Cancel;
      }
      return true;
    }

    private string GetDialogFilterForProjects()
    {
      return $"{DiwaCalculations.Properties.Resources.rs_DiwaProjekte} (*.diwa)|*.diwa|" +
             $"{DiwaCalculations.Properties.Resources.rs_AlteDiwaProjekte} (*.mdb)|*.mdb";
    }

    /// <summary>
    /// Only the name is returned, without the folder. Example: with "Projekt 1.diwa" and "Projekt
    /// 2.diwa" present, the result is "Projekt 3.diwa".
    /// </summary>
    private string CreateNewProjectFilename(string folder)
    {
      int n = 0;
      string candidate;
      do
      {
        ++n;
        candidate = $"Projekt {n}{ProjectConverter.PROJECTFILE_EXTENSION}";
      } while (File.Exists(Path.Combine(folder, candidate)));
      return candidate;
    }

    /// <summary>
    /// Zeigt den Datei-Speichern-Dialog an. Wenn der Dialog mit ja beendet wird,
    /// dann wird das aktive Profil gespeichert.<para />
    /// </summary>
    internal void SaveAs()
    {
      using (SaveFileDialog dlg = new SaveFileDialog())
      {
        dlg.InitialDirectory = Preferences.Options.ProjektePath;
        dlg.DefaultExt = ProjectConverter.PROJECTFILE_EXTENSION;
        dlg.Filter = this.GetDialogFilterForProjects();
        // Dateinamen generieren
        dlg.FileName = this.CreateNewProjectFilename(Preferences.Options.ProjektePath);
        dlg.Title = DiwaCalculations.Properties.Resources.rs_ProjektSpeichern;
        dlg.OverwritePrompt = true;

        if (dlg.ShowDialog() == DialogResult.Cancel)
        {
          return;
        }
        if (!Preferences.CalledFromHydra)
        {
          // Nur wenn das Programm nicht als Hydra-Unterfunktion aufgerufen wurde
          Preferences.Options.AddLetztesProjekt(dlg.FileName);
          Preferences.Options.ProjektePath = Path.GetDirectoryName(dlg.FileName);
          Preferences.SaveOptions();
        }

        // Der ausgewaehlte Pfad ist der Ablageort des Profils im Anwenderverzeichnis
        this.Projekt.FullPath = dlg.FileName;

        // OverwritePrompt has already confirmed replacing an existing file.
        this.Save();
      }
    }

    private void SaveModel(Stream stream)
    {
      // Wir speichern die XML-Datei
      this.Projekt.Model.Projektdaten.Version = ProjectConverter.CurrentVersion;
      // The current version is stamped before serializing, so the file records the format it is
      // written in.
      XmlDocument document = this.Projekt.Model.GetXmlDocukemt();

      // Fuer eine schoen formatierte Ausgabe
      XmlWriterSettings settings = new XmlWriterSettings()
      {
        Indent = true, Encoding = Encoding.UTF8, OmitXmlDeclaration = true, IndentChars = " "
      };

      // Disposing the writer flushes it but leaves the entry stream open (CloseOutput defaults to
      // false). The caller's using block closes that stream.
      using (XmlWriter writer = XmlWriter.Create(stream, settings))
      {
        document.WriteTo(writer);
        writer.Flush();
      }
    }

    internal void Save()
    {
      Cursor.Current = Cursors.WaitCursor;

      // The lock must go first. Otherwise Delete and ZipFile.Open fail on the handle this instance
      // holds. ZipArchiveMode.Create also refuses to open an existing file.
      this.UnlockProjectfile();

      // Erst die bestehende Datei loeschen, sonst ist sie im Zip enthalten
      File.Delete(this.Projekt.FullPath);

      // Model in Projektdatei speichern
      using (ZipArchive zip = ZipFile.Open(this.Projekt.FullPath, ZipArchiveMode.Create))
      {
        using (Stream modelStream = zip.CreateEntry(ProjectConverter.MODEL_FILENAME).Open())
        {
          this.SaveModel(modelStream);
        }

        // Medien-Dateien speichern
        HashSet<string> addedFileNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        // Only images inside the temp folder are stored. An image name used by several sections is
        // stored once.
        this.AddToZipIfNotExists(zip,this.Projekt.Model.Projektdaten.Projektdaten.ImageFilename, addedFileNames);
        this.AddToZipIfNotExists(zip, this.Projekt.Model.Projektdaten.Anwenderdaten.ImageFilename, addedFileNames);
        this.AddToZipIfNotExists(zip, this.Projekt.Model.Projektdaten.Fachunternehmen.ImageFilename, addedFileNames);
        this.AddToZipIfNotExists(zip, this.Projekt.Model.Projektdaten.Planer.ImageFilename, addedFileNames);
      }

      // Projekt auf gespeichert setzen
      this.Projekt.IsUnsaved = false;
      this.LockProjectfile();
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Prueft, ob die Medien-Datei mit dem uebergebenen Namen im Projekt bereits hinzugefuegt worden ist.
    /// Falls nicht, wird sie hinzugefuegt.
    /// </summary>
    /// <param name="zip">die Zip-Datenbank</param>
    /// <param name="filename">der Dateiname</param>
    private void AddToZipIfNotExists(ZipArchive zip, string filename, HashSet<string> addedFileNames)
    {
      // The set ignores case, like Windows file names.
      if (addedFileNames.Contains(filename))
      {
        // Bereits bearbeitet
        return;
      }

      string baseFolder = Path.GetFullPath(this.Projekt.TempFolder);
      string fullFilename = Path.GetFullPath(Path.Combine(baseFolder, filename));
      string basePrefix = baseFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) +
                          Path.DirectorySeparatorChar;
      // Example: with temp folder C:\T\abc, "..\x.png" resolves to C:\T\x.png, which lacks the
      // prefix "C:\T\abc\" and is skipped. The trailing separator keeps C:\T\abcd from matching. A
      // rooted name passes only if it lies under the temp folder.
      if (!fullFilename.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
      {
        // Nur Medien-Dateien aus dem Temp-Verzeichnis des Projekts werden uebernommen
        return;
      }

      if (!File.Exists(fullFilename))
      {
        // A missing image is skipped without notice, while the model keeps its name.
        return;
      }

      // The entry name is the relative name as given, so extracting into a new temp folder on load
      // restores the same layout.
      zip.CreateEntryFromFile(fullFilename, filename);
      // Recorded only after the entry was added, so a skipped name is checked again on a later
      // call.
      addedFileNames.Add(filename);
    }

    /// <summary>
    /// Schliesst das aktuell geoeffnete Projekt, loescht die Temp-Datei und initialisiert das Model.
    /// </summary>
    internal void CloseProject()
    {
      // Does nothing when no project is open.
      if (this.Projekt != null)
      {
        // Falls noch kein Projekt geladen wurde
        if (Directory.Exists(this.Projekt.TempFolder))
        {
          Directory.Delete(this.Projekt.TempFolder, true);
        }

        this.UnlockProjectfile();
        this.Projekt = null;
      }
    }

    private void LockProjectfile()
    {
      // Projektdatei sperren bis das Projekt wieder geschlossen wird
      if (File.Exists(this.Projekt.FullPath))
      {
        // A new project that was never saved has no file, so nothing is locked.
        _currentProjectfileLock = File.Open(this.Projekt.FullPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
      }
    }

    private void UnlockProjectfile()
    {
      if (_currentProjectfileLock != null)
      {
        _currentProjectfileLock.Close();
        _currentProjectfileLock = null;
      }
    }

    private string CreateTempFolder()
    {
      Guid id = Guid.NewGuid();
      string tempFolderName = id.ToString();
      // Example: a GUID becomes a 32-character hex name without dashes, giving each project its
      // own folder under the program temp folder.
      tempFolderName = tempFolderName.Replace("-", String.Empty);
      string tempFolderPath = Path.Combine(Preferences.ProgramTempFolder, tempFolderName);
      Directory.CreateDirectory(tempFolderPath);
      return tempFolderPath;
    }
  }
}

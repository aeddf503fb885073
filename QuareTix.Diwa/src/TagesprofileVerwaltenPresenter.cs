/*
 * Drives the dialog that manages daily profiles: it lists user-defined profiles from one folder
 * and system profiles from the subfolders of another, selects one, and keeps the view's
 * parameters, table, total and diagram in line with it. SelectedProfile.Profil is treated as a
 * running total (its Last value is shown as the total demand), while the table works on
 * per-interval amounts kept in _datenProIntervall; SelectProfil derives these by differencing and
 * DataChangedRequest writes edits back into both. _savedProfile is a copy of the selected profile
 * as last loaded or saved, and AskAndSave compares against it before switching, importing, copying
 * or closing. ViewOpenRequest must run first, because the other requests dereference
 * SelectedProfile.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    internal class TagesprofileVerwaltenPresenter
    {
        private readonly ITagesprofileVerwaltenView _view;
        private readonly Model _diagrammModel;
        private readonly Projekt _diagrammProjekt;
        private readonly DiagramBuilder _diagramm;
        private readonly TagesprofilDictionary _systemProfiles;
        private readonly List<Tagesprofil> _userProfiles;
        private readonly Tagesprofil _savedProfile;        // Tagesprofil wie von der Festplatte geladen
        private readonly Dataseries _datenProIntervall;
        /// <summary>
        /// Set when the presenter itself closes the view, so ViewCloseQueryRequest then lets the
        /// close through without asking again.
        /// </summary>
        private bool _closing;

        internal Tagesprofil SelectedProfile { get; private set; }

        /// <summary>
        /// The private Model and Projekt exist only to hold the data that DiagramBuilder draws;
        /// UpdateDiagramm fills this project's Profile.Bedarf with the series to show.
        /// </summary>
        internal TagesprofileVerwaltenPresenter(ITagesprofileVerwaltenView view)
        {
            _view = view;
            _closing = false;

            _diagrammModel = new Model(Preferences.ModelErrorLogger);
            _diagrammProjekt = new Projekt(_diagrammModel, "");
            _diagrammProjekt.Profile.Berechnungsschritt = Berechnungsschritt.Bedarf;
            _diagramm = new DiagramBuilder(_diagrammProjekt, 1.0f);
            _diagramm.Properties.BedarfPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            _diagramm.Properties.BedarfPen.Width = 1.0f;

            _userProfiles = LoadProfiles(Preferences.UserDefinedProfilesFolder, true);
            _systemProfiles = new TagesprofilDictionary(Preferences.SystemProfilesFolder);

            SelectedProfile = null;
            _savedProfile = new Tagesprofil(Preferences.ModelErrorLogger);
            _datenProIntervall = new Dataseries("DatenProIntervall", 60);

            // GetDirectories with AllDirectories yields every nested subfolder but not
            // SystemProfilesFolder itself, so this loop adds no files lying directly in the root.
            LoadSystemProfiles();
        }

        /// <summary>
        /// Answering No keeps everything; otherwise the file is deleted first, then the profile
        /// leaves the view and the list, and the first remaining user profile, or else the first
        /// system profile, is selected.
        /// </summary>
        internal void DeleteUserProfileRequest()
        {
            if (MessageBox.Show(string.Format(DiwaCalculations.Properties.Resources.rs_SollDasProfilXWirklichGeloeschtWerden, SelectedProfile.Name), "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            File.Delete(SelectedProfile.FullPath);
            _view.RemoveUserProfile(SelectedProfile);
            _userProfiles.Remove(SelectedProfile);
            SelectFirstProfile();
        }

        /// <summary>
        /// Handles one edited table cell: the time text picks the interval and the value text is
        /// its new per-interval amount in the table's unit. If the value does not parse, the text
        /// of SelectedProfile.Profil.Wert at that time is returned with three decimals for the
        /// cell; otherwise the cell text is returned unchanged.
        /// </summary>
        internal string DataChangedRequest(string zeitText, string wertText)
        {
            int time = MathHelper.GetTime(zeitText);
            Unit unit = Tagesprofil.GetEinheit(_view.TabelleEinheit);

            if (!double.TryParse(wertText, out double value))
            {
                return UnitConvert.ToUserValueAndUnitWithDecimalPlaces(SelectedProfile.Profil.Wert(time), unit, 3);
            }

            // The table shows user units, while both series store SI values.
            value = UnitConvert.ToSIvalue(value, unit);

            // Only the difference to the old slot value goes into the running total. Example: slot
            // value 2, new value 5: the slot becomes 5 and Insert receives 3 for that interval.
            int index = _datenProIntervall.GetIndex(time);
            double currentvalue = _datenProIntervall.Data[index];
            _datenProIntervall.Data[index] = value;
            SelectedProfile.Profil.Insert(time, SelectedProfile.Profil.Interval, value - currentvalue);
            _view.ShowGesamtbedarf(SelectedProfile.Profil.Last);
            UpdateDiagramm();

            return wertText;
        }

        internal void DiagrammAnsichtChangedRequest()
        {
            UpdateDiagramm();
        }

        internal void ExportDINEN12831Request()
        {
            SaveFileDialog saveDialog = new SaveFileDialog
            {
                InitialDirectory = Preferences.Options.ProfileImportPath,
                FileName = SelectedProfile.Name + ".csv",
                Title = "Datei im Format fuer DIN EN 2831 exportieren",
            };

            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Remembers the chosen folder for the next dialog and writes the options out.
            Preferences.Options.ProfileImportPath = Path.GetDirectoryName(saveDialog.FileName);
            Preferences.SaveOptions();
        }

        /// <summary>
        /// Redisplays the per-interval table, the total and the diagram after the table view
        /// changes.
        /// </summary>
        internal void TabellenAnsichtChangedRequest()
        {
            _view.ShowDaten(_datenProIntervall);
            _view.ShowGesamtbedarf(SelectedProfile.Profil.Last);
            DiagrammAnsichtChangedRequest();
        }

        /// <summary>
        /// Builds a path in UserDefinedProfilesFolder that no existing file uses: characters not
        /// allowed in Windows file names become '_', and while the name is taken a counter is
        /// appended. Example: for "A/B", if "A_B" plus the extension exists, "A_B_1" is tried, then
        /// "A_B_2", and so on.
        /// </summary>
        private string GetValidUserProfileFilenameFullPath(string name)
        {
            // No invalid chars, so sanitise it as best we can
            string pathname = name.Replace('/', '_').Replace('<', '_').Replace('>', '_').Replace(':', '_').Replace('"', '_').Replace('\\', '_').Replace('|', '_').Replace('?', '_').Replace('*', '_');
            int index = 1;

            string fullname = Path.Combine(Preferences.UserDefinedProfilesFolder, $"{pathname}{Tagesprofil.FILE_EXTENSION}");

            while (File.Exists(fullname))
            {
                fullname = Path.Combine(Preferences.UserDefinedProfilesFolder, $"{pathname}_{index}{Tagesprofil.FILE_EXTENSION}");
                index++;
            }

            return fullname;
        }

        /// <summary>
        /// If the user cancels the save prompt, the import is not started. A profile returned by
        /// the import dialog is copied into a new user file and selected; a null result leaves the
        /// selection as it is.
        /// </summary>
        internal void ImportRequest()
        {
            // Soll das im Bearbeitung befindliche Profil gesichert werden?
            if (SelectedProfile.UserDefined)
            {
                if (!AskAndSave())
                {
                    return;
                }
            }

            ImportTagesprofilView view = new ImportTagesprofilView();
            ImportTagesprofilPresenter presenter = new ImportTagesprofilPresenter(view);
            view.SetPresenter(presenter);
            view.ShowDialog();

            if (presenter.Tagesprofil != null)
            {
                CopyAndSelectProfil(presenter.Tagesprofil);
            }
        }

        /// <summary>
        /// Creates one unloaded Tagesprofil per matching file directly in folder, without reading
        /// any content; SelectProfil calls Load once a profile is chosen. The file extension is
        /// lowercased before the comparison, so a match needs FILE_EXTENSION in lowercase.
        /// </summary>
        private List<Tagesprofil> LoadProfiles(string folder, bool userDefined)
        {
            List<Tagesprofil> items = new List<Tagesprofil>();

            foreach (string name in Directory.GetFiles(folder))
            {
                if (Path.GetExtension(name).ToLower() != Tagesprofil.FILE_EXTENSION)
                {
                    continue;
                }

                Tagesprofil profil = new Tagesprofil(Preferences.ModelErrorLogger)
                {
                    FullPath = name,
                    UserDefined = userDefined,
                };
                items.Add(profil);
            }

            return items;
        }

        private void LoadSystemProfiles()
        {
            foreach (string folder in Directory.GetDirectories(Preferences.SystemProfilesFolder, "*", SearchOption.AllDirectories))
            {
                List<Tagesprofil> profiles = LoadProfiles(folder, false);
                _systemProfiles.Add(folder, profiles);
            }
        }

        /// <summary>
        /// AskAndSave runs first, so the copy is made from the saved or reverted state of a user
        /// profile; system profiles pass straight through.
        /// </summary>
        internal void CopyRequest()
        {
            if (!AskAndSave())
            {
                return;
            }

            CopyAndSelectProfil(SelectedProfile);
        }

        /// <summary>
        /// The copy takes the source's translated name and a fresh unique path, is marked
        /// user-defined and written to disk before it is listed, and SelectProfil then reloads it
        /// from that file.
        /// </summary>
        private void CopyAndSelectProfil(Tagesprofil quelle)
        {
            Tagesprofil profil = new Tagesprofil(Preferences.ModelErrorLogger);
            quelle.CopyTo(profil);
            profil.Name = quelle.TranslatedName;
            profil.FullPath = GetValidUserProfileFilenameFullPath(profil.Name);   // Bei DiWA 1.2 wird für die Kopie ein neuer Pfad erarbeitet
            profil.UserDefined = true;
            profil.Save();
            _userProfiles.Add(profil);
            _view.AddUserProfile(profil);
            SelectProfil(profil);
        }

        /// <summary>
        /// Returns false only when the user cancels. System profiles pass at once; otherwise the
        /// view's parameters are read into SelectedProfile and compared with _savedProfile, and the
        /// user is asked only if they differ. Yes saves; No copies _savedProfile back over
        /// SelectedProfile, which drops the edits.
        /// </summary>
        private bool AskAndSave()
        {
            if (!SelectedProfile.UserDefined)
            {
                return true;
            }

            ReadProfileFromView();

            if (SelectedProfile.Equals(_savedProfile))
            {
                return true;
            }

            // The prompt uses the saved name, so a name typed but not yet saved does not appear in
            // it.
            DialogResult result = MessageBox.Show(string.Format(DiwaCalculations.Properties.Resources.rs_SollenDieAenderungenAmProfilXGespeichertWerden, _savedProfile.Name), "",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            switch (result)
            {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.Yes:
                    SaveProfile();
                    break;
                default:
                    _savedProfile.CopyTo(SelectedProfile);
                    break;
            }

            return true;
        }

        /// <summary>
        /// After Cancel the view's selection is set back to the profile that stays selected; the
        /// final UpdateProfilInView also redraws a profile reverted by a No answer.
        /// </summary>
        internal void ProfilSelectedRequest(Tagesprofil profil)
        {
            if (!SelectedProfile.UserDefined)
            {
                SelectProfil(profil);
                return;
            }

            if (AskAndSave())
            {
                SelectProfil(profil);
            }
            else
            {
                _view.SelectProfile(SelectedProfile);
            }

            UpdateProfilInView();
        }

        /// <summary>
        /// oldFilename is taken before _savedProfile is overwritten with the current state; if the
        /// profile now saves under a different path (compared ignoring case), the old file is
        /// deleted so a rename leaves no second file.
        /// </summary>
        private void SaveProfile()
        {
            string oldFilename = _savedProfile.FullPath;
            SelectedProfile.CopyTo(_savedProfile);
            SelectedProfile.Save();

            if (!oldFilename.Equals(SelectedProfile.FullPath, StringComparison.OrdinalIgnoreCase))
            {
                File.Delete(oldFilename);
            }

            _view.RenameUserProfile(SelectedProfile);
        }

        /// <summary>
        /// Saves without asking, after taking the current parameters from the view.
        /// </summary>
        internal void SaveRequest()
        {
            ReadProfileFromView();
            SaveProfile();
        }

        /// <summary>
        /// Loads the profile from disk under a wait cursor and copies it into _savedProfile as the
        /// unchanged reference. _datenProIntervall is then rebuilt as differences of consecutive
        /// running totals, the first taken against 0: data 2, 5, 5, 9 gives per-interval 2, 3, 0,
        /// 4.
        /// </summary>
        private void SelectProfil(Tagesprofil profil)
        {
            Cursor.Current = Cursors.WaitCursor;
            SelectedProfile = profil;
            SelectedProfile.Load();
            SelectedProfile.CopyTo(_savedProfile);
            Cursor.Current = Cursors.Default;

            Dataseries profil2 = SelectedProfile.Profil;
            _datenProIntervall.Init(profil2.StartTime, profil2.Interval);
            double lastCount = 0.0; 

            for (int i = 0; i < profil2.Count; i++)
            {
                double aktuellerWert = profil2.Data[i] - lastCount;
                lastCount = profil2.Data[i];
                _datenProIntervall.Add(aktuellerWert);
            }

            _view.SelectProfile(profil);
            // Data input is enabled only for user-defined profiles.
            _view.EnableDataInput(profil.UserDefined);
            UpdateProfilInView();
        }

        /// <summary>
        /// Draws either the running total or the per-interval series, as chosen in the view; an
        /// empty series returns early and leaves the previous image. Each call resets the scaling
        /// and sets CalculationPreferences.SimParameters.SimIntervall, which lies outside this
        /// presenter, to the profile's interval.
        /// </summary>
        private void UpdateDiagramm()
        {
            Dataseries daten = _view.DiagrammAnsichtSummenlinie ? SelectedProfile.Profil : _datenProIntervall;

            if (daten.IsEmpty)
            {
                return;
            }

            _diagrammProjekt.Profile.Bedarf.InitFrom(daten);
            _diagrammProjekt.Profile.Bedarf.Visible = true;

            CalculationPreferences.SimParameters.SimIntervall = _datenProIntervall.Interval;
            _diagramm.SetEinheit(Tagesprofil.GetEinheit(_view.TabelleEinheit));
            _diagramm.ResetScaling();
            _view.ShowDiagramm(_diagramm.GetBitmap(new Size(_view.DiagramWidth, _view.DiagramHeight), true));
        }

        private void UpdateProfilInView()
        {
            _view.ShowParameters(SelectedProfile);
            _view.ShowDaten(_datenProIntervall);
            _view.ShowGesamtbedarf(SelectedProfile.Profil.Last);
            UpdateDiagramm();
        }

        private void ReadProfileFromView()
        {
            _view.ReadParameters(SelectedProfile);
        }

        /// <summary>
        /// SelectedProfile is cleared and _closing set before Close, so ViewCloseQueryRequest then
        /// returns true at once.
        /// </summary>
        internal void ViewCloseCancelRequest()
        {
            if (SelectedProfile.UserDefined)
            {
                if (!AskAndSave())
                {
                    return;
                }
            }

            _closing = true;
            SelectedProfile = null;
            _view.Close();
        }

        /// <summary>
        /// Returns whether the view may close: at once when the presenter started the close,
        /// otherwise only if the save prompt is not cancelled; SelectedProfile is cleared when the
        /// close is allowed.
        /// </summary>
        internal bool ViewCloseQueryRequest()
        {
            if (_closing)
            {
                return true;
            }

            if (SelectedProfile.UserDefined)
            {
                if (!AskAndSave())
                {
                    return false;
                }
            }

            SelectedProfile = null;
            return true;
        }

        /// <summary>
        /// Unlike the cancel and query paths, this keeps SelectedProfile set, so after the dialog
        /// closes it holds the chosen profile; the other close paths leave it null.
        /// </summary>
        internal void ViewCloseSelectRequest()
        {
            if (SelectedProfile.UserDefined)
            {
                if (!AskAndSave())
                {
                    return;
                }
            }

            _closing = true;
            _view.Close();
        }

        /// <summary>
        /// Fills the view's lists and selects a starting profile; _closing is reset so a reopened
        /// dialog asks before closing again.
        /// </summary>
        internal void ViewOpenRequest()
        {
            _view.InitProfiles(_systemProfiles, _userProfiles);
            SelectFirstProfile();
            _closing = false;
        }

        /// <summary>
        /// Prefers the first user profile in directory listing order, falls back to the first
        /// system profile, and throws with a resource message if there is none.
        /// </summary>
        private void SelectFirstProfile()
        {
            Tagesprofil profile;

            if (_userProfiles.Count > 0)
            {
                profile = _userProfiles[0];
            }
            else
            {
                profile = _systemProfiles.First();

                if (profile == null)
                {
                    throw new Exception(DiwaCalculations.Properties.Resources.rs_KeineVordefiniertenTagesprofileGefunden);
                }
            }

            SelectProfil(profile);
        }
    }
}

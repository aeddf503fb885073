/*
 * Connects an import dialog to a TagesprofilImport object, which holds every import setting and
 * the loaded file data. Each request from the view first copies the view's control values into
 * that object, then loads or changes state, and finally pushes the state back with UpdateView.
 * Picking a file or changing the format reloads the file and refreshes the preview. The final
 * import checks the profile name and the chosen columns, builds the Tagesprofil and closes the
 * view, or leaves the view open if a check or the import fails.
 */
namespace QuareTix.Diwa
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using DiwaCalculations.Properties;
    using DiwaCalculations;

    internal class ImportTagesprofilPresenter
    {
        private IImportTagesprofilView _view;

        /// <summary>
        /// The only state shared between view and presenter: ReadData writes into it and
        /// DisplayData/EnableUI read from it.
        /// </summary>
        private TagesprofilImport _import;

        internal ImportTagesprofilPresenter(IImportTagesprofilView view)
        {
            _view = view;
            _import = new TagesprofilImport();
        }

        /// <summary>
        /// Assigned by ViewCloseImportRequest only after Import returns, so it keeps its earlier
        /// value when the import fails.
        /// </summary>
        internal Tagesprofil Tagesprofil
        {
            get;
            set;
        }

        internal void FormatChangedRequest()
        {
            Cursor.Current = Cursors.WaitCursor;
            // The view's values are read before Load so a newly chosen format applies to the
            // reload.
            ReadDataFromView();
            Load();
            _view.ShowContent(_import.Importdaten);
            UpdateView();
            Cursor.Current = Cursors.Default;
        }

        internal void EnergieEnabledRequest()
        {
            // Only the content kind changes here; nothing is reloaded, and UpdateView re-enables
            // the matching controls.
            _import.Inhalt = ImportInhalt.Energie;
            ReadDataFromView();
            UpdateView();
        }

        internal void VolumenstromEnabledRequest()
        {
            _import.Inhalt = ImportInhalt.Volumenstrom;
            ReadDataFromView();
            UpdateView();
        }

        internal void SelectFileRequest()
        {
            OpenFileDialog dlg = new OpenFileDialog()
                {
				    InitialDirectory = Preferences.Options.ProfileImportPath,
                    Filter = Resources.rs_DateifilterFuerProfilimport,
                    Title=Resources.rs_DateiFuerImportAuswaehlen,
                };
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
					// The directory is saved before loading, so it is remembered even if the file
					// then fails to load.
					Preferences.Options.ProfileImportPath=System.IO.Path.GetDirectoryName(dlg.FileName);
					Preferences.SaveOptions();
                    Cursor.Current = Cursors.WaitCursor;
                    _import.Datei = dlg.FileName;
                    // Unlike FormatChangedRequest, the view's current settings are not read here;
                    // a newly picked file starts from the default values.
                    _import.SetDefaultValues();
                    Load();
                    _view.ShowContent(_import.Importdaten);
                    UpdateView();
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Any load error is caught and reported here, so callers go on to show whatever
        /// Importdaten holds. The cursor is reset first so the message box is not shown under the
        /// wait cursor.
        /// </summary>
        private void Load()
        {
            try
            {
                _import.Load();
            }
            catch
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(Resources.rs_FehlerBeimLadenNurCSVundTextdateien, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void ViewOpenRequest()
        {
            // The order of the Add calls sets the order of entries in each unit list.
            _view.AddTemperaturEinheit(new EinheitComboItem(Tagesprofil.GetEinheit(TagesprofilEinheit.Celsius).Symbol, TagesprofilEinheit.Celsius));
            _view.AddTemperaturEinheit(new EinheitComboItem(Tagesprofil.GetEinheit(TagesprofilEinheit.Kelvin).Symbol, TagesprofilEinheit.Kelvin));
            _view.AddEnergieEinheit(new EinheitComboItem(Tagesprofil.GetEinheit(TagesprofilEinheit.Wattstunde).Symbol, TagesprofilEinheit.Wattstunde));
            _view.AddEnergieEinheit(new EinheitComboItem(Tagesprofil.GetEinheit(TagesprofilEinheit.Joule).Symbol, TagesprofilEinheit.Joule));
            _view.AddEnergieEinheit(new EinheitComboItem(Tagesprofil.GetEinheit(TagesprofilEinheit.Kilowattstunde).Symbol, TagesprofilEinheit.Kilowattstunde));
			
			_view.AddVolumenstromEinheit(new EinheitComboItem(Tagesprofil.GetEinheit(TagesprofilEinheit.LiterProMinute).Symbol, TagesprofilEinheit.LiterProMinute));
            _view.AddVolumenstromEinheit(new EinheitComboItem(Tagesprofil.GetEinheit(TagesprofilEinheit.LiterProSekunde).Symbol, TagesprofilEinheit.LiterProSekunde));
            _view.AddVolumenstromEinheit(new EinheitComboItem(Tagesprofil.GetEinheit(TagesprofilEinheit.LiterProStunde).Symbol, TagesprofilEinheit.LiterProStunde));
            _view.AddVolumenstromEinheit(new EinheitComboItem(Tagesprofil.GetEinheit(TagesprofilEinheit.KubikmeterProStunde).Symbol, TagesprofilEinheit.KubikmeterProStunde));

            UpdateView();
        }

        internal void ViewCloseCancelRequest()
        {
            _view.Close();
        }

        /// <summary>
        /// Returns the first column number chosen more than once, or 0 when all differ, which is
        /// why the caller tests for &gt; 0. For example, Uhrzeit 1, Volumenstrom 2 and TWW 2 give
        /// 2. The cold-water column counts only when cold water is not constant.
        /// </summary>
        private int CheckSpalteDoppeltAusgewaehlt()
        {
            List<int> spalten = new List<int>();
            if (_import.Inhalt == ImportInhalt.Volumenstrom)
            {
                spalten.Add(_import.SpalteUhrzeit);
                spalten.Add(_import.SpalteVolumenstrom);
                spalten.Add(_import.SpalteTWW);
                if (!_import.KaltwasserKonstant)
                {
                    spalten.Add(_import.SpalteTKW);
                }
            }
            else
            {
                spalten.Add(_import.SpalteUhrzeit);
                spalten.Add(_import.SpalteEnergie);
            }

            var doppelte = from x in spalten group x by x into y where y.Count() > 1 select y;
            if (doppelte.Any())
            {
                return doppelte.First().Key;
            }

            return 0;
        }

        /// <summary>
        /// Rejects empty or whitespace-only names and names holding &lt; &gt; &amp; " or '. For
        /// example, "Profil A" passes and "A&amp;B" fails.
        /// </summary>
        private bool CheckName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }
            if (name.Contains('<') || name.Contains('>') || name.Contains('&') || name.Contains('\"') || name.Contains('\''))
			{
				return false;
			}
            return true;
        }

        internal void ViewCloseImportRequest()
        {
            // The view's values are read first so the name and column checks see what the user
            // currently set.
            ReadDataFromView();
            string name = _view.Profilname;
            if (!CheckName(name))
            {
                MessageBox.Show(Resources.rs_NameDesNeuenProfilsDarfNichtLeerSeinOhneSonderzeichen, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int spalteDoppelt = CheckSpalteDoppeltAusgewaehlt();
            if (spalteDoppelt > 0)
            {
                /*doppelte Ausgewählt*/
                MessageBox.Show(string.Format(Resources.rs_SpalteWurdeMehrfachAusgewaehlt, spalteDoppelt), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // If Import throws, the message below adds the exception text, and the view stays
                // open so the user can correct the settings.
                Tagesprofil = _import.Import();
                Tagesprofil.Name = name;
                _view.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(DiwaCalculations.TextHelper.DP(Resources.rs_BeimImportIstEinFehlerAufgetreten) + Environment.NewLine + Environment.NewLine + e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on both the success and the error path, so the wait cursor never stays on.
                Cursor.Current = Cursors.Default;
            }
        }

        private void ReadDataFromView()
        {
            // The view copies its control values into the shared import object.
            _view.ReadData(_import);
        }

        private void UpdateView()
        {
            // Pushes file, settings and enabled states back to the view after each change, so the
            // view mirrors _import.
            _view.SetDatei(_import.Datei, _import.ImportdateiExistiert);
            _view.DisplayData(_import);
            _view.EnableUI(_import.ImportdateiExistiert, _import.Inhalt, _import.KaltwasserKonstant, _import.WarmwasserKonstant);
        }

    }
}

/*
 * MainPresenter connects the main view to the project manager, the page manager, the diagram
 * presenter and the project status panel, and routes every menu, navigation and save or load
 * request between them. The constructor creates the program folders, shows the splash, initializes
 * options, database, calculation settings and project conversion, and loads a default project;
 * ViewOpenRequest must follow, because it builds the diagram, status panel and page manager, wires
 * their callbacks to the handlers here, closes the splash and opens the first page. The shared
 * state is the current page: most requests first call ReadActivePage so edits still in the page
 * view reach the model before saving, loading or calculating. LockUIHandler is handed to the
 * calculation layer, so calculations can lock and unlock this UI.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuareTix.DiwaCalculations;
namespace QuareTix.Diwa
{
    /// <summary> Presenter class of the main view. </summary>
    internal class MainPresenter
    {
        #region Felder

        /// <summary>
        /// The main view; its events are suspended and resumed by LockUIHandler and its caption,
        /// page and data-valid flag are set from here.
        /// </summary>
        private IMainView _view;
        /// <summary>
        /// The page manager, diagram presenter and status panel stay null until ViewOpenRequest
        /// creates them, so handlers that use them without a null check depend on that call having
        /// run.
        /// </summary>
        private PageManager _pageManager;
        private DiagrammPresenter _diagramm;
        private ProjektstatusView _projektstatus;
        /// <summary>
        /// Created and shown in the constructor, closed in ViewOpenRequest once the main view has
        /// been built.
        /// </summary>
        private InfoDialog _splash;

        /// <summary>
        /// Owns the current project; both project properties below read through it, so after a load
        /// or new project they return the replaced object.
        /// </summary>
        private ProjektManager _projektManager;

        /// <summary>
        /// Null until the first GotoPage; LockUIHandler, ReadActivePage and GotoPage check for
        /// null, other users expect a page to be shown.
        /// </summary>
        private AbstractPagePresenter _currentPage;

        /// <summary>
        /// Returns the same object as Projekt; both are used interchangeably below.
        /// </summary>
        private Projekt _projekt
        {
            get
            {
                return this._projektManager.Projekt;
            }
        }

        private Projekt Projekt
        {
            get
            {
                return this._projektManager.Projekt;
            }
        }

        #endregion

        #region Konstruktoren

        /// <summary> Initializes the presenter. </summary>
        /// <param name="view"> The managed view. </param>
        internal MainPresenter(IMainView view)
        {
            this._view = view;

            // Only on the first start after installation and with German configuration: if a
            // matching program directory exists under the 32-bit program files folder, a message
            // shows this executable's path.
            if (Preferences.ErsterStartNachInstallation && Preferences.Configuration.IsDeutsch)
            {
                var hydraFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Ralberel");
                // Count() > 0 means at least one directory name matches the pattern.
                if (Directory.Exists(hydraFolder) && Directory.GetDirectories(hydraFolder, "Welnelia Hydraulik-Assistent*").Count() > 0)
                {
                    MessageBox.Show(DiwaCalculations.Properties.Resources.rs_FallsStartAusHydraBitteDortPfadSetzen + Environment.NewLine + Environment.NewLine + Application.ExecutablePath, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
            }

            // Each folder must exist or be creatable; otherwise CheckAndCreate shows a stop
            // message and calls Application.Exit.
            this.CheckAndCreate(Preferences.ProgramUserFolder);
            this.CheckAndCreate(Preferences.ProgramTempFolder);
            this.CheckAndCreate(Preferences.ProgramAllUsersFolder);
            this.CheckAndCreate(Preferences.DatabaseFolder);
            this.CheckAndCreate(Preferences.UserDefinedProfilesFolder);

            // The splash is shown modeless and stays up for at least one second; ViewOpenRequest
            // closes it.
            this._splash = new InfoDialog();
            this._splash.ShowAsSplash();
            System.Threading.Thread.Sleep(1000);

            // Local database and model data after connection to calculation kernel
            Preferences.InitOptions();

            // Empty paths fall back in order: the projects path to the default folder first, then
            // reports and profile import to the already resolved projects path, so these three
            // lines must keep this order.
            Preferences.Options.ProjektePath = this.SetDirectoryIfEmpty(Preferences.Options.ProjektePath, Preferences.ProjectsDefaultFolder);
            Preferences.Options.BerichtePath = this.SetDirectoryIfEmpty(Preferences.Options.BerichtePath, Preferences.Options.ProjektePath);
            Preferences.Options.ProfileImportPath = this.SetDirectoryIfEmpty(Preferences.Options.ProfileImportPath, Preferences.Options.ProjektePath);

            // The data module is initialized with the installation database folder before all
            // storage data is loaded.
            DataModule.Init(Preferences.InstallationDatabaseFolder);
            DataModule.LadeAlleSpeicher();

            // Preferences.OptionenAnzeigen is pointed at this presenter, so ShowOptionsRequest
            // reaches OptionenAnzeigen through Preferences.
            Preferences.ModelErrorLogger = new UiModelErrorLogger();
            Preferences.OptionenAnzeigen = this.OptionenAnzeigen;

            // LockUIHandler is passed into the calculation layer, which can then call it with true
            // or false around its work.
            CalculationPreferences.Init(new SimulationParameters(), new BerechnungenDiwaUI(this.LockUIHandler), false);
            ProjectConverter.Init();

            // Created last, after options, data and calculation settings exist, and loads a
            // default project so Projekt is not null when the view opens.
            this._projektManager = new ProjektManager();
            this._projektManager.LoadDefaultProject();
        }

        /// <summary> Applies the lock (or unlock) the user interface. </summary>
        /// <param name="locked"> When <c>true</c>, the UI will be locked, otherwise it will be unlocked. </param>
        private void LockUIHandler(bool locked)
        {
            // Locking sets the wait cursor, locks the current page and suspends events on the
            // view, diagram and status panel; unlocking reverses the same steps. The
            // null-conditional calls allow use before ViewOpenRequest or before the first page.
            if (locked)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                this._currentPage?.LockUI();
                this._view.SuspendEvents();
                this._diagramm?.SuspendEvents();
                this._projektstatus?.SuspendEvents();
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                this._currentPage?.UnlockUI();
                this._view.ResumeEvents();
                this._diagramm?.ResumeEvents();
                this._projektstatus?.ResumeEvents();
            }
        }

        /// <summary> Process the view closed event request. </summary>
        internal void CloseViewAndHydraExportRequest()
        {
            // The page data is read into the model before the save, then the project is closed,
            // exported through the Hydra interface and the view is closed, in that order.
            this.ReadActivePage();
            _projektManager.Save();
            _projektManager.CloseProject();
            Preferences.HydraSchnittstelle.Exportieren();
            this._view.Close(); 
        }

        /// <summary> Process the show help requested event request. </summary>
        internal void ShowHelpRequest()
        {
            // Opens the help file at its table of contents.
            HelpStarter.ShowHelp("0", Preferences.HelpFileFullPath, HelpNavigator.TableOfContents);
        }

        #endregion

        #region Private Methods

        private string SetDirectoryIfEmpty(string folder, string defaultFolder)
        {
            // A folder of only whitespace counts as empty, e.g. "   " becomes defaultFolder; the
            // result is passed to CheckAndCreate even when it was not replaced.
            if (string.IsNullOrWhiteSpace(folder.Trim()))
            {
                folder = defaultFolder;
            }

            this.CheckAndCreate(folder);

            return folder;
        }

        private void CheckAndCreate(string folder)
        {
            // Up to five passes; each pass first checks existence, so a folder created in one pass
            // is confirmed at the start of the next. A failed CreateDirectory waits one second
            // before the next pass.
            int count = 0;

            while (count < 5)
            {
                count++;

                if (Directory.Exists(folder))
                {
                    return;
                }

                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch
                {
                    System.Threading.Thread.Sleep(1000);// 1s weil neu installiert
                }
            }

            // Reached after all five passes without the folder existing at a pass start; a stop
            // message is shown and the application is told to exit.
            MessageBox.Show(DiwaCalculations.Properties.Resources.rs_PfadNichtGefundenProgrammWirdBeendet, "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            Application.Exit();
        }

        #endregion

        #region Public Methods

        /// <summary> Process the projektbericht requested event request. </summary>
        internal void ProjektberichtHandler()
        {
            // A mean slope of zero or less is treated as no demand profile defined; no report is
            // created then.
            if (this.Projekt.Profile.Bedarf.MittlereSteigung <= 0)
            {
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_BitteDefinierenSieVorherEinBedarfsprofil, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The UI is locked only while the report preview is produced, not while the save
            // dialog is open.
            this.LockUIHandler(true);
            var bericht = new Projektbericht(this.Projekt);
            bericht.StarteVorschau();
            this.LockUIHandler(false);

            // The report's PDF is copied to the chosen file; the suggested file name is the
            // project title.
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Preferences.Options.ProjektePath;
            saveFileDialog.Filter = @"PDF (*.pdf)| *.pdf";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.RestoreDirectory = true;

            saveFileDialog.FileName = this._projekt.Model.Projektdaten.Title;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The last argument overwrites an existing file; any copy error shows a
                    // message and leaves the report file as it is.
                    File.Copy(bericht.PdfFilePath, saveFileDialog.FileName, true);
                }
                catch (Exception)
                {
                    MessageBox.Show(DiwaCalculations.Properties.Resources.rs_KonnteNichtGespeichertWerden);
                }
            }
        }

        /// <summary> Process the remove speicher request event request. </summary>
        /// <param name="speicher"> Speicher to remove. </param>
        /// <param name="vorwaermSpeicher"> When <c>true</c>, remove speicher from vorwaemung, otherwise remove speicher from bereitscahft. </param>
        private void RemoveSpeicherHandler(DbSpeicher speicher, bool vorwaermSpeicher)
        {
            // The flag selects the list: true removes from Vorwaermung, false from Bereitschaft.
            if (vorwaermSpeicher)
            {
                this._projekt.Model.Speicher.Vorwaermung.Remove(speicher);
            }
            else
            {
                this._projekt.Model.Speicher.Bereitschaft.Remove(speicher);
            }

            // After removal ModelHelper.FrageLeistungVolumenUebernehmen runs on the project, then
            // diagram and status are refreshed and the page manager is notified last.
            ModelHelper.FrageLeistungVolumenUebernehmen(this._projekt);

            this.UpdateDiagramHandler(true);
            this.UpdateStatusHandler();
            this._pageManager.NotifySpeicherRemoved();
        }

        /// <summary> Applies changes on the leistungs boiler data. </summary>
        private void LeistungsdatenChangedHandler()
        {
            // Recalculates from the Speicher step, then refreshes diagram and status.
            this._projekt.Berechnungen.Calculate(Berechnungsschritt.Speicher);
            this.UpdateDiagramHandler(true);
            this.UpdateStatusHandler();
        }

        /// <summary>Process view open request event. </summary>
        internal void ViewOpenRequest()
        {
            // View and presenter are linked both ways before the diagram is placed into the main
            // view.
            var diagrammView = new DiagrammView();
            this._diagramm = new DiagrammPresenter(diagrammView);
            diagrammView.SetPresenter(this._diagramm);
            this._view.Diagramm = diagrammView;
            GuiHelper.ConfigureFrame(diagrammView);

            this._projektstatus = new ProjektstatusView();

            // Next and previous use pseudo IDs that GotoPage resolves relative to the current
            // page.
            this._projektstatus.OnNextPage = () => { this.GotoPage(PageID.NextPage); };
            this._projektstatus.OnPreviousPage = () => { this.GotoPage(PageID.PreviousPage); };
            this._projektstatus.OnProjektbericht = this.ProjektberichtHandler ;
            this._projektstatus.OnRemoveSpeicher = this.RemoveSpeicherHandler;
            this._projektstatus.OnLeistungsdatenChanged = this.LeistungsdatenChangedHandler;

            this._view.Projektstatus = this._projektstatus;

            // The page manager gets the project first, then its callbacks to this presenter's
            // handlers.
            this._pageManager = new PageManager();
            this._pageManager.InitPages(Projekt);
            this._pageManager.OnNewProject = this.NewProjectRequest;
            this._pageManager.OnLoadProject = this.LoadProjectRequest;
            this._pageManager.OnUpdateDiagram = this.UpdateDiagramHandler;
            this._pageManager.OnUpdateStatus = this.UpdateStatusHandler;
            this._pageManager.OnResetDiagramScaling = this.ResetDiagramScalingHandler;
            this._pageManager.OnForceUpdateView = this.ForceUpdateViewHandler;

            // No page is shown yet, so the first GotoPage below skips deactivation and the demand
            // check.
            this._currentPage = null;
            this._splash.Close();

            // When called from Hydra the load result decides the start: on success the view gets
            // the interface, project index 0 is loaded and the Projektdaten page shown; on any
            // failure a stop message is shown, the interface is set to null and a new project
            // opens on the start page.
            if (Preferences.CalledFromHydra)
            {
                switch (Preferences.HydraSchnittstelle.Laden())
                {
                    case HydraLadenStatus.Ok:
                        this._view.InitHydra(Preferences.HydraSchnittstelle);
                        this.LoadHydraProjekt(0);
                        this.GotoPage(PageID.Projektdaten);
                        break;
                    case HydraLadenStatus.KeineProjekteGefunden:
                        MessageBox.Show(DiwaCalculations.Properties.Resources.rs_EsWurdenKeineProjekteGefunden, "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Preferences.HydraSchnittstelle = null;
                        this.CreateNewProject();
                        this.GotoPage(PageID.Startseite);
                        break;
                    case HydraLadenStatus.SchnittstellendateiNichtGefunden:
                    case HydraLadenStatus.SchnittstellendateiKannNichtGeladenWerden:
                    case HydraLadenStatus.ProjektKannNichtGeladenWerden:
                        MessageBox.Show(DiwaCalculations.Properties.Resources.rs_DieUebergabedateiIstBeschaedigt, "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Preferences.HydraSchnittstelle = null;
                        this.CreateNewProject();
                        this.GotoPage(PageID.Startseite);
                        break;
                }
                // Returns after any Hydra result so the normal start below is skipped.
                return;
            }

            this.CreateNewProject();
            this.GotoPage(PageID.Startseite);
        }

        /// <summary> Goes to the specified page. </summary>
        /// <param name="id"> Page to navigate to. </param>
        private void GotoPage(PageID id)
        {
            // Selecting the page already shown only refreshes its view, without deactivating or
            // reactivating it.
            if (this._currentPage != null)
            {
                if (this._currentPage.ID.Equals(id))
                {
                    this._currentPage.UpdateView();
                    return;
                }
            }

            // NextPage and PreviousPage are resolved by the page manager from the current page ID;
            // every other ID is used as given.
            var newId = (id == PageID.NextPage) ? this._pageManager.GetNextPageID(this._currentPage.ID) : ((id == PageID.PreviousPage) ? this._pageManager.GetPreviousPageID(this._currentPage.ID) : id);

            switch (newId)
            {
                // The generic Bedarf page is mapped to the page of the project's calculation
                // variant, e.g. Seriell becomes BedarfSeriell; any other variant throws
                // ArgumentOutOfRangeException.
                case PageID.Bedarf:
                    switch (this.Projekt.Model.Berechnungsvariante)
                    {
                        case Berechnungsvariante.Normalverteilung:
                            newId = PageID.BedarfNormverteilung;
                            break;
                        case Berechnungsvariante.NormalverteilungAbweichend:
                            newId = PageID.BedarfNormverteilungAbweichend;
                            break;
                        case Berechnungsvariante.Komplex:
                            newId = PageID.BedarfKomplex;
                            break;
                        case Berechnungsvariante.Seriell:
                            newId = PageID.BedarfSeriell;
                            break;
                        case Berechnungsvariante.Tagesprofil:
                            newId = PageID.BedarfTagesprofil;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    break;
            }

            var page = this._pageManager.GetPage(newId);

            // The demand check runs only when leaving a page: a page needing a defined demand is
            // refused while the mean slope is zero or less, and the current page stays active.
            if (this._currentPage != null)
            {
                if (this._projekt.Profile.Bedarf.MittlereSteigung <= 0 && page.BrauchtDefiniertenBedarf)
                {
                    MessageBox.Show(DiwaCalculations.Properties.Resources.rs_BitteDefinierenSieVorherEinBedarfsprofil, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The old page is deactivated before the new one is set and shown.
                this._currentPage.Deactivate();
                this._currentPage = null;
            }

            this._currentPage = page;
            // The diagram is shown only when the page names a calculation step and the simplified
            // normal distribution is off.
            var hasVisibleDiagram = (this._currentPage.DiagramVisible != Berechnungsschritt.NichtDefiniert) && !this._projekt.Model.NormalverteilungVereinfacht;
            // The page control is placed in the view before its GUI is configured and the page is
            // activated.
            this._view.SetPage(this._currentPage.View.AsUserControl, newId, hasVisibleDiagram, this._currentPage.WholeClientArea);
            this._currentPage.View.ConfigureGui();
            this._currentPage.Activate();

            // Button states are taken from the page manager for the resolved ID, not the requested
            // pseudo ID.
            this._projektstatus.EnablePageButtons(this._pageManager.NextPageAvailable(newId), this._pageManager.PreviousPageAvailable(newId));
            this._projektstatus.EnableProjektbericht(this._currentPage.BerichtAktiv);
        }

        /// <summary> Shows options requested event request. </summary>
        private void OptionenAnzeigen()
        {
            // The options dialog is modal; after it closes the caption, diagram and status are
            // refreshed, since options such as expert mode appear in the caption.
            var optionenView = new OptionenView();
            var optionenPresenter = new OptionenPresenter(optionenView);
            optionenView.SetPresenter(optionenPresenter);

            optionenView.ShowDialog();
            
            this.SetViewCaption();
            this.UpdateDiagramHandler();
            this.UpdateStatusHandler();
        }

        /// <summary> Handles the show options requested event. </summary>
        internal void ShowOptionsRequest()
        {
            // Goes through the delegate that the constructor set to OptionenAnzeigen.
            Preferences.OptionenAnzeigen();
        }

        /// <summary> Loads specific project from hydra service. </summary>
        /// <param name="nr"> Project index of service project list. </param>
        private void LoadHydraProjekt(int nr)
        {
            // The active index is set first, because AktivesProjekt depends on it for the file to
            // load.
            Preferences.HydraSchnittstelle.Aktiv = nr;
            this.LoadProject(Preferences.HydraSchnittstelle.AktivesProjekt.ProjectFileFullPath);

            // When preheating is not allowed for this project, its preheating type is set to Keine
            // after loading.
            if (!Preferences.HydraSchnittstelle.AktivesProjekt.VorwaermungErlaubt)
            {
                this._projekt.Model.Heizen.VorwaermungTyp = VorwaermungTyp.Keine;
            }
        }

        /// <summary> Process the hydra project selected event request. </summary>
        /// <param name="nr"> Project index of service project list. </param>
        internal void HydraProjectSelectedRequest(int nr)
        {
            // The current project is saved before another Hydra project replaces it.
            this.ReadActivePage();
            this._projektManager.Save();

            this.LoadHydraProjekt(nr);

            this.NotifyNewProject();

            this._projektstatus.UpdateStatus(false);

            this.GotoPage(PageID.Projektdaten);
            this.SetViewCaption();
        }

        /// <summary> Process the view close requested event request. </summary>
        /// <returns> Returns <c>true</c> when view close request has been processed without any problems, otherwise <c>false</c>. </returns>
        internal bool ViewCloseRequest()
        {
            // From Hydra, an already exported state allows closing at once; otherwise the user
            // chooses: Yes saves, closes and exports, No cancels the export, and both return true,
            // while Cancel returns false and keeps the view open. Without Hydra the result of
            // AskAndSave decides.
            this.ReadActivePage();
            if (Preferences.CalledFromHydra)
            {
                if (Preferences.HydraSchnittstelle.Exportiert)
                {
                    return true;
                }

                switch (MessageBox.Show(DiwaCalculations.Properties.Resources.rs_SollenProjekteZurueckZuHydraExportiertWerden, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        this._projektManager.Save();
                        this._projektManager.CloseProject();
                        Preferences.HydraSchnittstelle.Exportieren();
                        return true;
                    case DialogResult.No:
                        Preferences.HydraSchnittstelle.ExportierenAbbrechen();
                        return true;
                    case DialogResult.Cancel:
                        return false;
                }
            }

            return this._projektManager.AskAndSave();
        }

        /// <summary> Handles the drop down event of the menu "Datei". </summary>
        internal void DateiMenuDropDownRequest()
        {
            // The recent projects list is empty when called from Hydra.
            if (Preferences.CalledFromHydra)
            {
                this._view.LetzteProjekte = new List<string>();
            }
            else
            {
                this._view.LetzteProjekte = Preferences.Options.LetzteProjekte;
            }

            // Report printing follows the current page, which must already be set.
            this._view.BerichtDruckenEnabled = this._currentPage.BerichtAktiv;
        }

        /// <summary> Process the project export requested event request from ui. </summary>
        internal void BedarfExportierenRequest()
        {
            this.ReadActivePage();
            // The demand is recalculated first so the slope check below uses current values.
            this._projekt.Berechnungen.Calculate(Berechnungsschritt.Bedarf);

            if (this._projekt.Profile.Bedarf.MittlereSteigung <= 0)
            {
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_BitteDefinierenSieVorherEinBedarfsprofil, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.OverwritePrompt = true;

            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            try
            {
                // The demand profile is written as CSV text; any write error shows a message that
                // the file may be open elsewhere.
                File.WriteAllText(saveFileDialog.FileName, this._projekt.Profile.Bedarf.GetCsvData(3.6e6, 0).ToString());
            }
            catch
            {
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_FehlerBeimExportDateiWoandersGeoeffnet, "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary> Process the save project as requested event request from ui. </summary>
        internal void SaveProjectAsRequest()
        {
            this.ReadActivePage();
            this._projektManager.SaveAs();
            this._projektstatus.UpdateStatus(false);
            this.SetViewCaption();
        }

        /// <summary> Process save requested event from ui. </summary>
        internal void SaveProjectRequest()
        {
            this.ReadActivePage();

            // A project never saved has no file yet, so it goes through Save As.
            if (this.Projekt.IsNew)
            {
                this._projektManager.SaveAs();
            }
            else
            {
                this._projektManager.Save();
            }

            this._projektstatus.UpdateStatus(false);
            this.SetViewCaption();
        }

        /// <summary> Process the load project requested event request from ui. </summary>
        /// <param name="path"> Absolute file path of WWP file. </param>
        internal void LoadProjectRequest(string path = "")
        {
            this.ReadActivePage();

            // If the user cancels the save question, nothing is loaded.
            if (!this._projektManager.AskAndSave())
            {
                return;
            }

            this.LoadProject(path);
        }

        private void LoadProject(string file)
        {
            // An existing file is loaded, falling back to the default project if loading fails. An
            // empty path asks for a file and, on cancel, returns without refreshing anything. A
            // path that does not exist, e.g. a deleted recent project, also asks, but on cancel
            // loads the default project.
            if (File.Exists(file))
            {
                if (!this._projektManager.Load(file))
                {
                    this._projektManager.LoadDefaultProject();
                }
            }
            else if (string.IsNullOrWhiteSpace(file))
            {
                if (!this._projektManager.AskAndLoad())
                {
                    return;
                }
            }
            else if (!this._projektManager.AskAndLoad())
            {
                this._projektManager.LoadDefaultProject();
            }

            // After any successful case the components get the new project, the caption is set and
            // the Projektdaten page opens.
            this.NotifyNewProject();

            this.SetViewCaption();
            this.GotoPage(PageID.Projektdaten);
            this._projektstatus.UpdateStatus(true);
        }

        /// <summary> Process the new project requested event request from ui. </summary>
        internal void NewProjectRequest()
        {
            this.ReadActivePage();

            // On the start page no save question is asked before the new project replaces the
            // current one.
            if ((this._currentPage.ID != PageID.Startseite) && !this._projektManager.AskAndSave())
            {
                return;
            }

            this.CreateNewProject();
            this.GotoPage(PageID.Projektdaten);
            this.SetViewCaption();
            this._projektstatus.UpdateStatus(true);
        }

        /// <summary> Process the show info dialog requested event request from ui. </summary>
        internal void ShowInfoDialogRequest()
        {
            // Shown modally with the main view as parent.
            new InfoDialog().ShowAsDialog(GuiHelper.MainView);
        }

        /// <summary> Process the navigation changed requested event request from ui. </summary>
        /// <param name="id"> Identifier of the page requested to navigate to. </param>
        internal void NavigationChangedRequest(PageID id)
        {
            this.GotoPage(id);
        }

        /// <summary> Updates the diagram api. </summary>
        /// <param name="dataValid"> When <c>true</c>, data is valid, otherwise <c>false</c>. </param>
        private void UpdateDiagramHandler(bool dataValid = true)
        {
            // The valid flag goes to both the diagram and the main view.
            this._diagramm.UpdateView(dataValid);
            this._view.DatenValid = dataValid;
        }

        private void UpdateStatusHandler()
        {
            this._projektstatus.UpdateStatus(false);
        }

        private void ForceUpdateViewHandler()
        {
            this._currentPage.UpdateView();
        }

        private void ResetDiagramScalingHandler()
        {
            this._diagramm.ResetScalingRequest();
        }

        private void CreateNewProject()
        {
            // The UI stays locked while the default project loads and the components are told
            // about it.
            this.LockUIHandler(true);

            this._projektManager.LoadDefaultProject();

            this.NotifyNewProject();

            this.SetViewCaption();
            this.LockUIHandler(false);
        }

        private void ReadActivePage()
        {
            // Before the first page there is no page data to read.
            if (this._currentPage == null)
            {
                return;
            }

            this._currentPage.ReadDataFromView();
        }

        /// <summary> Displays data sheet. </summary>
        internal void ShowDatenerfassungsblattRequest()
        {
            // The data sheet is expected in the program folder; if it is missing the message
            // includes the full path.
            var fileName = Path.Combine(Preferences.ProgramFolder, "Datenerfassungsblatt.pdf");

            if (!File.Exists(fileName))
            {
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_DatenerfassungsblattUnterXXXNichtGefunden + Environment.NewLine + Environment.NewLine + fileName, "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            try
            {
                // Mono's shell execute does not hand a document to xdg-open, so on Unix the viewer is started by name.
                Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? new ProcessStartInfo("xdg-open", "\"" + fileName + "\"") : new ProcessStartInfo(fileName));
            }
            catch
            {
                // Any failure to start a viewer shows this message.
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_PDFViewerNichtGefunden, "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void SetViewCaption()
        {
            string s;

            // The caption starts with a resource prefix and the project title when called from
            // Hydra, otherwise with the project file name; expert and debug markers follow, then "
            // - " and the program name and version, e.g. "file [Debug] - name".
            if (Preferences.CalledFromHydra)
            {
                s = DiwaCalculations.Properties.Resources.rs_HydraulikAssistentProjekt.DPL() + this._projekt.Model.Projektdaten.Title;
            }
            else
            {
                s = this._projekt.Filename;
            }

            if (Preferences.Options.Expertenmodus)
            {
                s += " [" + DiwaCalculations.Properties.Resources.rs_Expertenmodus + "]";
            }

            if (DebugMode.IsActive)
            {
                s +=" [Debug]";
            }
            this._view.SetCaption(s+ " - "+Preferences.ProgramNameAndVersionGui);
        }

        /// <summary> Notifies the project has been changed. </summary>
        private void NotifyNewProject()
        {
            // The old page is marked disabled before the page manager, diagram and status panel
            // each receive the new project, in that order.
            if (this._currentPage != null)
            {
                this._currentPage.Disabled = true;
            }

            this._pageManager.SetProjekt(this.Projekt);
            this._diagramm.SetProjekt(this.Projekt);
            this._projektstatus.SetProjekt(this.Projekt);
        }
        #endregion
    }
}

using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    /// <summary>
    /// Hauptfenster des Programms
    /// </summary>
    internal partial class MainView : Form, IMainView
    {
        /// <summary>
        /// Stays null until SetPresenter runs. That must happen before the form loads, because
        /// MainView_Load already calls into the presenter.
        /// </summary>
        private MainPresenter _presenter = null!;
        private UserControl? _projektstatus;
        private UserControl? _currentPage;
        private UserControl? _diagramm;
        /// <summary>
        /// Nesting depth of SuspendEvents. User handlers act only while it is zero, so every
        /// SuspendEvents needs exactly one ResumeEvents.
        /// </summary>
        private int _eventsAllowedCounter = 0;
        /// <summary>
        /// Both dictionaries are keyed by the page IDs registered in AddNavigationEntry. Looking up
        /// any other ID throws.
        /// </summary>
        private Dictionary<PageID, bool> _navEnabled = [];
        private Dictionary<PageID, Label> _navLabels = [];

        /// <summary>
        /// Konstruktor des Hauptfensters
        /// </summary>
        internal MainView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the index of the first drop-down item whose Name matches exactly, or -1 if there
        /// is none.
        /// </summary>
        private int FindMenuEntry(ToolStripMenuItem menu, string name)
        {
            for (int i = 0; i < menu.DropDownItems.Count; i++)
            {
                if (menu.DropDownItems[i].Name == name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Initialisiert das Fenster wenn das Programm von HYDRA gestartet wird.
        /// Im HYDRA-Modus können keine Projektdateien geöffnet und gespeichert werden. Stattdessen
        /// hat der Benutzer die Möglichkeit, die in HYDRA bereits angelegten Objekte in das Programm
        /// zu importieren.
        /// </summary>
        /// <param name="hydraProjekte">Liste der von HYDRA übergebenen Projektdatensätze</param>
        public void InitHydra(HydraSchnittstelle hydraProjekte)
        {
            // Menüoptionen deaktivieren die für den Hydra-Modus nicht zur Verfügung stehen
            MI_NewProject.Enabled = false;
            MI_OpenProject.Enabled = false;
            MI_SaveProject.Enabled = false;
            MI_SaveProjectAs.Enabled = false;

            // Hydra-Menü in der Menüleiste aktivieren
            MNU_Hydra.Visible = true;

            // Liste mit den von Hydra übergebenen Projektdatensätzen im Hydra-Menü anzeigen
            for (int i = 0; i <= hydraProjekte.Projekte.Count - 1; i++)
            {
                // Tag holds the index into hydraProjekte.Projekte. HydraProjectSelectedRequest
                // reads it back as the record number.
                ToolStripMenuItem hydraProjekt = new ToolStripMenuItem(TextHelper.DPL(Resources.rs_ProjektZu) + hydraProjekte.Projekte[i].HydraName)
                {
                    Tag = i
                };
                hydraProjekt.Click += HydraProjectSelectedRequest;
                MNU_Hydra.DropDownItems.Add(hydraProjekt);
            }
        }

        /// <summary>
        /// Öffnet den Projektdatensatz welcher im Hydra-Menü ausgewählt wurde
        /// </summary>
        private void HydraProjectSelectedRequest(object? sender, EventArgs e)
        {
            _presenter.HydraProjectSelectedRequest((int)((ToolStripMenuItem)sender!).Tag!);
        }

        /// <summary>
        /// Setzt die Liste der anzuzeigenden zuletzt geöffneten Projekte im Menü "Datei"
        /// </summary>
        public List<string> LetzteProjekte
        {
            set
            {
                // The recent-project block sits between these two separators. The lower one exists
                // only while the list is non-empty, so posEnde is -1 on the first call or after an
                // empty list.
                int posStart = FindMenuEntry(MNU_File, "SEP_LetzteProjekteOben");
                int posEnde = FindMenuEntry(MNU_File, "SEP_LetzteProjekteUNTEN");

                // Removes posEnde - posStart items, which are the old entries plus the lower
                // separator. With the upper separator at 11 and the lower at 15, four items go.
                if (posEnde != -1)
                    for (int i = 0; i <= posEnde - posStart - 1; i++)
                    {
                        MNU_File.DropDownItems.RemoveAt(posStart + 1);
                    }
                // For an empty list nothing is inserted, not even the lower separator.
                if (value.Count > 0)
                {
                    ToolStripSeparator ende = new ToolStripSeparator
                    {
                        Name = "SEP_LetzteProjekteUNTEN"
                    };

                    // The separator goes in first, then each entry at the same index in reverse
                    // order. This leaves value[0] directly under the upper separator, numbered &1.
                    MNU_File.DropDownItems.Insert(posStart + 1, ende);

                    for (int i = value.Count - 1; i >= 0; i--)
                    {
                        StringBuilder buf = new StringBuilder(80);
                        // Shortens the path to fit the 80-character buffer, the terminating null
                        // included. The full path is kept in ToolTipText.
                        try { PathCompactPathEx(buf, value[i], 80, 0); }
                        catch (DllNotFoundException) { buf.Append(value[i]); } // Mono: no shlwapi, the full path is shown
                        ToolStripMenuItem item = new ToolStripMenuItem(string.Format("&{0} {1}", i + 1, buf))
                        {
                            ToolTipText = value[i]
                        };
                        item.Click += new System.EventHandler(Item_Click);

                        MNU_File.DropDownItems.Insert(posStart + 1, item);
                    }
                }
            }
        }

        /// <summary>
        /// Handler für das Öffnen eines zuletzt benutzten Projekts
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_Click(object? sender, EventArgs e)
        {
            if (EventsAllowed)
            {
                // The tooltip carries the full path to load, so it must not be replaced by display
                // text.
                _presenter.LoadProjectRequest((sender as ToolStripMenuItem)!.ToolTipText!);
            }
        }

        /// <summary>
        /// Setzt die Diagrammansicht (UserControl)
        /// </summary>
        public UserControl Diagramm
        {
            set
            {
                _diagramm = value;
                _diagramm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                _diagramm.Location = new Point(0, 0);
                LAYOUT_Content.SuspendLayout();
                LAYOUT_Content.Controls.Add(_diagramm, 0, 1);
                LAYOUT_Content.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Wenn TRUE wird der Menüpunkt "Projektbericht" aktiviert
        /// </summary>
        public bool DatenValid
        {
            set
            {
                // DatenValid and BerichtDruckenEnabled drive the same menu item, and whichever is
                // set last wins.
                MI_Projektbericht.Enabled = value;
            }
        }

        /// <summary>
        /// Setzt die Ansicht des Projektstatus (UserControl)
        /// </summary>
        public ProjektstatusView Projektstatus
        {
            set
            {
                _projektstatus = value;
                value.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                value.Location = new Point(0, 0);
                value.Visible = false;
                LAYOUT_Main.SuspendLayout();
                LAYOUT_Main.Controls.Add(value, 2, 0);
                LAYOUT_Main.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Setzt eine neue Page in den Rahmen
        /// </summary>
        /// <param name="page"></param>
        /// <param name="id"></param>
        /// <param name="diagramVisible"></param>
        /// <param name="wholeWindow"></param>
        public void SetPage(UserControl page, PageID id, bool diagramVisible, bool wholeWindow)
        {
            LAYOUT_Main.SuspendLayout();
            LAYOUT_Content.SuspendLayout();

            // Controls austauschen
            if (_currentPage != null)
            {
                LAYOUT_Content.Controls.Remove(_currentPage);
            }

            page.SuspendLayout();
            _currentPage = page;
            _currentPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _currentPage.Location = new Point(0, 0);
            // The one-pixel bottom margin keeps the separator line drawn in
            // LAYOUT_Content_CellPaint visible below the page.
            _currentPage.Margin = new Padding(0, 0, 0, wholeWindow ? 0 : 1);
            LAYOUT_Content.Controls.Add(_currentPage, 0, 0);

            // Layout für die UserControls anpassen
            LAYOUT_LeftBar.Visible = !wholeWindow;
            // Projektstatus must have been set before the first SetPage call, or this throws.
            _projektstatus!.Visible = !wholeWindow;

            // With the diagram shown, the page row shrinks to its content and the diagram row
            // takes the rest. Without it, the page fills the area and the diagram row collapses to
            // zero.
            LAYOUT_Content.RowStyles[0].SizeType = diagramVisible ? SizeType.AutoSize : SizeType.Percent;
            LAYOUT_Content.RowStyles[0].Height = diagramVisible ? 00 : 100;
            LAYOUT_Content.RowStyles[1].SizeType = diagramVisible ? SizeType.Percent : SizeType.Absolute;
            LAYOUT_Content.RowStyles[1].Height = diagramVisible ? 100 : 00;

            // Inner panels resume without layout, so only the outer ResumeLayout(true) triggers a
            // layout pass.
            page.ResumeLayout(false);
            LAYOUT_Content.ResumeLayout(false);
            LAYOUT_Main.ResumeLayout(true);

            // Integer division maps a sub-page ID to its navigation entry, e.g. 305 becomes 300.
            // Only IDs registered in AddNavigationEntry get highlighted.
            MarkNavigationEntry((PageID)((int)id / 100 * 100));
        }

        private void MarkNavigationEntry(PageID id)
        {
            foreach (object item in PNL_Navigation.Controls)
            {
                // Every child of PNL_Navigation is a panel whose first control is its label.
                // Headers carry Tag -1 and are skipped.
                Label itemLabel = (Label)((Panel)item).Controls[0];
                if ((int)itemLabel.Tag != -1)
                {
                    if ((PageID)itemLabel.Tag == id)
                    {
                        // A new Font is needed because a Font's style cannot be changed in place.
                        itemLabel.Font = new Font(itemLabel.Font, FontStyle.Bold);
                    }
                    else
                    {
                        itemLabel.Font = new Font(itemLabel.Font, FontStyle.Regular);
                    }
                }
            }
        }

        /// <summary>
        /// Initialisiert den Zeiger auf den Presenter den die Ansicht bei Benutzereingaben aufruft
        /// </summary>
        /// <param name="presenter"></param>
        internal void SetPresenter(MainPresenter presenter)
        {
            _presenter = presenter;
        }

        /// <summary>
        /// Handler für das Laden des Fensters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainView_Load(object? sender, EventArgs e)
        {
            // Initialisierung
            GuiHelper.ConfigureForm(this);
            // The window opens maximized (layout); Mono cannot maximize without a window manager
            // (Xvfb), so its normal bounds are the screen's working area as well.
            Bounds = Screen.FromControl(this).WorkingArea;
            InitNavigation();
            // The logo is centered horizontally in the navigation panel. The logo panel is made 45
            // scaled pixels taller than the image.
            Bitmap produktfoto = new Bitmap(Path.Combine(Preferences.ImageFolder, "mainlogo.png"));
            IMG_Logo.Image = produktfoto;
            IMG_Logo.Size = produktfoto.Size;
            IMG_Logo.Top = 0;
            IMG_Logo.Left = (PNL_Navigation.Width - IMG_Logo.Width) / 2;
            PNL_Logo.Height = IMG_Logo.Height + GuiHelper.ScaleDpi(45);

            // Fensterinhalt initialisieren
            Icon = new Icon(Path.Combine(Preferences.ImageFolder, "application.ico"));
            // The item is shown only while the debug marker file exists at load time.
            MI_StartDesigner.Visible = DebugMode.IsActive;

            // Im Normalmodus ist das Hydra-Menü nicht sichtbar
            MNU_Hydra.Visible = false;

            // The Hydra menu is hidden before this call, so InitHydra only leaves it visible if it
            // runs during or after this call.
            _presenter.ViewOpenRequest();
        }

        private void InitNavigation()
        {
            PNL_Logo.BackColor = Preferences.Configuration.NavigationBackgroundColor;
            PNL_Navigation.BackColor = Preferences.Configuration.NavigationBackgroundColor;
            AddNavigationHeader(Resources.rs_Projekt, Preferences.Configuration.NavigationHeaderProjektBackgroundColor);
            AddNavigationEntry(Resources.rs_Projektdaten, PageID.Projektdaten);
            AddNavigationEntry(Resources.rs_Berechnungsvariante, PageID.Berechnungsvariante);
            AddNavigationHeader(Resources.rs_Entnahme, Preferences.Configuration.NavigationHeaderEntnahmeBackgroundColor);
            AddNavigationEntry(Resources.rs_Bedarf, PageID.Bedarf);
            AddNavigationHeader(Resources.rs_Trinkwassererwaermung, Preferences.Configuration.NavigationHeaderHeizenBackgroundColor);
            AddNavigationEntry(Resources.rs_System, PageID.Systemtyp);
            AddNavigationEntry(Resources.rs_VolumenUndLeistung, PageID.Heizen);
            AddNavigationHeader(Resources.rs_Produkte, Preferences.Configuration.NavigationHeaderSpeicherBackgroundColor);
            AddNavigationEntry(Resources.rs_Produktauswahl, PageID.Speicher);
        }

        private void AddNavigationHeader(string text, Color color)
        {
            Panel pnlHeader = new Panel
            {
                Parent = PNL_Navigation,
                Dock = DockStyle.Top,
                BackColor = color,
                Height = GuiHelper.ScaleDpi(30),
                Tag = -1
            };
            // With Dock Top, each panel brought to the front docks below those added earlier, so
            // headers and entries appear top to bottom in call order.
            pnlHeader.BringToFront();
            Label lblHeader = new Label
            {
                Parent = pnlHeader,
                Tag = -1,
                Text = text,
                TextAlign = ContentAlignment.MiddleLeft,
                AutoSize = false,
                ForeColor = Preferences.Configuration.NavigationTextColor,
                Font = new Font(new FontFamily(Preferences.Configuration.DefaultFontname), Preferences.Configuration.DefaultFontsize * 1.2f, FontStyle.Bold)
            };
            // Vertical padding centers the text in a 30-pixel row, using the label's height before
            // docking. A 23-pixel label gets 3 pixels above and below.
            int offset = (30 - lblHeader.Height) / 2;
            lblHeader.Padding = new Padding(5, offset, 0, offset);
            lblHeader.Dock = DockStyle.Fill;
        }

        private void AddNavigationEntry(string text, PageID id)
        {
            Panel pnlEntry = new Panel
            {
                Parent = PNL_Navigation,
                Dock = DockStyle.Top,
                BackColor = Preferences.Configuration.NavigationBackgroundColor,
                Height = GuiHelper.ScaleDpi(32),
                Tag = (int)id
            };
            // Click is wired on both panel and label because the label fills the panel and
            // receives the clicks on its area.
            pnlEntry.Click += new System.EventHandler(NavigationEntryClicked);
            pnlEntry.BringToFront();
            Label lblEntry = new Label
            {
                Parent = pnlEntry,
                Text = text,
                TextAlign = ContentAlignment.MiddleLeft,
                AutoSize = false,
                Tag = (int)id,
                ForeColor = Preferences.Configuration.NavigationTextColor,
                Font = new Font(new FontFamily(Preferences.Configuration.DefaultFontname), Preferences.Configuration.DefaultFontsize * 1.2f, FontStyle.Regular)
            };
            int offset = (32 - lblEntry.Height) / 2;
            lblEntry.Padding = new Padding(20, offset, 0, offset);
            lblEntry.Dock = DockStyle.Fill;
            lblEntry.Click += new System.EventHandler(NavigationEntryClicked);
            // Add throws if the same PageID is registered twice.
            _navEnabled.Add(id, true);
            _navLabels.Add(id, lblEntry);
        }

        private Color GetDarkColor(Color color)
        {
            // Halves each channel and returns an opaque color, e.g. (200, 100, 50) becomes (100,
            // 50, 25).
            return Color.FromArgb(color.R / 2, color.G / 2, color.B / 2);
        }

        public void EnableNavigationEntry(PageID pageID, bool enabled)
        {
            // Throws for IDs not added by InitNavigation, so this may only be called after the
            // form has loaded.
            Label lblEntry = _navLabels[pageID];
            _navEnabled[pageID] = enabled;
            if (enabled)
            {
                lblEntry.ForeColor = Preferences.Configuration.NavigationTextColor;
            }
            else
            {
                lblEntry.ForeColor = GetDarkColor(Preferences.Configuration.NavigationTextColor);
            }
        }

        private void NavigationEntryClicked(object? sender, EventArgs e)
        {
            if (!EventsAllowed)
                return;

            // Tag holds the PageID as a boxed int, which unboxes to the enum directly.
            PageID id = (PageID)((Control)sender!).Tag!;
            // Disabled entries still receive clicks but are ignored here. Apart from that, they
            // are only drawn darker.
            if (_navEnabled[id])
            {
                _presenter.NavigationChangedRequest(id);
            }
        }

        /// <summary>
        /// Setzt den Text im Titel des Fensters
        /// </summary>
        public void SetCaption(string text)
        {
            Text = text;
        }

        /// <summary>
        /// Handler für den Menüpunkt "Info"
        /// </summary>
        private void MI_Info_Click(object? sender, EventArgs e)
        {
            if (EventsAllowed)
                _presenter.ShowInfoDialogRequest();
        }

        /// <summary>
        /// Handler für den Menüpunkt "Online-Hilfe"
        /// </summary>
        private void MI_ShowHelp_Click(object? sender, EventArgs e)
        {
            if (EventsAllowed)
                _presenter.ShowHelpRequest();
        }

        /// <summary>
        /// Handler für den Menüpunkt "Neues Projekt"
        /// </summary>
        private void MI_NewProject_Click(object? sender, EventArgs e)
        {
            if (EventsAllowed)
                _presenter.NewProjectRequest();
        }

        /// <summary>
        /// Handler für den Menüpunkt "Projekt öffnen"
        /// </summary>
        private void MI_OpenProject_Click(object? sender, EventArgs e)
        {
            // An empty path marks the plain open command, whereas a recent entry passes its stored
            // full path.
            if (EventsAllowed)
                _presenter.LoadProjectRequest("");
        }

        /// <summary>
        /// Handler für den Menüpunkt "Projekt speichern"
        /// </summary>
        private void MI_SaveProject_Click(object? sender, EventArgs e)
        {
            if (EventsAllowed)
                _presenter.SaveProjectRequest();
        }

        /// <summary>
        /// Handler für den Menüpunkt "Projekt speichern als"
        /// </summary>
        private void MI_SaveProjectAs_Click(object? sender, EventArgs e)
        {
            if (EventsAllowed)
                _presenter.SaveProjectAsRequest();
        }

        /// <summary>
        /// Handler für den Menüpunkt "Beenden"
        /// </summary>
        private void MI_CloseApplication_Click(object? sender, EventArgs e)
        {
            if (EventsAllowed)
                Close();
        }

        /// <summary>
        /// Handler vor dem Schließen des Fensters.
        /// </summary>
        private void MainView_FormClosing(object? sender, FormClosingEventArgs e)
        {
            // While events are suspended, the window closes without asking the presenter.
            if (EventsAllowed)
            {
                e.Cancel = !_presenter.ViewCloseRequest();
            }
        }

        /// <summary>
        /// Handler für das Öffnen des Menüs "Datei"
        /// </summary>
        private void MNU_File_DropDownOpening(object? sender, EventArgs e)
        {
            if (EventsAllowed)
                _presenter.DateiMenuDropDownRequest();
        }

        /// <summary>
        /// Handler für den Menüpunkt "Bedarf Exportieren"
        /// </summary>
        private void MI_BedarfExportieren_Click(object? sender, EventArgs e)
        {
            if (EventsAllowed)
                _presenter.BedarfExportierenRequest();
        }

        /// <summary>
        /// Handler für den Menüpunkt "Datenerfassungsblatt"
        /// </summary>
        private void MI_Datenerfassungsblatt_Click(object? sender, EventArgs e)
        {
            if (EventsAllowed)
                _presenter.ShowDatenerfassungsblattRequest();
        }

        /// <summary>
        /// Handler für den Menüpunkt "HYDRA-Export"
        /// </summary>
        private void MI_HydraExport_Click(object? sender, EventArgs e)
        {
            if (EventsAllowed)
                _presenter.CloseViewAndHydraExportRequest();
        }

        /// <summary>
        /// Handler für den Menüpunkt "Optionen"
        /// </summary>
        private void MI_Optionen_Click(object? sender, EventArgs e)
        {
            if (EventsAllowed)
                _presenter.ShowOptionsRequest();
        }

        /// <summary>
        /// Handler für das Zeichnen des Trennbalkens unter dem Header.
        /// </summary>
        private void LAYOUT_Content_CellPaint(object? sender, TableLayoutCellPaintEventArgs e)
        {
            // Only the page row gets the line, drawn along its bottom pixel row as the bar above
            // the diagram.
            if (e.Row != 0)
            {
                return;
            }
            using Pen pen = new Pen(Preferences.Configuration.GroupboxLineColor);
            e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
        }

        /// <summary>
        /// Handler für das Ändern der DPI-Skalierung
        /// </summary>
        private void MainView_DpiChangedAfterParent(object sender, EventArgs e)
        {
        }

        #region Events
        /// <summary>
        /// Schaltet die Eventbehandlung aus
        /// </summary>
        public void SuspendEvents()
        {
            _eventsAllowedCounter++;
        }

        /// <summary>
        /// Schaltet die Eventbehandlung an
        /// </summary>
        public void ResumeEvents()
        {
            _eventsAllowedCounter--;
        }

        private bool EventsAllowed
        {
            get
            {
                // A counter below zero after an unmatched ResumeEvents also blocks all handlers.
                return _eventsAllowedCounter == 0;
            }
        }
        #endregion

        /// <summary>
        /// Wenn TRUE wird der Menüpunkt "Projektbericht" aktiviert
        /// </summary>
        public bool BerichtDruckenEnabled
        {
            set
            {
                MI_Projektbericht.Enabled = value;
            }
        }
        /// <summary>
        /// Handler für den Menüpunkt "Projektbericht"
        /// </summary>
        private void MI_Projektbericht_Click(object sender, EventArgs e)
        {
            _presenter.ProjektberichtHandler();
        }

        #region API Pool private static
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        private static extern bool PathCompactPathEx(
        [Out] StringBuilder pszOut,
        string szPath,
        int cchMax,
        int dwFlags);
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;
using static QuareTix.Diwa.Preferences;

namespace QuareTix.Diwa
{
    //=============================================================================
    //
    // View
    //
    //=============================================================================
    internal partial class TagesprofileVerwaltenView : Form, ITagesprofileVerwaltenView
    {
        /// <summary>
        /// Folder id to folder node. The key is either BaseFolder or a profile id.
        /// </summary>
        private Dictionary<string, TreeNode> _systemProfilesNodes = new Dictionary<string, TreeNode>();
        private TagesprofileVerwaltenPresenter _presenter;
        /// <summary>
        /// Null until InitProfiles runs, so AddUserProfile must come after it.
        /// </summary>
        private TreeNode _userProfilesNode;
        /// <summary>
        /// Nesting depth of SuspendEvents calls. Handlers act only at zero. AddProfil suspends
        /// inside InitProfiles, so the count goes 1, 2, 1, 0. Every Suspend needs exactly one
        /// Resume.
        /// </summary>
        private int _eventsAllowedCounter;
        /// <summary>
        /// Grid rows 0 and 1 hold the column caption and the unit symbol, so data value i sits in
        /// grid row i + 2. For example, value 5 is in row 7.
        /// </summary>
        private const int NR_FIXED_ROWS = 2;

        /// <summary>
        /// Default Constructor
        /// </summary>
        internal TagesprofileVerwaltenView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passt den Presenter für diese View an
        /// </summary>
        /// <param name="pres"></param>
        internal void SetPresenter(TagesprofileVerwaltenPresenter pres)
        {
            // Must be set before the form loads. Load, Resize and the button handlers call
            // _presenter without a null check.
            _presenter = pres;
        }

        /// <summary>Alle Events unterdrücken nach 'SuspendEvents' bis 'ResumeEvents' aufgerufen wird</summary>
        private void SuspendEvents()
        {
            _eventsAllowedCounter++;
        }

        /// <summary>Unterdrückung von Events nach 'SuspendEvents' aufheben</summary>
        private void ResumeEvents()
        {
            _eventsAllowedCounter--;
        }

        /// <summary>Events nur feuern, wenn Events nicht unterdrückt werden</summary>
        private bool EventsAllowed
        {
            get
            {
                // true = erlaubt; 
                return _eventsAllowedCounter == 0;
            }
        }

        /// <summary>
        /// RadioButton, der bestimmt, ob eine Summenlinie oder das Verteilverfahren angewendet werden soll
        /// </summary>
        public bool DiagrammAnsichtSummenlinie => RB_Diagramm_Summenlinie.Checked;

        /// <summary>
        /// Breite des Diagrammes
        /// </summary>
        public int DiagramWidth => IMG_Diagramm.Width;

        /// <summary>
        /// Höhe des Diagrammes
        /// </summary>
        public int DiagramHeight => IMG_Diagramm.Height;

        /// <summary>
        /// Einheit, in der in der Tabelle der Tagesprofile die Werte angezeigt werden 
        /// </summary>
        public TagesprofilEinheit TabelleEinheit => (CMB_TabelleEinheit.SelectedItem as EinheitComboItem).Einheit;

        /// <summary>
        /// Ein neues Tagesprofil zur Liste der im Baum angezeigten Profile hinzufügen
        /// </summary>
        /// <param name="profil"></param>
        public void AddUserProfile(Tagesprofil profil)
        {
            AddProfil(_userProfilesNode, profil);
            _userProfilesNode.Expand();
        }

        /// <summary>
        /// Rekursiv die TreeNodes nach einem Tagesprofil durchsuchen
        /// </summary>
        /// <param name="profil">Das im TreeView selektierte Tagesprofil</param>
        /// <param name="parentNode">Das Verzeichnis, in welchem nach Tagesprofilen gesucht wurde</param>
        /// <returns>Das gefundene TreeNode</returns>
        private TreeNode GetNode(Tagesprofil profil, TreeNode parentNode)
        {
            // Reference comparison on Tag. Folder and root nodes carry no profile, so only profile
            // nodes match.
            if (parentNode.Tag == profil)
            {
                return parentNode;
            }

            // Depth-first over every child, collapsed ones included.
            foreach (TreeNode node in parentNode.Nodes)
            {
                if (node.Tag == profil)
                {
                    return node;
                }

                // Alle Nodes des Baumes müssen überprüft werden, da das TreeView nicht wissen kann, welche
                // Nodes geöffnet (expandiert) wurden
                TreeNode t = GetNode(profil, node);
                if (t != null)
                {
                    return t;
                }
            }

            return null;
        }

        /// <summary>
        /// Sucht eine TreeNode zum Tagesprofil
        /// </summary>
        /// <param name="profil">Das im TreeView selektierte Tagesprofil</param>
        /// <returns>Die gefundene TreeNode</returns>
        private TreeNode GetNode(Tagesprofil profil)
        {
            // Throws if the profile has no node, so profil must already be in the tree.
            foreach (TreeNode node in TREE_Profiles.Nodes)
            {
                TreeNode n = GetNode(profil, node);
                if (n != null)
                {
                    return n;
                }
            }

            // Diese Zeile sollte nie erreicht werden
            throw new Exception("Treenode not found");
        }

        /// <summary>
        /// Die übergeordnete TreeNode zu einer angegebenen ID ermitteln
        /// </summary>
        /// <param name="id">Die Id eines Tagesprofils</param>
        /// <returns>Die übergeordnete TreeNode</returns>
        private TreeNode GetParentNode(string id)
        {
            // The folder id is the part before the last directory separator, so "A\B\C" yields "A\B".
            // That folder must already be a key. An id without a separator makes Substring throw.
            return _systemProfilesNodes[id.Substring(0, id.LastIndexOf(System.IO.Path.DirectorySeparatorChar))];
        }

        /// <summary>
        /// Alle Eingabefelder editierbar / nicht editierbar machen.
        /// </summary>
        /// <param name="userDefined">Ob das aktuelle Profil vom Benutzer definiert wurde. Diese können nur von den
        /// Benutzern direkt verändert werden</param>
        public void EnableDataInput(bool userDefined)
        {
            BT_Delete.Enabled = userDefined;
            BT_Save.Enabled = userDefined;

            TXT_Name.Enabled = userDefined;
            RB_InklVerteilverluste.Enabled = userDefined;
            RB_OhneVerteilverluste.Enabled = userDefined;

            // Non-user profiles are read-only and select whole rows.
            GRID_Daten.ReadOnly = !userDefined;
            GRID_Daten.SelectionMode = userDefined
                                           ? DataGridViewSelectionMode.CellSelect
                                           : DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>Den 'Übernehmen'-Knopf (de-)aktivieren</summary>
        /// <param name="enabled">'true', if "BT_Save" is enabled, otherwise 'false'.</param>
        public void EnableSave(bool enabled)
        {
            BT_Save.Enabled = enabled;
        }

        /// <summary>Den 'Auswählen'-Knopf (de-)aktivieren</summary>
        /// <param name="enabled">'true', if "BT_Select" is enabled, otherwise 'false'.</param>
        public void EnableSelect(bool enabled)
        {
            BT_Select.Enabled = enabled;
        }

        /// <summary>
        /// Eine Liste der Tagesprofile im TreeView anzeigen
        /// </summary>
        public void InitProfiles(TagesprofilDictionary systemProfiles, List<Tagesprofil> userProfiles)
        {
            SuspendEvents();
            TREE_Profiles.Nodes.Clear();

            // The dictionary is never cleared, unlike the tree. A second InitProfiles call on the
            // same view would throw on the duplicate BaseFolder key.
            _systemProfilesNodes.Add(systemProfiles.BaseFolder, TREE_Profiles.Nodes.Add(Resources.rs_VordefinierteProfile));

            // Ordinal or culture order still puts "A" before "A\B", so a parent folder node always
            // exists before its children are looked up.
            foreach (var id in systemProfiles.Keys.OrderBy(x => x).ToList())
            {
                // Oberverzeichnis einfügen
                if (!_systemProfilesNodes.ContainsKey(id))
                {
                    // Folder nodes show the translated name, but the dictionary key stays the raw
                    // id.
                    TreeNode tmpnode = GetParentNode(id).Nodes.Add(TagesprofilDictionary.TranslatedFoldername(id));
                    _systemProfilesNodes.Add(id, tmpnode);
                }

                TreeNode node  = _systemProfilesNodes[id];
                AddProfiles(node, systemProfiles[id]);
            }

            // Added after all system folders so the user group is the last root node.
            _userProfilesNode = TREE_Profiles.Nodes.Add(Resources.rs_BenutzerdefiniertImportiert);
            AddProfiles(_userProfilesNode, userProfiles);

            ResumeEvents();
        }

        /// <summary>
        /// Auslesen der vom Benutzer eingestellten Parameter
        /// </summary>
        /// <param name="profil">Ausgewähltes Tagesprofil</param>
        public void ReadParameters(Tagesprofil profil)
        {
            profil.Name = TXT_Name.Text;
            profil.InklVerteilverlusten = RB_InklVerteilverluste.Checked;
        }

        /// <summary>
        /// Entfernen eines Benutzerdefinierten Tagesprofils im TreeView
        /// </summary>
        public void RemoveUserProfile(Tagesprofil profil)
        {
            SuspendEvents();
            // The node sits below the user folder node; Mono's Nodes.Remove only looks in the
            // root collection, so the node removes itself.
            GetNode(profil).Remove();
            ResumeEvents();
        }

        /// <summary>
        /// Einem Tagesprofil im Treeview einen neuen Namen geben
        /// </summary>
        /// <param name="profil">Ausgewähltes Tagesprofil</param>
        public void RenameUserProfile(Tagesprofil profil)
        {
            SuspendEvents();
            // Takes the name from the text box, not from profil.Name.
            GetNode(profil).Text = TXT_Name.Text;
            ResumeEvents();
        }

        /// <summary>
        /// Das gewünschte Tagesprofil im TreeView auswählen
        /// </summary>
        public void SelectProfile(Tagesprofil profil)
        {
            SuspendEvents();
            // Events are suspended, so the selection does not trigger ProfilSelectedRequest back
            // into the presenter. BeforeSelect still runs and cancels folder nodes.
            TREE_Profiles.SelectedNode = GetNode(profil);
            ResumeEvents();
        }

        /// <summary>
        /// Den Gesamtbedarf des Tagesprofiles anzeigen
        /// </summary>
        /// <param name="gesamtbedarf"></param>
        public void ShowGesamtbedarf(double gesamtbedarf)
        {
            // Same unit as the table, but 1 decimal place here against 3 in the grid.
            Unit einheit = Tagesprofil.GetEinheit(TabelleEinheit);
            LBL_Gesamtbedarf.Text = UnitConvert.ToUserValueWithDecimalPlaces(gesamtbedarf, einheit, 1);
        }

        /// <summary>
        /// Eine Reihe Daten im Grid anzeigen
        /// </summary>
        public void ShowDaten(Dataseries daten)
        {
            SuspendEvents();
            GRID_Daten.SuspendLayout();
            GRID_Daten.Rows.Clear();
            GRID_Daten.ColumnCount = 2;
            GRID_Daten.ColumnHeadersVisible = false;
            // For example, 24 values give 26 rows.
            GRID_Daten.RowCount = daten.Count + NR_FIXED_ROWS;
            GRID_Daten.RowHeadersVisible = false;
            GRID_Daten.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            GRID_Daten.GridColor = Preferences.Configuration.BackgroundColor;
            GRID_Daten.MultiSelect = false;
            // Freezing a row also freezes the rows above it, so both header rows stay visible
            // while scrolling.
            GRID_Daten.Rows[1].Frozen = true;

            int  t = daten.StartTime;
            Unit einheit = Tagesprofil.GetEinheit(TabelleEinheit);

            GRID_Daten.Rows[0].Cells[0].Value = Resources.rs_Uhrzeit;

            GRID_Daten.Rows[1].Cells[0].Value = "hh:mm:ss";

            GRID_Daten.Rows[0].Cells[1].Value = Resources.rs_Energie;
            GRID_Daten.Rows[1].Cells[1].Value = einheit.Symbol;

            GRID_Daten.Columns[0].ReadOnly = true;
            GRID_Daten.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            GRID_Daten.Columns[1].ReadOnly = false;
            GRID_Daten.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            for (int i = 0; i < daten.Count; i++)
            {
                GRID_Daten.Rows[i + NR_FIXED_ROWS].Cells[0].Value =
                    MathHelper.FormatTime(t, true);
                GRID_Daten.Rows[i + NR_FIXED_ROWS].Cells[1].Value =
                    UnitConvert.ToUserValueWithDecimalPlaces(daten.Data[i], einheit, 3);
                t += daten.Interval;
            }

            // Needs at least one data value. With an empty series row 2 does not exist and this
            // throws. Events are suspended so SelectionChanged does not redirect this selection.
            GRID_Daten.Rows[NR_FIXED_ROWS].Cells[1].Selected = true;
            GRID_Daten.ResumeLayout();
            ResumeEvents();
        }

        /// <summary>
        /// Diagrammansicht anzeigen
        /// </summary>
        /// <param name="bmp"></param>
        public void ShowDiagramm(Bitmap bmp)
        {
            var tmp = IMG_Diagramm.Image;
            IMG_Diagramm.Image = bmp;
            // The old bitmap is disposed only after the PictureBox no longer shows it. The view
            // owns bmp from here on, and the caller must not dispose it.
            if (tmp != null) tmp.Dispose();
        }

        /// <summary>
        /// Informationen des Tagesprofiles anzeigen
        /// </summary>
        /// <param name="profil">Ausgewähltes Tagesprofil</param>
        public void ShowParameters(Tagesprofil profil)
        {
            SuspendEvents();
            // ReadParameters writes this text back into Name, so the translated name becomes the
            // stored name.
            TXT_Name.Text = profil.TranslatedName;
            RB_InklVerteilverluste.Checked = profil.InklVerteilverlusten;
            RB_OhneVerteilverluste.Checked = !profil.InklVerteilverlusten;

            PNL_InfosSystemProfile.Visible = !profil.UserDefined;
            LBL_IstEinBenutzerdefiniertesTagesprofil.Visible = profil.UserDefined;

            // Only updated when the current language has an entry. Otherwise the previous
            // profile's text stays.
            if (profil.Infos.TryGetValue(Configuration.Language, out var infoLanguage))
            {
                LBL_Informationen.Text = String.Join(Environment.NewLine, infoLanguage);
            }

            ResumeEvents();
        }

        /// <summary>
        /// Einrichten der Form beim Laden
        /// Initialiserung von verschiedenen Steuerelementen
        /// </summary>
        private void TagesprofileVerwaltenView_Load(object sender, EventArgs e)
        {
            //----- Eventhandlers deaktivieren, da sie ansonsten während der Initialisierung
            //      der Form gefeuert werden.
            SuspendEvents();

            //----- GUI spezifische Sachen				
            GuiHelper.ConfigureForm(this);

            //----- Combo Box für Einheit im Grid.
            CMB_TabelleEinheit.DisplayMember = "Text";
            CMB_TabelleEinheit.ValueMember = "Einheit";
            CMB_TabelleEinheit.Items.Add(new EinheitComboItem(
                                             Tagesprofil.GetEinheit(TagesprofilEinheit.Joule).Symbol, TagesprofilEinheit.Joule));
            CMB_TabelleEinheit.Items.Add(new EinheitComboItem(
                                             Tagesprofil.GetEinheit(TagesprofilEinheit.Wattstunde).Symbol, TagesprofilEinheit.Wattstunde));
            // Index 0 is WATT, the default. Events are suspended here, so no table refresh request
            // is sent.
            CMB_TabelleEinheit.SelectedIndex = 0;

            //----- diverses
            RB_Diagramm_Summenlinie.Checked = true;
            RB_Diagramm_Intervalle.Checked = false;
            // Export is only reachable in debug mode.
            BT_ExportDINEN12831.Enabled = DebugMode.IsActive;

            //----- Eventhandlers aktivieren
            ResumeEvents();

            //----- Da alle Formulare aufgebaut sind => dem Presenter melden
            _presenter.ViewOpenRequest();
        }

        /// <summary>
        /// Fügt ein neues Tagesprofil zu einer angegebenen TreeNode hinzu
        /// </summary>
        /// <param name="parentNode">Die übergeordnete Treenode</param>
        /// <param name="profil">Das hinzuzufügende Tagesprofil</param>
        private void AddProfil(TreeNode parentNode, Tagesprofil profil)
        {
            SuspendEvents();
            // Tag links the node to its profile for GetNode and AfterSelect.
            parentNode.Nodes.Add(profil.TranslatedName).Tag = profil;
            ResumeEvents();
        }

        /// <summary>
        /// Fügt die Tagesprofile einer Liste in die übergeordnete TreeNode ein
        /// </summary>
        /// <param name="parentNode">Die übergeordnete TreeNode</param>
        /// <param name="liste">Die Liste der Tagesprofile</param>
        private void AddProfiles(TreeNode parentNode, List<Tagesprofil> liste)
        {
            foreach (Tagesprofil profil in liste)
            {
                AddProfil(parentNode, profil);
            }
        }

        /// <summary>
        /// BT_Close.OnClick
        /// </summary>
        private void BT_Close_Click(object sender, EventArgs e)
        {
            _presenter.ViewCloseCancelRequest();
        }

        /// <summary>
        /// BT_Copy.OnClick
        /// </summary>
        private void BT_Copy_Click(object sender, EventArgs e)
        {
            _presenter.CopyRequest();
        }

        /// <summary>
        /// BT_Delete.OnClick
        /// </summary>
        private void BT_Delete_Click(object sender, EventArgs e)
        {
            _presenter.DeleteUserProfileRequest();
        }

        /// <summary>
        /// BT_ExportDINEN12831.OnClick
        /// </summary>
        private void BT_ExportDINEN12831_Click(object sender, EventArgs e)
        {
            _presenter.ExportDINEN12831Request();
        }

        /// <summary>
        /// BT_Import.OnClick
        /// </summary>
        private void BT_Import_Click(object sender, EventArgs e)
        {
            _presenter.ImportRequest();
        }

        /// <summary>
        /// BT_Save.OnClick
        /// </summary>
        private void BT_Save_Click(object sender, EventArgs e)
        {
            _presenter.SaveRequest();
        }

        /// <summary>
        /// BT_Select.OnClick
        /// </summary>
        private void BT_Select_Click(object sender, EventArgs e)
        {
            _presenter.ViewCloseSelectRequest();
        }

        /// <summary>
        /// RB_Diagramm_Intervalle.OnClick
        /// RB_Diagramm_Summenlinie.OnClick
        /// </summary>
        private void DiagrammAnsichtChanged(object sender, EventArgs e)
        {
            // Wired to Click, not CheckedChanged, so setting Checked in code never reaches here.
            if (EventsAllowed)
            {
                _presenter.DiagrammAnsichtChangedRequest();
            }
        }

        /// <summary>
        /// Dem Presenter mitteilen, wenn diese Form geschlossen wird.
        /// FormClosing Event wird gefeuert, wenn die Kreuze zum Schliessen des Fensters angeklickt werden.
        /// </summary>
        private void TagesprofileVerwaltenView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled when the presenter answers false.
            e.Cancel = !_presenter.ViewCloseQueryRequest();
        }

        /// <summary>
        /// Event, wenn die Form ihre Grösse verändert.
        /// </summary>
        private void TagesprofileVerwaltenView_Resize(object sender, EventArgs e)
        {
            // Not gated by EventsAllowed, so a resize reaches the presenter even while events are
            // suspended.
            _presenter.DiagrammAnsichtChangedRequest();
        }

        /// <summary>
        /// Benutzer hat eine Zelle des Grids editiert.
        /// </summary>
        private void GRID_Daten_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Wenn die Werte nicht korrekt waren, wird der originale
            // Wert im Grid angezeigt.
            GRID_Daten.Rows[e.RowIndex].Cells[e.ColumnIndex].Value =
                _presenter.DataChangedRequest((string)GRID_Daten.Rows[e.RowIndex].Cells[0].Value,
                                       (string)GRID_Daten.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
        }

        /// <summary>
        /// Event feuert, wenn die Einheit in der Tabelle der Tagesprofile geändert wird
        /// </summary>
        private void CMB_TabelleEinheit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (EventsAllowed)
            {
                _presenter.TabellenAnsichtChangedRequest();
            }
        }

        /// <summary>
        /// Event, wenn im TreeView ein neues Tagesprofil ausgewählt wird.
        /// </summary>
        private void TREE_Profiles_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (EventsAllowed)
            {
                // The cast yields null for a node without a profile.
                _presenter.ProfilSelectedRequest(e.Node.Tag as Tagesprofil);
            }
        }

        /// <summary>
        /// Prevent that the root node is selected.
        /// </summary>
        private void TREE_Profiles_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Root ist nicht selektierbar
            // & Verzeichnis ist nicht selektierbar
            e.Cancel = (e.Node.Level == 0) || e.Node.Nodes.Count > 0;
        }

        /// <summary>
        /// Derzeit ausgewählte Zelle des Grids hat geändert.
        /// </summary>
        private void GRID_Daten_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps the selection on an editable value cell. A click on the time column or a
            // header row jumps to column 1: row 0 goes to row 2, and row 5 col 0 goes to row 5 col
            // 1.
            if (!EventsAllowed) return;
            if (GRID_Daten.SelectedCells.Count == 0) return;

            // Setting Selected below raises SelectionChanged again, and suspending stops that
            // recursion.
            SuspendEvents();
            int rowIdx = GRID_Daten.SelectedCells[0].RowIndex;
            if ((GRID_Daten.SelectedCells[0].ColumnIndex == 0) ||
                (rowIdx < NR_FIXED_ROWS))
            {
                rowIdx = Math.Max(NR_FIXED_ROWS, rowIdx);
                GRID_Daten.Rows[rowIdx].Cells[1].Selected = true;
            }
            ResumeEvents();
        }

        /// <summary>
        /// Edit-Event des Grids. Verhindert dass die Zeilen mit den Einheiten-Zeilen editierbar sind.
        /// </summary>
        private void GRID_Daten_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Header rows are never editable, even for user profiles.
            e.Cancel = (e.RowIndex < NR_FIXED_ROWS);
        }

        /// <summary>
        /// Zellen angezeigt wenden. Linien um gewisse Zellen zu zeicnen.
        /// </summary>
        private void GRID_Daten_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            e.PaintBackground(e.ClipBounds, true);
            e.PaintContent(e.ClipBounds);

            // Gray line under the unit row separates the headers from the data.
            if (e.RowIndex == 1)
            {
                // Horizontale Linie
                e.Graphics.DrawLine(Pens.Gray, 0, e.CellBounds.Bottom - 1,
                                    e.CellBounds.Right, e.CellBounds.Bottom - 1);
            }
            // Gray line on the right edge of the time column.
            if (e.ColumnIndex == 0)
            {
                // Vertikale Linie
                e.Graphics.DrawLine(Pens.Gray, e.CellBounds.Right - 1, 0,
                                    e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
            }
            // Marking the event handled suppresses default painting, which is why background and
            // content are painted explicitly above.
            e.Handled = true;
        }

        /// <summary>
        /// Event nachdem die Splitter-Position geändert wurde
        /// </summary>
        private void splitter2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moving the splitter changes the chart size, so the chart is redrawn.
            if (EventsAllowed)
            {
                _presenter.DiagrammAnsichtChangedRequest();
            }
        }

        /// <summary>
        /// Event nachdem die Splitter-Position geändert wurde
        /// </summary>
        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moving the splitter changes the chart size, so the chart is redrawn.
            if (EventsAllowed)
            {
                _presenter.DiagrammAnsichtChangedRequest();
            }
        }

        /// <summary>
        /// Keinen BeforeLabelEdit-Event des Treeviews ausführen
        /// </summary>
        private void TREE_Profiles_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
        }
    }
}

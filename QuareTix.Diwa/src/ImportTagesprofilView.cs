/*
 * A file-import dialog for a daily profile (Tagesprofil) that only displays and collects settings
 * while the presenter decides everything. The presenter fills the unit combo boxes, pushes
 * settings in with DisplayData, sets enable states with EnableUI and shows a file preview with
 * ShowContent and SetDatei. ReadData copies the controls back into the import object, and button
 * and radio clicks are forwarded as presenter requests. SetPresenter must be called before the
 * form loads, because the Load handler calls the presenter. A suspend counter keeps handlers from
 * calling back while DisplayData writes the controls.
 */
using System; 
using System.Collections.Generic; 
using System.ComponentModel; 
using System.Drawing; 
using System.Linq; 
using System.Windows.Forms; 
using QuareTix.DiwaCalculations; 
using QuareTix.DiwaCalculations.Properties; 
 
namespace QuareTix.Diwa 
{ 
	internal class ImportTagesprofilView : Form, IImportTagesprofilView 
	{ 
		/// <summary>
		/// Assigned only by SetPresenter; every event handler dereferences it without a null check.
		/// </summary>
		ImportTagesprofilPresenter _presenter; 
		/// <summary>
		/// Nesting counter, not a flag: each SuspendEvents needs a matching ResumeEvents, and
		/// handlers forward only while it is zero.
		/// </summary>
		int _eventsAllowedCounter; 
		/// <summary>
		/// The preview grid reserves row 0 for column captions and column 0 for row captions, so
		/// data cell [r][c] sits at grid row r+1, cell c+1.
		/// </summary>
		const int NR_FIXED_ROWS = 1, NR_FIXED_COLUMNS = 1; 

		private IContainer components; 
		private GroupBox groupBox1; 
		private TextBox TXT_Startzeile; 
		private Label label3; 
		private Panel panel2; 
		private RadioButton RB_Format_Punkt; 
		private RadioButton RB_Format_Komma; 
		private Label label2; 
		private Panel panel1; 
		private RadioButton RB_Trennzeichen_Komma; 
		private RadioButton RB_Trennzeichen_Semikolon; 
		private Label label1; 
		private Button BT_SelectFile; 
		private Label LBL_Datei; 
		private Panel panel3; 
		private Button BT_Import; 
		private Button BT_Cancel; 
		private GroupBox GRP_Inhalt; 
		private GroupBox groupBox2; 
		private TextBox TXT_Profilname; 
		private Label label4; 
		private DataGridView GRID_Daten; 
		private Label label8; 
		private Panel panel5; 
		private Label LBL_Unit_WarmwasserMesswerte; 
		private Label LBL_Unit_WarmwasserKonstant; 
		private TextBox TXT_WarmwasserKonstant; 
		private RadioButton RB_WarmwasserKonstanterWert; 
		private ComboBox CMB_Spalte_T_Warmwasser; 
		private RadioButton RB_WarmwasserMesswerte; 
		private Panel panel4; 
		private Label LBL_Unit_KaltwasserKonstant; 
		private TextBox TXT_KaltwasserKonstant; 
		private RadioButton RB_KaltwasserKonstanterWert; 
		private ComboBox CMB_Unit_Temperatur; 
		private ComboBox CMB_Spalte_T_Kaltwasser; 
		private RadioButton RB_KaltwasserMesswerte; 
		private Label label6; 
		private ComboBox CMB_Unit_Volumenstrom; 
		private ComboBox CMB_Spalte_Volumenstrom; 
		private RadioButton RB_Volumenstrom; 
		private ComboBox CMB_Unit_Energie; 
		private ComboBox CMB_Spalte_Energie; 
		private RadioButton RB_Energie; 
		private ComboBox CMB_Spalte_Uhrzeit; 
		private Label label5; 
 
		internal ImportTagesprofilView() 
		{ 
			InitializeComponent(); 
		} 
 
		void SuspendEvents() 
		{ 
			_eventsAllowedCounter++; 
		} 
 
		void ResumeEvents() 
		{ 
			_eventsAllowedCounter--; 
		} 
		bool EventsAllowed 
		{ 
			get 
			{ 
				return (_eventsAllowedCounter == 0); 
			} 
		} 
 
		public string Profilname 
		{ 
			get 
			{ 
				return TXT_Profilname.Text; 
			} 
			set 
			{ 
				TXT_Profilname.Text = value; 
			} 
		} 
 
		internal void SetPresenter(ImportTagesprofilPresenter pres) 
		{ 
			_presenter = pres; 
		} 
		 
		/// <summary>
		/// The unit combos must hold only EinheitComboItem objects, because SetComboboxEinheit
		/// casts every item to that type.
		/// </summary>
		public void AddEnergieEinheit(EinheitComboItem item) 
		{ 
			CMB_Unit_Energie.Items.Add(item); 
		} 
 
		public void AddTemperaturEinheit(EinheitComboItem item) 
		{ 
			CMB_Unit_Temperatur.Items.Add(item); 
		} 
 
		public void AddVolumenstromEinheit(EinheitComboItem item) 
		{ 
			CMB_Unit_Volumenstrom.Items.Add(item); 
		} 
 
		/// <summary>
		/// Column numbers in the import are 1-based and combo indices 0-based, hence the -1. The
		/// column combos get their items only in ShowContent, so before that every column selection
		/// falls back to none.
		/// </summary>
		public void DisplayData(TagesprofilImport import) 
		{ 
			SuspendEvents(); 
 
			RB_Format_Komma.Checked = (import.Dezimalzeichen == ImportZeichen.Komma); 
			RB_Format_Punkt.Checked = (import.Dezimalzeichen == ImportZeichen.Punkt); 
			RB_Trennzeichen_Semikolon.Checked = (import.Trennzeichen == ImportZeichen.Semikolon); 
			RB_Trennzeichen_Komma.Checked = (import.Trennzeichen == ImportZeichen.Komma); 
			TXT_Startzeile.Text = import.Startzeile.ToUserValue(); 
			RB_Energie.Checked = (import.Inhalt == ImportInhalt.Energie); 
			SetComboboxSpalte(CMB_Spalte_Energie, import.SpalteEnergie - 1); 
			SetComboboxEinheit(CMB_Unit_Energie, import.EinheitEnergie); 
			RB_Volumenstrom.Checked = (import.Inhalt == ImportInhalt.Volumenstrom); 
			SetComboboxSpalte(CMB_Spalte_Uhrzeit, import.SpalteUhrzeit - 1); 
			SetComboboxSpalte(CMB_Spalte_Volumenstrom, import.SpalteVolumenstrom - 1); 
			SetComboboxSpalte(CMB_Spalte_T_Warmwasser, import.SpalteTWW - 1); 
			SetComboboxSpalte(CMB_Spalte_T_Kaltwasser, import.SpalteTKW - 1); 
			SetComboboxEinheit(CMB_Unit_Volumenstrom, import.EinheitVolumenstrom); 
			SetComboboxEinheit(CMB_Unit_Temperatur, import.EinheitTemperatur); 
 
			RB_KaltwasserMesswerte.Checked = (import.KaltwasserKonstant == false); 
			RB_KaltwasserKonstanterWert.Checked = (import.KaltwasserKonstant == true); 
 
			RB_WarmwasserMesswerte.Checked = (import.WarmwasserKonstant == false); 
			RB_WarmwasserKonstanterWert.Checked = (import.WarmwasserKonstant == true); 
 
			TXT_KaltwasserKonstant.Text = import.KaltwasserTemperatur.ToUserValue(); 
			TXT_WarmwasserKonstant.Text = import.WarmwasserTemperatur.ToUserValue(); 
 
			// All three unit labels show the symbol of the single temperature unit.
			LBL_Unit_KaltwasserKonstant.Text = Tagesprofil.GetEinheit(import.EinheitTemperatur).Symbol; 
			LBL_Unit_WarmwasserKonstant.Text = Tagesprofil.GetEinheit(import.EinheitTemperatur).Symbol; 
			LBL_Unit_WarmwasserMesswerte.Text = Tagesprofil.GetEinheit(import.EinheitTemperatur).Symbol; 
 
			ResumeEvents(); 
		} 
 
		/// <summary>
		/// Out-of-range values clear the selection. With 3 items, column 0 gives -1 and stays -1,
		/// and column 5 gives 4, which is at least 3, so it also becomes -1.
		/// </summary>
		void SetComboboxSpalte(ComboBox box, int spalte) 
		{ 
			box.SelectedIndex = (spalte >= box.Items.Count || spalte < 0) ? -1 : spalte; 
		} 
 
		/// <summary>
		/// Without a file only the file button and the profile name stay usable, and the grid is
		/// hidden. Energy mode enables the energy column and unit. Volume-flow mode enables its
		/// column, both units and the measured/constant choices. A temperature column combo is
		/// enabled only for measured values, and its constant text box only for a constant value.
		/// </summary>
		public void EnableUI(bool dateiVorhanden, ImportInhalt dateiInhalt, bool kwKonstant, bool wwKonstant) 
		{ 
			bool energie = dateiVorhanden && (dateiInhalt == ImportInhalt.Energie); 
			bool volumenstrom = dateiVorhanden && (dateiInhalt == ImportInhalt.Volumenstrom); 
 
			RB_Format_Komma.Enabled = dateiVorhanden; 
			RB_Format_Punkt.Enabled = dateiVorhanden; 
			RB_Trennzeichen_Semikolon.Enabled = dateiVorhanden; 
			RB_Trennzeichen_Komma.Enabled = dateiVorhanden; 
			TXT_Startzeile.Enabled = dateiVorhanden; 
			RB_Volumenstrom.Enabled = dateiVorhanden; 
			RB_Energie.Enabled = dateiVorhanden; 
			BT_Import.Enabled = dateiVorhanden; 
			GRID_Daten.Visible = dateiVorhanden; 
			CMB_Spalte_Uhrzeit.Enabled = dateiVorhanden; 
			CMB_Spalte_Volumenstrom.Enabled = volumenstrom; 
			CMB_Spalte_T_Warmwasser.Enabled = (dateiVorhanden && dateiInhalt == ImportInhalt.Volumenstrom && wwKonstant == false); 
			CMB_Spalte_T_Kaltwasser.Enabled = (dateiVorhanden && dateiInhalt == ImportInhalt.Volumenstrom && kwKonstant == false); 
			CMB_Unit_Volumenstrom.Enabled = volumenstrom; 
			CMB_Unit_Temperatur.Enabled = volumenstrom; 
			label6.Enabled = volumenstrom; 
			label8.Enabled = volumenstrom; 
			CMB_Spalte_Energie.Enabled = energie; 
			CMB_Unit_Energie.Enabled = energie; 
 
			RB_KaltwasserKonstanterWert.Enabled = volumenstrom; 
			RB_KaltwasserMesswerte.Enabled = volumenstrom; 
			RB_WarmwasserKonstanterWert.Enabled = volumenstrom; 
			RB_WarmwasserMesswerte.Enabled = volumenstrom; 
 
			TXT_KaltwasserKonstant.Enabled = (volumenstrom && kwKonstant == true); 
			LBL_Unit_KaltwasserKonstant.Enabled = volumenstrom; 
			TXT_WarmwasserKonstant.Enabled = (volumenstrom && wwKonstant == true); 
			LBL_Unit_WarmwasserKonstant.Enabled = volumenstrom; 
			LBL_Unit_WarmwasserMesswerte.Enabled = volumenstrom; 
		} 
 
		/// <summary>
		/// Inverse of DisplayData. Each column index is written back +1, so no selection stores 0.
		/// If no decimal radio is checked the result is Punkt, and if no separator radio is checked
		/// it is Semikolon.
		/// </summary>
		public void ReadData(TagesprofilImport import) 
		{ 
			import.Startzeile.SetUserValue(TXT_Startzeile.Text); 
			import.Dezimalzeichen = (RB_Format_Komma.Checked ? ImportZeichen.Komma : ImportZeichen.Punkt); 
			import.Trennzeichen = (RB_Trennzeichen_Komma.Checked ? ImportZeichen.Komma : ImportZeichen.Semikolon); 
			import.EinheitVolumenstrom = GetComboboxEinheit(CMB_Unit_Volumenstrom); 
			import.EinheitEnergie = GetComboboxEinheit(CMB_Unit_Energie); 
			import.EinheitTemperatur = GetComboboxEinheit(CMB_Unit_Temperatur); 
 
			import.SpalteUhrzeit = CMB_Spalte_Uhrzeit.SelectedIndex + 1; 
			import.SpalteVolumenstrom = CMB_Spalte_Volumenstrom.SelectedIndex + 1; 
			import.SpalteTWW = CMB_Spalte_T_Warmwasser.SelectedIndex + 1; 
			import.SpalteTKW = CMB_Spalte_T_Kaltwasser.SelectedIndex + 1; 
			// Re-selecting by unit moves the selection to the first item with that unit, so the
			// combo and the stored value agree.
			SetComboboxEinheit(CMB_Unit_Volumenstrom, import.EinheitVolumenstrom); 
			SetComboboxEinheit(CMB_Unit_Temperatur, import.EinheitTemperatur); 
 
			import.SpalteEnergie = CMB_Spalte_Energie.SelectedIndex + 1; 
			SetComboboxEinheit(CMB_Unit_Energie, import.EinheitEnergie); 
 
			import.KaltwasserKonstant = RB_KaltwasserKonstanterWert.Checked; 
			import.KaltwasserTemperatur.SetUserValue(TXT_KaltwasserKonstant.Text); 
			import.WarmwasserKonstant = RB_WarmwasserKonstanterWert.Checked; 
			import.WarmwasserTemperatur.SetUserValue(TXT_WarmwasserKonstant.Text); 
		} 
 
		/// <summary>
		/// MeasureText is called only for its ModifyString effect: the flags ask it to shorten the
		/// passed string with a path ellipsis to the label width. The measured size is discarded.
		/// </summary>
		public void SetDatei(string datei, bool dateiVorhanden) 
		{ 
			LBL_Datei.Text = datei; 
			TextRenderer.MeasureText(LBL_Datei.Text, LBL_Datei.Font, new Size(LBL_Datei.Width, 0), TextFormatFlags.PathEllipsis | TextFormatFlags.ModifyString); 
			if (dateiVorhanden) 
			{ 
				// A new Font is derived from the current one on each call: regular and edit colour
				// when the file exists, otherwise italic and disabled colour.
				LBL_Datei.Font = new Font(LBL_Datei.Font, FontStyle.Regular); 
				LBL_Datei.ForeColor = Preferences.Configuration.EditTextColor; 
			} 
			else 
			{ 
				LBL_Datei.Font = new Font(LBL_Datei.Font, FontStyle.Italic); 
				LBL_Datei.ForeColor = Preferences.Configuration.EditTextDisabledColor; 
			} 
		} 
 
		/// <summary>
		/// Builds a read-only preview of the parsed rows. An empty list clears the grid and returns
		/// without touching the column combos. Otherwise the grid starts with one data column and
		/// widens row by row, so ragged rows are allowed. For example, rows of lengths 3 and 5 give
		/// ColumnCount 6, and the shorter row's trailing cells stay empty.
		/// </summary>
		public void ShowContent(List<string[]> daten) 
		{ 
			GRID_Daten.SuspendLayout(); 
			GRID_Daten.Rows.Clear(); 
			if (daten.Count == 0) 
			{ 
				GRID_Daten.ResumeLayout(); 
				return; 
			} 
			 
			// Auto-sizing is off while cells are filled and switched to Fill only after the last
			// row.
			GRID_Daten.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None; 
 
			GRID_Daten.RowCount = daten.Count + NR_FIXED_ROWS; 
			GRID_Daten.ColumnCount = 1 + NR_FIXED_COLUMNS; 
 
			// AddColumnsIfNecessary only captions the columns it adds, so the first data column is
			// captioned here.
			GRID_Daten.Rows[0].Cells[NR_FIXED_COLUMNS].Value = string.Format(Resources.rs_SpalteX, 1.ToString()); 
 
			for (int i = 0; i < daten.Count; i++) 
			{ 
				int zeilenlaenge = daten[i].Length; 
				AddColumnsIfNecessary(zeilenlaenge); 
				// Row captions count data rows from 1 in fixed column 0.
				GRID_Daten.Rows[i + NR_FIXED_ROWS].Cells[0].Value = string.Format(Resources.rs_ZeileX, (i + 1).ToString()); 
				for (int j = NR_FIXED_COLUMNS; j < zeilenlaenge + NR_FIXED_COLUMNS; j++) 
				{ 
					GRID_Daten.Rows[i + NR_FIXED_ROWS].Cells[j].Value = daten[i][j - NR_FIXED_COLUMNS]; 
				} 
			} 
			GRID_Daten.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill; 
			GRID_Daten.ResumeLayout(); 
 
			// Each column combo is rebuilt with one entry per data column, keeping its previous
			// selection where possible.
			AdjustCombobox(CMB_Spalte_Uhrzeit, GRID_Daten.ColumnCount - NR_FIXED_COLUMNS); 
			AdjustCombobox(CMB_Spalte_Energie, GRID_Daten.ColumnCount - NR_FIXED_COLUMNS); 
			AdjustCombobox(CMB_Spalte_Volumenstrom, GRID_Daten.ColumnCount - NR_FIXED_COLUMNS); 
			AdjustCombobox(CMB_Spalte_T_Kaltwasser, GRID_Daten.ColumnCount - NR_FIXED_COLUMNS); 
			AdjustCombobox(CMB_Spalte_T_Warmwasser, GRID_Daten.ColumnCount - NR_FIXED_COLUMNS); 
		} 
 
		/// <summary>
		/// Keeps the old index, clamped to the new list. For example, index 4 with maxSpalte 3
		/// gives Min(4, 2) = 2, the last column. An old -1 stays -1, and maxSpalte 0 gives -1.
		/// </summary>
		void AdjustCombobox(ComboBox box, int maxSpalte) 
		{ 
			int index = box.SelectedIndex; 
			box.Items.Clear(); 
			for (int i = 1; i <= maxSpalte; i++) 
			{ 
				box.Items.Add(string.Format(Resources.rs_SpalteX, i)); 
			} 
 
			box.SelectedIndex = Math.Min(index, box.Items.Count - 1); 
		} 
 
		/// <summary>
		/// Only grows the grid. With ColumnCount 2 and gesamtAnzahl 4, anzahlVorher is 1,
		/// ColumnCount becomes 5, and columns 2 to 4 are captioned Spalte 2 to 4 in row 0. That row
		/// must already exist.
		/// </summary>
		void AddColumnsIfNecessary(int gesamtAnzahl) 
		{ 
			int anzahlVorher = GRID_Daten.ColumnCount - NR_FIXED_COLUMNS; 
			if (anzahlVorher >= gesamtAnzahl) 
				return; 
 
			GRID_Daten.ColumnCount = gesamtAnzahl + NR_FIXED_COLUMNS; 
			for (int i = anzahlVorher + NR_FIXED_COLUMNS; i < gesamtAnzahl + NR_FIXED_COLUMNS; i++) 
			{ 
				GRID_Daten.Rows[0].Cells[i].Value = string.Format(Resources.rs_SpalteX, (i - NR_FIXED_COLUMNS + 1).ToString()); 
			} 
		} 
 
		/// <summary>
		/// Owner drawing is set up on all eight combos before control passes to the presenter.
		/// </summary>
		private void ImportTagesprofilView_Load(object sender, EventArgs e) 
		{ 
			ConfigCombobox(CMB_Spalte_Uhrzeit); 
			ConfigCombobox(CMB_Spalte_Volumenstrom); 
			ConfigCombobox(CMB_Spalte_T_Warmwasser); 
			ConfigCombobox(CMB_Spalte_T_Kaltwasser); 
			ConfigCombobox(CMB_Spalte_Energie); 
			ConfigCombobox(CMB_Unit_Volumenstrom); 
			ConfigCombobox(CMB_Unit_Temperatur); 
			ConfigCombobox(CMB_Unit_Energie); 
 
			_presenter.ViewOpenRequest(); 
		} 
 
		/// <summary>
		/// Each call adds another DrawItem subscription, so the method runs once per box, from
		/// Load. DisplayMember decides what GetItemText returns in Box_DrawItem.
		/// </summary>
		void ConfigCombobox(ComboBox box) 
		{ 
			box.DisplayMember = "Text"; 
			box.ValueMember = "Einheit"; 
			box.DrawMode = DrawMode.OwnerDrawFixed; 
			box.ItemHeight = GuiHelper.ScaleDpi(15); 
			box.DrawItem += new DrawItemEventHandler(Box_DrawItem); 
		} 
		 
		/// <summary>
		/// Colours come from the preferences. Disabled is tested before Selected, so a disabled
		/// item never shows selection colours. For index -1 only the default background and focus
		/// rectangle are drawn.
		/// </summary>
		private void Box_DrawItem(object sender, DrawItemEventArgs e) 
		{ 
			ComboBox combo = (ComboBox)sender; 
			using (var textBrush = new SolidBrush(Color.White)) 
			using (var background = new SolidBrush(Color.White)) 
			{ 
				e.DrawBackground(); 
 
				if (e.Index >= 0) 
				{ 
					if ((e.State & DrawItemState.Disabled) != 0) 
					{ 
						textBrush.Color = Preferences.Configuration.EditTextDisabledColor; 
						background.Color = Preferences.Configuration.EditBackgroundColor; 
					} 
					else if ((e.State & DrawItemState.Selected) != 0) 
					{ 
						textBrush.Color = Preferences.Configuration.SelectionTextColor; 
						background.Color = Preferences.Configuration.SelectionBackgroundColor; 
					} 
					else 
					{ 
						textBrush.Color = Preferences.Configuration.EditTextColor; 
						background.Color = Preferences.Configuration.EditBackgroundColor; 
					} 
 
					e.Graphics.FillRectangle(background, e.Bounds); 
 
					e.Graphics.DrawString(combo.GetItemText(combo.Items[e.Index]), e.Font, 
						textBrush, e.Bounds, StringFormat.GenericDefault);				 
				} 
 
				e.DrawFocusRectangle(); 
			} 
		} 
 
		/// <summary>
		/// InitializeComponent subscribes this handler to the two separator radio buttons.
		/// </summary>
		private void RB_Format_Click(object sender, EventArgs e) 
		{ 
			if (EventsAllowed) 
				_presenter.FormatChangedRequest(); 
		} 
		 
		/// <summary>
		/// Expects a selected item. With none, the as-cast yields null and reading Einheit throws,
		/// and ReadData calls this on all three unit combos.
		/// </summary>
		TagesprofilEinheit GetComboboxEinheit(ComboBox box) 
		{ 
			return (box.SelectedItem as EinheitComboItem).Einheit; 
		} 
 
		/// <summary>
		/// Selects the first item whose Einheit matches, or clears the selection when none does.
		/// </summary>
		void SetComboboxEinheit(ComboBox box, TagesprofilEinheit code) 
		{ 
			IEnumerable<EinheitComboItem> items = box.Items.Cast<EinheitComboItem>().Where(x => (x.Einheit == code)); 
			if (items.Any()) 
			{ 
				box.SelectedItem = items.First(); 
			} 
			else 
			{ 
				box.SelectedIndex = -1; 
			} 
		} 
 
		/// <summary>
		/// Wired to the content radio buttons and to the four temperature radio buttons, whose
		/// choice (measured or constant) changes which inputs are enabled.
		/// </summary>
		private void RB_Inhalt_Clicked(object sender, EventArgs e) 
		{ 
			// A click on a temperature radio also re-sends the content mode. Energie is sent
			// whenever Volumenstrom is not checked, including when neither is.
			if (!EventsAllowed) 
				return; 
 
			if (RB_Volumenstrom.Checked) 
				_presenter.VolumenstromEnabledRequest(); 
			else 
				_presenter.EnergieEnabledRequest(); 
		} 
 
		private void BT_Cancel_Click(object sender, EventArgs e) 
		{ 
			_presenter.ViewCloseCancelRequest(); 
		} 
 
		/// <summary>
		/// EnableUI keeps this button disabled until a file is present.
		/// </summary>
		private void BT_Import_Click(object sender, EventArgs e) 
		{ 
			_presenter.ViewCloseImportRequest(); 
		} 
 
		private void BT_SelectFile_Click(object sender, EventArgs e) 
		{ 
			_presenter.SelectFileRequest(); 
		} 

		protected override void Dispose(bool disposing) 
		{ 
			if (disposing && components != null) 
			{ 
				components.Dispose(); 
			} 
			base.Dispose(disposing); 
		} 

		/// <summary>
		/// Texts and layout come from the form's resources through ApplyResources, and the event
		/// wiring is done here. The grid hides its built-in headers and is read-only because
		/// captions live in its fixed first row and column.
		/// </summary>
		private void InitializeComponent() 
		{ 
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportTagesprofilView)); 
			groupBox1 = new GroupBox(); 
			TXT_Startzeile = new TextBox(); 
			label3 = new Label(); 
			panel2 = new Panel(); 
			RB_Format_Punkt = new RadioButton(); 
			RB_Format_Komma = new RadioButton(); 
			label2 = new Label(); 
			panel1 = new Panel(); 
			RB_Trennzeichen_Komma = new RadioButton(); 
			RB_Trennzeichen_Semikolon = new RadioButton(); 
			label1 = new Label(); 
			BT_SelectFile = new Button(); 
			LBL_Datei = new Label(); 
			panel3 = new Panel(); 
			BT_Import = new Button(); 
			BT_Cancel = new Button(); 
			GRP_Inhalt = new GroupBox(); 
			GRID_Daten = new DataGridView(); 
			label8 = new Label(); 
			panel5 = new Panel(); 
			LBL_Unit_WarmwasserMesswerte = new Label(); 
			LBL_Unit_WarmwasserKonstant = new Label(); 
			TXT_WarmwasserKonstant = new TextBox(); 
			RB_WarmwasserKonstanterWert = new RadioButton(); 
			CMB_Spalte_T_Warmwasser = new ComboBox(); 
			RB_WarmwasserMesswerte = new RadioButton(); 
			panel4 = new Panel(); 
			LBL_Unit_KaltwasserKonstant = new Label(); 
			TXT_KaltwasserKonstant = new TextBox(); 
			RB_KaltwasserKonstanterWert = new RadioButton(); 
			CMB_Unit_Temperatur = new ComboBox(); 
			CMB_Spalte_T_Kaltwasser = new ComboBox(); 
			RB_KaltwasserMesswerte = new RadioButton(); 
			label6 = new Label(); 
			CMB_Unit_Volumenstrom = new ComboBox(); 
			CMB_Spalte_Volumenstrom = new ComboBox(); 
			RB_Volumenstrom = new RadioButton(); 
			CMB_Unit_Energie = new ComboBox(); 
			CMB_Spalte_Energie = new ComboBox(); 
			RB_Energie = new RadioButton(); 
			CMB_Spalte_Uhrzeit = new ComboBox(); 
			label5 = new Label(); 
			groupBox2 = new GroupBox(); 
			TXT_Profilname = new TextBox(); 
			label4 = new Label(); 
			groupBox1.SuspendLayout(); 
			panel2.SuspendLayout(); 
			panel1.SuspendLayout(); 
			panel3.SuspendLayout(); 
			GRP_Inhalt.SuspendLayout(); 
			((ISupportInitialize)GRID_Daten).BeginInit(); 
			panel5.SuspendLayout(); 
			panel4.SuspendLayout(); 
			groupBox2.SuspendLayout(); 
			SuspendLayout(); 
			// 
			// groupBox1 
			// 
			resources.ApplyResources(groupBox1, "groupBox1"); 
			groupBox1.Controls.Add(TXT_Startzeile); 
			groupBox1.Controls.Add(label3); 
			groupBox1.Controls.Add(panel2); 
			groupBox1.Controls.Add(panel1); 
			groupBox1.Controls.Add(BT_SelectFile); 
			groupBox1.Controls.Add(LBL_Datei); 
			groupBox1.Name = "groupBox1"; 
			groupBox1.TabStop = false; 
			// 
			// TXT_Startzeile 
			// 
			resources.ApplyResources(TXT_Startzeile, "TXT_Startzeile"); 
			TXT_Startzeile.Name = "TXT_Startzeile"; 
			// 
			// label3 
			// 
			resources.ApplyResources(label3, "label3"); 
			label3.Name = "label3"; 
			// 
			// panel2 
			// 
			panel2.Controls.Add(RB_Format_Punkt); 
			panel2.Controls.Add(RB_Format_Komma); 
			panel2.Controls.Add(label2); 
			resources.ApplyResources(panel2, "panel2"); 
			panel2.Name = "panel2"; 
			// 
			// RB_Format_Punkt 
			// 
			resources.ApplyResources(RB_Format_Punkt, "RB_Format_Punkt"); 
			RB_Format_Punkt.Name = "RB_Format_Punkt"; 
			RB_Format_Punkt.TabStop = true; 
			RB_Format_Punkt.UseVisualStyleBackColor = true; 
			// 
			// RB_Format_Komma 
			// 
			resources.ApplyResources(RB_Format_Komma, "RB_Format_Komma"); 
			RB_Format_Komma.Name = "RB_Format_Komma"; 
			RB_Format_Komma.TabStop = true; 
			RB_Format_Komma.UseVisualStyleBackColor = true; 
			// 
			// label2 
			// 
			resources.ApplyResources(label2, "label2"); 
			label2.Name = "label2"; 
			// 
			// panel1 
			// 
			panel1.Controls.Add(RB_Trennzeichen_Komma); 
			panel1.Controls.Add(RB_Trennzeichen_Semikolon); 
			panel1.Controls.Add(label1); 
			resources.ApplyResources(panel1, "panel1"); 
			panel1.Name = "panel1"; 
			// 
			// RB_Trennzeichen_Komma 
			// 
			resources.ApplyResources(RB_Trennzeichen_Komma, "RB_Trennzeichen_Komma"); 
			RB_Trennzeichen_Komma.Name = "RB_Trennzeichen_Komma"; 
			RB_Trennzeichen_Komma.TabStop = true; 
			RB_Trennzeichen_Komma.UseVisualStyleBackColor = true; 
			RB_Trennzeichen_Komma.Click += new EventHandler(RB_Format_Click); 
			// 
			// RB_Trennzeichen_Semikolon 
			// 
			resources.ApplyResources(RB_Trennzeichen_Semikolon, "RB_Trennzeichen_Semikolon"); 
			RB_Trennzeichen_Semikolon.Name = "RB_Trennzeichen_Semikolon"; 
			RB_Trennzeichen_Semikolon.TabStop = true; 
			RB_Trennzeichen_Semikolon.UseVisualStyleBackColor = true; 
			RB_Trennzeichen_Semikolon.Click += new EventHandler(RB_Format_Click); 
			// 
			// label1 
			// 
			resources.ApplyResources(label1, "label1"); 
			label1.Name = "label1"; 
			// 
			// BT_SelectFile 
			// 
			resources.ApplyResources(BT_SelectFile, "BT_SelectFile"); 
			BT_SelectFile.Name = "BT_SelectFile"; 
			BT_SelectFile.UseVisualStyleBackColor = true; 
			BT_SelectFile.Click += new EventHandler(BT_SelectFile_Click); 
			// 
			// LBL_Datei 
			// 
			resources.ApplyResources(LBL_Datei, "LBL_Datei"); 
			LBL_Datei.Name = "LBL_Datei"; 
			// 
			// panel3 
			// 
			panel3.Controls.Add(BT_Import); 
			panel3.Controls.Add(BT_Cancel); 
			resources.ApplyResources(panel3, "panel3"); 
			panel3.Name = "panel3"; 
			// 
			// BT_Import 
			// 
			resources.ApplyResources(BT_Import, "BT_Import"); 
			BT_Import.Name = "BT_Import"; 
			BT_Import.UseVisualStyleBackColor = true; 
			BT_Import.Click += new EventHandler(BT_Import_Click); 
			// 
			// BT_Cancel 
			// 
			resources.ApplyResources(BT_Cancel, "BT_Cancel"); 
			BT_Cancel.Name = "BT_Cancel"; 
			BT_Cancel.UseVisualStyleBackColor = true; 
			BT_Cancel.Click += new EventHandler(BT_Cancel_Click); 
			// 
			// GRP_Inhalt 
			// 
			resources.ApplyResources(GRP_Inhalt, "GRP_Inhalt"); 
			GRP_Inhalt.Controls.Add(GRID_Daten); 
			GRP_Inhalt.Controls.Add(label8); 
			GRP_Inhalt.Controls.Add(panel5); 
			GRP_Inhalt.Controls.Add(panel4); 
			GRP_Inhalt.Controls.Add(label6); 
			GRP_Inhalt.Controls.Add(CMB_Unit_Volumenstrom); 
			GRP_Inhalt.Controls.Add(CMB_Spalte_Volumenstrom); 
			GRP_Inhalt.Controls.Add(RB_Volumenstrom); 
			GRP_Inhalt.Controls.Add(CMB_Unit_Energie); 
			GRP_Inhalt.Controls.Add(CMB_Spalte_Energie); 
			GRP_Inhalt.Controls.Add(RB_Energie); 
			GRP_Inhalt.Controls.Add(CMB_Spalte_Uhrzeit); 
			GRP_Inhalt.Controls.Add(label5); 
			GRP_Inhalt.Name = "GRP_Inhalt"; 
			GRP_Inhalt.TabStop = false; 
			// 
			// GRID_Daten 
			// 
			GRID_Daten.AllowUserToAddRows = false; 
			GRID_Daten.AllowUserToDeleteRows = false; 
			GRID_Daten.AllowUserToOrderColumns = true; 
			GRID_Daten.AllowUserToResizeColumns = false; 
			GRID_Daten.AllowUserToResizeRows = false; 
			resources.ApplyResources(GRID_Daten, "GRID_Daten"); 
			GRID_Daten.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells; 
			GRID_Daten.BorderStyle = BorderStyle.None; 
			GRID_Daten.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize; 
			GRID_Daten.ColumnHeadersVisible = false; 
			GRID_Daten.Name = "GRID_Daten"; 
			GRID_Daten.ReadOnly = true; 
			GRID_Daten.RowHeadersVisible = false; 
			GRID_Daten.SelectionMode = DataGridViewSelectionMode.FullRowSelect; 
			// 
			// label8 
			// 
			resources.ApplyResources(label8, "label8"); 
			label8.Name = "label8"; 
			// 
			// panel5 
			// 
			panel5.Controls.Add(LBL_Unit_WarmwasserMesswerte); 
			panel5.Controls.Add(LBL_Unit_WarmwasserKonstant); 
			panel5.Controls.Add(TXT_WarmwasserKonstant); 
			panel5.Controls.Add(RB_WarmwasserKonstanterWert); 
			panel5.Controls.Add(CMB_Spalte_T_Warmwasser); 
			panel5.Controls.Add(RB_WarmwasserMesswerte); 
			resources.ApplyResources(panel5, "panel5"); 
			panel5.Name = "panel5"; 
			// 
			// LBL_Unit_WarmwasserMesswerte 
			// 
			resources.ApplyResources(LBL_Unit_WarmwasserMesswerte, "LBL_Unit_WarmwasserMesswerte"); 
			LBL_Unit_WarmwasserMesswerte.Name = "LBL_Unit_WarmwasserMesswerte"; 
			// 
			// LBL_Unit_WarmwasserKonstant 
			// 
			resources.ApplyResources(LBL_Unit_WarmwasserKonstant, "LBL_Unit_WarmwasserKonstant"); 
			LBL_Unit_WarmwasserKonstant.Name = "LBL_Unit_WarmwasserKonstant"; 
			// 
			// TXT_WarmwasserKonstant 
			// 
			resources.ApplyResources(TXT_WarmwasserKonstant, "TXT_WarmwasserKonstant"); 
			TXT_WarmwasserKonstant.Name = "TXT_WarmwasserKonstant"; 
			// 
			// RB_WarmwasserKonstanterWert 
			// 
			resources.ApplyResources(RB_WarmwasserKonstanterWert, "RB_WarmwasserKonstanterWert"); 
			RB_WarmwasserKonstanterWert.Name = "RB_WarmwasserKonstanterWert"; 
			RB_WarmwasserKonstanterWert.TabStop = true; 
			RB_WarmwasserKonstanterWert.UseVisualStyleBackColor = true; 
			RB_WarmwasserKonstanterWert.Click += new EventHandler(RB_Inhalt_Clicked); 
			// 
			// CMB_Spalte_T_Warmwasser 
			// 
			CMB_Spalte_T_Warmwasser.FormattingEnabled = true; 
			resources.ApplyResources(CMB_Spalte_T_Warmwasser, "CMB_Spalte_T_Warmwasser"); 
			CMB_Spalte_T_Warmwasser.Name = "CMB_Spalte_T_Warmwasser"; 
			// 
			// RB_WarmwasserMesswerte 
			// 
			resources.ApplyResources(RB_WarmwasserMesswerte, "RB_WarmwasserMesswerte"); 
			RB_WarmwasserMesswerte.Name = "RB_WarmwasserMesswerte"; 
			RB_WarmwasserMesswerte.TabStop = true; 
			RB_WarmwasserMesswerte.UseVisualStyleBackColor = true; 
			RB_WarmwasserMesswerte.Click += new EventHandler(RB_Inhalt_Clicked); 
			// 
			// panel4 
			// 
			panel4.Controls.Add(LBL_Unit_KaltwasserKonstant); 
			panel4.Controls.Add(TXT_KaltwasserKonstant); 
			panel4.Controls.Add(RB_KaltwasserKonstanterWert); 
			panel4.Controls.Add(CMB_Unit_Temperatur); 
			panel4.Controls.Add(CMB_Spalte_T_Kaltwasser); 
			panel4.Controls.Add(RB_KaltwasserMesswerte); 
			resources.ApplyResources(panel4, "panel4"); 
			panel4.Name = "panel4"; 
			// 
			// LBL_Unit_KaltwasserKonstant 
			// 
			resources.ApplyResources(LBL_Unit_KaltwasserKonstant, "LBL_Unit_KaltwasserKonstant"); 
			LBL_Unit_KaltwasserKonstant.Name = "LBL_Unit_KaltwasserKonstant"; 
			// 
			// TXT_KaltwasserKonstant 
			// 
			resources.ApplyResources(TXT_KaltwasserKonstant, "TXT_KaltwasserKonstant"); 
			TXT_KaltwasserKonstant.Name = "TXT_KaltwasserKonstant"; 
			// 
			// RB_KaltwasserKonstanterWert 
			// 
			resources.ApplyResources(RB_KaltwasserKonstanterWert, "RB_KaltwasserKonstanterWert"); 
			RB_KaltwasserKonstanterWert.Name = "RB_KaltwasserKonstanterWert"; 
			RB_KaltwasserKonstanterWert.TabStop = true; 
			RB_KaltwasserKonstanterWert.UseVisualStyleBackColor = true; 
			RB_KaltwasserKonstanterWert.Click += new EventHandler(RB_Inhalt_Clicked); 
			// 
			// CMB_Unit_Temperatur 
			// 
			CMB_Unit_Temperatur.FormattingEnabled = true; 
			resources.ApplyResources(CMB_Unit_Temperatur, "CMB_Unit_Temperatur"); 
			CMB_Unit_Temperatur.Name = "CMB_Unit_Temperatur"; 
			// 
			// CMB_Spalte_T_Kaltwasser 
			// 
			CMB_Spalte_T_Kaltwasser.FormattingEnabled = true; 
			resources.ApplyResources(CMB_Spalte_T_Kaltwasser, "CMB_Spalte_T_Kaltwasser"); 
			CMB_Spalte_T_Kaltwasser.Name = "CMB_Spalte_T_Kaltwasser"; 
			// 
			// RB_KaltwasserMesswerte 
			// 
			resources.ApplyResources(RB_KaltwasserMesswerte, "RB_KaltwasserMesswerte"); 
			RB_KaltwasserMesswerte.Name = "RB_KaltwasserMesswerte"; 
			RB_KaltwasserMesswerte.TabStop = true; 
			RB_KaltwasserMesswerte.UseVisualStyleBackColor = true; 
			RB_KaltwasserMesswerte.Click += new EventHandler(RB_Inhalt_Clicked); 
			// 
			// label6 
			// 
			resources.ApplyResources(label6, "label6"); 
			label6.Name = "label6"; 
			// 
			// CMB_Unit_Volumenstrom 
			// 
			CMB_Unit_Volumenstrom.FormattingEnabled = true; 
			resources.ApplyResources(CMB_Unit_Volumenstrom, "CMB_Unit_Volumenstrom"); 
			CMB_Unit_Volumenstrom.Name = "CMB_Unit_Volumenstrom"; 
			// 
			// CMB_Spalte_Volumenstrom 
			// 
			CMB_Spalte_Volumenstrom.FormattingEnabled = true; 
			resources.ApplyResources(CMB_Spalte_Volumenstrom, "CMB_Spalte_Volumenstrom"); 
			CMB_Spalte_Volumenstrom.Name = "CMB_Spalte_Volumenstrom"; 
			// 
			// RB_Volumenstrom 
			// 
			resources.ApplyResources(RB_Volumenstrom, "RB_Volumenstrom"); 
			RB_Volumenstrom.Name = "RB_Volumenstrom"; 
			RB_Volumenstrom.TabStop = true; 
			RB_Volumenstrom.UseVisualStyleBackColor = true; 
			RB_Volumenstrom.Click += new EventHandler(RB_Inhalt_Clicked); 
			// 
			// CMB_Unit_Energie 
			// 
			CMB_Unit_Energie.FormattingEnabled = true; 
			resources.ApplyResources(CMB_Unit_Energie, "CMB_Unit_Energie"); 
			CMB_Unit_Energie.Name = "CMB_Unit_Energie"; 
			// 
			// CMB_Spalte_Energie 
			// 
			CMB_Spalte_Energie.FormattingEnabled = true; 
			resources.ApplyResources(CMB_Spalte_Energie, "CMB_Spalte_Energie"); 
			CMB_Spalte_Energie.Name = "CMB_Spalte_Energie"; 
			// 
			// RB_Energie 
			// 
			resources.ApplyResources(RB_Energie, "RB_Energie"); 
			RB_Energie.Name = "RB_Energie"; 
			RB_Energie.TabStop = true; 
			RB_Energie.UseVisualStyleBackColor = true; 
			RB_Energie.Click += new EventHandler(RB_Inhalt_Clicked); 
			// 
			// CMB_Spalte_Uhrzeit 
			// 
			CMB_Spalte_Uhrzeit.FormattingEnabled = true; 
			resources.ApplyResources(CMB_Spalte_Uhrzeit, "CMB_Spalte_Uhrzeit"); 
			CMB_Spalte_Uhrzeit.Name = "CMB_Spalte_Uhrzeit"; 
			// 
			// label5 
			// 
			resources.ApplyResources(label5, "label5"); 
			label5.Name = "label5"; 
			// 
			// groupBox2 
			// 
			resources.ApplyResources(groupBox2, "groupBox2"); 
			groupBox2.Controls.Add(TXT_Profilname); 
			groupBox2.Controls.Add(label4); 
			groupBox2.Name = "groupBox2"; 
			groupBox2.TabStop = false; 
			// 
			// TXT_Profilname 
			// 
			resources.ApplyResources(TXT_Profilname, "TXT_Profilname"); 
			TXT_Profilname.Name = "TXT_Profilname"; 
			// 
			// label4 
			// 
			resources.ApplyResources(label4, "label4"); 
			label4.Name = "label4"; 
			// 
			// ImportTagesprofilView 
			// 
			resources.ApplyResources(this, "$this"); 
			AutoScaleMode = AutoScaleMode.Font; 
			Controls.Add(groupBox2); 
			Controls.Add(GRP_Inhalt); 
			Controls.Add(panel3); 
			Controls.Add(groupBox1); 
			Name = "ImportTagesprofilView"; 
			Load += new EventHandler(ImportTagesprofilView_Load); 
			groupBox1.ResumeLayout(false); 
			groupBox1.PerformLayout(); 
			panel2.ResumeLayout(false); 
			panel2.PerformLayout(); 
			panel1.ResumeLayout(false); 
			panel1.PerformLayout(); 
			panel3.ResumeLayout(false); 
			GRP_Inhalt.ResumeLayout(false); 
			GRP_Inhalt.PerformLayout(); 
			((ISupportInitialize)GRID_Daten).EndInit(); 
			panel5.ResumeLayout(false); 
			panel5.PerformLayout(); 
			panel4.ResumeLayout(false); 
			panel4.PerformLayout(); 
			groupBox2.ResumeLayout(false); 
			groupBox2.PerformLayout(); 
			ResumeLayout(false); 
		} 
 
		/// <summary>
		/// Explicit interface member so the presenter can close the form through
		/// IImportTagesprofilView; it forwards to Form.Close.
		/// </summary>
		void IImportTagesprofilView.Close() 
		{ 
			Close(); 
		} 
	} 
} 

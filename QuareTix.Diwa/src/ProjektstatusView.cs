/*
 * Shows a project status page: a read-only two-column grid of label/value rows built from the
 * project model and its calculation results, plus one tab panel per selected storage product. The
 * host passes the project in with SetProjekt and then calls UpdateStatus. UpdateStatus rebuilds
 * the grid from scratch and marks red any row whose ModelHelper check reports an insufficient
 * value. It then syncs the panels with the model's storage lists and pushes the current
 * temperatures into each panel's presenter. Button clicks and panel events are forwarded to
 * delegate properties that the host sets. SuspendEvents and ResumeEvents save and restore the
 * buttons' enabled states and must be called in pairs.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    internal partial class ProjektstatusView : UserControl
    {
        /// <summary>
        /// Set only by SetProjekt. UpdateStatus and the three VorwaermungTyp properties dereference
        /// it, so it must be set before they run.
        /// </summary>
        private Projekt _projekt;
        /// <summary>
        /// Pairs each panel's presenter with the tab panel that hosts its view. Entries are matched
        /// to model storage items by comparing SpeicherData.Speicher with ==. RemoveSpeicher,
        /// AddMissingSpeicher and UpdateSpeicher all read this list.
        /// </summary>
        private List<(SpeicherInfoPresenter speicherInfo, CategoryPanel panel)> _speicherPanels = new List<(SpeicherInfoPresenter speicherInfo, CategoryPanel panel)>();

        /// <summary>
        /// Each SuspendEvents call pushes one entry onto each stack, and each ResumeEvents call
        /// pops one. With nested calls, the last resume restores the state from before the first
        /// suspend.
        /// </summary>
        private Stack<bool> _stackNextPage = new Stack<bool>();
        private Stack<bool> _stackPreviousPage = new Stack<bool>();
        private Stack<bool> _stackProjektberichtPage = new Stack<bool>();

        internal ProjektstatusView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These callbacks are invoked directly, without a null check. Each must be set before its
        /// button is clicked or its panel event fires, or the call throws NullReferenceException.
        /// </summary>
        internal PageChangeEvent OnNextPage
        {
            private get;
            set;
        }

        internal PageChangeEvent OnPreviousPage
        {
            private get;
            set;
        }

        internal ProjektberichtEvent OnProjektbericht
        {
            private get;
            set;
        }

        internal RemoveSpeicherEvent OnRemoveSpeicher
        {
            private get;
            set;
        }

        internal LeistungsdatenChangedEvent OnLeistungsdatenChanged
        {
            private get;
            set;
        }

        /// <summary>
        /// True for every preheating type except Keine.
        /// </summary>
        private bool _mitVorwaermung => _projekt.Model.Heizen.VorwaermungTyp != VorwaermungTyp.Keine;

        /// <summary>
        /// Covers the EinSpeicher case only. It decides whether the readiness block adds a derived
        /// preheating-volume row and which volume caption is used.
        /// </summary>
        private bool _bivalent => _projekt.Model.Heizen.VorwaermungTyp == VorwaermungTyp.EinSpeicher;

        private bool _monovalent => _projekt.Model.Heizen.VorwaermungTyp == VorwaermungTyp.ZweiSpeicher;

        /// <summary>
        /// Only adjusts appearance, so it does not need _projekt.
        /// </summary>
        private void ProjektstatusView_Load(object sender, EventArgs e)
        {
            GuiHelper.ConfigureFrame(this);

            // Setting the selection colors equal to the normal colors makes a selected cell look
            // unselected, so the grid reads as a plain table.
            GRID_Daten.DefaultCellStyle.SelectionBackColor = GRID_Daten.DefaultCellStyle.BackColor;
            GRID_Daten.DefaultCellStyle.SelectionForeColor = GRID_Daten.DefaultCellStyle.ForeColor;

            // The template height of 21 pixels is DPI-scaled. It is also the base for the
            // row-height padding that UpdateStatus adds to wrapped rows.
            GRID_Daten.RowTemplate.Height = GuiHelper.ScaleDpi(21);

            this.BackColor = Preferences.Configuration.BackgroundColor;

            TABS_Speicher.HeaderHeight = GuiHelper.ScaleDpi(30);
        }

        private void BT_Projektbericht_Click(object sender, EventArgs e)
        {
            OnProjektbericht();
        }

        private void BT_PreviousPage_Click(object sender, EventArgs e)
        {
            OnPreviousPage();
        }

        private void BT_NextPage_Click(object sender, EventArgs e)
        {
            OnNextPage();
        }

        /// <summary>
        /// A later ResumeEvents overwrites these values with the states saved by SuspendEvents.
        /// </summary>
        internal void EnablePageButtons(bool next, bool previous)
        {
            BT_NextPage.Enabled = next;
            BT_PreviousPage.Enabled = previous;
        }

        internal void EnableProjektbericht(bool enabled)
        {
            BT_Projektbericht.Enabled = enabled;
        }

        internal void SetProjekt(Projekt p)
        {
            _projekt = p;
        }

        /// <summary>
        /// Rebuilds the summary grid, syncs the panels, then refreshes the presenters. If
        /// forceSpeicher is true, every panel is discarded and recreated from the model instead of
        /// only the panels whose list is empty.
        /// </summary>
        internal void UpdateStatus(bool forceSpeicher = false)
        {
            SuspendLayout();
            LAYOUT_Content.SuspendLayout();
            // The hint applies only to the Normalverteilung variant without preheating. The same
            // flag controls the Leistungskennzahl row further down, while the label also needs at
            // least one readiness storage item.
            bool hinweisShow = _projekt.Model.Berechnungsvariante == Berechnungsvariante.Normalverteilung && !_mitVorwaermung;
            LBL_Hinweis_Kennzahl.Visible = hinweisShow && _projekt.Model.Speicher.Bereitschaft.Count > 0;
            try
            {
                // Columns are recreated on every call, so no formatting carries over from a
                // previous update.
                GRID_Daten.Rows.Clear();
                GRID_Daten.Columns.Clear();

                GRID_Daten.Columns.Add(new DataGridViewTextBoxColumn());
                GRID_Daten.Columns.Add(new DataGridViewTextBoxColumn());

                // Column 0 sizes to its labels and column 1 takes the remaining width,
                // right-aligned and bold.
                GRID_Daten.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                GRID_Daten.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                GRID_Daten.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                GRID_Daten.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                GRID_Daten.Columns[1].DefaultCellStyle.Font = new Font(GRID_Daten.Font, FontStyle.Bold);
                // Wrapping is off by default. WriteLeft and WriteRight switch it on per row when
                // the text contains a line break.
                GRID_Daten.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.False;

                LBL_Projekttitel.Text = _projekt.Model.Projektdaten.Title;
                LBL_Projekttitel.Font = new Font(GuiHelper.DefaultFont, FontStyle.Bold);

                // WriteLeft and WriteRight always write into the last row, so AddRow must come
                // first. An AddRow with no write after it leaves an empty spacer row.
                AddRow();
                WriteLeft(Resources.rs_Berechnungsvariante.DP());

                // An unhandled Berechnungsvariante throws here. The finally block still resumes
                // layout, but the panels are not synced.
                switch (_projekt.Model.Berechnungsvariante)
                {
                    case Berechnungsvariante.Normalverteilung:
                        // The embedded line break makes this row wrap.
                        WriteRight(Resources.rs_Normalverteilung + Environment.NewLine + "(DIN 4708)");
                        break;
                    case Berechnungsvariante.NormalverteilungAbweichend:
                        WriteRight(Resources.rs_NormalverteilungAbweichend_2zeilig);
                        break;

                    case Berechnungsvariante.Komplex:
                        WriteRight(Resources.rs_KomplexeBedarfe_2zeilig);
                        break;

                    case Berechnungsvariante.Seriell:
                        WriteRight(Resources.rs_SerielleBedarfe);
                        break;

                    case Berechnungsvariante.Tagesprofil:
                        WriteRight(Resources.rs_Tagesprofil);
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                AddRow();
                WriteLeft(Resources.rs_Systemtyp.DP());
                WriteRight(_projekt.Model.TitelSystemtyp);

                AddRow();
                WriteLeft(Resources.rs_Vorwaermung.DP());
                WriteRight(_projekt.Model.TitelVorwaermung);

                if (_projekt.Model.Heizen.VorwaermungTyp != VorwaermungTyp.Keine)
                {
                    AddRow();
                    WriteLeft(Resources.rs_Vorwaermvolumen.DP());
                    WriteRight(_projekt.Model.Heizen.Vorwaermung.Volumen.ToUserValueAndUnit());
                }

                // Empty row that separates the temperature section from the rows above.
                AddRow();
                if (_projekt.Model.Heizen.Systemtyp == Systemtyp.Friwa)
                {
                    AddRow();
                    WriteLeft(Resources.rs_Puffertemperatur.DP());
                    WriteRight(_projekt.Model.Heizen.Bereitschaft.SpeicherTemperatur.ToUserValueAndUnit());

                    AddRow();
                    WriteLeft(Resources.rs_Austrittstemperatur.DP());
                    WriteRight(_projekt.Model.Heizen.FriwaAustrittTemperatur.ToUserValueAndUnit());
                }
                else 
                {
                    AddRow();
                    WriteLeft(Resources.rs_Vorlauftemperatur.DP());
                    WriteRight(_projekt.Model.Heizen.Bereitschaft.HeizwasserTemperatur.ToUserValueAndUnit());
                    AddRow();
                    WriteLeft(Resources.rs_Speichertemperatur_GUI.DP());
                    WriteRight(_projekt.Model.Heizen.Bereitschaft.SpeicherTemperatur.ToUserValueAndUnit());
                }

                AddRow();
                WriteLeft(Resources.rs_Kaltwassertemperatur.DP());
                WriteRight(_projekt.Model.Heizen.KaltwasserTemperatur.ToUserValueAndUnit());

                // Relies on Berechnungen being a Berechnungen_Normalverteilung for this variant.
                // Otherwise the `as` cast yields null and the property access throws.
                if (_projekt.Model.Berechnungsvariante == Berechnungsvariante.Normalverteilung)
                {
                    AddRow();
                    WriteLeft(Resources.rs_Bedarfskennzahl.DP());
                    WriteRight(UnitConvert.ToUserValueWithSignificantPlaces((_projekt.Berechnungen as Berechnungen_Normalverteilung).Bedarfskennzahl, Quantity.Dimensionslos, 3));
                    AddRow();
                    WriteLeft(Resources.rs_Kesselzuschlag.DP());
                    WriteRight(UnitConvert.ToUserValueAndUnitWithSignificantPlaces((_projekt.Berechnungen as Berechnungen_Normalverteilung).Kesselzuschlag, Quantity.ThermischeLeistung, 3));
                }

                // The output and volume rows appear only when NormalverteilungVereinfacht is
                // false.
                if (!_projekt.Model.NormalverteilungVereinfacht)
                {
                    AddRow();
                    if (_projekt.Model.Heizen.Systemtyp == Systemtyp.Friwa)
                    {
                        WriteLeft(Resources.rs_BeladungsLeistungWarmwasser);
                    }
                    else
                    {
                        WriteLeft(Resources.rs_BeladungsLeistungWarmwasser + Environment.NewLine + Resources.rs_Uebertragungsleistung.KK());
                    }
                    string text = _projekt.Model.Heizen.Bereitschaft.Leistung.ToUserValueAndUnit();
                    // The "fix" suffix marks a value that the user has fixed rather than one that
                    // was calculated.
                    if (_projekt.Model.Heizen.LeistungFix)
                    {
                        text += Resources.rs_fix.LKK();
                    }
                    WriteRight(text);

                    AddRow();
                    WriteLeft(Resources.rs_Nennbereitschaftsvolumen.DP());

                    text = _projekt.Model.Heizen.Bereitschaft.Volumen.ToUserValueAndUnit();
                    if (_projekt.Model.Heizen.VolumenFix)
                    {
                        text += Resources.rs_fix.LKK();
                    }
                    WriteRight(text);
                }

                // Readiness block. Each failing check colors its own row red, and any failure also
                // colors the block's heading row. For example, if only the volume check fails, the
                // volume row and the heading turn red.
                if (_projekt.Model.Speicher.Bereitschaft.Count > 0)
                {
                    AddRow();
                    AddRow();
                    // With preheating in the ZweiSpeicher case, the heading names the readiness
                    // products specifically. In all other cases the generic heading is used.
                    WriteLeft((_mitVorwaermung && !_bivalent ? Resources.rs_AusgewaehlteProdukteBereitschaft : Resources.rs_AusgewaehlteProdukte).DP());

                    bool error = false;
                    // Index of the heading row just written, kept so the heading can be colored
                    // after all checks have run.
                    int rowNo = GRID_Daten.RowCount - 1;

                    if (_projekt.Model.Heizen.Systemtyp == Systemtyp.Friwa)
                    {
                        AddRow();
                        WriteLeft("  " + Resources.rs_Entnahmeleistung.DP());
                        // The false argument selects readiness storage. The preheating block
                        // passes true.
                        WriteRight(_projekt.Berechnungen.GesamtDauerleistungAllerSpeicher(false).ToUserValueAndUnitWithSignificantPlaces(Quantity.ThermischeLeistung, 3));
                        if (ModelHelper.GesamtDauerleistungNichtAusreichend(_projekt))
                        {
                            error = true;
                            FormatRow(GRID_Daten.RowCount - 1, Color.Red, FontStyle.Bold);
                        }

                        AddRow();
                        WriteLeft("  " + Resources.rs_Bereitschaftsvolumen.DP());
                        WriteRight(_projekt.Model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen.ToUserValueAndUnitWithDecimalPlaces(Quantity.VolumenFluessigkeit, 0));
                        if (ModelHelper.GesamtBereitschaftsVolumenNichtAusreichend(_projekt.Model))
                        {
                            error = true;
                            FormatRow(GRID_Daten.RowCount - 1, Color.Red, FontStyle.Bold);
                        }

                        if (_bivalent)
                        {
                            // The preheating share is the total volume minus the readiness volume.
                            // For example, a total of 500 with a readiness volume of 300 leaves
                            // 200.
                            var gesamtVorwaermvolumen = _projekt.Model.Speicher.Bereitschaft.GesamtVolumen - _projekt.Model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen;
                            AddRow();
                            WriteLeft("  " + Resources.rs_Vorwaermvolumen.DP());
                            WriteRight(gesamtVorwaermvolumen.ToUserValueAndUnitWithDecimalPlaces(Quantity.VolumenFluessigkeit, 0));
                            if (ModelHelper.GesamtVorwaermVolumenNichtAusreichend(_projekt.Model))
                            {
                                error = true;
                                FormatRow(GRID_Daten.RowCount - 1, Color.Red, FontStyle.Bold);
                            }
                        }
                    }
                    else
                    {
                        AddRow();
                        WriteLeft("  " + Resources.rs_Warmwasserdauerleistung.DP());
                        WriteRight(_projekt.Berechnungen.GesamtDauerleistungAllerSpeicher(false).ToUserValueAndUnitWithSignificantPlaces(Quantity.ThermischeLeistung, 3));
                        if (ModelHelper.GesamtDauerleistungNichtAusreichend(_projekt))
                        {
                            error = true;
                            FormatRow(GRID_Daten.RowCount - 1, Color.Red, FontStyle.Bold);
                        }

                        AddRow();
                        // With EinSpeicher the row says readiness volume, because a preheating row
                        // follows. Otherwise it just says volume.
                        WriteLeft("  " + (_bivalent ? Resources.rs_Bereitschaftsvolumen : Resources.rs_Volumen).DP());
                        WriteRight(_projekt.Model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen.ToUserValueAndUnitWithDecimalPlaces(Quantity.VolumenFluessigkeit, 0));
                        if (ModelHelper.GesamtBereitschaftsVolumenNichtAusreichend(_projekt.Model))
                        {
                            error = true;
                            FormatRow(GRID_Daten.RowCount - 1, Color.Red, FontStyle.Bold);
                        }

                        if (_bivalent)
                        {
                            var gesamtVorwaermvolumen = _projekt.Model.Speicher.Bereitschaft.GesamtVolumen - _projekt.Model.Speicher.Bereitschaft.GesamtBereitschaftsvolumen;
                            AddRow();
                            WriteLeft("  " + Resources.rs_Vorwaermvolumen.DP());
                            WriteRight(gesamtVorwaermvolumen.ToUserValueAndUnitWithDecimalPlaces(Quantity.VolumenFluessigkeit, 0));
                            if (ModelHelper.GesamtVorwaermVolumenNichtAusreichend(_projekt.Model))
                            {
                                error = true;
                                FormatRow(GRID_Daten.RowCount - 1, Color.Red, FontStyle.Bold);
                            }
                        }
                    }

                    // Shown under the same condition as the hint label.
                    if (hinweisShow)
                    {
                        AddRow();
                        WriteLeft("  " + Resources.rs_Leistungskennzahl.DP());
                        WriteRight(UnitConvert.ToUserValueWithSignificantPlaces(_projekt.Berechnungen.GesamtLeistungszahlAllerSpeicher, Quantity.Dimensionslos, 3));
                        if (ModelHelper.GesamtLeistungszahlNichtAusreichend(_projekt))
                        {
                            error = true;
                            FormatRow(GRID_Daten.RowCount - 1, Color.Red, FontStyle.Bold);
                        }
                    }

                    if (error)
                    {
                        FormatRow(rowNo, Color.Red, FontStyle.Bold);
                    }
                }

                // Preheating block, shown only when preheating is configured and at least one
                // preheating product is selected. It uses the same heading-coloring scheme as the
                // readiness block.
                if (_mitVorwaermung && _projekt.Model.Speicher.Vorwaermung.Count > 0)
                {
                    AddRow();
                    AddRow();
                    WriteLeft(Resources.rs_AusgewaehlteProdukteVorwaermung.DP());

                    bool error = false;
                    int rowNo = GRID_Daten.RowCount - 1;

                    // For fresh-water stations only the preheating volume is checked. Otherwise
                    // the continuous output of the preheating storage is checked as well.
                    if (_projekt.Model.Heizen.Systemtyp == Systemtyp.Friwa)
                    {
                        AddRow();
                        WriteLeft("  " + Resources.rs_Volumen.DP());
                        WriteRight(_projekt.Model.Speicher.Vorwaermung.GesamtVolumen.ToUserValueAndUnitWithDecimalPlaces(Quantity.VolumenFluessigkeit, 0));
                        if (ModelHelper.GesamtVorwaermVolumenNichtAusreichend(_projekt.Model))
                        {
                            error = true;
                            FormatRow(GRID_Daten.RowCount - 1, Color.Red, FontStyle.Bold);
                        }
                    }
                    else
                    {
                        AddRow();
                        WriteLeft("  " + Resources.rs_Warmwasserdauerleistung.DP());
                        WriteRight(_projekt.Berechnungen.GesamtDauerleistungAllerSpeicher(true).ToUserValueAndUnitWithSignificantPlaces(Quantity.ThermischeLeistung, 3));
                        if (ModelHelper.GesamtDauerleistungVorwaermungNichtAusreichend(_projekt))
                        {
                            error = true;
                            FormatRow(GRID_Daten.RowCount - 1, Color.Red, FontStyle.Bold);
                        }

                        AddRow();
                        WriteLeft("  " + Resources.rs_Volumen.DP());
                        WriteRight(_projekt.Model.Speicher.Vorwaermung.GesamtVolumen.ToUserValueAndUnitWithDecimalPlaces(Quantity.VolumenFluessigkeit, 0));
                        if (ModelHelper.GesamtVorwaermVolumenNichtAusreichend(_projekt.Model))
                        {
                            error = true;
                            FormatRow(GRID_Daten.RowCount - 1, Color.Red, FontStyle.Bold);
                        }
                    }

                    if (error)
                    {
                        FormatRow(rowNo, Color.Red, FontStyle.Bold);
                    }
                }

                // Rows that wrap grow to their text as wrapped in its column. Windows sizes them
                // itself (AutoSizeRowsMode) and ignores this; Mono keeps the template height.
                foreach (DataGridViewRow row in GRID_Daten.Rows)
                {
                    // The padding equals the template height minus the font height. For example,
                    // with a template of 21, a font height of 15 and the tallest wrapped cell
                    // measuring 30, the row becomes 36.
                    if (row.DefaultCellStyle.WrapMode == DataGridViewTriState.True)
                        row.Height = row.Cells.Cast<DataGridViewCell>().Max(c => TextRenderer.MeasureText(c.Value as string ?? "", c.InheritedStyle.Font, new Size(c.Size.Width, 0), TextFormatFlags.WordBreak).Height) + GRID_Daten.RowTemplate.Height - GRID_Daten.Font.Height;
                }
                // Sizing the grid to the exact sum of its rows makes it show all rows without
                // scrolling inside the layout.
                GRID_Daten.Height = CalculateGridHeight();
            }
            finally
            {
                // Runs even when the variant switch throws, so the suspended layout is always
                // resumed.
                LAYOUT_Content.ResumeLayout(true);
                ResumeLayout(true);
            }

            // Panels are synced after the grid. Panels are dropped for any list that is now empty,
            // all panels are dropped if forced, missing ones are created, and then all are
            // refreshed.
            if (_projekt.Model.Speicher.Bereitschaft.Count == 0)
            {
                RemoveAllSpeicher(false);
            }

            if (_projekt.Model.Speicher.Vorwaermung.Count == 0)
            {
                RemoveAllSpeicher(true);
            }

            if (forceSpeicher)
            {
                RemoveAllSpeicher();
            }

            AddMissingSpeicher();
            UpdateSpeicher();
        }

        /// <summary>
        /// Adds one pixel of border per row plus one at the top. For example, three rows of 21 give
        /// 1 + 3 × 22 = 67.
        /// </summary>
        private int CalculateGridHeight()
        {
            int height = 1;

            foreach (DataGridViewRow row in GRID_Daten.Rows)
            {
                height += row.Height + 1;
            }

            return height;
        }

        /// <summary>
        /// Sets the foreground color of both cells in the row at the given index.
        /// </summary>
        private void FormatRow(int row, Color color, FontStyle style)
        {
            GRID_Daten.Rows[row].Cells[0].Style.ForeColor = color;
            GRID_Daten.Rows[row].Cells[1].Style.ForeColor = color;
        }

        private void AddRow()
        {
            GRID_Daten.Rows.Add();
        }

        /// <summary>
        /// Writes into column 1 of the last row. A line break in the text turns on wrapping for the
        /// whole row, and UpdateStatus later resizes such rows.
        /// </summary>
        private void WriteRight(string text, FontStyle style = FontStyle.Bold)
        {
            int rowNr = GRID_Daten.RowCount - 1;
            GRID_Daten.Rows[rowNr].Cells[1].Value = text;

            if (text.Contains(Environment.NewLine))
            {
                GRID_Daten.Rows[rowNr].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
        }

        /// <summary>
        /// Writes into column 0 of the last row. The line-break handling is the same as in
        /// WriteRight.
        /// </summary>
        private void WriteLeft(string text, FontStyle style = FontStyle.Regular, int colSpan = 1)
        {
            int rowNr = GRID_Daten.RowCount - 1;
            GRID_Daten.Rows[rowNr].Cells[0].Value = text;

            if (text.Contains(Environment.NewLine))
            {
                GRID_Daten.Rows[rowNr].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            }
        }

        /// <summary>
        /// Removes the panel locally first, then tells the host which item was removed and whether
        /// it was a preheating item.
        /// </summary>
        private void RemoveSpeicherHandler(DbSpeicher speicher, bool vorwaermSpeicher)
        {
            RemoveSpeicher(speicher);
            OnRemoveSpeicher(speicher, vorwaermSpeicher);
        }

        private void RemoveAllSpeicher()
        {
            RemoveAllSpeicher(true);
            RemoveAllSpeicher(false);
        }

        /// <summary>
        /// Walks the list backwards because RemoveSpeicher deletes entries. Going forwards would
        /// skip the entry that moves into a freed slot.
        /// </summary>
        private void RemoveAllSpeicher(bool vorwaermSpeicher)
        {
            for (int i = _speicherPanels.Count - 1; i >= 0; i--)
            {
                var viewData = _speicherPanels[i].speicherInfo.SpeicherData;
                if (viewData.IstVorwaermspeicher == vorwaermSpeicher)
                {
                    RemoveSpeicher(viewData.Speicher);
                }
            }
        }

        /// <summary>
        /// The item must have a panel. If none matches, FindIndex returns -1 and the indexer
        /// throws.
        /// </summary>
        private void RemoveSpeicher(DbSpeicher speicher)
        {
            var index = _speicherPanels.FindIndex(s => s.speicherInfo.SpeicherData.Speicher == speicher);
            TABS_Speicher.RemovePanel(_speicherPanels[index].panel);
            _speicherPanels.RemoveAt(index);
        }

        private void LeistungsdatenChangedHandler()
        {
            OnLeistungsdatenChanged();
        }

        /// <summary>
        /// For each model item, searches the existing panels linearly and creates a panel only if
        /// none matches. Readiness items are added before preheating items, so their tabs come
        /// first. Readiness panels get the preheating text only for ZweiSpeicher, while preheating
        /// panels always get it.
        /// </summary>
        private void AddMissingSpeicher()
        {
            bool isDurchlauf = _projekt.Model.Heizen.VorwaermungTyp == VorwaermungTyp.ZweiSpeicher;

            for (int i = 0; i < _projekt.Model.Speicher.Bereitschaft.Count; i++)
            {
                bool found = false;
                foreach (var pair in _speicherPanels)
                {
                    var si = pair.speicherInfo;

                    if (si.SpeicherData.Speicher == _projekt.Model.Speicher.Bereitschaft[i])
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    AddSpeicher(_projekt.Model.Speicher.Bereitschaft[i], isDurchlauf, false);
                }
            }

            for (int i = 0; i < _projekt.Model.Speicher.Vorwaermung.Count; i++)
            {
                bool found = false;
                foreach (var pair in _speicherPanels)
                {
                    var si = pair.speicherInfo;

                    if (si.SpeicherData.Speicher == _projekt.Model.Speicher.Vorwaermung[i])
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    AddSpeicher(_projekt.Model.Speicher.Vorwaermung[i], true, true);
                }
            }
        }

        /// <summary>
        /// Creates the tab panel, its data object, view and presenter, and wires them together.
        /// Fresh-water stations get a FriwaInfoData and are flagged when added to the tab group.
        /// </summary>
        private void AddSpeicher(DbSpeicher speicher, bool mitTextVorwaermung, bool vorwaermSpeicher)
        {
            LAYOUT_Content.SuspendLayout();

            CategoryPanel panel = new CategoryPanel();
            TABS_Speicher.AddPanel(panel, speicher.Typ == SpeicherTyp.Frischwasserstation);

            SpeicherInfoData data = speicher.Typ == SpeicherTyp.Frischwasserstation ? new FriwaInfoData(speicher) : new SpeicherInfoData(speicher);
            data.MitTextVorwaermung = mitTextVorwaermung;
            data.IstVorwaermspeicher = vorwaermSpeicher;
            // The lambda reads the model list each time it is called, so it sees the current
            // selection rather than a copy taken here.
            data.GetAusgewaehlteBereitschaftsSpeicher = () => _projekt.Model.Speicher.Bereitschaft;

            SpeicherInfoView view = new SpeicherInfoView();
            GuiHelper.ConfigureFrame(view);

            panel.AddControl(view);
            panel.Caption = data.Titel;

            SpeicherInfoPresenter presenter = new SpeicherInfoPresenter(view, data);
            // The presenter's events are routed through this view's handlers, which update
            // _speicherPanels before notifying the host.
            presenter.OnRemoveSpeicher = RemoveSpeicherHandler;
            presenter.OnLeistungsdatenChanged = LeistungsdatenChangedHandler;

            view.SetPresenter(presenter);
            _speicherPanels.Add((presenter, panel));

            LAYOUT_Content.ResumeLayout(true);
        }

        /// <summary>
        /// When the model has no storage, shows a message chosen by system type and hides the tabs.
        /// Otherwise copies the current model temperatures into every presenter and updates it.
        /// </summary>
        private void UpdateSpeicher()
        {
            LBL_KeineSpeicherAusgewaehlt.Visible = _projekt.Model.Speicher.Count == 0;
            TABS_Speicher.Visible = _projekt.Model.Speicher.Count > 0;

            if (_projekt.Model.Speicher.Count == 0)
            {
                if (_projekt.Model.Heizen.Systemtyp == Systemtyp.Friwa)
                {
                    LBL_KeineSpeicherAusgewaehlt.Text = Resources.rs_KeineTrinkwassererwaermerAusgewaehlt;
                }
                else
                {
                    LBL_KeineSpeicherAusgewaehlt.Text = Resources.rs_KeineSpeicherAusgewaehlt;
                }
            }
            else
            {
                foreach (var pair in _speicherPanels)
                {
                    var presenter = pair.speicherInfo;

                    bool isVorwaerm = presenter.SpeicherData.IstVorwaermspeicher;

                    presenter.SpeicherData.Berechnungsvariante = _projekt.Model.Berechnungsvariante;
                    presenter.SpeicherData.Zapftemperatur = _projekt.Model.Zapftemperatur;
                    // Preheating panels take their heating and storage temperatures from the
                    // preheating settings, and all other panels take them from the readiness
                    // settings.
                    presenter.SpeicherData.Heiztemperatur = isVorwaerm ? _projekt.Model.Heizen.Vorwaermung.Vorlauftemperatur : _projekt.Model.Heizen.Bereitschaft.Vorlauftemperatur;
                    presenter.SpeicherData.Kaltwassertemperatur = _projekt.Model.Heizen.KaltwasserTemperatur.SIValue;
                    presenter.SpeicherData.Speichertemperatur = isVorwaerm ? _projekt.Model.Heizen.Vorwaermung.SpeicherTemperatur.SIValue : _projekt.Model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue;
                    presenter.SpeicherData.FriwaRuecklaufTemperaturEingegeben = _projekt.Model.Heizen.FriwaRuecklaufTemperatur.SIValue;

                    presenter.Update();
                }
                
            }
        }

        /// <summary>
        /// Draws a vertical line at the left edge of each layout cell in the configured group-box
        /// line color. A new pen is created and disposed for every cell painted.
        /// </summary>
        private void tableLayoutPanel1_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            using (var pen = new Pen(Preferences.Configuration.GroupboxLineColor))
            {
                e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Left, e.CellBounds.Bottom);
            }
        }

        /// <summary>
        /// Saves each button's current enabled state and then disables all three. Calls must be
        /// paired with ResumeEvents.
        /// </summary>
        internal void SuspendEvents()
        {
            _stackNextPage.Push(BT_NextPage.Enabled);
            _stackPreviousPage.Push(BT_PreviousPage.Enabled);
            _stackProjektberichtPage.Push(BT_Projektbericht.Enabled);

            BT_NextPage.Enabled = false;
            BT_PreviousPage.Enabled = false;
            BT_Projektbericht.Enabled = false;
        }

        /// <summary>
        /// Restores the states from the matching SuspendEvents. Calling this more often than
        /// SuspendEvents pops an empty stack and throws InvalidOperationException.
        /// </summary>
        internal void ResumeEvents()
        {
            BT_NextPage.Enabled = _stackNextPage.Pop();
            BT_PreviousPage.Enabled = _stackPreviousPage.Pop();
            BT_Projektbericht.Enabled = _stackProjektberichtPage.Pop();
        }
    }
}

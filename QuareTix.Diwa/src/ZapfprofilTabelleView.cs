/*
 * Shows one grid row per tap point, with a name column, an active checkbox column and one column
 * per time interval holding cumulated counts. User input such as the time range, the interval,
 * checkbox changes, row selection and popup menu actions is forwarded to the presenter, and the
 * presenter writes results back through the public view methods. InitColumns must run before
 * SetZapfstellen or UpdateZapfstelle, because the columns and the range it stores are used to fill
 * the rows. A nesting counter stops events from being forwarded while the view writes cells
 * itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuareTix.DiwaCalculations;
using Resources = QuareTix.DiwaCalculations.Properties.Resources;

namespace QuareTix.Diwa
{
    internal class ZapfprofilTabelleView : Form, IZapfprofilTabelleView
    {
        #region Member

        /// <summary>
        /// Receives every user request from the handlers, so SetPresenter must be called before the
        /// form can raise events.
        /// </summary>
        private PageBedarf_Komplex_Presenter _presenter;
        private ZapfstellenListe _zapfstellen;
        /// <summary>
        /// Nesting depth of SuspendEvents calls. Events are forwarded only while it is zero.
        /// </summary>
        private int _eventsAllowedCounter;

        /// <summary>
        /// Range start, range end and interval stored by InitColumns, and reused by
        /// UpdateZapfstelle to request cumulated lists that fit the columns.
        /// </summary>
        private int _von;
        private int _bis;
        private int _intervall;
        /// <summary>
        /// Row last chosen through SelectZapfstelle, or -1 for none. SelectionChanged skips this
        /// row so the presenter is not asked to select it again.
        /// </summary>
        private int _selectedRow;
        /// <summary>
        /// False while the grid shows only the single hint row for an empty list. This blocks the
        /// cell click popup.
        /// </summary>
        private bool _showHint;

        private const int COL_NAME = 0;
        private const int COL_AKTIV = 1;
        /// <summary>
        /// Data columns start here, so data column index minus 2 gives the interval index.
        /// </summary>
        private const int COL_FIRST_DATA = 2;

        readonly Font ValidCellFont = new Font(GuiHelper.DefaultFont, FontStyle.Regular);
        readonly Font InvalidCellFont = new Font(GuiHelper.DefaultFont, FontStyle.Bold);

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TXT_Intervall;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TXT_ZeitraumEnde;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TXT_ZeitraumStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView GRID_Zapfprofile;
        private System.Windows.Forms.Button BT_Close;
        private System.Windows.Forms.ContextMenuStrip POPUP_Zapfprofile;
        private System.Windows.Forms.ToolStripMenuItem MI_AddZapfprofil;
        private System.Windows.Forms.ToolStripMenuItem MI_RemoveZapfprofile;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZapfprofilTabelleView));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TXT_Intervall = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TXT_ZeitraumEnde = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.TXT_ZeitraumStart = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.GRID_Zapfprofile = new System.Windows.Forms.DataGridView();
            this.BT_Close = new System.Windows.Forms.Button();
            this.POPUP_Zapfprofile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MI_AddZapfprofil = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_RemoveZapfprofile = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GRID_Zapfprofile)).BeginInit();
            this.POPUP_Zapfprofile.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.TXT_Intervall);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.TXT_ZeitraumEnde);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.TXT_ZeitraumStart);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // TXT_Intervall
            // 
            resources.ApplyResources(this.TXT_Intervall, "TXT_Intervall");
            this.TXT_Intervall.Name = "TXT_Intervall";
            this.TXT_Intervall.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
            this.TXT_Intervall.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // TXT_ZeitraumEnde
            // 
            resources.ApplyResources(this.TXT_ZeitraumEnde, "TXT_ZeitraumEnde");
            this.TXT_ZeitraumEnde.Name = "TXT_ZeitraumEnde";
            this.TXT_ZeitraumEnde.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TXT_ZeitraumStart_KeyUp);
            this.TXT_ZeitraumEnde.Leave += new System.EventHandler(this.TXT_ZeitraumStart_Leave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // TXT_ZeitraumStart
            // 
            resources.ApplyResources(this.TXT_ZeitraumStart, "TXT_ZeitraumStart");
            this.TXT_ZeitraumStart.Name = "TXT_ZeitraumStart";
            this.TXT_ZeitraumStart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TXT_ZeitraumStart_KeyUp);
            this.TXT_ZeitraumStart.Leave += new System.EventHandler(this.TXT_ZeitraumStart_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // GRID_Zapfprofile
            // 
            this.GRID_Zapfprofile.AllowUserToAddRows = false;
            this.GRID_Zapfprofile.AllowUserToDeleteRows = false;
            this.GRID_Zapfprofile.AllowUserToOrderColumns = true;
            this.GRID_Zapfprofile.AllowUserToResizeColumns = false;
            this.GRID_Zapfprofile.AllowUserToResizeRows = false;
            resources.ApplyResources(this.GRID_Zapfprofile, "GRID_Zapfprofile");
            this.GRID_Zapfprofile.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.GRID_Zapfprofile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GRID_Zapfprofile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GRID_Zapfprofile.Name = "GRID_Zapfprofile";
            this.GRID_Zapfprofile.RowHeadersVisible = false;
            this.GRID_Zapfprofile.RowTemplate.Height = 25;
            this.GRID_Zapfprofile.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.GRID_Zapfprofile.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GRID_Zapfprofile_CellClick);
            this.GRID_Zapfprofile.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GRID_Zapfprofile_CellDoubleClick);
            this.GRID_Zapfprofile.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GRID_Zapfprofile_CellMouseUp);
            this.GRID_Zapfprofile.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.GRID_Zapfprofile_CellValueChanged);
            this.GRID_Zapfprofile.SelectionChanged += new System.EventHandler(this.GRID_Zapfprofile_SelectionChanged);
            // 
            // BT_Close
            // 
            resources.ApplyResources(this.BT_Close, "BT_Close");
            this.BT_Close.Name = "BT_Close";
            this.BT_Close.UseVisualStyleBackColor = true;
            this.BT_Close.Click += new System.EventHandler(this.BT_Close_Click);
            // 
            // POPUP_Zapfprofile
            // 
            this.POPUP_Zapfprofile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MI_AddZapfprofil,
            this.MI_RemoveZapfprofile});
            this.POPUP_Zapfprofile.Name = "POPUP_Zapfprofile";
            resources.ApplyResources(this.POPUP_Zapfprofile, "POPUP_Zapfprofile");
            // 
            // MI_AddZapfprofil
            // 
            this.MI_AddZapfprofil.Name = "MI_AddZapfprofil";
            resources.ApplyResources(this.MI_AddZapfprofil, "MI_AddZapfprofil");
            this.MI_AddZapfprofil.Click += new System.EventHandler(this.MI_AddZapfprofil_Click);
            // 
            // MI_RemoveZapfprofile
            // 
            this.MI_RemoveZapfprofile.Name = "MI_RemoveZapfprofile";
            resources.ApplyResources(this.MI_RemoveZapfprofile, "MI_RemoveZapfprofile");
            this.MI_RemoveZapfprofile.Click += new System.EventHandler(this.MI_RemoveZapfprofile_Click);
            // 
            // ZapfprofilTabelleView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.BT_Close);
            this.Controls.Add(this.GRID_Zapfprofile);
            this.Controls.Add(this.groupBox1);
            this.Name = "ZapfprofilTabelleView";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GRID_Zapfprofile)).EndInit();
            this.POPUP_Zapfprofile.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Construction

        internal ZapfprofilTabelleView()
        {
            InitializeComponent();
        }

        #endregion

        #region Management

        /// <summary>
        /// Each call must be paired with ResumeEvents, because events stay blocked until the
        /// counter is back to zero.
        /// </summary>
        public void SuspendEvents()
        {
            _eventsAllowedCounter++;
        }

        public void ResumeEvents()
        {
            _eventsAllowedCounter--;
        }

        private bool EventsAllowed
        {
            get { return _eventsAllowedCounter == 0; }
        }

        internal void SetPresenter(PageBedarf_Komplex_Presenter presenter)
        {
            _presenter = presenter;
        }

        #endregion

        #region EventHandler

        private void TXT_ZeitraumStart_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                _presenter.ZeitraumChangedRequest(TXT_ZeitraumStart.Text, TXT_ZeitraumEnde.Text);
            }
        }

        /// <summary>
        /// Leaving the box is gated by EventsAllowed so focus changes during view updates do not
        /// send requests, while Return in the box always sends one.
        /// </summary>
        private void TXT_ZeitraumStart_Leave(object sender, EventArgs e)
        {
            if (EventsAllowed)
            {
                _presenter.ZeitraumChangedRequest(TXT_ZeitraumStart.Text, TXT_ZeitraumEnde.Text);
            }
        }

        private void TextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                _presenter.IntervallChangedRequest(TXT_Intervall.Text);
            }
        }

        private void TextBoxLeave(object sender, EventArgs e)
        {
            if (EventsAllowed)
            {
                _presenter.IntervallChangedRequest(TXT_Intervall.Text);
            }
        }

        #endregion

        #region Zapfprofile

        public string BereichStart
        {
            get { return TXT_ZeitraumStart.Text; }
        }

        public string BereichEnde
        {
            get { return TXT_ZeitraumEnde.Text; }
        }

        public string Intervall
        {
            get { return TXT_Intervall.Text; }
        }

        /// <summary>
        /// Rebuilds every column for the given range and clears all rows, so the rows must be
        /// filled again afterwards.
        /// </summary>
        public void InitColumns(int von, int bis, int intervall)
        {
            _von = von;
            _bis = bis;
            _intervall = intervall;

            _selectedRow = -1;

            GRID_Zapfprofile.SuspendLayout();

            GRID_Zapfprofile.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            GRID_Zapfprofile.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Three row heights give room for the three-line "start - end" header text.
            GRID_Zapfprofile.ColumnHeadersHeight = GRID_Zapfprofile.RowTemplate.Height * 3;

            GRID_Zapfprofile.Rows.Clear();
            GRID_Zapfprofile.Columns.Clear();

            GRID_Zapfprofile.Columns.Add("Zapfstelle", Resources.rs_Zapfstelle);

            GRID_Zapfprofile.Columns.Add(new DataGridViewCheckBoxColumn());

            // The number of data columns is (bis - von) / intervall, rounded down, with at least
            // one. For example, von 360, bis 480 and intervall 30 give 4 data columns, so 6
            // columns in total.
            GRID_Zapfprofile.ColumnCount = COL_FIRST_DATA + Math.Max(1, (bis - von) / _intervall);

            int von2 = von;
            int bis2 = von + intervall;
            var idx = COL_FIRST_DATA;

            // Each header spans one interval, and the end of one column becomes the start of the
            // next. The do-while is safe because there is always at least one data column.
            do
            {
                GRID_Zapfprofile.Columns[idx].Name = "Column" + idx;
                GRID_Zapfprofile.Columns[idx].HeaderText = von2.FormatTime(false)
                                                           + System.Environment.NewLine + "-" + System.Environment.NewLine
                                                           + bis2.FormatTime(false);

                GRID_Zapfprofile.Columns[idx].HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
                idx++;

                von2 = bis2;
                bis2 = von2 + intervall;
            }
            while (idx < GRID_Zapfprofile.ColumnCount);


            // Auto sizing is switched off while the columns are built and switched back on once,
            // so widths are computed only after all headers exist.
            GRID_Zapfprofile.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            GRID_Zapfprofile.ResumeLayout(true);
        }

        /// <summary>
        /// Copies the checkbox state of a grid row back into the matching list item. The grid row
        /// index and the list index must match. A negative index does nothing.
        /// </summary>
        public void ReadZapfstelle(int idx)
        {
            if (idx < 0)
            {
                return;
            }

            _zapfstellen[idx].Aktiv = Convert.ToBoolean(GRID_Zapfprofile.Rows[idx].Cells[COL_AKTIV].Value);
        }

        /// <summary>
        /// Records the row before changing the selection, so the SelectionChanged handler this
        /// triggers sees it as already selected and does not send a request.
        /// </summary>
        public void SelectZapfstelle(int idx)
        {
            _selectedRow = idx;

            if (idx == -1)
            {
                GRID_Zapfprofile.ClearSelection();
            }
            else
            {
                GRID_Zapfprofile.Rows[idx].Selected = true;
            }
        }

        public void SetZapfstellen(ZapfstellenListe zapfstellen)
        {
            GRID_Zapfprofile.SuspendLayout();

            GuiHelper.ConfigureForm(this);

            InitGrid();

            _zapfstellen = zapfstellen;

            // An empty list shows one hint row in the name column and hides the checkbox. Clearing
            // _showHint stops the popup from opening on that row.
            if (zapfstellen.Count == 0)
            {
                GRID_Zapfprofile.Columns[COL_AKTIV].Visible = false;
                GRID_Zapfprofile.RowCount = 1;
                GRID_Zapfprofile.Rows[0].Cells[COL_NAME].Value = Resources.rs_KeineZapfstellenDefiniert;

                _showHint = false;

                GRID_Zapfprofile.ResumeLayout(true);

                return;
            }


            // Rows are added in list order, so grid row i always shows tap point i.
            for (var i = 0; i < zapfstellen.Count; i++)
            {
                GRID_Zapfprofile.Rows.Add();
                UpdateZapfstelle(i, _zapfstellen[i]);

            }

            GRID_Zapfprofile.ResumeLayout(true);
        }

        public void SetZeitraum(string von, string bis, string intervall)
        {
            TXT_ZeitraumStart.Text = von;
            TXT_ZeitraumEnde.Text = bis;
            TXT_Intervall.Text = intervall;
        }

        private void InitGrid()
        {
            GRID_Zapfprofile.Columns[COL_AKTIV].Visible = true;
            GRID_Zapfprofile.Rows.Clear();
            // Resets the state left by a previous empty list: the checkbox column becomes visible
            // again and popups are allowed.
            _showHint = true;
        }

        /// <summary>
        /// Opens the count dialog at the mouse pointer. Only the Ok status lets the user enter a
        /// value. The other two statuses show a message with value 0 and OK disabled, so only
        /// Cancel can close them. A confirmed value is passed to the presenter for the selected
        /// cell.
        /// </summary>
        public void ShowPopup(PopupAddBedarfStatus status, int maxAnzahl, int intervallstart)
        {
            using (var form = new TabelleKontextMenu())
            {
                switch (status)
                {
                    case PopupAddBedarfStatus.Ok:
                        form.Infotext = string.Format(Resources.rs_ZusaetzlicheBedarfeDieUmXXXstarten, intervallstart.FormatTime(false));
                        form.Wert = 1;
                        form.MaxAnzahl = maxAnzahl;
                        form.WertEnabled = true;
                        break;

                    case PopupAddBedarfStatus.Ueberschneidungen:
                        form.Infotext = Resources.rs_ImIntervallMaxAnzahlNutzerErreicht;
                        form.Wert = 0;
                        form.WertEnabled = false;
                        break;

                    case PopupAddBedarfStatus.UeberschreitetPeriodenende:
                        form.Infotext = Resources.rs_ZapfprofilWuerdePeriodenendeUeberschreiten;
                        form.Wert = 0;
                        form.WertEnabled = false;
                        break;
                }

                form.StartPosition = FormStartPosition.Manual;
                form.Location = MousePosition;

                if (form.ShowDialog() == DialogResult.OK)
                {
                    _presenter.ZelleChangedRequest(form.Wert);
                }
            }
        }

        public void UpdateZapfstelle(int idx, Zapfstelle z)
        {
            // Events are suspended because writing the checkbox cell raises CellValueChanged,
            // which would otherwise send TableDataChangedRequest back to the presenter.
            SuspendEvents();

            GRID_Zapfprofile.SuspendLayout();
            GRID_Zapfprofile.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

            GRID_Zapfprofile.Rows[idx].Cells[COL_NAME].Value = z.GetFullName(Berechnungsvariante.Komplex);
            GRID_Zapfprofile.Rows[idx].Cells[COL_AKTIV].Value = z.Aktiv;

            // Entries beyond the last data column are dropped by the check below, so a list longer
            // than the columns cannot index past the grid.
            var zl = z.GetKumulierteListe(_von, _bis, _intervall);
            for (var i = 0; i < zl.Count; i++)
            {
                if (i + COL_FIRST_DATA >= GRID_Zapfprofile.ColumnCount)
                {
                    break;
                }

                GRID_Zapfprofile.Rows[idx].Cells[i + COL_FIRST_DATA].Value = zl[i].Anzahl.ToString();

                // Invalid entries are shown in red bold text, and valid entries are reset to black
                // regular text because the cell style is kept between updates.
                if (zl[i].Valid)
                {
                    GRID_Zapfprofile.Rows[idx].Cells[i + COL_FIRST_DATA].Style.ForeColor = Color.Black;
                    GRID_Zapfprofile.Rows[idx].Cells[i + COL_FIRST_DATA].Style.Font = ValidCellFont;
                }
                else
                {
                    GRID_Zapfprofile.Rows[idx].Cells[i + COL_FIRST_DATA].Style.ForeColor = Color.Red;
                    GRID_Zapfprofile.Rows[idx].Cells[i + COL_FIRST_DATA].Style.Font = InvalidCellFont;
                }
            }

            GRID_Zapfprofile.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            GRID_Zapfprofile.ResumeLayout(true);

            ResumeEvents();
        }
        #endregion

        #region EventHandler

        private void BT_Close_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// EndEdit commits the checkbox at once, so CellValueChanged fires without the user leaving
        /// the cell. Header clicks, which have row -1, are ignored.
        /// </summary>
        private void GRID_Zapfprofile_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == COL_AKTIV && e.RowIndex >= 0)
            {
                GRID_Zapfprofile.EndEdit();
            }
        }

        private void GRID_Zapfprofile_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == COL_AKTIV && e.RowIndex >= 0)
            {
                GRID_Zapfprofile.EndEdit();
            }
        }

        /// <summary>
        /// Only changes to the active column are forwarded. Changes the view makes itself are
        /// filtered out by EventsAllowed.
        /// </summary>
        private void GRID_Zapfprofile_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (EventsAllowed && e.ColumnIndex == COL_AKTIV && e.RowIndex >= 0)
            {
                _presenter.TableDataChangedRequest(e.RowIndex);
            }
        }

        private void GRID_Zapfprofile_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The add/remove popup opens only on interval columns of real rows, and not on the
            // hint row.
            if (_showHint && e.ColumnIndex > COL_AKTIV && e.RowIndex >= 0)
            {
                POPUP_Zapfprofile.Show(MousePosition);
            }
        }

        private void GRID_Zapfprofile_SelectionChanged(object sender, EventArgs e)
        {
            if (!EventsAllowed || GRID_Zapfprofile.SelectedCells.Count == 0)
            {
                return;
            }

            // A row index at or beyond the list count, such as the hint row with an empty list,
            // has no tap point to select.
            if (GRID_Zapfprofile.SelectedCells[0].RowIndex >= _zapfstellen.Count)
            {
                return;
            }

            if (GRID_Zapfprofile.SelectedCells[0].RowIndex == _selectedRow)
            {
                return;
            }

            _presenter.TableZapfstelleSelectedRequest(GRID_Zapfprofile.SelectedCells[0].RowIndex);
        }

        private void MI_AddZapfprofil_Click(object sender, EventArgs e)
        {
            // The grid column is turned into an interval index. For example, column 5 becomes
            // interval 3.
            _presenter.PopupAddZapfprofilRequest(GRID_Zapfprofile.SelectedCells[0].RowIndex,
                                                   GRID_Zapfprofile.SelectedCells[0].ColumnIndex - COL_FIRST_DATA);
        }

        private void MI_RemoveZapfprofile_Click(object sender, EventArgs e)
        {
            _presenter.PopupRemoveZapfprofilRequest(GRID_Zapfprofile.SelectedCells[0].RowIndex,
                                                      GRID_Zapfprofile.SelectedCells[0].ColumnIndex - COL_FIRST_DATA);
        }
        #endregion

        #region IZapfprofilTabelleView Implementation

        /// <summary>
        /// The interface members are implemented explicitly and pass straight through to the Form
        /// methods.
        /// </summary>
        void IZapfprofilTabelleView.Show()
        {
            Show();
        }

        void IZapfprofilTabelleView.Hide()
        {
            Hide();
        }

        void IZapfprofilTabelleView.BringToFront()
        {
            BringToFront();
        }
        #endregion
    }
}

/*
 * Modal dialog for choosing a tapping point and how many of it to add. The two radio buttons
 * switch the grid between the standardised and the non-standardised catalogue.
 * FillZapfstellenListe rebuilds the columns and rows from that catalogue, and each row keeps its
 * Zapfstelle object. The count box enables OK only for a positive whole number; after an OK result
 * the caller reads SelectedZapfstelle and Anzahl.
 */
namespace QuareTix.Diwa
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using QuareTix.Common.UnitConversion;

    using QuareTix.DiwaCalculations;

    internal partial class AddZapfstelleDlg : Form
    {
        /// <summary>
        /// Grid column indices; they must stay within the five columns created in
        /// FillZapfstellenListe.
        /// </summary>
        private const int COL_NAME = 0;
        private const int COL_RATE_VOLUMEN = 1;
        private const int COL_BEDARFSDAUER = 2;
        private const int COL_VERBRAUCH_VOLUMEN = 3;
        private const int COL_VERBRAUCH_ENERGIE = 4;

        private ZapfstellenListe _zapfstellen;

        internal AddZapfstelleDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the last valid entry from the count box, starting at 1 on load.
        /// </summary>
        internal int Anzahl { get; private set; }

        internal Zapfstelle SelectedZapfstelle
        {
            get
            {
                if (LST_Zapfstellen.CurrentRow == null)
                {
                    return null;
                }

                // Each row carries its Zapfstelle, so a sorted grid still returns the one shown.
                return (Zapfstelle)LST_Zapfstellen.CurrentRow.Tag;
            }
        }

        private void AddZapfstelleDlg_Load(object sender, EventArgs e)
        {
            GuiHelper.ConfigureForm(this);

            // Changing the radio buttons may already refill the grid through their CheckedChanged
            // handler; the explicit call below fills it even when no change event fires.
            RB_Ungenormt.Checked = false;
            RB_DIN4708.Checked = true;
            this.Anzahl = 1;
            TXT_Anzahl.Text = "1";
            FillZapfstellenListe();
        }

        private void FillZapfstellenListe()
        {
            LST_Zapfstellen.Rows.Clear();

            // The catalogue is fetched again on each refill, chosen by the state of RB_DIN4708.
            _zapfstellen = (RB_DIN4708.Checked) ? Zapfstelle.GenormteZapfstellen(Preferences.ModelErrorLogger) : Zapfstelle.UngenormteZapfstellen(Preferences.ModelErrorLogger);

            LST_Zapfstellen.EnableHeadersVisualStyles = false;
            LST_Zapfstellen.AutoGenerateColumns = false;
            LST_Zapfstellen.Columns.Clear();
            LST_Zapfstellen.ColumnCount = 5;
            // Setting RowCount creates all rows up front, and the loop then fills them by index in
            // catalogue order.
            LST_Zapfstellen.RowCount = _zapfstellen.Count;
            LST_Zapfstellen.GridColor = Color.White;
            LST_Zapfstellen.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
            LST_Zapfstellen.ColumnHeadersDefaultCellStyle.Font = new Font(GuiHelper.DefaultFont, FontStyle.Bold);
            LST_Zapfstellen.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.White;
            LST_Zapfstellen.ColumnHeadersDefaultCellStyle.SelectionForeColor = Color.Black;
            LST_Zapfstellen.Columns[COL_NAME].HeaderText = DiwaCalculations.Properties.Resources.rs_Name;
            LST_Zapfstellen.Columns[COL_NAME].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Headers of the numeric columns show the symbol of each quantity's standard unit.
            LST_Zapfstellen.Columns[COL_RATE_VOLUMEN].HeaderText = UnitConvert.GetStandardUnit(Quantity.Bedarfsrate).Symbol;
            LST_Zapfstellen.Columns[COL_BEDARFSDAUER].HeaderText = UnitConvert.GetStandardUnit(Quantity.Bedarfsdauer).Symbol;
            LST_Zapfstellen.Columns[COL_VERBRAUCH_VOLUMEN].HeaderText = UnitConvert.GetStandardUnit(Quantity.VolumenFluessigkeit).Symbol;
            LST_Zapfstellen.Columns[COL_VERBRAUCH_ENERGIE].HeaderText = UnitConvert.GetStandardUnit(Quantity.ThermischeEnergie).Symbol;

            int i = 0;
            foreach (Zapfstelle z in _zapfstellen)
            {
                LST_Zapfstellen.Rows[i].Tag = z;
                LST_Zapfstellen.Rows[i].Cells[COL_NAME].Value = z.GetFullName(Berechnungsvariante.Normalverteilung);
                // Rate and duration stay empty for a tapping point whose Bedarfsdauer is zero or
                // less; the consumption columns are always filled.
                if (z.Bedarfsdauer.SIValue > 0.0)
                {
                    LST_Zapfstellen.Rows[i].Cells[COL_RATE_VOLUMEN].Value = z.Bedarfsrate.ToUserValue();
                    LST_Zapfstellen.Rows[i].Cells[COL_BEDARFSDAUER].Value = z.Bedarfsdauer.ToUserValue();
                }

                LST_Zapfstellen.Rows[i].Cells[COL_VERBRAUCH_VOLUMEN].Value = z.VerbrauchVolumen.ToUserValue();
                LST_Zapfstellen.Rows[i].Cells[COL_VERBRAUCH_ENERGIE].Value = z.VerbrauchEnergie.ToUserValue();

                i++;
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so one switch raises it for the button that
        /// clears and again for the one that gets checked, and the grid is rebuilt each time.
        /// </summary>
        private void RB_DIN4708_CheckedChanged(object sender, EventArgs e)
        {
            FillZapfstellenListe();
        }

        private void TXT_Anzahl_TextChanged(object sender, EventArgs e)
        {
            bool valid;

            // Example: "3" sets Anzahl to 3 and enables OK; "0", "-2" or "abc" disable OK and
            // leave Anzahl at its last valid value.
            valid = int.TryParse(TXT_Anzahl.Text, out int anzahl) && (anzahl > 0);

            BT_OK.Enabled = valid;

            if (valid)
            {
                this.Anzahl = anzahl;
            }
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void LST_Zapfstellen_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click with no current row does nothing; otherwise it confirms like OK.
            if (SelectedZapfstelle == null)
            {
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

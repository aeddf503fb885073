/*
 * Asks the user to choose between a fixed volume and a fixed power, and to enter a start value for
 * the chosen one. Callers seed both values through StartVolumen and StartLeistung, and read the
 * result from LeistungFix and those same properties. Every radio change, text edit and reset runs
 * EnableControls, so the unchosen field stays locked and Close works only while the chosen field
 * holds a number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    internal partial class DlgFrageErsterVorschlag : Form
    {
        /// <summary>
        /// Last values assigned through the properties; the reset buttons put these back into the
        /// text boxes, or null if the property was never set.
        /// </summary>
        private string _startVolumen;
        private string _startLeistung;

        internal DlgFrageErsterVorschlag()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called directly when the hint label is clicked, so it must be assigned before the dialog
        /// is shown.
        /// </summary>
        internal Action OnOptionenAufrufen { private get; set; }

        private void DlgFrageErsterVorschlag_Load(object sender, EventArgs e)
        {
            GuiHelper.ConfigureForm(this);

            RB_Leistung.Checked = false;
            RB_Volumen.Checked = true;

            // Needed because setting Checked raises no event if it was already true.
            EnableControls();

            LBL_HinweisKonfiguration.ForeColor = Color.Blue;
            LBL_HinweisKonfiguration.Font = new Font(LBL_HinweisKonfiguration.Font, FontStyle.Underline);
            LBL_HinweisKonfiguration.Cursor = Cursors.Hand;
        }

        internal bool LeistungFix
        {
            get => RB_Leistung.Checked;
        }

        internal string StartVolumen
        {
            get => TXT_StartwertVolumen.Text;
            set { TXT_StartwertVolumen.Text = value; _startVolumen = value; }
        }

        internal string StartLeistung
        {
            get => TXT_StartwertLeistung.Text;
            set { TXT_StartwertLeistung.Text = value; _startLeistung = value; }
        }

        private void BT_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LBL_HinweisKonfiguration_Click(object sender, EventArgs e)
        {
            OnOptionenAufrufen();
        }

        private void EnableControls()
        {
            TXT_StartwertLeistung.Enabled = RB_Leistung.Checked;
            TXT_StartwertVolumen.Enabled = RB_Volumen.Checked;
            BT_ResetStartLeistung.Enabled = RB_Leistung.Checked;
            BT_ResetStartVolumen.Enabled = RB_Volumen.Checked;

            // For example, with Volumen chosen and its box empty, Close stays disabled even if the
            // power box holds 10.
            BT_Close.Enabled = RB_Volumen.Checked && double.TryParse(TXT_StartwertVolumen.Text, out _)
                || RB_Leistung.Checked && double.TryParse(TXT_StartwertLeistung.Text, out _);
        }

        private void TXT_TextChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void BT_ResetStartVolumen_Click(object sender, EventArgs e)
        {
            TXT_StartwertVolumen.Text = _startVolumen;
            EnableControls();
        }

        private void BT_ResetStartLeistung_Click(object sender, EventArgs e)
        {
            TXT_StartwertLeistung.Text = _startLeistung;
            EnableControls();
        }

        private void RB_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }
    }
}

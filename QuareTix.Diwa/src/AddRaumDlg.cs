/*
 * Modal dialog that picks the type of room to add; the caller reads SelectedRaumTyp after an OK
 * result.
 */
namespace QuareTix.Diwa
{
    using System;
    using System.Windows.Forms;

    using QuareTix.DiwaCalculations;

    internal partial class AddRaumDlg : Form
    {
        internal AddRaumDlg()
        {
            InitializeComponent();
        }

        internal RaumTyp SelectedRaumTyp
        {
            get
            {
                // Any state other than Badezimmer checked yields Gaestezimmer, so one of the two
                // types is always returned.
                if (RB_Badezimmer.Checked)
                {
                    return RaumTyp.Badezimmer;
                }
                else
                {
                    return RaumTyp.Gaestezimmer;
                }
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

        private void AddRaumDlg_Load(object sender, EventArgs e)
        {
            // Badezimmer is preselected on every load.
            RB_Badezimmer.Checked = true;

            GuiHelper.ConfigureForm(this);
        }
    }
}

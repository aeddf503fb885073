using System;
using System.Drawing;
using System.Windows.Forms;

using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
    /// <summary>
    /// Debug window beside the main window: shows and edits CalculationPreferences.SimParameters
    /// and lets the iteration be reset or run again. Built in code, without a designer file.
    /// </summary>
    internal class IterationsparameterView : Form, IIterationsparameterView
    {
        private PageHeizenPresenter _presenter;

        private readonly PropertyGrid GRID_Parameter;
        private readonly Label LBL_Fehlermeldung;
        private readonly Button BT_Zuruecksetzen;
        private readonly Button BT_Berechnen;

        internal IterationsparameterView()
        {
            Text = "Iterationsparameter";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(320, 520);

            // The grid edits the shown SimulationParameters object in place.
            GRID_Parameter = new PropertyGrid
            {
                Dock = DockStyle.Fill,
                ToolbarVisible = false,
                PropertySort = PropertySort.NoSort
            };

            LBL_Fehlermeldung = new Label
            {
                Dock = DockStyle.Bottom,
                AutoSize = false,
                Height = 40,
                ForeColor = Color.Red
            };

            BT_Zuruecksetzen = new Button { Text = "Zurücksetzen", AutoSize = true };
            BT_Zuruecksetzen.Click += BT_Zuruecksetzen_Click;
            BT_Berechnen = new Button { Text = "Berechnen", AutoSize = true };
            BT_Berechnen.Click += BT_Berechnen_Click;

            var PNL_Buttons = new FlowLayoutPanel
            {
                Dock = DockStyle.Bottom,
                AutoSize = true,
                FlowDirection = FlowDirection.RightToLeft
            };
            PNL_Buttons.Controls.Add(BT_Berechnen);
            PNL_Buttons.Controls.Add(BT_Zuruecksetzen);

            Controls.Add(GRID_Parameter);
            Controls.Add(LBL_Fehlermeldung);
            Controls.Add(PNL_Buttons);
        }

        internal void SetPresenter(PageHeizenPresenter presenter)
        {
            _presenter = presenter;
        }

        #region IIterationsparameterView

        public void DisplayData(SimulationParameters data, Heizen heizen, Profile profile)
        {
            GRID_Parameter.SelectedObject = data;
            GRID_Parameter.Refresh();
        }

        public void ReadData(SimulationParameters data)
        {
            // The grid writes every edit straight into the object it shows, so data already holds
            // the values when it is that object.
        }

        public string Fehlermeldung
        {
            set { LBL_Fehlermeldung.Text = value; }
        }

        #endregion

        /// <summary>
        /// The window lives as long as the main window, since the presenter keeps using it; closing
        /// it by hand only hides it.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        private void BT_Zuruecksetzen_Click(object sender, EventArgs e)
        {
            _presenter.ResetIterationsParameter();
        }

        private void BT_Berechnen_Click(object sender, EventArgs e)
        {
            _presenter.ForceCalculationRequest();
        }
    }
}

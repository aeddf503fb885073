/*
 * WinForms page that shows and edits a Bedarf_Tagesprofil. DisplayData writes the chosen profile
 * name, the scaling mode and the values into the controls, and ReadData copies the controls back
 * into the given model. Text edits reach the presenter only when Return is pressed or a text box
 * loses focus, while radio-button changes are reported at once. DisplayData wraps its updates in
 * SuspendEvents/ResumeEvents, and the handlers check EventsAllowed, so filling the controls from
 * code does not call back into the presenter.
 */
using QuareTix.DiwaCalculations;
using System;

namespace QuareTix.Diwa
{
    internal partial class PageBedarf_Tagesprofil_View : AbstractPageView, IPageBedarf_Tagesprofil_View
    {
        internal PageBedarf_Tagesprofil_View()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base presenter is cast with as, so this is null when _abstractPresenter is of
        /// another type.
        /// </summary>
        private PageBedarf_Tagesprofil_Presenter _presenter { get { return _abstractPresenter as PageBedarf_Tagesprofil_Presenter; } }

        public void DisplayData(Bedarf_Tagesprofil bedarf)
        {
            SuspendEvents();

            // An empty or whitespace name means no profile is chosen: the label shows a gray
            // italic prompt and the scaling radio buttons are disabled.
            if (string.IsNullOrWhiteSpace(bedarf.Profil.Name))
            {
                LBL_GewaehltesZapfprofil.Text = DiwaCalculations.Properties.Resources.rs_BitteWaehlenSieEinZapfprofilAus;
                LBL_GewaehltesZapfprofil.ForeColor = System.Drawing.Color.Gray;
                // Building the font from the current one keeps its family and size and changes
                // only the style.
                LBL_GewaehltesZapfprofil.Font = new System.Drawing.Font(LBL_GewaehltesZapfprofil.Font, System.Drawing.FontStyle.Italic);
                EnableUI(false);
            }
            else
            {
                LBL_GewaehltesZapfprofil.Text = bedarf.Profil.TranslatedName;
                LBL_GewaehltesZapfprofil.ForeColor = Preferences.Configuration.EditTextColor;
                LBL_GewaehltesZapfprofil.Font = new System.Drawing.Font(LBL_GewaehltesZapfprofil.Font, System.Drawing.FontStyle.Regular);
                EnableUI(true);
            }

            // If Skalierung is neither Faktor nor Gesamtbedarf, both radio buttons end up
            // unchecked.
            RB_Skalierung_Faktor.Checked = bedarf.Skalierung == TagesprofilSkalierung.Faktor;
            RB_Skalierung_Gesamtbedarf.Checked = bedarf.Skalierung == TagesprofilSkalierung.Gesamtbedarf;
            // Each text box is enabled only when its radio button is both enabled and checked, so
            // this must follow EnableUI and the Checked assignments above; with no profile chosen
            // both boxes stay disabled whatever Skalierung holds.
            TXT_Skalierung_Faktor.Enabled = RB_Skalierung_Faktor.Enabled && RB_Skalierung_Faktor.Checked;
            TXT_Skalierung_Gesamtbedarf.Enabled = RB_Skalierung_Gesamtbedarf.Enabled && RB_Skalierung_Gesamtbedarf.Checked;

            TXT_Skalierung_Faktor.Text = bedarf.SkalierungFaktor.ToUserValue();
            TXT_Skalierung_Gesamtbedarf.Text = bedarf.SkalierungGesamtbedarf.ToUserValue();
            TXT_Zapftemperatur.Text = bedarf.Zapftemperatur.ToUserValue();

            ResumeEvents();
        }

        /// <summary>
        /// Only the radio buttons are switched here; DisplayData derives the text boxes' state from
        /// them afterwards.
        /// </summary>
        private void EnableUI(bool enabled)
        {
            RB_Skalierung_Faktor.Enabled = enabled;
            RB_Skalierung_Gesamtbedarf.Enabled = enabled;
        }

        public void ReadData(Bedarf_Tagesprofil bedarf)
        {
            bedarf.Zapftemperatur.SetUserValue(TXT_Zapftemperatur.Text);
            // Anything other than a checked Faktor button, including neither button checked, is
            // stored as Gesamtbedarf; both scaling texts are written back whichever mode is
            // active.
            bedarf.Skalierung = RB_Skalierung_Faktor.Checked ? TagesprofilSkalierung.Faktor : TagesprofilSkalierung.Gesamtbedarf;
            bedarf.SkalierungFaktor.SetUserValue(TXT_Skalierung_Faktor.Text);
            bedarf.SkalierungGesamtbedarf.SetUserValue(TXT_Skalierung_Gesamtbedarf.Text);
        }

        private void EditLeave(object sender, EventArgs e)
        {
            EditChanged(sender);
        }

        private void EditChanged(object sender)
        {
            // Skips the request while events are suspended, as during DisplayData.
            if (!EventsAllowed)
            {
                return;
            }

            // Zapftemperatur hands its raw text to its own presenter request; the scaling boxes go
            // through DataChangedRequest, which takes no text.
            if (sender == TXT_Zapftemperatur)
            {
                _presenter.ZapftemperaturChangedRequest((sender as System.Windows.Forms.TextBox).Text);
            }
            else
            {
                _presenter.DataChangedRequest();
            }
        }

        /// <summary>
        /// Only Return commits from the keyboard; other keys leave the change pending until the box
        /// loses focus.
        /// </summary>
        private void EditKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                EditChanged(sender);
            }
        }

        private void BT_SelectProfil_Click(object sender, EventArgs e)
        {
            _presenter.ProfilAuswaehlenRequest();
        }

        /// <summary>
        /// Switching the mode raises CheckedChanged on both radio buttons, so DataChangedRequest
        /// can run twice for one click.
        /// </summary>
        private void RB_Skalierung_CheckChanged(object sender, EventArgs e)
        {
            if (EventsAllowed)
            {
                _presenter.DataChangedRequest();
            }
        }
    }
}

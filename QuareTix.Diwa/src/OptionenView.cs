/*
 * A presenter and a Windows Forms dialog edit a working copy of the application options. When the
 * form loads, OpenViewRequest copies Preferences.Options into the presenter's private Options and
 * pushes every value into the controls. OK reads the controls back, copies the working copy into
 * Preferences.Options, saves and closes, while Cancel only closes and leaves Preferences.Options
 * as it was. Leaving or confirming a limit text field runs a read-then-redisplay round trip, and
 * the view's suspend counter brackets the presenter's own writes to the controls. SetPresenter
 * must be called before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
    internal class OptionenPresenter
    {
        private IOptionenView _view;
        /// <summary>
        /// Working copy that the dialog edits; Preferences.Options only receives it on OK, so
        /// Cancel drops every edit.
        /// </summary>
        private Options _options = new Options();

        internal OptionenPresenter( IOptionenView view )
        {
            _view = view;
        }
        internal void OpenViewRequest()
        {
            // Refreshes the working copy from the shared options on each opening, so values edited
            // in an earlier, cancelled session are not shown again.
            Preferences.Options.CopyTo( _options );
            UpdateView();
        }
        internal void ViewCloseOkRequest()
        {
            // The order matters: the controls are read first so the latest input is in the working
            // copy before it is copied, saved and the dialog closed.
            ReadDataFromView();
            _options.CopyTo( Preferences.Options );
            Preferences.SaveOptions();
            _view.Close();
        }
        internal void ViewCloseCancelRequest()
        {
            _view.Close();
        }
        private void ReadDataFromView()
        {
            _options.IterationStartwert = _view.IterationStartwert;
            // The limit fields are held as user-unit text in the view, and SetUserValue takes that
            // text into the stored value.
            _options.MaxBindungBereitschaft.SetUserValue( _view.MaxBindungBereitschaft );
            _options.MaxBindungBereitschaftWarnungAusgeben = _view.MaxBindungBereitschaftWarnungAusgeben;
            _options.MaxBindungVorwaermung.SetUserValue( _view.MaxBindungVorwaermung );
            _options.MaxBindungVorwaermungWarnungAusgeben = _view.MaxBindungVorwaermungWarnungAusgeben;
            _options.Expertenmodus = _view.Expertenmodus;
        }
        private void UpdateView()
        {
            // The writes below are bracketed by Suspend and Resume so TXT_MaxBindung_Leave does
            // not call back into the presenter while the controls are being filled; each Suspend
            // needs its matching Resume, or the counter stays above zero and Leave stops reaching
            // the presenter.
            _view.SuspendEvents();
            _view.IterationStartwert = _options.IterationStartwert;
            _view.MaxBindungBereitschaft = _options.MaxBindungBereitschaft.ToUserValue();
            _view.MaxBindungBereitschaftWarnungAusgeben = _options.MaxBindungBereitschaftWarnungAusgeben;
            _view.MaxBindungVorwaermung = _options.MaxBindungVorwaermung.ToUserValue();
            _view.MaxBindungVorwaermungWarnungAusgeben = _options.MaxBindungVorwaermungWarnungAusgeben;
            _view.Expertenmodus = _options.Expertenmodus;
            _view.ResumeEvents();
        }

        /// <summary>
        /// Reads the controls and writes them straight back, so an edited limit is redisplayed as
        /// ToUserValue formats the stored value.
        /// </summary>
        internal void DataChangedRequest()
        {
            ReadDataFromView();
            UpdateView();
        }
    }

    internal partial class OptionenView : Form, IOptionenView
    {
        private OptionenPresenter _presenter;
        /// <summary>
        /// Zero means events reach the presenter; each SuspendEvents adds one, so nested
        /// suspensions only release once all have been resumed.
        /// </summary>
        private Int32 _eventsAllowedCounter = 0;
        internal OptionenView()
        {
            this.InitializeComponent();
        }
        internal void SetPresenter( OptionenPresenter pres )
        {
            _presenter = pres;
        }
        public void SuspendEvents()
        {
            _eventsAllowedCounter++;
        }
        public void ResumeEvents()
        {
            _eventsAllowedCounter--;
        }
        private Boolean EventsAllowed
        {
            get { return _eventsAllowedCounter == 0; }
        }
        private void OptionenView_Load( object sender, EventArgs e )
        {
            GuiHelper.ConfigureForm( this );
            // Uses the presenter set by SetPresenter; without it this call has no object to run
            // on.
            _presenter.OpenViewRequest();
        }
        private void BT_Cancel_Click( object sender, EventArgs e )
        {
            _presenter.ViewCloseCancelRequest();
        }
        private void BT_OK_Click( object sender, EventArgs e )
        {
            _presenter.ViewCloseOkRequest();
        }
        #region IOptionenView

        public Boolean Expertenmodus
        {
            get { return this.CHK_Expertenmodus.Checked; }
            set { this.CHK_Expertenmodus.Checked = value; }
        }
        public String MaxBindungBereitschaft
        {
            get { return this.TXT_MaxBindung_Bereitschaft.Text; }
            set { this.TXT_MaxBindung_Bereitschaft.Text = value; }
        }
        public Boolean MaxBindungBereitschaftWarnungAusgeben
        {
            get { return this.CHK_MaxBindung_Bereitschaft.Checked; }
            set { this.CHK_MaxBindung_Bereitschaft.Checked = value; }
        }
        public String MaxBindungVorwaermung
        {
            get { return this.TXT_MaxBindung_Vorwaermung.Text; }
            set { this.TXT_MaxBindung_Vorwaermung.Text = value; }
        }
        public Boolean MaxBindungVorwaermungWarnungAusgeben
        {
            get { return this.CHK_MaxBindung_Vorwaermung.Checked; }
            set { this.CHK_MaxBindung_Vorwaermung.Checked = value; }
        }

        public IterationStartwert IterationStartwert
        {
            get
            {
                // Abfragedialog is checked first, then Leistung; if neither is checked the result
                // is Startvolumen.
                return this.RB_IterationStartwert_Abfragedialog.Checked
                    ? IterationStartwert.Abfragedialog : this.RB_IterationStartwert_Leistung.Checked ? IterationStartwert.Startleistung : IterationStartwert.Startvolumen;
            }
            set
            {
                // All three buttons are set explicitly, so for any of the three enum values
                // exactly one ends up checked.
                this.RB_IterationStartwert_Abfragedialog.Checked = value == IterationStartwert.Abfragedialog;
                this.RB_IterationStartwert_Leistung.Checked = value == IterationStartwert.Startleistung;
                this.RB_IterationStartwert_Volumen.Checked = value == IterationStartwert.Startvolumen;
            }
        }
        #endregion

        private void TXT_MaxBindung_Leave( object sender, EventArgs e )
        {
            // When focus has moved to Cancel, the round trip is skipped, so the text is not read
            // into the working copy before the dialog closes.
            if( this.EventsAllowed && !this.BT_Cancel.Focused ) _presenter.DataChangedRequest();
        }
        private void TXT_MaxBindung_KeyUp( object sender, KeyEventArgs e )
        {
            // Return runs the same round trip without waiting for the field to lose focus.
            if( e.KeyCode == Keys.Return ) _presenter.DataChangedRequest();
        }
    }
}

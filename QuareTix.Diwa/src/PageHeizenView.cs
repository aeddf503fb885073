/*
 * Shows and edits one Heizen data object for a PageHeizenPresenter on a WinForms page with two
 * layouts: fresh-water station mode when the presenter's IstFriwa is true, storage mode otherwise.
 * InitInternal arranges the controls for the current mode, and it reads the presenter, so a
 * presenter must be attached before it runs. DisplayData copies model values into the controls
 * while events are suspended, and ReadData copies the control contents back into a caller-supplied
 * Heizen. The event handlers forward user actions to the presenter only while EventsAllowed is
 * true. The flag _gesamtbevorratungVisible is shared by the GesamtbevorratungVisible setter,
 * EnableGroupboxes and DisplayData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
    internal partial class PageHeizenView : AbstractPageView, IPageHeizenView
    {
        /// <summary>
        /// Only builds the designer controls. Sizing and hiding that depend on the mode happen in
        /// InitInternal.
        /// </summary>
        internal PageHeizenView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The base presenter is cast with "as", so this is null when no PageHeizenPresenter is
        /// attached. Every member below that dereferences it then throws a NullReferenceException.
        /// </summary>
        private PageHeizenPresenter _presenter
        {
            get
            {
                return this._abstractPresenter as PageHeizenPresenter;
            }
        }

        /// <summary>
        /// Affects only the storage-mode cold water box. The fresh-water station cold water box is
        /// never enabled or disabled here.
        /// </summary>
        public bool KaltwassertemperaturEnabled
        {
            set
            {
                this.TXT_KaltwassertemperaturSpeicher.Enabled = value;
            }
        }

        /// <summary>
        /// Holds the visibility the presenter asked for, kept apart from
        /// GRP_Gesamtbevorratung.Visible, which reads false whenever the page is hidden.
        /// DisplayData branches on this field, and EnableGroupboxes can clear it.
        /// </summary>
        private bool _gesamtbevorratungVisible;

        public bool GesamtbevorratungVisible
        {
            set
            {
                this._gesamtbevorratungVisible = value;
                this.GRP_Gesamtbevorratung.Visible = value;
            }
        }

        public bool GesamtbevorratungEnabled
        {
            set
            {
                this.GRP_Gesamtbevorratung.Enabled = value;
            }
        }

        /// <summary>
        /// True shows the "chart is current" text in regular black. False shows the "data changed"
        /// warning in bold red. Both fonts are derived from the page font.
        /// </summary>
        public bool DataValid
        {
            set
            {
                if (value == true)
                {
                    this.LBL_AchtungDatenGeaendert.Font = new Font(this.Font, FontStyle.Regular);
                    this.LBL_AchtungDatenGeaendert.ForeColor = Color.Black;
                    this.LBL_AchtungDatenGeaendert.Text = QuareTix.DiwaCalculations.Properties.Resources.rs_KapazitaetenschaubildIstAktuell;
                }
                else
                {
                    this.LBL_AchtungDatenGeaendert.ForeColor = Color.Red;
                    this.LBL_AchtungDatenGeaendert.Font = new Font(this.Font, FontStyle.Bold);
                    this.LBL_AchtungDatenGeaendert.Text = QuareTix.DiwaCalculations.Properties.Resources.rs_DatenWurdenGeaendertKapazitaetenschaubildNichtAktuell;
                }
            }
        }

        /// <summary>
        /// Does not disable the circulation inputs. When value is false, the PNL_KeineZirkulation
        /// panel is shown in front of them; BringToFront puts it above the text boxes in z-order so
        /// it covers them.
        /// </summary>
        public bool ZirkulationEnabled
        {
            set
            {
                this.PNL_KeineZirkulation.BringToFront();
                this.PNL_KeineZirkulation.Visible = !value;
            }
        }

        /// <summary>
        /// Lays out the page once for the presenter's mode. The button is placed last because its
        /// position depends on the page height set in the branches.
        /// </summary>
        protected override void InitInternal()
        {
            // 55 pixels at the base DPI, scaled by GuiHelper for the current display.
            this.BT_StartCalculation.Height = GuiHelper.ScaleDpi(55);

            this._gesamtbevorratungVisible = false;
            this.GRP_Gesamtbevorratung.Visible = false;
            this.PNL_KeineZirkulation.Visible = false;

            this.toolTip1.SetToolTip(this.LBL_VerzoegerungWaermeerzeuger, QuareTix.DiwaCalculations.Properties.Resources.rs_Hint_VerzoegerungWaermeerzeuger);

            this.toolTip1.SetToolTip(this.TXT_ZirkSpezVerluste, QuareTix.DiwaCalculations.Properties.Resources.rs_Hint_DefaultZirkVerluste);
            this.toolTip1.SetToolTip(this.TXT_ZirkRohrlaenge, QuareTix.DiwaCalculations.Properties.Resources.rs_Hint_DefaultZirkVerluste);
            this.toolTip1.SetToolTip(this.GRP_Zirkulation, QuareTix.DiwaCalculations.Properties.Resources.rs_Hint_DefaultZirkVerluste);
            this.toolTip1.SetToolTip(this.label6, QuareTix.DiwaCalculations.Properties.Resources.rs_Hint_DefaultZirkVerluste);
            this.toolTip1.SetToolTip(this.label8, QuareTix.DiwaCalculations.Properties.Resources.rs_Hint_DefaultZirkVerluste);

            // ErrorProvider shows its icon only for a non-empty error text. A single space shows
            // the icon as a permanent marker without a readable message.
            this.ICON_Gesamtbevorratung.SetError(this.GRP_Gesamtbevorratung, " ");
            this.ICON_Gesamtbevorratung.SetIconAlignment(this.GRP_Gesamtbevorratung, ErrorIconAlignment.TopLeft);
            // The negative padding moves the icon left from its default spot beside the group's
            // top-left corner.
            this.ICON_Gesamtbevorratung.SetIconPadding(this.GRP_Gesamtbevorratung, -24);

            int margin = GuiHelper.ScaleDpi(5);

            // Suspends layout so the moves and resizes below are applied together when
            // ResumeLayout runs.
            this.SuspendLayout();
            // In station mode the cold water row is hidden and the check box moves up into its
            // place. The heating-water row is hidden too, so both groups shrink, and the page ends
            // below the station group.
            if (this._presenter.IstFriwa)
            {
                this.CHK_AnfangsDurchgeladen.Top = this.LBL_Kaltwassertemperatur.Top;
                this.LBL_Kaltwassertemperatur.Visible = false;
                this.TXT_KaltwassertemperaturSpeicher.Visible = false;
                this.LBL_Unit_Kaltwassertemperatur.Visible = false;
                this.GRP_Speicher.Height = this.CHK_AnfangsDurchgeladen.Bottom + 2 * margin;

                this.TXT_Heizwassertemperatur.Visible = false;
                this.label16.Visible = false;
                this.label17.Visible = false;
                this.GRP_Waermeerzeuger.Height = this.TXT_VerzoegerungWaermeerzeuger.Bottom + 2 * margin;

                this.Height = this.GRP_Frischwasserstation.Bottom + margin;
            }
            else
            {
                // Puts the check box one row below the cold water row, using the spacing between
                // the two rows above it. Example: storage temperature top 20 and cold water top 46
                // give a step of 26, so the check box top is 72.
                this.CHK_AnfangsDurchgeladen.Top = this.LBL_Kaltwassertemperatur.Top + (this.LBL_Kaltwassertemperatur.Top - this.LBL_Speichertemperatur.Top);
                this.LBL_Kaltwassertemperatur.Visible = true;
                this.TXT_KaltwassertemperaturSpeicher.Visible = true;
                this.LBL_Unit_Kaltwassertemperatur.Visible = true;
                this.GRP_Speicher.Height = this.CHK_AnfangsDurchgeladen.Bottom + 2 * margin;

                this.TXT_Heizwassertemperatur.Visible= true;
                this.label16.Visible = true;
                this.label17.Visible = true;
                this.GRP_Waermeerzeuger.Height = this.TXT_Heizwassertemperatur.Bottom + 2 * margin;

                this.Height = this.GRP_Waermeerzeuger.Bottom + margin;
            }

            // Bottom-aligns the button. Example: page height 400, margin 5 and button height 55
            // give a top of 400 - 5 - 55 - 1 = 339. The label then sits one margin above the
            // button.
            this.BT_StartCalculation.Top = this.Height - margin - this.BT_StartCalculation.Height - 1;
            this.LBL_AchtungDatenGeaendert.Top = this.BT_StartCalculation.Top - margin - this.LBL_AchtungDatenGeaendert.Height;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// True selects the simplified mode. It hides the calculation controls, circulation, total
        /// storage and the delay inputs.
        /// </summary>
        public void EnableGroupboxes(bool normalverteilungVereinfacht)
        {
            this.GRP_Zirkulation.Visible = !normalverteilungVereinfacht;
            // The flag is ANDed with its current value, so simplified mode clears it. Calling
            // again with false does not restore it; only the GesamtbevorratungVisible setter does.
            this._gesamtbevorratungVisible = this._gesamtbevorratungVisible && !normalverteilungVereinfacht;
            this.GRP_Gesamtbevorratung.Visible = this._gesamtbevorratungVisible;
            this.GRP_Berechnungsmodus.Visible = !normalverteilungVereinfacht;
            this.BT_StartCalculation.Visible = !normalverteilungVereinfacht;
            this.LBL_AchtungDatenGeaendert.Visible = !normalverteilungVereinfacht;
            this.CHK_AnfangsDurchgeladen.Visible = !normalverteilungVereinfacht;
            this.LBL_VerzoegerungWaermeerzeuger.Visible = !normalverteilungVereinfacht;
            this.TXT_VerzoegerungWaermeerzeuger.Visible = !normalverteilungVereinfacht;
            this.label9.Visible = !normalverteilungVereinfacht;
            this.label15.Visible = !normalverteilungVereinfacht;
            this.TXT_VerzoegerungSpeicher.Visible = !normalverteilungVereinfacht;
            this.label14.Visible = !normalverteilungVereinfacht;

            // The heat generator group stays visible in storage mode even when simplified. It is
            // hidden only when simplified and in station mode together.
            this.GRP_Waermeerzeuger.Visible = !normalverteilungVereinfacht || !this._presenter.IstFriwa;
            this.GRP_Frischwasserstation.Visible = this._presenter.IstFriwa;
        }

        /// <summary>
        /// Resets the controls by displaying a newly constructed Heizen. It goes through
        /// DisplayData, so no change requests reach the presenter.
        /// </summary>
        public void Clear()
        {
            this.DisplayData(new Heizen(null, false));
        }

        /// <summary>
        /// Events are suspended so that the programmatic Checked and Text changes below do not call
        /// back into the presenter through the handlers. The finally block resumes events even if a
        /// conversion throws.
        /// </summary>
        public void DisplayData(Heizen data)
        {
            this.SuspendEvents();
            try
            {
                this.CHK_LeistungFix.Checked = data.LeistungFix;
                this.CHK_VolumenFix.Checked = data.VolumenFix;
                this.TXT_LeistungVorgabe.Text = data.Bereitschaft.Leistung.ToUserValue();
                this.TXT_VolumenVorgabe.Text = data.Bereitschaft.Volumen.ToUserValue();
                // Each preset box is editable only while its matching fix check box is set.
                this.TXT_LeistungVorgabe.Enabled = data.LeistungFix;
                this.TXT_VolumenVorgabe.Enabled = data.VolumenFix;
                if (data.VorwaermungTyp == VorwaermungTyp.Keine)
                {
                    this.GRP_Berechnungsmodus.Text = QuareTix.DiwaCalculations.Properties.Resources.rs_ErmittlungVonVolumenUndLeistung;
                }
                else
                {
                    this.GRP_Berechnungsmodus.Text = QuareTix.DiwaCalculations.Properties.Resources.rs_ErmittlungVonBereitschaftsVolumenUndLeistung;
                }

                this.TXT_Speichertemperatur.Text = data.Bereitschaft.SpeicherTemperatur.ToUserValue();
                this.CHK_AnfangsDurchgeladen.Checked = data.Bereitschaft.AnfangsDurchgeladen;
                this.TXT_VerzoegerungSpeicher.Text = data.Bereitschaft.VerzoegerungSpeicher.ToUserValue();
                this.TXT_VerzoegerungWaermeerzeuger.Text = data.Bereitschaft.VerzoegerungWaermeerzeuger.ToUserValue();
                this.TXT_Heizwassertemperatur.Text = data.Bereitschaft.HeizwasserTemperatur.ToUserValue();

                // Visible reports the effective state and is false while this page or any parent
                // is hidden. The station mode is therefore taken from the presenter, not from the
                // group's visibility.
                if (this._presenter.IstFriwa)
                {
                    // In station mode the storage cold water box is not written and keeps its
                    // previous text.
                    this.TXT_Friwa_Kaltwassertemperatur.Text = data.KaltwasserTemperatur.ToUserValue();
                    this.LBL_Speichertemperatur.Text = TextHelper.DP(QuareTix.DiwaCalculations.Properties.Resources.rs_Puffertemperatur);
                    this.LBL_Uebertragungsleistung.Text = QuareTix.DiwaCalculations.Properties.Resources.rs_BeladungsLeistungWarmwasser;
                    this.TXT_Friwa_Ruecklauftemperatur.Text = data.FriwaRuecklaufTemperatur.ToUserValue();
                    this.TXT_Friwa_Austrittstemperatur.Text = data.FriwaAustrittTemperatur.ToUserValue();
                }
                else
                {
                    this.TXT_KaltwassertemperaturSpeicher.Text = data.KaltwasserTemperatur.ToUserValue();
                    this.LBL_Speichertemperatur.Text = TextHelper.DP(QuareTix.DiwaCalculations.Properties.Resources.rs_Speichertemperatur_GUI);
                    this.LBL_Uebertragungsleistung.Text = QuareTix.DiwaCalculations.Properties.Resources.rs_BeladungsLeistungWarmwasserUebertragungsleistung;
                }

                this.TXT_ZirkSpezVerluste.Text = data.ZirkulationSpezVerlust.ToUserValue();
                this.TXT_ZirkRohrlaenge.Text = data.ZirkulationEinfacheLaenge.ToUserValue();

                // Each radio button enables exactly one text box. Example: enabled group with
                // GesamtbevorratungMitLeistung true enables the power box and disables the
                // reheat-time box. Both boxes are still filled, and the power box shows the same
                // Bereitschaft.Leistung as TXT_LeistungVorgabe.
                if (this._gesamtbevorratungVisible)
                {
                    this.RB_GesBV_Aufheizzeit.Enabled = this.GRP_Gesamtbevorratung.Enabled;
                    this.RB_GesBV_Leistung.Enabled = this.GRP_Gesamtbevorratung.Enabled;
                    this.TXT_GesBV_Wiederaufheizzeit.Enabled = this.GRP_Gesamtbevorratung.Enabled && !data.GesamtbevorratungMitLeistung;
                    this.TXT_GesBV_Leistung.Enabled = this.GRP_Gesamtbevorratung.Enabled && data.GesamtbevorratungMitLeistung;
                    this.RB_GesBV_Aufheizzeit.Checked = !data.GesamtbevorratungMitLeistung;
                    this.RB_GesBV_Leistung.Checked = data.GesamtbevorratungMitLeistung;
                    if (!this.GRP_Gesamtbevorratung.Enabled)
                    {
                        this.TXT_GesBV_Wiederaufheizzeit.Text = string.Empty;
                        this.TXT_GesBV_Leistung.Text = string.Empty;
                    }
                    else if (this.TXT_GesBV_Wiederaufheizzeit.Enabled || this.TXT_GesBV_Leistung.Enabled)
                    {
                        this.TXT_GesBV_Wiederaufheizzeit.Text = data.GesamtbevorratungAufheizzeit.ToUserValue();
                        this.TXT_GesBV_Leistung.Text = data.Bereitschaft.Leistung.ToUserValue();
                    }
                }
                else
                {
                    this.TXT_GesBV_Wiederaufheizzeit.Text = string.Empty;
                    this.TXT_GesBV_Leistung.Text = string.Empty;
                }
            }
            finally
            {
                this.ResumeEvents();
            }
        }

        /// <summary>
        /// Writes every field from the controls into the supplied object. Bereitschaft.Leistung is
        /// first taken from TXT_LeistungVorgabe and may be overwritten further down by the
        /// total-storage power box, so that entry wins when its mode is selected.
        /// </summary>
        public void ReadData(Heizen data)
        {
            data.LeistungFix = this.CHK_LeistungFix.Checked;
            data.VolumenFix = this.CHK_VolumenFix.Checked;
            data.Bereitschaft.Leistung.SetUserValue(this.TXT_LeistungVorgabe.Text);
            data.Bereitschaft.Volumen.SetUserValue(this.TXT_VolumenVorgabe.Text);
            data.Bereitschaft.SpeicherTemperatur.SetUserValue(this.TXT_Speichertemperatur.Text);
            data.Bereitschaft.AnfangsDurchgeladen = this.CHK_AnfangsDurchgeladen.Checked;
            data.Bereitschaft.VerzoegerungSpeicher.SetUserValue(this.TXT_VerzoegerungSpeicher.Text);
            data.Bereitschaft.VerzoegerungWaermeerzeuger.SetUserValue(this.TXT_VerzoegerungWaermeerzeuger.Text);
            data.Bereitschaft.HeizwasserTemperatur.SetUserValue(this.TXT_Heizwassertemperatur.Text);

            // Each mode reads its own cold water box. The other mode's box is ignored.
            if (this._presenter.IstFriwa)
            {
                data.FriwaRuecklaufTemperatur.SetUserValue(this.TXT_Friwa_Ruecklauftemperatur.Text);
                data.FriwaAustrittTemperatur.SetUserValue(this.TXT_Friwa_Austrittstemperatur.Text);
                data.KaltwasserTemperatur.SetUserValue(this.TXT_Friwa_Kaltwassertemperatur.Text);
            }
            else
            {
                data.KaltwasserTemperatur.SetUserValue(this.TXT_KaltwassertemperaturSpeicher.Text);
            }

            data.ZirkulationSpezVerlust.SetUserValue(this.TXT_ZirkSpezVerluste.Text);
            data.ZirkulationEinfacheLaenge.SetUserValue(this.TXT_ZirkRohrlaenge.Text);

            // Uses the control's effective Visible, unlike DisplayData. While the page or a parent
            // is hidden this block is skipped, and the stored total-storage mode and values stay
            // unchanged.
            if (this.GRP_Gesamtbevorratung.Visible && this.GRP_Gesamtbevorratung.Enabled)
            {
                data.GesamtbevorratungMitLeistung = this.RB_GesBV_Leistung.Checked;

                // The power box is read only in power mode while it is enabled. Otherwise the
                // reheat time is read if its box is enabled.
                if (data.GesamtbevorratungMitLeistung && this.TXT_GesBV_Leistung.Enabled)
                {
                    data.Bereitschaft.Leistung.SetUserValue(this.TXT_GesBV_Leistung.Text);
                }
                else if (this.TXT_GesBV_Wiederaufheizzeit.Enabled)
                {
                    data.GesamtbevorratungAufheizzeit.SetUserValue(this.TXT_GesBV_Wiederaufheizzeit.Text);
                }
            }
        }

        /// <summary>
        /// Like the other gated handlers, it ignores clicks raised while events are suspended.
        /// </summary>
        private void BT_StartCalculation_Click(object sender, EventArgs e)
        {
            if (this.EventsAllowed == true)
            {
                this._presenter.StartCalculationRequest();
            }
        }

        private void CHK_AnfangsDurchgeladen_CheckedChanged(object sender, EventArgs e)
        {
            if (this.EventsAllowed == true)
            {
                this._presenter.DataChangedRequest();
            }
        }

        /// <summary>
        /// Both fix check boxes share this handler and report a calculation-mode change, not a
        /// generic data change.
        /// </summary>
        private void CHK_LeistungVolumenFix_CheckedChanged(object sender, EventArgs e)
        {
            if (this.EventsAllowed == true)
            {
                this._presenter.BerechnungsmodusChangedRequest();
            }
        }

        /// <summary>
        /// Both radio buttons use this handler. Switching the selection unchecks one and checks the
        /// other, and each raises CheckedChanged, so one switch can send two change requests.
        /// </summary>
        private void RB_GesBV_Aufheizzeit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.EventsAllowed == true)
            {
                this._presenter.DataChangedRequest();
            }
        }

        /// <summary>
        /// The storage temperature box gets its own presenter request. Every other edit box reports
        /// a generic data change.
        /// </summary>
        private void EditLeave(object sender, EventArgs e)
        {
            if (this.EventsAllowed == true)
            {
                if (sender == this.TXT_Speichertemperatur)
                {
                    this._presenter.SpeichertemperaturChangedRequest();
                }
                else
                {
                    this._presenter.DataChangedRequest();
                }
            }
        }

        /// <summary>
        /// Enter commits an entry in the same way as leaving the box. Other keys are ignored.
        /// </summary>
        private void EditKeyUp(object sender, KeyEventArgs e)
        {
            if (this.EventsAllowed == true)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (sender == this.TXT_Speichertemperatur)
                    {
                        this._presenter.SpeichertemperaturChangedRequest();
                    }
                    else
                    {
                        this._presenter.DataChangedRequest();
                    }
                    // Focus moves to the start button while events are suspended. This way the
                    // Leave raised by that focus change does not send the same request a second
                    // time.
                    this.SuspendEvents();
                    this.BT_StartCalculation.Focus();
                    this.ResumeEvents();
                }
            }
        }

        /// <summary>
        /// Unlike the other handlers, it calls the presenter without checking EventsAllowed.
        /// </summary>
        private void BT_SetzeGesamtbevorratung_Click(object sender, EventArgs e)
        {
            this._presenter.SetzeGesamtbevorratungRequest();
        }
    }
}

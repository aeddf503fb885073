/*
 * Lets the user pick the system type and the preheating stage, and shows or edits the preheating
 * data. DisplayData copies a Heizen object into the controls while events are suspended, so it
 * raises no presenter requests. ReadData writes the control values back into the object. User
 * actions reach the presenter through the radio-button handlers for type changes, and through
 * Leave or the Return key for text edits. The presenter is the base class's _abstractPresenter,
 * cast on each access.
 */
using System;
using System.Windows.Forms;

namespace QuareTix.Diwa {
	/// <summary>
	/// DIWA - PageView <i>Systemtyp</i>.
	/// </summary>
	internal partial class PageSystemtypView : AbstractPageView, IPageSystemtypView {
		/// <summary>
		/// Constructor.
		/// </summary>
		internal PageSystemtypView() {
			InitializeComponent();
		}
		
		/// <summary>
		/// Presenter.
		/// </summary>
		private PageSystemtypPresenter _presenter {
			get { return _abstractPresenter as PageSystemtypPresenter; }
		}
		
		protected override void InitInternal() {
		}

		/// <summary>
		/// Shared by all three system-type buttons, so one selection change can raise this handler
		/// more than once. If none of the buttons is checked, it throws instead of guessing a type.
		/// </summary>
		private void RB_Speichersystem_CheckedChanged(object sender, EventArgs e) {
			if ((!this.EventsAllowed)) {
				return;
			}
			if (this.RB_Speichersystem.Checked) {
				this._presenter.SystemtypChangedRequest(QuareTix.DiwaCalculations.Systemtyp.Speichersystem);
			} else if (this.RB_Speicherladesystem.Checked) {
				this._presenter.SystemtypChangedRequest(QuareTix.DiwaCalculations.Systemtyp.Ladesystem);
			} else if (this.RB_Frischwasserstation.Checked) {
				this._presenter.SystemtypChangedRequest(QuareTix.DiwaCalculations.Systemtyp.Friwa);
			} else {
				throw new InvalidOperationException();
			}
		}

		///<summary>
		///Enable/Disable Vorwaermstufe.
		///</summary>
		public bool EnableVorwaermung {
			// Only the two storage options are disabled, so "Keine" always stays selectable.
			set {
				RB_Vorwaermung_1Speicher.Enabled = value;
				RB_Vorwaermung_2Speicher.Enabled = value;
			}
		}

		/// <summary>
		/// Anzeige des Grundes warum die Vorwärmstufe nicht angewählt werden kann.
		/// </summary>
		public string GrundVorwaermungDisabled {
			set {
				// An empty reason hides the label, and any other text shows it.
				LBL_GrundKeineVorwaermung.Visible = value != string.Empty;
				LBL_GrundKeineVorwaermung.Text = value;
				// Aligns the label with the "Keine" button row just right of the group; with the
				// group at Top 100 and the button at Top 60, the label Top is 160.
				LBL_GrundKeineVorwaermung.Top = GRP_Vorwaermstufe.Top + RB_Vorwaermung_Keine.Top;
				LBL_GrundKeineVorwaermung.Left = GRP_Vorwaermstufe.Right + GuiHelper.ScaleDpi(15);
			}
		}

		/// <summary>
		/// Zeigt die Daten an.
		/// </summary>
		/// <param name="data">Daten.</param>
		public void DisplayData(QuareTix.DiwaCalculations.Heizen data) {
			// Suspending events stops the Checked assignments below from calling back into the
			// presenter.
			SuspendEvents();
			RB_Speichersystem.Checked = data.Systemtyp == QuareTix.DiwaCalculations.Systemtyp.Speichersystem;
			RB_Speicherladesystem.Checked = data.Systemtyp == QuareTix.DiwaCalculations.Systemtyp.Ladesystem;
			RB_Frischwasserstation.Checked = data.Systemtyp == QuareTix.DiwaCalculations.Systemtyp.Friwa;
			RB_Vorwaermung_1Speicher.Checked = data.VorwaermungTyp == QuareTix.DiwaCalculations.VorwaermungTyp.EinSpeicher;
			RB_Vorwaermung_2Speicher.Checked = data.VorwaermungTyp == QuareTix.DiwaCalculations.VorwaermungTyp.ZweiSpeicher;
			RB_Vorwaermung_Keine.Checked = data.VorwaermungTyp == QuareTix.DiwaCalculations.VorwaermungTyp.Keine;
			TXT_Vorwaermstufe_Leistung.Text = data.Vorwaermung.Leistung.ToUserValue();
			TXT_Vorwaermung_MaxLeistung.Text = data.Vorwaermung.MaxBeladungsleistung.ToUserValue();
			TXT_Vorwaermstufe_Volumen.Text = data.Vorwaermung.Volumen.ToUserValue();
			TXT_Vorwaermung_Temperatur.Text = data.Vorwaermung.SpeicherTemperatur.ToUserValue();
			TXT_Vorwaermung_VerzoegerungSpeicher.Text = data.Vorwaermung.VerzoegerungSpeicher.ToUserValue();
			TXT_Vorwaermung_VerzoegerungWaermeerzeuger.Text = data.Vorwaermung.VerzoegerungWaermeerzeuger.ToUserValue();
			TXT_Vorwaermung_Heizwassertemperatur.Text = data.Vorwaermung.HeizwasserTemperatur.ToUserValue();
			CHK_Vorwaermung_AnfangsDurchgeladen.Checked = data.Vorwaermung.AnfangsDurchgeladen;
			// The heating-water temperature and its two labels are hidden for the Friwa system
			// type.
			TXT_Vorwaermung_Heizwassertemperatur.Visible = data.Systemtyp != QuareTix.DiwaCalculations.Systemtyp.Friwa;
			label16.Visible = data.Systemtyp != QuareTix.DiwaCalculations.Systemtyp.Friwa;
			label17.Visible = data.Systemtyp != QuareTix.DiwaCalculations.Systemtyp.Friwa;
			// The whole data group is hidden when there is no preheating.
			GRP_DatenVorwaermung.Visible = data.VorwaermungTyp != QuareTix.DiwaCalculations.VorwaermungTyp.Keine;
			ResumeEvents();
		}
		
		/// <summary>
		/// Liest die Daten.
		/// </summary>
		/// <param name="data">Daten.</param>
		public void ReadData(QuareTix.DiwaCalculations.Heizen data) {
			if (RB_Speichersystem.Checked) {
				data.Systemtyp = QuareTix.DiwaCalculations.Systemtyp.Speichersystem;
			} else if (RB_Speicherladesystem.Checked) {
				data.Systemtyp = QuareTix.DiwaCalculations.Systemtyp.Ladesystem;
			} else {
				// Any state other than the first two buttons is read as Friwa, so ReadData never
				// fails on the type.
				data.Systemtyp = QuareTix.DiwaCalculations.Systemtyp.Friwa;
			}
			
			// If no preheating button is checked, the existing VorwaermungTyp is left unchanged.
			if (RB_Vorwaermung_Keine.Checked) {
				data.VorwaermungTyp = QuareTix.DiwaCalculations.VorwaermungTyp.Keine;
			} else if (RB_Vorwaermung_1Speicher.Checked) {
				data.VorwaermungTyp = QuareTix.DiwaCalculations.VorwaermungTyp.EinSpeicher;
			} else if (RB_Vorwaermung_2Speicher.Checked) {
				data.VorwaermungTyp = QuareTix.DiwaCalculations.VorwaermungTyp.ZweiSpeicher;
			}
			
			// Each field is passed to SetUserValue as raw text, whether or not its control is
			// visible.
			data.Vorwaermung.Leistung.SetUserValue(TXT_Vorwaermstufe_Leistung.Text);
			data.Vorwaermung.MaxBeladungsleistung.SetUserValue(TXT_Vorwaermung_MaxLeistung.Text);
			data.Vorwaermung.Volumen.SetUserValue(TXT_Vorwaermstufe_Volumen.Text);
			data.Vorwaermung.SpeicherTemperatur.SetUserValue(TXT_Vorwaermung_Temperatur.Text);
			data.Vorwaermung.VerzoegerungSpeicher.SetUserValue(TXT_Vorwaermung_VerzoegerungSpeicher.Text);
			data.Vorwaermung.VerzoegerungWaermeerzeuger.SetUserValue(TXT_Vorwaermung_VerzoegerungWaermeerzeuger.Text);
			data.Vorwaermung.HeizwasserTemperatur.SetUserValue(TXT_Vorwaermung_Heizwassertemperatur.Text);
			data.Vorwaermung.AnfangsDurchgeladen = CHK_Vorwaermung_AnfangsDurchgeladen.Checked;
		}
		
		private void EditLeave(object sender, EventArgs e) {
			if (this.EventsAllowed) {
				this._presenter.DataChangedRequest();
			}
		}
		
		private void EditKeyUp(object sender, KeyEventArgs e) {
			// The Return key commits the edit at once, and this handler does not check
			// EventsAllowed.
			if (e.KeyCode == System.Windows.Forms.Keys.Return) {
				this._presenter.DataChangedRequest();
			}
		}
		
		/// <summary>
		/// Uses Click rather than CheckedChanged, so it reacts only to user clicks and not to
		/// Checked assignments from DisplayData.
		/// </summary>
		private void RB_Vorwaermung_Click(object sender, EventArgs e) {
			if ((EventsAllowed)) {
				if (RB_Vorwaermung_Keine.Checked) {
					_presenter.VorwaermungTypChanged(QuareTix.DiwaCalculations.VorwaermungTyp.Keine);
				}
				else if (RB_Vorwaermung_1Speicher.Checked) {
					_presenter.VorwaermungTypChanged(QuareTix.DiwaCalculations.VorwaermungTyp.EinSpeicher);
				}
				else if (RB_Vorwaermung_2Speicher.Checked) {
					_presenter.VorwaermungTypChanged(QuareTix.DiwaCalculations.VorwaermungTyp.ZweiSpeicher);
				}
			}
		}
	}
}

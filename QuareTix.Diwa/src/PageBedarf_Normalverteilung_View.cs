/*
 * Provides a WinForms page that edits three nested lists (Wohnungsgruppen, Räume and Zapfstellen)
 * and passes every user action to a PageBedarf_Normalverteilung_Presenter. The presenter pushes
 * lists in through the Set* methods and picks the shown item through the Select* methods. Each
 * list box holds the model objects themselves, so the Read* methods write edited text straight
 * back into the selected object. Text edits are committed on Return or on leaving a box through
 * EditChanged. While EventsAllowed is false, selection, checkbox and edit handlers stay silent, so
 * values the code sets itself are not echoed back to the presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
	// -----------------------------------------------------------------------------------------------
	internal class PageBedarf_Normalverteilung_View : AbstractPageView, IPageBedarf_Normalverteilung_View
	{
		/// <summary>
		/// Casts the base class presenter on every access. If it is of another type the result is
		/// null, and any handler below would then throw NullReferenceException.
		/// </summary>
		private PageBedarf_Normalverteilung_Presenter _presenter
			=> _abstractPresenter as PageBedarf_Normalverteilung_Presenter;

		// -------------------------------------------------------------------------------------------
		internal PageBedarf_Normalverteilung_View()
		{
			// Creates the designer controls and subscribes all event handlers. No presenter call
			// happens here.
			InitializeComponent();
		}

		// -------------------------------------------------------------------------------------------
		protected override void InitInternal()
		{
			// All nine list buttons get the same 22-unit height, passed through
			// GuiHelper.ScaleDpi, so the three button columns line up at any screen scaling.
			BT_AddWohnungsgruppe.Height = GuiHelper.ScaleDpi(22);
			BT_CopyWohnungsgruppe.Height = GuiHelper.ScaleDpi(22);
			BT_RemoveWohnungsgruppe.Height = GuiHelper.ScaleDpi(22);

			BT_AddRaum.Height = GuiHelper.ScaleDpi(22);
			BT_CopyRaum.Height = GuiHelper.ScaleDpi(22);
			BT_RemoveRaum.Height = GuiHelper.ScaleDpi(22);

			BT_AddZapfstelle.Height = GuiHelper.ScaleDpi(22);
			BT_CopyZapfstelle.Height = GuiHelper.ScaleDpi(22);
			BT_RemoveZapfstelle.Height = GuiHelper.ScaleDpi(22);
		}

		// -------------------------------------------------------------------------------------------
		public bool KleineWohnungen
		{
			get { return CHK_KleineWohnungen.Checked; }
			set { CHK_KleineWohnungen.Checked = value; }
		}

		// -------------------------------------------------------------------------------------------
		public GebaeudeTyp Gebaeudetyp
		{
			get
			{
				// Any state where RB_Einfamilienhaus is unchecked, including neither button
				// checked, reads back as Mehrfamilienhaus.
				return RB_Einfamilienhaus.Checked ? GebaeudeTyp.Einfamilienhaus : GebaeudeTyp.Mehrfamilienhaus;
			}
			set
			{
				switch (value)
				{
					case GebaeudeTyp.Einfamilienhaus:
						// The other button is cleared first, so the pair is never both checked,
						// even outside the group box's automatic radio behaviour.
						RB_Mehrfamilienhaus.Checked = false;
						RB_Einfamilienhaus.Checked = true;
						// A single-family house forces KleineWohnungen off and locks it.
						// Unchecking raises CheckedChanged, which reaches GebaeudeChanged unless
						// events are suspended.
						CHK_KleineWohnungen.Checked = false;
						CHK_KleineWohnungen.Enabled = false;
						break;

					case GebaeudeTyp.Mehrfamilienhaus:
						RB_Einfamilienhaus.Checked = false;
						RB_Mehrfamilienhaus.Checked = true;
						// Re-enables the checkbox but leaves its checked state as it is, so after
						// an Einfamilienhaus round trip it stays false.
						CHK_KleineWohnungen.Enabled = true;
						break;

					default:
						// Only the two known building types are accepted. Any other enum value
						// throws.
						throw new ArgumentOutOfRangeException(nameof(value));
				}
			}
		}

		// -------------------------------------------------------------------------------------------
		public string NLVorgabe
		{
			get { return TXT_NL_eingeben.Text; }
			set { TXT_NL_eingeben.Text = value; }
		}

		// -------------------------------------------------------------------------------------------
		public bool NLeingeben
		{
			// Set-only. The two panels are always shown exclusively: true shows direct entry of
			// the key figure, false shows the panels that compute it.
			set { PNL_KennzahlEingeben.Visible = value; PNL_KennzahlErmitteln.Visible = !value; }
		}

		// -------------------------------------------------------------------------------------------
		private void LST_RaeumeSelectedIndexChanged(object sender, EventArgs e)
		{
			if (EventsAllowed)
			{
				// SelectedIndex can be -1 when nothing is selected, and it is passed on unchanged.
				// The designer also wires LST_Raeume.Click here, so clicking an already selected
				// room repeats the request.
				_presenter.RaumSelectedRequest(LST_Raeume.SelectedIndex);
			}
		}

		// -------------------------------------------------------------------------------------------
		private void LST_WohnungsgruppenSelectedIndexChanged(object sender, EventArgs e)
		{
			if (EventsAllowed)
			{
				_presenter.WohnungsgruppeSelectedRequest(LST_Wohnungsgruppen.SelectedIndex);
			}
		}

		// -------------------------------------------------------------------------------------------
		private void LST_ZapfstellenSelectedIndexChanged(object sender, EventArgs e)
		{
			if (EventsAllowed)
			{
				_presenter.ZapfstelleSelectedRequest(LST_Zapfstellen.SelectedIndex);
			}
		}

		// -------------------------------------------------------------------------------------------
		private void BT_AddWohnungsgruppe_Click(object sender, EventArgs e)
		{
			// Button clicks are not gated by EventsAllowed. The presenter decides whether the
			// action applies.
			_presenter.AddWohnungsgruppeRequest();
		}

		// -------------------------------------------------------------------------------------------
		private void BT_AddRaum_Click(object sender, EventArgs e)
		{
			_presenter.AddRaumRequest();
		}

		// -------------------------------------------------------------------------------------------
		private void BT_AddZapfstelle_Click(object sender, EventArgs e)
		{
			_presenter.AddZapfstelleRequest();
		}

		// -------------------------------------------------------------------------------------------
		private void BT_CopyWohnungsgruppe_Click(object sender, EventArgs e)
		{
			_presenter.CopyWohnungsgruppeRequest();
		}

		// -------------------------------------------------------------------------------------------
		private void BT_CopyRaum_Click(object sender, EventArgs e)
		{
			_presenter.CopyRaumRequest();
		}

		// -------------------------------------------------------------------------------------------
		private void BT_CopyZapfstlle_Click(object sender, EventArgs e)
		{
			_presenter.CopyZapfstelleRequest();
		}

		// -------------------------------------------------------------------------------------------
		private void BT_RemoveWohnungsgruppe_Click(object sender, EventArgs e)
		{
			_presenter.RemoveWohnungsgruppeRequest();
		}
	
		// -------------------------------------------------------------------------------------------
		private void BT_RemoveRaum_Click(object sender, EventArgs e)
		{
			_presenter.RemoveRaumRequest();
		}

		// -------------------------------------------------------------------------------------------
		private void BT_RemoveZapfstelle_Click(object sender, EventArgs e)
		{
			_presenter.RemoveZapfstelleRequest();
		}

		// -------------------------------------------------------------------------------------------
		private void BT_Belegungszahl_Click(object sender, EventArgs e)
		{
			// Asks the presenter to compute the Belegungszahl. The result comes back through
			// SelectWohnungsgruppe filling TXT_WG_Belegungszahl.
			_presenter.CalculateBelegungszahlRequest();
		}

		// -------------------------------------------------------------------------------------------
		private void EditChanged(object sender, bool editLeaved)
		{
			// editLeaved is true when called from Leave and false when called from Return in
			// TextBoxKeyUp. It only matters for the temperature box.
			if (!EventsAllowed)
			{
				return;
			}

			// Senders are matched by reference against specific boxes. Each Zapfstelle value box
			// has its own request and receives the raw text, so parsing is left to the presenter.
			if (sender == TXT_Z_Bedarfsrate)
			{
				_presenter.ZapfstelleBedarfsrateChangedRequest((sender as TextBox).Text);
			}
			else if (sender == TXT_Z_Bedarfsdauer)
			{
				_presenter.ZapfstelleBedarfsdauerChangedRequest((sender as TextBox).Text);
			}
			else if (sender == TXT_Z_Temperatur)
			{
				_presenter.ZapfstelleTemperaturChangedRequest((sender as TextBox).Text);
				// After Return in the temperature box, focus moves to Bedarfsrate. Events are
				// suspended so the resulting Leave of the temperature box is skipped by
				// TextBoxLeave rather than sending the same value a second time.
				if (!editLeaved)
				{
					SuspendEvents();
					TXT_Z_Bedarfsrate.Focus();
					ResumeEvents();
				}
			}
			else if (sender == TXT_Z_VerbrauchVolumen)
			{
				_presenter.ZapfstelleVerbrauchVolumenChangedRequest((sender as TextBox).Text);
			}
			else if (sender == TXT_Z_VerbrauchEnergie)
			{
				_presenter.ZapfstelleVerbrauchEnergieChangedRequest((sender as TextBox).Text);
			}
			else if (sender == TXT_Z_Name)
			{
				_presenter.ZapfstelleNameChangedRequest((sender as TextBox).Text);
			}
			else if (sender == TXT_WG_Raumzahl)
			{
				_presenter.RaumzahlChangedRequest((sender as TextBox).Text);
			}
			else
			{
				// Reached by the boxes without a dedicated branch: Kürzel, Anzahl, Wohnungsanzahl,
				// Belegungszahl and TXT_NL_eingeben. TXT_WG_Name has no KeyUp or Leave handler, so
				// its text is only picked up by ReadWohnungsgruppe.
				_presenter.DataChangedRequest();
			}
		}

		// -------------------------------------------------------------------------------------------
		private void TextBoxKeyUp(object sender, KeyEventArgs e)
		{
			// Only Return commits from the keyboard. Other keys just change the text until the box
			// is left.
			if (e.KeyCode == Keys.Return)
			{
				EditChanged(sender, false);
			}
		}

		// -------------------------------------------------------------------------------------------
		private void TextBoxLeave(object sender, EventArgs e)
		{
			if (EventsAllowed)
			{
				EditChanged(sender, true);
			}
		}

		// -------------------------------------------------------------------------------------------
		public void SetWohnungsgruppen(WohnungsgruppenListe gruppen)
		{
			// The list is rebuilt from scratch, so the selection is lost. The presenter restores
			// it with SelectWohnungsgruppe.
			LST_Wohnungsgruppen.Items.Clear();
			LST_Wohnungsgruppen.Items.AddRange(gruppen.ToArray());

			// Copy and remove are possible only when at least one group exists. With an empty list
			// both are disabled.
			BT_RemoveWohnungsgruppe.Enabled = (LST_Wohnungsgruppen.Items.Count > 0);
			BT_CopyWohnungsgruppe.Enabled = BT_RemoveWohnungsgruppe.Enabled;
		}

		// -------------------------------------------------------------------------------------------
		public void SelectWohnungsgruppe(int idx)
		{
			// -1 means no group. All group fields are emptied and disabled, and adding a room is
			// blocked because there is no group to hold it.
			if (idx == -1)
			{
				BT_AddRaum.Enabled = false;
				TXT_WG_Name.Text = string.Empty;
				TXT_WG_Wohnungsanzahl.Text = string.Empty;
				TXT_WG_Raumzahl.Text = string.Empty;
				TXT_WG_Belegungszahl.Text = string.Empty;
				TXT_WG_Name.Enabled = false;
				TXT_WG_Wohnungsanzahl.Enabled = false;
				TXT_WG_Raumzahl.Enabled = false;
				TXT_WG_Belegungszahl.Enabled = false;
			}
			else
			{
				BT_AddRaum.Enabled = true;
				// If idx differs from the current selection, this raises SelectedIndexChanged.
				// That reaches the presenter only while EventsAllowed is true.
				LST_Wohnungsgruppen.SelectedIndex = idx;
				Wohnungsgruppe gruppe = LST_Wohnungsgruppen.Items[idx] as Wohnungsgruppe;
				TXT_WG_Name.Text = gruppe.Name;
				// Numeric values are shown through ToUserValue and read back through SetUserValue
				// in ReadWohnungsgruppe, so both directions use the same text form.
				TXT_WG_Wohnungsanzahl.Text = gruppe.Wohnungsanzahl.ToUserValue();
				TXT_WG_Raumzahl.Text = gruppe.Raumzahl.ToUserValue();
				TXT_WG_Belegungszahl.Text = gruppe.Belegungszahl.ToUserValue();
				TXT_WG_Name.Enabled = true;
				TXT_WG_Wohnungsanzahl.Enabled = true;
				TXT_WG_Raumzahl.Enabled = true;
				TXT_WG_Belegungszahl.Enabled = true;
			}
		}

		// -------------------------------------------------------------------------------------------
		public void ReadWohnungsgruppe(int idx)
		{
			// An empty list or no selection leaves the model untouched. idx is otherwise assumed
			// to be inside the list.
			if (LST_Wohnungsgruppen.Items.Count == 0 || idx == -1)
			{
				return;
			}

			Wohnungsgruppe gruppe = LST_Wohnungsgruppen.Items[idx] as Wohnungsgruppe;

			// A blank or whitespace-only name is ignored, so the group keeps its previous name.
			// For example, clearing the box and leaving it restores nothing but changes nothing.
			if (!string.IsNullOrWhiteSpace(TXT_WG_Name.Text))
			{
				gruppe.Name = TXT_WG_Name.Text;
			}

			// Raumzahl is not read here. It reaches the model only through RaumzahlChangedRequest
			// in EditChanged.
			gruppe.Wohnungsanzahl.SetUserValue(TXT_WG_Wohnungsanzahl.Text);
			gruppe.Belegungszahl.SetUserValue(TXT_WG_Belegungszahl.Text);
		}

		// -------------------------------------------------------------------------------------------
		public void SetRaeume(RaumListe raeume)
		{
			LST_Raeume.Items.Clear();
			// A null list is treated like an empty one: the list box is cleared and copy and
			// remove are disabled.
			BT_RemoveRaum.Enabled = (raeume != null) && (raeume.Count > 0);
			BT_CopyRaum.Enabled = BT_RemoveRaum.Enabled;
			if (raeume == null) return;

			LST_Raeume.Items.AddRange(raeume.ToArray());
		}

		// -------------------------------------------------------------------------------------------
		public void ReadRaum(int idx)
		{
			if (LST_Raeume.Items.Count == 0 || idx == -1)
			{
				return;
			}

			Raum raum = LST_Raeume.Items[idx] as Raum;

			// The checkbox state is copied for every room type, including rooms where SelectRaum
			// has hidden the box.
			raum.ParalleleNutzung = CHK_ParalleleNutzung.Checked;
		}

		// -------------------------------------------------------------------------------------------
		public void SelectRaum(int idx)
		{
			if (idx >= 0)
			{
				Raum raum = LST_Raeume.Items[idx] as Raum;

				// The parallel-use option is shown only for bathrooms.
				CHK_ParalleleNutzung.Visible = (raum.Raumtyp == RaumTyp.Badezimmer);
				// Setting Checked raises CheckedChanged, which goes to RaumChanged and then
				// DataChangedRequest unless events are suspended.
				CHK_ParalleleNutzung.Checked = raum.ParalleleNutzung;

				BT_AddZapfstelle.Enabled = true;
				LST_Raeume.SelectedIndex = idx;
			}
			else
			{
				// A negative index only blocks adding tap points. The room list selection and the
				// checkbox keep their previous state.
				BT_AddZapfstelle.Enabled = false;
			}
		}

		// -------------------------------------------------------------------------------------------
		private void LST_Raeume_Format(object sender, ListControlConvertEventArgs e)
		{
			// Rooms are listed by Name. This relies on FormattingEnabled, which the designer sets
			// on all three list boxes.
			e.Value = (e.ListItem as Raum).Name;
		}

		// -------------------------------------------------------------------------------------------
		public void SetZapfstellen(ZapfstellenListe zapfstellen)
		{
			LST_Zapfstellen.Items.Clear();
			// Same null-as-empty rule as SetRaeume.
			BT_RemoveZapfstelle.Enabled = (zapfstellen != null) && (zapfstellen.Count > 0);
			BT_CopyZapfstelle.Enabled = BT_RemoveZapfstelle.Enabled;
			if (zapfstellen == null) return;

			LST_Zapfstellen.Items.AddRange(zapfstellen.ToArray());
		}

		// -------------------------------------------------------------------------------------------
		private void LST_Wohnungsgruppen_Format(object sender, ListControlConvertEventArgs e)
		{
			e.Value = (e.ListItem as Wohnungsgruppe).Name;
		}

		// -------------------------------------------------------------------------------------------
		private void LST_Zapfstellen_Format(object sender, ListControlConvertEventArgs e)
		{
			// Tap points are listed by their full name for the Normalverteilung variant.
			e.Value = (e.ListItem as Zapfstelle).GetFullName(Berechnungsvariante.Normalverteilung);
		}

		// -------------------------------------------------------------------------------------------
		public void SelectZapfstelle(int idx)
		{
			// -1 empties and disables every tap point field and also disables copy and remove,
			// even if the list still has entries.
			if (idx == -1)
			{
				TXT_Z_Name.Text = string.Empty;
				TXT_Z_Kuerzel.Text = string.Empty;
				TXT_Z_Anzahl.Text = string.Empty;
				TXT_Z_Temperatur.Text = string.Empty;
				TXT_Z_Bedarfsrate.Text = string.Empty;
				TXT_Z_Bedarfsdauer.Text = string.Empty;
				TXT_Z_VerbrauchVolumen.Text = string.Empty;
				TXT_Z_VerbrauchEnergie.Text = string.Empty;
				TXT_Z_Name.Enabled = false;
				TXT_Z_Kuerzel.Enabled = false;
				TXT_Z_Anzahl.Enabled = false;
				TXT_Z_Temperatur.Enabled = false;
				TXT_Z_Bedarfsrate.Enabled = false;
				TXT_Z_Bedarfsdauer.Enabled = false;
				TXT_Z_VerbrauchVolumen.Enabled = false;
				TXT_Z_VerbrauchEnergie.Enabled = false;
				BT_RemoveZapfstelle.Enabled = false;
				BT_CopyZapfstelle.Enabled = false;
			}
			else
			{
				LST_Zapfstellen.SelectedIndex = idx;
				Zapfstelle zapfstelle = LST_Zapfstellen.Items[idx] as Zapfstelle;
				TXT_Z_Name.Text = zapfstelle.Name;
				TXT_Z_Kuerzel.Text = zapfstelle.Kuerzel;
				TXT_Z_Anzahl.Text = zapfstelle.Anzahl.ToUserValue();
				TXT_Z_Temperatur.Text = zapfstelle.Zapftemperatur.ToUserValue();
				TXT_Z_Bedarfsrate.Text = zapfstelle.Bedarfsrate.ToUserValue();
				TXT_Z_Bedarfsdauer.Text = zapfstelle.Bedarfsdauer.ToUserValue();
				TXT_Z_VerbrauchVolumen.Text = zapfstelle.VerbrauchVolumen.ToUserValue();
				TXT_Z_VerbrauchEnergie.Text = zapfstelle.VerbrauchEnergie.ToUserValue();
				// Inactive tap points are shown read-only. All eight fields and the copy and
				// remove buttons follow Aktiv.
				TXT_Z_Name.Enabled = zapfstelle.Aktiv;
				TXT_Z_Kuerzel.Enabled = zapfstelle.Aktiv;
				TXT_Z_Anzahl.Enabled = zapfstelle.Aktiv;
				TXT_Z_Temperatur.Enabled = zapfstelle.Aktiv;
				TXT_Z_Bedarfsrate.Enabled = zapfstelle.Aktiv;
				TXT_Z_Bedarfsdauer.Enabled = zapfstelle.Aktiv;
				TXT_Z_VerbrauchVolumen.Enabled = zapfstelle.Aktiv;
				TXT_Z_VerbrauchEnergie.Enabled = zapfstelle.Aktiv;
				BT_RemoveZapfstelle.Enabled = zapfstelle.Aktiv;
				BT_CopyZapfstelle.Enabled = zapfstelle.Aktiv;
				if (!zapfstelle.Aktiv)
				{
					// Inactive entries get a localized suffix appended to the shown name. The box
					// is disabled and ReadZapfstelle skips inactive entries, so the suffix is not
					// written back through these paths.
					TXT_Z_Name.Text = zapfstelle.Name + TextHelper.LKK(DiwaCalculations.Properties.Resources.rs_ErsetztKleineVerbraucher);
				}
			}
		}

		// -------------------------------------------------------------------------------------------
		public void ReadZapfstelle(int idx)
		{
			if (LST_Zapfstellen.Items.Count == 0 || idx == -1)
			{
				return;
			}

			Zapfstelle zapfstelle = LST_Zapfstellen.Items[idx] as Zapfstelle;

			// Inactive tap points are never changed from the form.
			if (!zapfstelle.Aktiv)
			{
				return;
			}

			// Only Kürzel (trimmed) and Anzahl are read here. The other values go to the presenter
			// through their own EditChanged requests.
			zapfstelle.Kuerzel = TXT_Z_Kuerzel.Text.Trim();
			zapfstelle.Anzahl.SetUserValue(TXT_Z_Anzahl.Text);
		}

		// -------------------------------------------------------------------------------------------
		public void SetErgebnisse(string N_L, string QWW)
		{
			// Both results arrive as ready-formatted text and are shown as given.
			LBL_Bedarfskennzahl.Text = N_L;
			LBL_Kesselzuschlag.Text = QWW;
		}

		// -------------------------------------------------------------------------------------------
		private void RaumChanged(object sender, EventArgs e)
		{
			// Wired to CHK_ParalleleNutzung. Any change triggers a general data change.
			if (EventsAllowed)
			{
				_presenter.DataChangedRequest();
			}
		}

		// -------------------------------------------------------------------------------------------
		private void GebaeudeChanged(object sender, EventArgs e)
		{
			// Wired to CHK_KleineWohnungen and RB_Mehrfamilienhaus only. The radio buttons share a
			// group box, so switching to Einfamilienhaus also unchecks Mehrfamilienhaus and one
			// handler covers both.
			if (EventsAllowed)
			{
				_presenter.GebaeudeChangedRequest();
			}
		}

		// -------------------------------------------------------------------------------------------
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns toolTip1, so disposing it releases the tooltip too.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// -------------------------------------------------------------------------------------------
		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageBedarf_Normalverteilung_View));
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.TXT_Z_VerbrauchEnergie = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.TXT_Z_VerbrauchVolumen = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.TXT_Z_Bedarfsdauer = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.TXT_Z_Bedarfsrate = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.TXT_Z_Temperatur = new System.Windows.Forms.TextBox();
			this.TXT_Z_Kuerzel = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.TXT_Z_Anzahl = new System.Windows.Forms.TextBox();
			this.TXT_Z_Name = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.BT_RemoveZapfstelle = new System.Windows.Forms.Button();
			this.BT_AddZapfstelle = new System.Windows.Forms.Button();
			this.BT_CopyZapfstelle = new System.Windows.Forms.Button();
			this.LST_Zapfstellen = new System.Windows.Forms.ListBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.LBL_Kesselzuschlag = new System.Windows.Forms.Label();
			this.LBL_Bedarfskennzahl = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.CHK_ParalleleNutzung = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.BT_RemoveRaum = new System.Windows.Forms.Button();
			this.BT_AddRaum = new System.Windows.Forms.Button();
			this.BT_CopyRaum = new System.Windows.Forms.Button();
			this.LST_Raeume = new System.Windows.Forms.ListBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.CHK_KleineWohnungen = new System.Windows.Forms.CheckBox();
			this.RB_Einfamilienhaus = new System.Windows.Forms.RadioButton();
			this.RB_Mehrfamilienhaus = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.BT_Belegungszahl = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.TXT_WG_Raumzahl = new System.Windows.Forms.TextBox();
			this.TXT_WG_Belegungszahl = new System.Windows.Forms.TextBox();
			this.TXT_WG_Wohnungsanzahl = new System.Windows.Forms.TextBox();
			this.TXT_WG_Name = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.BT_RemoveWohnungsgruppe = new System.Windows.Forms.Button();
			this.BT_AddWohnungsgruppe = new System.Windows.Forms.Button();
			this.BT_CopyWohnungsgruppe = new System.Windows.Forms.Button();
			this.LST_Wohnungsgruppen = new System.Windows.Forms.ListBox();
			this.PNL_KennzahlErmitteln = new System.Windows.Forms.Panel();
			this.PNL_KennzahlEingeben = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.TXT_NL_eingeben = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox6.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.PNL_KennzahlErmitteln.SuspendLayout();
			this.PNL_KennzahlEingeben.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label21);
			this.groupBox6.Controls.Add(this.label20);
			this.groupBox6.Controls.Add(this.label19);
			this.groupBox6.Controls.Add(this.label18);
			this.groupBox6.Controls.Add(this.label17);
			this.groupBox6.Controls.Add(this.label16);
			this.groupBox6.Controls.Add(this.TXT_Z_VerbrauchEnergie);
			this.groupBox6.Controls.Add(this.label15);
			this.groupBox6.Controls.Add(this.TXT_Z_VerbrauchVolumen);
			this.groupBox6.Controls.Add(this.label14);
			this.groupBox6.Controls.Add(this.TXT_Z_Bedarfsdauer);
			this.groupBox6.Controls.Add(this.label13);
			this.groupBox6.Controls.Add(this.TXT_Z_Bedarfsrate);
			this.groupBox6.Controls.Add(this.label12);
			this.groupBox6.Controls.Add(this.TXT_Z_Temperatur);
			this.groupBox6.Controls.Add(this.TXT_Z_Kuerzel);
			this.groupBox6.Controls.Add(this.label10);
			this.groupBox6.Controls.Add(this.TXT_Z_Anzahl);
			this.groupBox6.Controls.Add(this.TXT_Z_Name);
			this.groupBox6.Controls.Add(this.label11);
			this.groupBox6.Controls.Add(this.tableLayoutPanel3);
			this.groupBox6.Controls.Add(this.LST_Zapfstellen);
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// TXT_Z_VerbrauchEnergie
			// 
			resources.ApplyResources(this.TXT_Z_VerbrauchEnergie, "TXT_Z_VerbrauchEnergie");
			this.TXT_Z_VerbrauchEnergie.Name = "TXT_Z_VerbrauchEnergie";
			this.TXT_Z_VerbrauchEnergie.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_Z_VerbrauchEnergie.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// TXT_Z_VerbrauchVolumen
			// 
			resources.ApplyResources(this.TXT_Z_VerbrauchVolumen, "TXT_Z_VerbrauchVolumen");
			this.TXT_Z_VerbrauchVolumen.Name = "TXT_Z_VerbrauchVolumen";
			this.TXT_Z_VerbrauchVolumen.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_Z_VerbrauchVolumen.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// TXT_Z_Bedarfsdauer
			// 
			resources.ApplyResources(this.TXT_Z_Bedarfsdauer, "TXT_Z_Bedarfsdauer");
			this.TXT_Z_Bedarfsdauer.Name = "TXT_Z_Bedarfsdauer";
			this.TXT_Z_Bedarfsdauer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_Z_Bedarfsdauer.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// TXT_Z_Bedarfsrate
			// 
			resources.ApplyResources(this.TXT_Z_Bedarfsrate, "TXT_Z_Bedarfsrate");
			this.TXT_Z_Bedarfsrate.Name = "TXT_Z_Bedarfsrate";
			this.TXT_Z_Bedarfsrate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_Z_Bedarfsrate.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// TXT_Z_Temperatur
			// 
			resources.ApplyResources(this.TXT_Z_Temperatur, "TXT_Z_Temperatur");
			this.TXT_Z_Temperatur.Name = "TXT_Z_Temperatur";
			this.TXT_Z_Temperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_Z_Temperatur.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// TXT_Z_Kuerzel
			// 
			resources.ApplyResources(this.TXT_Z_Kuerzel, "TXT_Z_Kuerzel");
			this.TXT_Z_Kuerzel.Name = "TXT_Z_Kuerzel";
			this.TXT_Z_Kuerzel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_Z_Kuerzel.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// TXT_Z_Anzahl
			// 
			resources.ApplyResources(this.TXT_Z_Anzahl, "TXT_Z_Anzahl");
			this.TXT_Z_Anzahl.Name = "TXT_Z_Anzahl";
			this.TXT_Z_Anzahl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_Z_Anzahl.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// TXT_Z_Name
			// 
			resources.ApplyResources(this.TXT_Z_Name, "TXT_Z_Name");
			this.TXT_Z_Name.Name = "TXT_Z_Name";
			this.TXT_Z_Name.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_Z_Name.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.BT_RemoveZapfstelle, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.BT_AddZapfstelle, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.BT_CopyZapfstelle, 0, 1);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// BT_RemoveZapfstelle
			// 
			resources.ApplyResources(this.BT_RemoveZapfstelle, "BT_RemoveZapfstelle");
			this.BT_RemoveZapfstelle.Name = "BT_RemoveZapfstelle";
			this.BT_RemoveZapfstelle.UseVisualStyleBackColor = true;
			this.BT_RemoveZapfstelle.Click += new System.EventHandler(this.BT_RemoveZapfstelle_Click);
			// 
			// BT_AddZapfstelle
			// 
			resources.ApplyResources(this.BT_AddZapfstelle, "BT_AddZapfstelle");
			this.BT_AddZapfstelle.Name = "BT_AddZapfstelle";
			this.BT_AddZapfstelle.UseVisualStyleBackColor = true;
			this.BT_AddZapfstelle.Click += new System.EventHandler(this.BT_AddZapfstelle_Click);
			// 
			// BT_CopyZapfstelle
			// 
			resources.ApplyResources(this.BT_CopyZapfstelle, "BT_CopyZapfstelle");
			this.BT_CopyZapfstelle.Name = "BT_CopyZapfstelle";
			this.BT_CopyZapfstelle.UseVisualStyleBackColor = true;
			this.BT_CopyZapfstelle.Click += new System.EventHandler(this.BT_CopyZapfstlle_Click);
			// 
			// LST_Zapfstellen
			// 
			this.LST_Zapfstellen.FormattingEnabled = true;
			resources.ApplyResources(this.LST_Zapfstellen, "LST_Zapfstellen");
			this.LST_Zapfstellen.Name = "LST_Zapfstellen";
			this.LST_Zapfstellen.SelectedIndexChanged += new System.EventHandler(this.LST_ZapfstellenSelectedIndexChanged);
			this.LST_Zapfstellen.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.LST_Zapfstellen_Format);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.LBL_Kesselzuschlag);
			this.groupBox5.Controls.Add(this.LBL_Bedarfskennzahl);
			this.groupBox5.Controls.Add(this.label7);
			this.groupBox5.Controls.Add(this.label6);
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// LBL_Kesselzuschlag
			// 
			resources.ApplyResources(this.LBL_Kesselzuschlag, "LBL_Kesselzuschlag");
			this.LBL_Kesselzuschlag.Name = "LBL_Kesselzuschlag";
			// 
			// LBL_Bedarfskennzahl
			// 
			resources.ApplyResources(this.LBL_Bedarfskennzahl, "LBL_Bedarfskennzahl");
			this.LBL_Bedarfskennzahl.Name = "LBL_Bedarfskennzahl";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.CHK_ParalleleNutzung);
			this.groupBox4.Controls.Add(this.tableLayoutPanel2);
			this.groupBox4.Controls.Add(this.LST_Raeume);
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// CHK_ParalleleNutzung
			// 
			resources.ApplyResources(this.CHK_ParalleleNutzung, "CHK_ParalleleNutzung");
			this.CHK_ParalleleNutzung.Name = "CHK_ParalleleNutzung";
			this.toolTip1.SetToolTip(this.CHK_ParalleleNutzung, resources.GetString("CHK_ParalleleNutzung.ToolTip"));
			this.CHK_ParalleleNutzung.UseVisualStyleBackColor = true;
			this.CHK_ParalleleNutzung.CheckedChanged += new System.EventHandler(this.RaumChanged);
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.BT_RemoveRaum, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.BT_AddRaum, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.BT_CopyRaum, 0, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// BT_RemoveRaum
			// 
			resources.ApplyResources(this.BT_RemoveRaum, "BT_RemoveRaum");
			this.BT_RemoveRaum.Name = "BT_RemoveRaum";
			this.BT_RemoveRaum.UseVisualStyleBackColor = true;
			this.BT_RemoveRaum.Click += new System.EventHandler(this.BT_RemoveRaum_Click);
			// 
			// BT_AddRaum
			// 
			resources.ApplyResources(this.BT_AddRaum, "BT_AddRaum");
			this.BT_AddRaum.Name = "BT_AddRaum";
			this.BT_AddRaum.UseVisualStyleBackColor = true;
			this.BT_AddRaum.Click += new System.EventHandler(this.BT_AddRaum_Click);
			// 
			// BT_CopyRaum
			// 
			resources.ApplyResources(this.BT_CopyRaum, "BT_CopyRaum");
			this.BT_CopyRaum.Name = "BT_CopyRaum";
			this.BT_CopyRaum.UseVisualStyleBackColor = true;
			this.BT_CopyRaum.Click += new System.EventHandler(this.BT_CopyRaum_Click);
			// 
			// LST_Raeume
			// 
			this.LST_Raeume.FormattingEnabled = true;
			resources.ApplyResources(this.LST_Raeume, "LST_Raeume");
			this.LST_Raeume.Name = "LST_Raeume";
			this.LST_Raeume.Click += new System.EventHandler(this.LST_RaeumeSelectedIndexChanged);
			this.LST_Raeume.SelectedIndexChanged += new System.EventHandler(this.LST_RaeumeSelectedIndexChanged);
			this.LST_Raeume.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.LST_Raeume_Format);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.CHK_KleineWohnungen);
			this.groupBox3.Controls.Add(this.RB_Einfamilienhaus);
			this.groupBox3.Controls.Add(this.RB_Mehrfamilienhaus);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// CHK_KleineWohnungen
			// 
			resources.ApplyResources(this.CHK_KleineWohnungen, "CHK_KleineWohnungen");
			this.CHK_KleineWohnungen.Name = "CHK_KleineWohnungen";
			this.CHK_KleineWohnungen.UseVisualStyleBackColor = true;
			this.CHK_KleineWohnungen.CheckedChanged += new System.EventHandler(this.GebaeudeChanged);
			// 
			// RB_Einfamilienhaus
			// 
			resources.ApplyResources(this.RB_Einfamilienhaus, "RB_Einfamilienhaus");
			this.RB_Einfamilienhaus.Name = "RB_Einfamilienhaus";
			this.RB_Einfamilienhaus.TabStop = true;
			this.RB_Einfamilienhaus.UseVisualStyleBackColor = true;
			// 
			// RB_Mehrfamilienhaus
			// 
			resources.ApplyResources(this.RB_Mehrfamilienhaus, "RB_Mehrfamilienhaus");
			this.RB_Mehrfamilienhaus.Name = "RB_Mehrfamilienhaus";
			this.RB_Mehrfamilienhaus.TabStop = true;
			this.RB_Mehrfamilienhaus.UseVisualStyleBackColor = true;
			this.RB_Mehrfamilienhaus.CheckedChanged += new System.EventHandler(this.GebaeudeChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.BT_Belegungszahl);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.TXT_WG_Raumzahl);
			this.groupBox1.Controls.Add(this.TXT_WG_Belegungszahl);
			this.groupBox1.Controls.Add(this.TXT_WG_Wohnungsanzahl);
			this.groupBox1.Controls.Add(this.TXT_WG_Name);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			this.groupBox1.Controls.Add(this.LST_Wohnungsgruppen);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// BT_Belegungszahl
			// 
			resources.ApplyResources(this.BT_Belegungszahl, "BT_Belegungszahl");
			this.BT_Belegungszahl.Name = "BT_Belegungszahl";
			this.BT_Belegungszahl.UseVisualStyleBackColor = true;
			this.BT_Belegungszahl.Click += new System.EventHandler(this.BT_Belegungszahl_Click);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// TXT_WG_Raumzahl
			// 
			resources.ApplyResources(this.TXT_WG_Raumzahl, "TXT_WG_Raumzahl");
			this.TXT_WG_Raumzahl.Name = "TXT_WG_Raumzahl";
			this.TXT_WG_Raumzahl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_WG_Raumzahl.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// TXT_WG_Belegungszahl
			// 
			resources.ApplyResources(this.TXT_WG_Belegungszahl, "TXT_WG_Belegungszahl");
			this.TXT_WG_Belegungszahl.Name = "TXT_WG_Belegungszahl";
			this.TXT_WG_Belegungszahl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_WG_Belegungszahl.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// TXT_WG_Wohnungsanzahl
			// 
			resources.ApplyResources(this.TXT_WG_Wohnungsanzahl, "TXT_WG_Wohnungsanzahl");
			this.TXT_WG_Wohnungsanzahl.Name = "TXT_WG_Wohnungsanzahl";
			this.TXT_WG_Wohnungsanzahl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_WG_Wohnungsanzahl.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// TXT_WG_Name
			// 
			resources.ApplyResources(this.TXT_WG_Name, "TXT_WG_Name");
			this.TXT_WG_Name.Name = "TXT_WG_Name";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.BT_RemoveWohnungsgruppe, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.BT_AddWohnungsgruppe, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.BT_CopyWohnungsgruppe, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// BT_RemoveWohnungsgruppe
			// 
			resources.ApplyResources(this.BT_RemoveWohnungsgruppe, "BT_RemoveWohnungsgruppe");
			this.BT_RemoveWohnungsgruppe.Name = "BT_RemoveWohnungsgruppe";
			this.BT_RemoveWohnungsgruppe.UseVisualStyleBackColor = true;
			this.BT_RemoveWohnungsgruppe.Click += new System.EventHandler(this.BT_RemoveWohnungsgruppe_Click);
			// 
			// BT_AddWohnungsgruppe
			// 
			resources.ApplyResources(this.BT_AddWohnungsgruppe, "BT_AddWohnungsgruppe");
			this.BT_AddWohnungsgruppe.Name = "BT_AddWohnungsgruppe";
			this.BT_AddWohnungsgruppe.UseVisualStyleBackColor = true;
			this.BT_AddWohnungsgruppe.Click += new System.EventHandler(this.BT_AddWohnungsgruppe_Click);
			// 
			// BT_CopyWohnungsgruppe
			// 
			resources.ApplyResources(this.BT_CopyWohnungsgruppe, "BT_CopyWohnungsgruppe");
			this.BT_CopyWohnungsgruppe.Name = "BT_CopyWohnungsgruppe";
			this.BT_CopyWohnungsgruppe.UseVisualStyleBackColor = true;
			this.BT_CopyWohnungsgruppe.Click += new System.EventHandler(this.BT_CopyWohnungsgruppe_Click);
			// 
			// LST_Wohnungsgruppen
			// 
			this.LST_Wohnungsgruppen.FormattingEnabled = true;
			resources.ApplyResources(this.LST_Wohnungsgruppen, "LST_Wohnungsgruppen");
			this.LST_Wohnungsgruppen.Name = "LST_Wohnungsgruppen";
			this.LST_Wohnungsgruppen.SelectedIndexChanged += new System.EventHandler(this.LST_WohnungsgruppenSelectedIndexChanged);
			this.LST_Wohnungsgruppen.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.LST_Wohnungsgruppen_Format);
			// 
			// PNL_KennzahlErmitteln
			// 
			this.PNL_KennzahlErmitteln.Controls.Add(this.groupBox1);
			this.PNL_KennzahlErmitteln.Controls.Add(this.groupBox6);
			this.PNL_KennzahlErmitteln.Controls.Add(this.groupBox5);
			this.PNL_KennzahlErmitteln.Controls.Add(this.groupBox4);
			this.PNL_KennzahlErmitteln.Controls.Add(this.groupBox3);
			resources.ApplyResources(this.PNL_KennzahlErmitteln, "PNL_KennzahlErmitteln");
			this.PNL_KennzahlErmitteln.Name = "PNL_KennzahlErmitteln";
			// 
			// PNL_KennzahlEingeben
			// 
			this.PNL_KennzahlEingeben.Controls.Add(this.groupBox2);
			resources.ApplyResources(this.PNL_KennzahlEingeben, "PNL_KennzahlEingeben");
			this.PNL_KennzahlEingeben.Name = "PNL_KennzahlEingeben";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.TXT_NL_eingeben);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// TXT_NL_eingeben
			// 
			resources.ApplyResources(this.TXT_NL_eingeben, "TXT_NL_eingeben");
			this.TXT_NL_eingeben.Name = "TXT_NL_eingeben";
			this.TXT_NL_eingeben.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
			this.TXT_NL_eingeben.Leave += new System.EventHandler(this.TextBoxLeave);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// PageBedarf_Normalverteilung_View
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.PNL_KennzahlErmitteln);
			this.Controls.Add(this.PNL_KennzahlEingeben);
			this.Name = "PageBedarf_Normalverteilung_View";
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.PNL_KennzahlErmitteln.ResumeLayout(false);
			this.PNL_KennzahlEingeben.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Container created in InitializeComponent and disposed in Dispose.
		/// </summary>
		private IContainer components;
		private GroupBox groupBox6;
		private GroupBox groupBox5;
		private GroupBox groupBox4;
		private GroupBox groupBox3;
		private GroupBox groupBox1;
		/// <summary>
		/// Holds Wohnungsgruppe objects directly. Indices from this list are the ones passed to the
		/// presenter and the Read and Select methods.
		/// </summary>
		private ListBox LST_Wohnungsgruppen;
		private TableLayoutPanel tableLayoutPanel1;
		private Button BT_RemoveWohnungsgruppe;
		private Button BT_AddWohnungsgruppe;
		private Button BT_CopyWohnungsgruppe;
		private Label label21;
		private Label label20;
		private Label label19;
		private Label label18;
		private Label label17;
		private Label label16;
		private TextBox TXT_Z_VerbrauchEnergie;
		private Label label15;
		private TextBox TXT_Z_VerbrauchVolumen;
		private Label label14;
		private TextBox TXT_Z_Bedarfsdauer;
		private Label label13;
		private TextBox TXT_Z_Bedarfsrate;
		private Label label12;
		private TextBox TXT_Z_Temperatur;
		private TextBox TXT_Z_Kuerzel;
		private Label label10;
		private TextBox TXT_Z_Anzahl;
		private TextBox TXT_Z_Name;
		private Label label11;
		private TableLayoutPanel tableLayoutPanel3;
		private Button BT_RemoveZapfstelle;
		private Button BT_AddZapfstelle;
		private Button BT_CopyZapfstelle;
		private ListBox LST_Zapfstellen;
		/// <summary>
		/// Filled only by SetErgebnisse.
		/// </summary>
		private Label LBL_Kesselzuschlag;
		private Label LBL_Bedarfskennzahl;
		private Label label7;
		private Label label6;
		private TableLayoutPanel tableLayoutPanel2;
		private Button BT_RemoveRaum;
		private Button BT_AddRaum;
		private Button BT_CopyRaum;
		private ListBox LST_Raeume;
		private CheckBox CHK_KleineWohnungen;
		private RadioButton RB_Einfamilienhaus;
		private RadioButton RB_Mehrfamilienhaus;
		private Label label5;
		private Button BT_Belegungszahl;
		private Label label4;
		private Label label3;
		private TextBox TXT_WG_Raumzahl;
		private TextBox TXT_WG_Belegungszahl;
		private TextBox TXT_WG_Wohnungsanzahl;
		private TextBox TXT_WG_Name;
		private Label label2;
		/// <summary>
		/// Visible while NLeingeben is false. It contains the groups, rooms, tap points and results
		/// boxes.
		/// </summary>
		private Panel PNL_KennzahlErmitteln;
		/// <summary>
		/// Visible while NLeingeben is true. It contains only the direct-entry box TXT_NL_eingeben.
		/// </summary>
		private Panel PNL_KennzahlEingeben;
		private GroupBox groupBox2;
		private TextBox TXT_NL_eingeben;
		private Label label1;
		private CheckBox CHK_ParalleleNutzung;
		private ToolTip toolTip1;
	}
	// -----------------------------------------------------------------------------------------------
}

/*
 * The view side of a page that edits two lists, demand units (Bedarfseinheit) and tap points
 * (Zapfstelle), plus a period duration. The presenter fills the list boxes through
 * SetBedarfseinheiten and SetZapfstellen, and pushes one item's values into the text boxes through
 * SelectBedarfseinheit and SelectZapfstelle. Each of these runs between SuspendEvents and
 * ResumeEvents, so changes made by code do not come back to the presenter as user requests. User
 * actions go the other way: button clicks, selection changes, Return or leaving a text box, and
 * radio toggles each call a presenter request method. ReadBedarfseinheit and ReadZapfstelle copy
 * edited text back into the list item at a given index.
 */
#region

using System;
using System.Linq;
using System.Windows.Forms;
using QuareTix.DiwaCalculations;

#endregion

namespace QuareTix.Diwa
{
internal partial class PageBedarf_NormalverteilungAbweichend_View : AbstractPageView, IPageBedarf_NormalverteilungAbweichend_View
	{
		/// <summary>
		/// The presenter comes from the inherited _abstractPresenter via an "as" cast, so it is
		/// null when that presenter has another type.
		/// </summary>
		private PageBedarf_NormalverteilungAbweichend_Presenter _presenter => _abstractPresenter as PageBedarf_NormalverteilungAbweichend_Presenter;

		internal PageBedarf_NormalverteilungAbweichend_View()
		{
			InitializeComponent();
		}

		public string Periodendauer
		{
			get => TXT_Periodendauer.Text;
			set => TXT_Periodendauer.Text = value;
		}

		protected override void InitInternal()
		{
			// The base height 22 goes through GuiHelper.ScaleDpi so the six buttons keep their
			// proportion on high-DPI screens.
			BT_AddBedarfseinheit.Height    = GuiHelper.ScaleDpi(22);
			BT_CopyBedarfseinheit.Height   = GuiHelper.ScaleDpi(22);
			BT_RemoveBedarfseinheit.Height = GuiHelper.ScaleDpi(22);

			BT_AddZapfstelle.Height    = GuiHelper.ScaleDpi(22);
			BT_CopyZapfstelle.Height   = GuiHelper.ScaleDpi(22);
			BT_RemoveZapfstelle.Height = GuiHelper.ScaleDpi(22);

		}

		// Implementierung des Inteface IView 
		public void ReadBedarfseinheit(int idx)
		{
			// Returns without changes on an empty list or when nothing is selected (-1); any other
			// index is used unchecked.
			if(LST_Bedarfseinheiten.Items.Count == 0 || idx == -1)
				return;

			var be = LST_Bedarfseinheiten.Items[idx] as Bedarfseinheit;

			// A blank or whitespace-only name keeps the previous name, while a non-blank name is
			// stored untrimmed.
			if(! string.IsNullOrWhiteSpace(TXT_BE_Name.Text.Trim()))
				be.Name = TXT_BE_Name.Text;

			// Numeric fields are handed over as raw text, and conversion is left to SetUserValue.
			be.Anzahl.SetUserValue(TXT_BE_Anzahl.Text);
			be.Nutzeranzahl.SetUserValue(TXT_BE_Nutzeranzahl.Text);
			be.Nutzungsanteil.SetUserValue(TXT_BE_Nutzung.Text);
			// Only one radio state is stored, because both buttons share groupBox1 and WinForms
			// keeps them mutually exclusive.
			be.AlleNutzerAlleZapfstellen = RB_BE_Nutzung_AlleNutzerAlleZapfstellen.Checked;
		}

		// Implementierung des Inteface IView 
		public void ReadZapfstelle(int idx)
		{
			if(LST_Zapfstellen.Items.Count == 0 || idx == -1)
				return;

			var z = LST_Zapfstellen.Items[idx] as Zapfstelle;

			// An inactive tap point is left untouched, in line with SelectZapfstelle disabling its
			// fields. Only Kuerzel and the parallel-user count are read here.
			if(! z.Aktiv)
				return;

			z.Kuerzel = TXT_Z_Kuerzel.Text.Trim();
			z.ParalleleVerbraucher.SetUserValue(TXT_Z_Anzahl.Text);
		}

		// Implementierung des Inteface IView 
		public void SelectBedarfseinheit(int idx)
		{
			// Without the suspension, setting SelectedIndex or Checked below would raise handlers
			// that send requests back to the presenter.
			SuspendEvents();

			if(idx == -1)
			{
				TXT_BE_Name.Text            = string.Empty;
				TXT_BE_Anzahl.Text          = string.Empty;
				TXT_BE_Nutzeranzahl.Text    = string.Empty;
				TXT_BE_Nutzung.Text         = string.Empty;
				RB_BE_Nutzung_AlleNutzerAlleZapfstellen.Checked = false;
				RB_BE_Nutzung_GroessteZapfstelle.Checked = true;

				// Without a selected unit, no tap point can be added.
				BT_AddZapfstelle.Enabled    = false;

			}
			else
			{
				LST_Bedarfseinheiten.SelectedIndex = idx;
				var be = LST_Bedarfseinheiten.Items[idx] as Bedarfseinheit;

				TXT_BE_Name.Text         = be.Name;
				TXT_BE_Anzahl.Text       = be.Anzahl.ToUserValue();
				TXT_BE_Nutzeranzahl.Text = be.Nutzeranzahl.ToUserValue();
				TXT_BE_Nutzung.Text      = be.Nutzungsanteil.ToUserValue();
				// Both buttons are set explicitly so the display does not depend on which one was
				// checked before.
				RB_BE_Nutzung_GroessteZapfstelle.Checked = ! be.AlleNutzerAlleZapfstellen;
				RB_BE_Nutzung_AlleNutzerAlleZapfstellen.Checked = be.AlleNutzerAlleZapfstellen;

				BT_AddZapfstelle.Enabled = true;
			}

			ResumeEvents();
		}

		// Implementierung des Inteface IView 
		public void SelectZapfstelle(int idx)
		{
			SuspendEvents();

			if(idx == -1)
			{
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
				// Events are resumed before the early return; otherwise they would stay suspended
				// for the whole view.
				ResumeEvents();
				return;
			}

			LST_Zapfstellen.SelectedIndex = idx;

			var z = LST_Zapfstellen.Items[idx] as Zapfstelle;

			TXT_Z_Name.Text           = z.Name;
			TXT_Z_Kuerzel.Text        = z.Kuerzel;
			TXT_Z_Anzahl.Text         = z.ParalleleVerbraucher.ToUserValue();
			TXT_Z_Temperatur.Text     = z.Zapftemperatur.ToUserValue();
			TXT_Z_Bedarfsrate.Text    = z.Bedarfsrate.ToUserValue();
			TXT_Z_Bedarfsdauer.Text   = z.Bedarfsdauer.ToUserValue();
			TXT_Z_VerbrauchVolumen.Text = z.VerbrauchVolumen.ToUserValue();
			TXT_Z_VerbrauchEnergie.Text = z.VerbrauchEnergie.ToUserValue();

			// Every field and the Remove/Copy buttons follow z.Aktiv, so an inactive tap point is
			// shown read-only.
			TXT_Z_Name.Enabled = z.Aktiv;
			TXT_Z_Kuerzel.Enabled = z.Aktiv;
			TXT_Z_Anzahl.Enabled = z.Aktiv;
			TXT_Z_Temperatur.Enabled = z.Aktiv;
			TXT_Z_Bedarfsrate.Enabled = z.Aktiv;
			TXT_Z_Bedarfsdauer.Enabled = z.Aktiv;
			TXT_Z_VerbrauchVolumen.Enabled = z.Aktiv;
			TXT_Z_VerbrauchEnergie.Enabled = z.Aktiv;

			BT_RemoveZapfstelle.Enabled = z.Aktiv;
			BT_CopyZapfstelle.Enabled   = z.Aktiv;

			ResumeEvents();
		}

		// Implementierung des Inteface IPageBedarf_NormalverteilungAbweichend_View 
		public void SetBedarfseinheiten(BedarfseinheitenListe liste)
		{
			SuspendEvents();

			LST_Bedarfseinheiten.Items.Clear();

			// Copy and Remove are enabled only for a non-empty list. A null list clears the box
			// and disables both.
			BT_RemoveBedarfseinheit.Enabled = liste != null && liste.Count > 0;
			BT_CopyBedarfseinheit.Enabled   = BT_RemoveBedarfseinheit.Enabled;

			// wenn keine Liste vorgegeben wird, ist das ok
			if(liste != null)
				LST_Bedarfseinheiten.Items.AddRange(liste.ToArray());

			ResumeEvents();
		}

		public void SetZapfstellen(ZapfstellenListe liste)
		{
			SuspendEvents();

			LST_Zapfstellen.Items.Clear();
			BT_RemoveZapfstelle.Enabled  = liste != null && liste.Count > 0;
			BT_CopyZapfstelle.Enabled    = BT_RemoveZapfstelle.Enabled;

			// wenn keine Liste vorgegeben wird, ist das ok
			if(liste != null)
				LST_Zapfstellen.Items.AddRange(liste.ToArray());

			ResumeEvents();
		}


		// Events mit denen das Ereignis an das Presenter (und von dort weiter an das Modell) gemeldet wird
		private void BT_AddBedarfseinheit_Click(object sender, EventArgs e)
		{
			_presenter.AddBedarfseinheitRequest();
		}

		private void BT_CopyBedarfseinheit_Click(object sender, EventArgs e)
		{
			_presenter.CopyBedarfseinheitRequest();
		}

		private void BT_RemoveBedarfseinheit_Click(object sender, EventArgs e)
		{
			_presenter.RemoveBedarfseinheitRequest();
		}

		private void BT_AddZapfstelle_Click(object sender, EventArgs e)
		{
			_presenter.AddZapfstelleRequest();
		}

		private void BT_CopyZapfstelle_Click(object sender, EventArgs e)
		{
			_presenter.CopyZapfstelleRequest();
		}

		private void BT_RemoveZapfstelle_Click(object sender, EventArgs e)
		{
			_presenter.RemoveZapfstelleRequest();
		}

		private void LST_Zapfstellen_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(EventsAllowed)
				_presenter.ZapfstelleSelectedRequest(LST_Zapfstellen.SelectedIndex);
		}

		private void LST_Bedarfseinheiten_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(EventsAllowed)
				_presenter.BedarfseinheitSelectedRequest(LST_Bedarfseinheiten.SelectedIndex);
		}

		private void LST_Bedarfseinheiten_Format(object sender, ListControlConvertEventArgs e)
		{
			e.Value = (e.ListItem as Bedarfseinheit).Name;
		}

		private void LST_Zapfstellen_Format(object sender, ListControlConvertEventArgs e)
		{
			// The label comes from GetFullName for the NormalverteilungAbweichend variant rather
			// than from the plain name.
			e.Value = (e.ListItem as Zapfstelle).GetFullName(Berechnungsvariante.NormalverteilungAbweichend);
		}

		/// <summary>
		/// Dispatches by sender identity. Six tap-point boxes send their text in a dedicated
		/// request, and every other box (unit fields, Kuerzel, Anzahl, Periodendauer) only raises
		/// DataChangedRequest.
		/// </summary>
		private void EditChanged(object sender)
		{
			if(! EventsAllowed)
				return;

			if(sender == TXT_Z_Bedarfsrate)
				_presenter.ZapfstelleBedarfsrateChangedRequest((sender as TextBox).Text);
			else
			{
				if(sender == TXT_Z_Bedarfsdauer)
					_presenter.ZapfstelleBedarfsdauerChangedRequest((sender as TextBox).Text);
				else
				{
					if(sender == TXT_Z_Temperatur)
						_presenter.ZapfstelleTemperaturChangedRequest((sender as TextBox).Text);
					else
					{
						if(sender == TXT_Z_VerbrauchVolumen)
							_presenter.ZapfstelleVerbrauchVolumenChangedRequest((sender as TextBox).Text);
						else
						{
							if(sender == TXT_Z_VerbrauchEnergie)
								_presenter.ZapfstelleVerbrauchEnergieChangedRequest((sender as TextBox).Text);
							else
							{
								if(sender == TXT_Z_Name)
									_presenter.ZapfstelleNameChangedRequest((sender as TextBox).Text);
								else
									_presenter.DataChangedRequest();
							}
						}
					}
				}
			}
		}

		private void TextBoxKeyUp(object sender, KeyEventArgs e)
		{
			// Return commits immediately. The EventsAllowed check happens inside EditChanged.
			if(e.KeyCode == Keys.Return)
				EditChanged(sender);
		}

		private void TextBoxLeave(object sender, EventArgs e)
		{
			// Leave also commits, so pressing Return and then tabbing away calls EditChanged twice
			// for the same text.
			if(EventsAllowed)
				EditChanged(sender);
		}


		private void RB_BE_Nutzung_GroessteZapfstelle_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons share this handler. A switch fires CheckedChanged on the
			// unchecked and on the checked button, so DataChangedRequest runs twice.
			if(EventsAllowed)
				_presenter.DataChangedRequest();
		}
	}
}

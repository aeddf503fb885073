/*
 * Runs the page where the daily hot-water demand profile is edited, and keeps the model, the
 * calculation and the view in step. On activation it shows the demand diagram, copies the model's
 * profile into a separate snapshot, then calculates and refreshes. Each edit follows the same
 * cycle: read the view into the model, recalculate the demand step, then redraw. On deactivation
 * the final edits are read back and compared with the snapshot; a changed profile forces a filter
 * reset and invalidates the project's results.
 */
using System.Windows.Forms;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;
using System;

namespace QuareTix.Diwa
{
	internal class PageBedarf_Tagesprofil_Presenter : AbstractPagePresenter
	{
		/// <summary>
		/// Snapshot taken in ActivateInternal and compared in DeactivateInternal, so activation
		/// must run before deactivation.
		/// </summary>
		private Bedarf_Tagesprofil _initialBedarf;

		public PageBedarf_Tagesprofil_Presenter(PageID id, IAbstractPageView view)
			: base(id, view) { }

		public override Berechnungsschritt DiagramVisible
		{
			get { return Berechnungsschritt.Bedarf; }
		}

		public override bool BrauchtDefiniertenBedarf
		{
			get { return false; }
		}

		private IPageBedarf_Tagesprofil_View _view
		{
			get { return View as IPageBedarf_Tagesprofil_View; }
		}

		protected override void ActivateInternal()
		{
			_profile.Bedarf.Visible = true;

			// The snapshot is a separate instance filled by CopyTo, so later edits to the model
			// profile stay visible in the comparison at deactivation.
			_initialBedarf = new Bedarf_Tagesprofil(null);
			this._model.Bedarf_Tagesprofil.CopyTo(this._initialBedarf);

			Calculate();
			UpdateView();
		}

		protected override void DeactivateInternal()
		{
			// Reading the view first puts the last pending edits into the model before both the
			// calculation and the snapshot comparison.
			ReadDataFromView();
			Calculate();

			// Filter zurücksetzen, falls der Bedarf geändert hat
			if (!this._initialBedarf.Equals(_model.Bedarf_Tagesprofil))
			{
				_model.ForceFilterReset = true;
				_projekt.Berechnungen.InvalidateResults();
			}
		}

		public void DataChangedRequest()
		{
			ReadDataFromView();
			Calculate();
			UpdateView();
		}

		public override void UpdateView()
		{
			// Only the scaling value that matches the selected scaling mode gets the min/max
			// check; the other value is exempt from it.
			_model.Bedarf_Tagesprofil.SkalierungFaktor.WithMinMaxCheck = (_model.Bedarf_Tagesprofil.Skalierung == TagesprofilSkalierung.Faktor);
			_model.Bedarf_Tagesprofil.SkalierungGesamtbedarf.WithMinMaxCheck = (_model.Bedarf_Tagesprofil.Skalierung == TagesprofilSkalierung.Gesamtbedarf);
			 _view.DisplayData(_model.Bedarf_Tagesprofil);
			OnUpdateDiagram(true);
			OnUpdateStatus();
		}

		/// <summary>
		/// Stores the new tap temperature, then raises any dependent temperature that falls below
		/// it, with a 0.01 tolerance and a warning for each change. For Friwa the order is tap,
		/// then exit, then storage. Example in kelvin: tap 333.15 and exit 328.15 sets exit to
		/// 333.15; storage at 330 then becomes 334.15. Without Friwa the order is tap, then
		/// storage, then heating water. The exit or storage value must be adjusted before the next
		/// check reads it.
		/// </summary>
		public void ZapftemperaturChangedRequest(string wert)
		{
			// ggf. Mindestspeichertemperatur aktualisieren
			_model.Bedarf_Tagesprofil.Zapftemperatur.SetUserValue(wert);

			if (this._model.Heizen.Systemtyp == Systemtyp.Friwa)
			{
				if (MathHelper.LessThan(_model.Heizen.FriwaAustrittTemperatur.SIValue, _model.Bedarf_Tagesprofil.Zapftemperatur.SIValue, 0.01))
				{
					MessageBox.Show(Resources.rs_Friwa_AustrittstemperaturMussGroesserAlsMaxZapftemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_model.Heizen.FriwaAustrittTemperatur.SIValue = _model.Bedarf_Tagesprofil.Zapftemperatur.SIValue;
				}

				if (MathHelper.LessThan(_model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue, _model.Heizen.FriwaAustrittTemperatur.SIValue, 0.01))
				{
					MessageBox.Show(Resources.rs_Friwa_SpeicherTemperaturMussGroesserAlsAustrittstemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue = _model.Heizen.FriwaAustrittTemperatur.SIValue + 1;
				}
			}
			else
			{
				if (MathHelper.LessThan(_model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue, _model.Bedarf_Tagesprofil.Zapftemperatur.SIValue, 0.01))
				{
					 MessageBox.Show(Resources.rs_SpeichertemperaturMussGroesserAlsMaxZapftemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue = _model.Bedarf_Tagesprofil.Zapftemperatur.SIValue;
				}
				
				if (MathHelper.LessThan(_model.Heizen.Bereitschaft.HeizwasserTemperatur.SIValue, _model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue, 0.01))
				{
					MessageBox.Show(Resources.rs_HeizwasserTemperaturMussGroesserAlsSpeichertemperaturSein, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					_model.Heizen.Bereitschaft.HeizwasserTemperatur.SIValue = _model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue + 1;
				}
			}
		}

		private void Calculate()
		{
			// View events stay suspended while the demand step is calculated.
			_view.SuspendEvents();
			_projekt.Berechnungen.Calculate(Berechnungsschritt.Bedarf);
			_view.ResumeEvents();
		}

		public override void ReadDataFromView()
		{
			_view.ReadData(_model.Bedarf_Tagesprofil);
		}

		/// <summary>
		/// Opens the profile manager as a modal dialog. Closing it without a selection leaves the
		/// model unchanged. A chosen profile is copied into the model, the defaults are reset, and
		/// the page is recalculated, redrawn and its diagram scaling reset. Any exception from the
		/// dialog or these steps becomes an error message box.
		/// </summary>
		public void ProfilAuswaehlenRequest()
		{
			TagesprofileVerwaltenView View = new TagesprofileVerwaltenView();
			TagesprofileVerwaltenPresenter Presenter = new TagesprofileVerwaltenPresenter(View);
			View.SetPresenter(Presenter);
			try
			{
				View.ShowDialog();
				if (Presenter.SelectedProfile != null)
				{
					Presenter.SelectedProfile.CopyTo(_model.Bedarf_Tagesprofil.Profil);
					_model.Bedarf_Tagesprofil.SetDefaultValues();
					Calculate();
					UpdateView();
					OnResetDiagramScaling();
				}
			}
			catch
			{
				MessageBox.Show(Resources.rs_EsKonnteKeinProfilAusgewaehltWerden, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}

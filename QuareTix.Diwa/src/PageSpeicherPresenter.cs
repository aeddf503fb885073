/*
 * Drives the storage-tank selection page. It reads the project model, runs calculations, filters
 * the tank catalogue and passes results and hints to an IPageSpeicherView. The view's current
 * Auswahl decides which filter and which tank list (pre-heating or standby) each step works on.
 * Activation fixes the calculation mode, then calculates, optionally resets the filters and
 * refreshes the product list and diagram. Add and remove requests change the model's tank lists,
 * clear the tank heating-line series, recalculate and refresh the status hints. On Friwa systems
 * those hints include a warning about how fast the buffer empties.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations.Properties;
using QuareTix.DiwaCalculations;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.Diwa
{
	internal class PageSpeicherPresenter : AbstractPagePresenter
	{
		public PageSpeicherPresenter(PageID id, IAbstractPageView view) : base(id, view) { }



		#region public members

		/// <summary>
		/// Reports the Speicher step for the diagram only while NormalverteilungVereinfacht is
		/// false, otherwise NichtDefiniert.
		/// </summary>
		public override Berechnungsschritt DiagramVisible
		{
			get
			{
				return !_model.NormalverteilungVereinfacht ? Berechnungsschritt.Speicher : Berechnungsschritt.NichtDefiniert;
			}
		}

		public override bool BrauchtDefiniertenBedarf
		{
			get { return true; }
		}

		public override bool BerichtAktiv
		{
			get { return true; }
		}

		public bool IstFriwasystem
		{
			get { return _model.Heizen.Systemtyp == Systemtyp.Friwa; }
		}

		public bool MitVorwaermSpeicher
		{
			get { return _model.Heizen.VorwaermungTyp == VorwaermungTyp.ZweiSpeicher; }
		}

		public bool VorwaermungBivalent
		{
			get { return _model.Heizen.VorwaermungTyp == VorwaermungTyp.EinSpeicher; }
		}

		/// <summary>
		/// True whenever the Friwa selection is shown or the system is not Friwa, so on a Friwa
		/// system only the Friwa selection gets this filter.
		/// </summary>
		public bool MitFilterUebertragungsleistung
		{
			get { return _view.Auswahl == SpeicherViewAuswahl.Friwa || _model.Heizen.Systemtyp != Systemtyp.Friwa; }
		}

		public bool MitFilterLeistungszahl
		{
			// Example: Normalverteilung, no pre-heating, Friwa system and the
			// Bereitschaftsspeicher selection give false; any other selection on that system gives
			// true.
			get { return _model.Berechnungsvariante == Berechnungsvariante.Normalverteilung && _model.Heizen.VorwaermungTyp == VorwaermungTyp.Keine && (_model.Heizen.Systemtyp != Systemtyp.Friwa || _view.Auswahl != SpeicherViewAuswahl.Bereitschaftsspeicher); }
		}

		public bool MitFilterSolarspeicher
		{
			get { return (_view.Auswahl != SpeicherViewAuswahl.Bereitschaftsspeicher && _model.Heizen.VorwaermungTyp != VorwaermungTyp.EinSpeicher); }
		}

		#endregion

		#region private members

		/// <summary>
		/// Every view call in this presenter goes through this cast, so the page works only with a
		/// View that implements IPageSpeicherView.
		/// </summary>
		private IPageSpeicherView _view
		{
			get { return View as IPageSpeicherView; }
		}

		/// <summary>
		/// Any selection other than Vorwaermspeicher, including Friwa, maps to the standby filter;
		/// _speicher below follows the same rule.
		/// </summary>
		private Speicherfilter _filter
		{
			get { return _view.Auswahl == SpeicherViewAuswahl.Vorwaermspeicher ? _model.SpeicherfilterVorwaermung : _model.SpeicherfilterBereitschaft; }
		}

		private SpeicherListe _speicher
		{
			get { return _view.Auswahl == SpeicherViewAuswahl.Vorwaermspeicher ? _model.Speicher.Vorwaermung : _model.Speicher.Bereitschaft; }
		}

		#endregion

		#region AbstractPagePresenter interface

		/// <summary>
		/// On the first visit only demand with losses and the two output series stay visible, and
		/// the tank output only for non-Friwa systems. On later visits the demand series is hidden
		/// unless its visibility was changed. Calculate runs before the optional filter reset, so
		/// the reset reads the state after calculation.
		/// </summary>
		protected override void ActivateInternal()
		{
			if (FirstVisit)
			{
				_profile.HideAllDataseries();
				_profile.Heizlinie.BedarfMitVerlusten.Visible = true;
				_profile.Heizlinie.Abgabe.Visible = true;
				_profile.HeizlinieSpeicher.Abgabe.Visible = (_model.Heizen.Systemtyp != Systemtyp.Friwa);
			}
			else if (!_profile.Bedarf.VisibilityChanged)
			{
				_profile.Bedarf.Visible = false;
			}

			ModelHelper.BerechnungsmodusFestlegen(_projekt, false);

			Calculate();

			if (_model.ForceFilterReset)
			{
				ResetFilter();
				_model.ForceFilterReset = false;
			}

			_view.ShowFilter(_filter);
			_view.EnableRemoveButton(_speicher.Count > 0);

			AktualisiereProduktliste(true);
			AktualisiereSpeicherListe();
		}

		/// <summary>
		/// Demand and heating steps are added only when the results are invalid, and the tank step
		/// only when the current list has entries. Example: valid results and an empty list pass an
		/// empty array.
		/// </summary>
		private void Calculate()
		{
			List<Berechnungsschritt> calculationSteps = new List<Berechnungsschritt>();
			if (!_berechnungen.ValidResults)
			{
				calculationSteps.Add(Berechnungsschritt.Bedarf);
				calculationSteps.Add(Berechnungsschritt.Heizen);
			}

			if (_speicher.Count > 0)
				calculationSteps.Add(Berechnungsschritt.Speicher);

			_berechnungen.Calculate(calculationSteps.ToArray());
		}

		/// <summary>
		/// Clears both lists whatever the current selection is, and refreshes without calling
		/// Calculate.
		/// </summary>
		public void RemoveAllSpeicherRequest()
		{
			_model.Speicher.Vorwaermung.Clear();
			_model.Speicher.Bereitschaft.Clear();
			_profile.HeizlinieSpeicher.Clear();
			AktualisiereSpeicherListe();
			_view.EnableRemoveButton(false);
			UpdateStatus();
		}

		/// <summary>
		/// The current list has already been changed at this point; the stale tank series is
		/// cleared before recalculating.
		/// </summary>
		public override void SpeicherRemoved()
		{
			_view.EnableRemoveButton(_speicher.Count > 0);
			_profile.HeizlinieSpeicher.Clear();

			Calculate();
			AktualisiereSpeicherListe();
			UpdateStatus();
		}

		/// <summary>
		/// Adds a clone of the catalogue entry, not the entry itself, to the list of the current
		/// selection.
		/// </summary>
		public void AddSpeicherRequest(SpeicherInfoData info)
		{
			_speicher.Add(info.Speicher.Clone());
			// Fresh-water stations skip the question about taking over power and volume into the model.
			if (info.Speicher.Typ != SpeicherTyp.Frischwasserstation)
				ModelHelper.FrageLeistungVolumenUebernehmen(_projekt);
			// Drops the old tank heating-line series so the recalculation can rebuild it.
			_profile.HeizlinieSpeicher.Clear();

			Calculate();
			AktualisiereSpeicherListe();
			_view.EnableRemoveButton(true);
			UpdateStatus();
		}

		/// <summary>
		/// On Friwa systems there are two hints: the nozzle-size hint, always with a false flag,
		/// and the buffer warning. Other systems pass null to clear the hints.
		/// </summary>
		private void UpdateStatus()
		{
			_view.SetProductColors();

			if (_model.Heizen.Systemtyp == Systemtyp.Friwa)
			{
				var warnungen = new List<(string text, bool anzeigen)>()
					{(Resources.rs_BitteStutzengroeszeBeachten, false), GetFriwaWarnungWennSpeicherZuKlein() };
				_view.ZeigeHinweise(warnungen);
			}
			else
				_view.ZeigeHinweise(null);
		}

		/// <summary>
		/// Looks only at the standby list and returns empty text with no warning unless it holds at
		/// least one fresh-water station and at least one heating-water tank. The summed SI volume
		/// divided by the summed SI flow gives seconds. Example: 0.5 / 0.001 = 500 s, which is
		/// below 600, so the warning is set and the text shows about 8.3 minutes. A zero flow makes
		/// the double division infinite (NaN if the volume is also zero), and neither is below 600.
		/// </summary>
		private (string, bool) GetFriwaWarnungWennSpeicherZuKlein()
		{
			var friwaSpeicher = _model.Speicher.Bereitschaft.Where(s => s.Typ == SpeicherTyp.Frischwasserstation);
			var pufferSpeicher = _model.Speicher.Bereitschaft.Where(s => s.Typ == SpeicherTyp.Heizungswasser);

			if (!friwaSpeicher.Any() || !pufferSpeicher.Any())
				return (string.Empty, false);

			double speichervolumen = pufferSpeicher.Sum(s => s.Bereitschaftsvolumen.SIValue);
			double kaltwasserbedarf = friwaSpeicher.Sum(s => s.Leistungsdaten.CalcHotWaterVolumeFlow(s.Heizwasserbedarf, _model.Zapftemperatur, _model.Heizen.Bereitschaft.Vorlauftemperatur, _model.Heizen.KaltwasserTemperatur.SIValue, s.HeizwasserUserDefined.SIValue));
			double timeOnline = speichervolumen / kaltwasserbedarf;
			bool warnung = timeOnline < 600; // Sekunden
			string text = string.Format(Resources.rs_FriwaPufferWirdInXMinutenEntleert, UnitConvert.ToUserValueAndUnitWithDecimalPlaces(speichervolumen, Quantity.Speichervolumen, 0),
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(kaltwasserbedarf, Quantity.Bedarfsrate, 0),
				UnitConvert.ToUserValueWithDecimalPlaces(timeOnline, Unit.Minute, 1));
			return (text, warnung);
		}

		/// <summary>
		/// The view is read into the active filter and checked. The filter is then shown again so
		/// the view reflects its state after Check, and the list is refreshed without re-sorting.
		/// </summary>
		public void FilterChangedRequest()
		{
			_view.ReadFilter(_filter);
			_filter.Check();

			AktualisiereProduktliste(false);
			_view.ShowFilter(_filter);
		}

		/// <summary>
		/// Refreshes the diagram and the status through the base-class events.
		/// </summary>
		private void AktualisiereSpeicherListe()
		{
			OnUpdateDiagram(true);
			OnUpdateStatus();
		}

		public override void UpdateView()
		{
			AktualisiereProduktliste(false);
		}

		public void ResetFilterRequest()
		{
			ResetFilter();
			_view.ShowFilter(_filter);
			AktualisiereProduktliste(false);
		}

		/// <summary>
		/// Standby selections build FriwaInfoData, whose callback reads the model's current standby
		/// list each time; other selections build SpeicherInfoData. Heating temperatures come from
		/// the pre-heating circuit only for the Vorwaermspeicher selection. Sorting is requested
		/// only on activation. Normalverteilung sorts by performance number, then standby volume.
		/// Otherwise the standby selection sorts by volume flow with -1 as the second key, and the
		/// other selections by standby volume, then transfer power.
		/// </summary>
		private void AktualisiereProduktliste(bool mitSortierung)
		{
			var list = _projekt.SpeicherAuswahl.GetSpeicher(_filter, _view.Auswahl).Select(s => _view.Auswahl != SpeicherViewAuswahl.Bereitschaftsspeicher ?
				new SpeicherInfoData(s)
				{
					Heiztemperatur = _view.Auswahl == SpeicherViewAuswahl.Vorwaermspeicher ? _model.Heizen.Vorwaermung.Vorlauftemperatur : _model.Heizen.Bereitschaft.Vorlauftemperatur,
						Kaltwassertemperatur = _model.Heizen.KaltwasserTemperatur.SIValue,
						Zapftemperatur = _model.Zapftemperatur,
						IstVorwaermspeicher = _view.Auswahl == SpeicherViewAuswahl.Vorwaermspeicher,
				} :
				new FriwaInfoData(s)
				{
					Heiztemperatur = _view.Auswahl == SpeicherViewAuswahl.Vorwaermspeicher ? _model.Heizen.Vorwaermung.Vorlauftemperatur : _model.Heizen.Bereitschaft.Vorlauftemperatur,
						Kaltwassertemperatur = _model.Heizen.KaltwasserTemperatur.SIValue,
						Zapftemperatur = _model.Zapftemperatur,
						IstVorwaermspeicher = _view.Auswahl == SpeicherViewAuswahl.Vorwaermspeicher,
						GetAusgewaehlteBereitschaftsSpeicher = () => _projekt.Model.Speicher.Bereitschaft
				}).ToList();

			if (_view.Auswahl == SpeicherViewAuswahl.Vorwaermspeicher)
			{
				_view.ShowProducts(list, _model.Zapftemperatur, _model.Heizen.Vorwaermung.Vorlauftemperatur, _model.Heizen.Vorwaermung.SpeicherTemperatur.SIValue, _model.Heizen.KaltwasserTemperatur.SIValue);
			}
			else
			{
				_view.ShowProducts(list, _model.Zapftemperatur, _model.Heizen.Bereitschaft.Vorlauftemperatur, _model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue, _model.Heizen.KaltwasserTemperatur.SIValue);
			}

			if (mitSortierung)
			{
				if (_model.Berechnungsvariante == Berechnungsvariante.Normalverteilung)
				{
					_view.SortProducts(_view.COL_LEISTUNGSKENNZAHL, _view.COL_STANDBY_VOLUMEN);
				}
				else
				{
					if (_view.Auswahl == SpeicherViewAuswahl.Bereitschaftsspeicher)
						_view.SortProducts(_view.COL_VOLUMENSTROM, -1);
					else
						_view.SortProducts(_view.COL_STANDBY_VOLUMEN, _view.COL_UEBERTRAGUNGSLEISTUNG);
				}
			}

			UpdateStatus();
		}

		/// <summary>
		/// Lower bounds come from the model and upper bounds are set to -1. The pre-heating filter
		/// gets its bounds only with two-tank pre-heating, but on Friwa systems its WpSpeicher is
		/// cleared in either case. For Friwa, the lower transfer-power bound comes from the demand
		/// profile's maximum slope instead of the standby power.
		/// </summary>
		private void ResetFilter()
		{
			if (MitVorwaermSpeicher)
			{
				_model.SpeicherfilterVorwaermung.Reset();
				_model.SpeicherfilterVorwaermung.CheckUebertragungsleistung = _model.Heizen.Systemtyp != Systemtyp.Friwa;
				_model.SpeicherfilterVorwaermung.CheckBereitschaftsvolumen = true;
				_model.SpeicherfilterVorwaermung.UebertragungsleistungVon.SIValue = _model.Heizen.Vorwaermung.MaxBeladungsleistung.SIValue;
				_model.SpeicherfilterVorwaermung.UebertragungsleistungBis.SIValue = -1;
				_model.SpeicherfilterVorwaermung.BereitschaftsvolumenVon.SIValue = _model.Heizen.Vorwaermung.Volumen.SIValue;
				_model.SpeicherfilterVorwaermung.BereitschaftsvolumenBis.SIValue = -1;
			}

			_model.SpeicherfilterBereitschaft.Reset();
			if (_model.Heizen.Systemtyp == Systemtyp.Friwa)
			{
				_model.SpeicherfilterBereitschaft.WpSpeicher = false;
				_model.SpeicherfilterVorwaermung.WpSpeicher = false;
				_model.SpeicherfilterBereitschaft.UebertragungsleistungVon.SIValue = _projekt.Profile.Bedarf.MaxSteigung.Wert;
				_model.SpeicherfilterBereitschaft.UebertragungsleistungBis.SIValue = -1;
			}
			else
			{
				_model.SpeicherfilterBereitschaft.UebertragungsleistungVon.SIValue = _model.Heizen.Bereitschaft.Leistung.SIValue;
				_model.SpeicherfilterBereitschaft.UebertragungsleistungBis.SIValue = -1;
			}

			_model.SpeicherfilterBereitschaft.BereitschaftsvolumenVon.SIValue = _model.Heizen.Bereitschaft.Volumen.SIValue;
			// The open-ended upper bound of -1 is used here as well.
			_model.SpeicherfilterBereitschaft.BereitschaftsvolumenBis.SIValue = -1;

			_model.SpeicherfilterBereitschaft.VorwaermvolumenVon.SIValue = _model.Heizen.Vorwaermung.Volumen.SIValue;
			// The same pattern as above: the upper bound is left open with -1.
			_model.SpeicherfilterBereitschaft.VorwaermvolumenBis.SIValue = -1;

			// This condition matches MitFilterLeistungszahl apart from its view test. Here the
			// minimum performance number is taken from the Normalverteilung calculations; every
			// other case checks power and volume, and the pre-heating volume only with single-tank
			// pre-heating.
			if (_model.Berechnungsvariante == Berechnungsvariante.Normalverteilung && _model.Heizen.VorwaermungTyp == VorwaermungTyp.Keine)
			{
				_model.SpeicherfilterBereitschaft.CheckLeistungskennzahl = true;
				_model.SpeicherfilterBereitschaft.MinLeistungskennzahl.SIValue = (_projekt.Berechnungen as Berechnungen_Normalverteilung).Bedarfskennzahl;
				if (_model.Heizen.Systemtyp == Systemtyp.Friwa)
					_model.SpeicherfilterBereitschaft.CheckBereitschaftsvolumen = true;
			}
			else
			{
				_model.SpeicherfilterBereitschaft.CheckUebertragungsleistung = true;
				_model.SpeicherfilterBereitschaft.CheckBereitschaftsvolumen = true;
				_model.SpeicherfilterBereitschaft.CheckVorwaermvolumen = VorwaermungBivalent;
			}
		}

		/// <summary>
		/// A new selection switches which filter and list are active, so the filter, the remove
		/// button, the products and the diagram are all shown again.
		/// </summary>
		public void SpeichertypChangedRequest()
		{
			_view.ShowFilter(_filter);
			_view.EnableRemoveButton(_speicher.Count > 0);
			AktualisiereProduktliste(false);
			AktualisiereSpeicherListe();
		}

		#endregion
	}

}

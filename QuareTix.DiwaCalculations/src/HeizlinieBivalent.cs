/*
 * Sets up a two-stage heating line in which both stages are computed by a single bivalent storage
 * calculation. CalculateVerluste turns each stage's standby losses into a constant loss power. For
 * a storage line it uses the model's configured tanks; otherwise it uses standard tanks sized by
 * the stage volumes. Init then prepares the seven result series and hands them, with the loss
 * powers, to one SpeicherCalculationBivalent that fills them. The loss fields must already be set
 * when Init runs, because P_min and both per-interval losses are computed from them.
 */
using System.Runtime.CompilerServices;

namespace QuareTix.DiwaCalculations
{
	/// <summary>
	/// Eine zweistufige Heizlinie.
	/// </summary>
	/// <param name="model">Das Kalkulationsmodell.</param>
	/// <param name="bedarf">Der zu deckende Bedarf.</param>
	/// <param name="speicherlinie">true, wenn es sich um eine Speicherlinie handelt.</param>
	//-------------------------------------------------------------------------
	internal class HeizlinieBivalent : Heizlinie
	{
		/// <summary>
		/// Initialisiert die Heizlinie.
		/// </summary>
		//-------------------------------------------------------------------------
		internal HeizlinieBivalent(Model model, Dataseries bedarf, bool speicherlinie)
			: base(model, bedarf, speicherlinie)
		{
		}

		/// <summary>
		/// Verluste berechnnen.
		/// </summary>
		//-------------------------------------------------------------------------
		protected override void CalculateVerluste()
		{
			// Verluste berechnen
			if (_speicherlinie == true)
			{
				// Verluste der Speicher
				_bereitschaftsVerlustleistung = _model.Speicher.Bereitschaft.GesamtStandbyVerluste(_heizen.Bereitschaft.SpeicherTemperatur.SIValue) / DiwaKonstanten.SekundenProTag;
				// The preheat tank's losses are taken at the preheat storage temperature, not the
				// standby one. Dividing by SekundenProTag spreads the daily loss over each second,
				// giving a loss power.
				_vorwaermVerlustleistung = _model.Speicher.Vorwaermung.GesamtStandbyVerluste(_heizen.Vorwaermung.SpeicherTemperatur.SIValue) / DiwaKonstanten.SekundenProTag;
			}
			else
			{
				// Verluste der Standardspeicher
				_bereitschaftsVerlustleistung = Speicher.StandardStandbyVerluste(_bereitschaftsVolumen, _heizen.Bereitschaft.SpeicherTemperatur.SIValue) / DiwaKonstanten.SekundenProTag;
				// This path uses only the stored volume and the stage temperature, so the model's
				// tank data plays no part here.
				_vorwaermVerlustleistung = Speicher.StandardStandbyVerluste(_vorwaermVolumen, _heizen.Vorwaermung.SpeicherTemperatur.SIValue) / DiwaKonstanten.SekundenProTag;
			}
		}

		/// <summary>
		/// Kalkulation initialisieren.
		/// </summary>
		//-------------------------------------------------------------------------
		protected override void Init()
		{
			// Ergebnisdatenreihen initialisieren
			AbgabeBereitschaft.Init(_bedarf.StartTime, _bedarf.Interval);
			// Each series gets the demand's start time and interval, so its entries line up step
			// by step with the demand series.
			AbgabeVorwaermung.Init(_bedarf.StartTime, _bedarf.Interval);
			SpeicherMittelTemperaturBereitschaft.Init(_bedarf.StartTime, _bedarf.Interval);
			SpeicherMittelTemperaturVorwaermung.Init(_bedarf.StartTime, _bedarf.Interval);
			SpeicherAustrittsTemperaturBereitschaft.Init(_bedarf.StartTime, _bedarf.Interval);
			SpeicherAustrittsTemperaturVorwaermung.Init(_bedarf.StartTime, _bedarf.Interval);
			// This series receives the cumulative flow from the preheat part into the standby
			// part, which the bivalent calculation adds once per step.
			VorwaermungAnBereitschaft.Init(_bedarf.StartTime, _bedarf.Interval);

			// Initialisierung der beiden Speicher
			// Vorwärmung wird zusammen mit Bereitschaft im bivalenten Speicher berechnet
			_vorwaermungCalculation = null;

			// Bereitschaftsspeicher => bivalenter Speicher
			_bereitschaftCalculation = new SpeicherCalculationBivalent(_model)
			{
				Bedarf = _bedarf,
				AbgabeBereitschaft = AbgabeBereitschaft,
				AbgabeVorwaermung = AbgabeVorwaermung,
				SpeicherMittelTemperaturBereitschaft = SpeicherMittelTemperaturBereitschaft,
				SpeicherMittelTemperaturVorwaermung = SpeicherMittelTemperaturVorwaermung,
				SpeicherAustrittsTemperaturBereitschaft = SpeicherAustrittsTemperaturBereitschaft,
				SpeicherAustrittsTemperaturVorwaermung = SpeicherAustrittsTemperaturVorwaermung,
				VorwaermungAnBereitschaft = VorwaermungAnBereitschaft,
				P_NennleistungBereitschaft = _P_NennleistungBereitschaft,
				P_NennleistungVorwaermung = _P_NennleistungVorwaermung,
				P_Zirkulation = _model.VerteilverlustLeistung,
				P_min = _bereitschaftsVerlustleistung + _model.VerteilverlustLeistung,
				VolumenBereitschaft = _bereitschaftsVolumen,
				VolumenVorwaermung = _vorwaermVolumen,
				SpeicherverlustLeistungBereitschaftProIntervall = _bereitschaftsVerlustleistung * _bedarf.Interval,
				SpeicherverlustLeistungVorwaermungProIntervall = _vorwaermVerlustleistung * _bedarf.Interval,
				FastAbort = _fastAbort,
				SpeicherMussAmEndeVollSein = _speicherMuessenAmEndeVollSein,
				Intervall = _bedarf.Interval,
				StartTime = _bedarf.StartTime
			};
			// Init derives each stage's relative power slope and writes the initial cumulative
			// output and mean temperature as the first entries. It therefore has to follow the
			// property assignments above.
			_bereitschaftCalculation.Init();
		}
	}
}

/*
 * Sets up a two-stage heating line as two separate monovalent storage calculations, one for
 * preheating and one for standby. CalculateVerluste works as in the bivalent line, taking losses
 * from the model's tanks for a storage line and from standard tanks otherwise. Init builds the
 * preheat stage first and then the standby stage, each with its own result series, temperatures
 * and delays. Only the preheat calculation gets VorwaermungAnBereitschaft as its flow series. Only
 * the standby calculation gets a real P_min and the configured FastAbort. Both read the loss
 * fields, so those must be set before Init.
 */
namespace QuareTix.DiwaCalculations
{
	/// <summary>
	/// Eine zweistufige Heizlinie.
	/// </summary>
	/// <param name="model">Das Kalkulationsmodell.</param>
	/// <param name="bedarf">Der zu deckende Bedarf.</param>
	/// <param name="speicherlinie">true, wenn es sich um eine Speicherlinie handelt.</param>
	//-------------------------------------------------------------------------
	internal class HeizlinieMonovalent : Heizlinie
	{
		/// <summary>
		/// Initialisiert die Heizlinie.
		/// </summary>
		//-------------------------------------------------------------------------
		internal HeizlinieMonovalent(Model model, Dataseries bedarf, bool speicherlinie)
			: base(model, bedarf, speicherlinie)
		{
		}

		/// <summary>
		/// Verluste berechnen.
		/// </summary>
		//-------------------------------------------------------------------------
		protected override void CalculateVerluste()
		{
			// Verluste berechnen
			if (_speicherlinie == true)
			{
				// Verluste der Speicher
				_bereitschaftsVerlustleistung = _model.Speicher.Bereitschaft.GesamtStandbyVerluste(_heizen.Bereitschaft.SpeicherTemperatur.SIValue) / DiwaKonstanten.SekundenProTag;
				// The preheat loss uses the preheat storage temperature; dividing by
				// SekundenProTag gives a per-second loss power.
				_vorwaermVerlustleistung = _model.Speicher.Vorwaermung.GesamtStandbyVerluste(_heizen.Vorwaermung.SpeicherTemperatur.SIValue) / DiwaKonstanten.SekundenProTag;
			}
			else
			{
				// Verluste der Standardspeicher
				_bereitschaftsVerlustleistung = Speicher.StandardStandbyVerluste(_bereitschaftsVolumen, _heizen.Bereitschaft.SpeicherTemperatur.SIValue) / DiwaKonstanten.SekundenProTag;
				// Standard tanks depend only on volume and stage temperature, so a changed volume
				// changes the loss directly.
				_vorwaermVerlustleistung = Speicher.StandardStandbyVerluste(_vorwaermVolumen, _heizen.Vorwaermung.SpeicherTemperatur.SIValue) / DiwaKonstanten.SekundenProTag;
			}
		}


		/// <summary>
		/// Kalkulation initialisieren.
		/// </summary>
		//-------------------------------------------------------------------------
		protected override void Init()
		{
			// Unlike the bivalent line, both calculation fields end up non-null here, one object
			// per stage.
			InitVorwaermstufe();
			InitBereitschaftsteil();
		}

		/// <summary>
		/// Teil 2: Initialisiert die Bereitschaftsstufe.
		/// </summary>
		//-------------------------------------------------------------------------
		private void InitBereitschaftsteil()
		{
			// The standby series are prepared separately from the preheat series, so each stage
			// writes only its own data.
			AbgabeBereitschaft.Init(_bedarf.StartTime, _bedarf.Interval);
			SpeicherMittelTemperaturBereitschaft.Init(_bedarf.StartTime, _bedarf.Interval);
			SpeicherAustrittsTemperaturBereitschaft.Init(_bedarf.StartTime, _bedarf.Interval);

			// Bereitschaftsspeicher => monovalenter Speicher (mit wärmetauschendem Tank)
			_bereitschaftCalculation = new SpeicherCalculationMonovalent(_model)
			{
				Bedarf = _bedarf,
				Abgabe = AbgabeBereitschaft,
				SpeicherMittelTemperatur = SpeicherMittelTemperaturBereitschaft,
				SpeicherAustrittsTemperatur = SpeicherAustrittsTemperaturBereitschaft,
				Durchfluss = null,
				P_Nennleistung = _P_NennleistungBereitschaft,
				P_min = _bereitschaftsVerlustleistung + _model.VerteilverlustLeistung,
				Volumen = _bereitschaftsVolumen,
				SollTemperatur = _heizen.Bereitschaft.SpeicherTemperatur.SIValue,
				T_BezugKaltwasser = _heizen.Ruecklauftemperatur,
				T_Heizwasser = _heizen.Bereitschaft.HeizwasserTemperatur.SIValue,
				SpeicherverlusteProIntervall = _bereitschaftsVerlustleistung * _bedarf.Interval,
				AnfangsDurchgeladen = _heizen.Bereitschaft.AnfangsDurchgeladen,
				SpeicherMussAmEndeVollSein = _speicherMuessenAmEndeVollSein,
				VerzoegerungSpeicher = _heizen.Bereitschaft.VerzoegerungSpeicher.SIValue,
				VerzoegerungWaermeerzeuger = _heizen.Bereitschaft.VerzoegerungWaermeerzeuger.SIValue,
				FastAbort = _fastAbort,
				Intervall = _bedarf.Interval,
				StartTime = _bedarf.StartTime
			};
			// The standby calculation's P_min is the standby loss power plus the distribution loss
			// power. For example, 30 W plus 50 W gives 80 W.
			_bereitschaftCalculation.Init();
		}

		/// <summary>
		/// Teil 1: Initialisiert die Vorwärmstufe.
		/// </summary>
		//-------------------------------------------------------------------------
		private void InitVorwaermstufe()
		{
			// The preheat series start at the demand's start time and interval, so both stages
			// stay aligned with the demand steps.
			AbgabeVorwaermung.Init(_bedarf.StartTime, _bedarf.Interval);
			SpeicherMittelTemperaturVorwaermung.Init(_bedarf.StartTime, _bedarf.Interval);
			SpeicherAustrittsTemperaturVorwaermung.Init(_bedarf.StartTime, _bedarf.Interval);
			// This series is passed to the preheat calculation as Durchfluss, while the standby
			// calculation gets null, so only the preheat stage records it.
			VorwaermungAnBereitschaft.Init(_bedarf.StartTime, _bedarf.Interval);

			// Initialisierung der beiden Speicher
			// Vorwärmspeicher => monovalenter Speicher (mit wärmetauschendem Tank)
			_vorwaermungCalculation = new SpeicherCalculationMonovalent(_model)
			{
				Bedarf = _bedarf,
				Abgabe = AbgabeVorwaermung,
				SpeicherMittelTemperatur = SpeicherMittelTemperaturVorwaermung,
				SpeicherAustrittsTemperatur = SpeicherAustrittsTemperaturVorwaermung,
				Durchfluss = VorwaermungAnBereitschaft,
				P_Nennleistung = _P_NennleistungVorwaermung,
				P_min = 0.0, // nicht verwendet
				Volumen = _vorwaermVolumen,
				SollTemperatur = _heizen.Vorwaermung.SpeicherTemperatur.SIValue,
				T_BezugKaltwasser = _heizen.Ruecklauftemperatur,
				T_Heizwasser = _heizen.Vorwaermung.HeizwasserTemperatur.SIValue,
				SpeicherverlusteProIntervall = _vorwaermVerlustleistung * _bedarf.Interval,
				AnfangsDurchgeladen = _heizen.Vorwaermung.AnfangsDurchgeladen,
				SpeicherMussAmEndeVollSein = _speicherMuessenAmEndeVollSein,
				VerzoegerungSpeicher = _heizen.Vorwaermung.VerzoegerungSpeicher.SIValue,
				VerzoegerungWaermeerzeuger = _heizen.Vorwaermung.VerzoegerungWaermeerzeuger.SIValue,
				FastAbort = false,
				Intervall = _bedarf.Interval,
				StartTime = _bedarf.StartTime
			};
			// P_min is set to zero and marked unused for this stage, and FastAbort is fixed to
			// false. This means the preheat stage never aborts early, whatever _fastAbort holds.
			_vorwaermungCalculation.Init();
		}
	}
}

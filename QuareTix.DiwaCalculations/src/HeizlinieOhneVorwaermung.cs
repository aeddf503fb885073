namespace QuareTix.DiwaCalculations
{
	/// <summary>
	/// Eine zweistufige Heizlinie ohne Vorwärstufe.
	/// </summary>
	/// <param name="model">Das Kalkulationsmodell.</param>
	/// <param name="bedarf">Der zu deckende Bedarf.</param>
	/// <param name="speicherlinie">true, wenn es sich um eine Speicherlinie handelt.</param>
	//-------------------------------------------------------------------------
	internal class HeizlinieOhneVorwaermung : Heizlinie
	{
		/// <summary>
		/// Initialisiert die Heizlinie.
		/// </summary>
		//-------------------------------------------------------------------------
		internal HeizlinieOhneVorwaermung(Model model, Dataseries bedarf, bool speicherlinie)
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
			}
			else
			{
				// Verluste der Standardspeicher
				_bereitschaftsVerlustleistung = Speicher.StandardStandbyVerluste(_bereitschaftsVolumen, _heizen.Bereitschaft.SpeicherTemperatur.SIValue) / DiwaKonstanten.SekundenProTag;
			}
		}

		/// <summary>
		/// Kalkulation initialisieren.
		/// </summary>
		//-------------------------------------------------------------------------
		protected override void Init()
		{
			// Only standby series are set up, because this line has no preheating stage and its
			// preheating calculation stays null.
			AbgabeBereitschaft.Init(_bedarf.StartTime, _bedarf.Interval);
			SpeicherMittelTemperaturBereitschaft.Init(_bedarf.StartTime, _bedarf.Interval);
			// These series are seeded by Init, so they must be initialised with the demand's start
			// and interval first.
			SpeicherAustrittsTemperaturBereitschaft.Init(_bedarf.StartTime, _bedarf.Interval);

			// Initialisierung der beiden Speicher
			// Vorwärmung wird hier nicht berechnet
			_vorwaermungCalculation = null;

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
			// Init runs after all the properties above are assigned, because it builds its
			// starting state from them.
			_bereitschaftCalculation.Init();
		}
	}
}

using System;
using System.Runtime.CompilerServices;

namespace QuareTix.DiwaCalculations
{
	/// <summary>
	/// Eine Speicherberechnung für einen bivalenten Speicher.
	/// </summary>
	//-------------------------------------------------------------------------
	internal class SpeicherCalculationBivalent : ISpeicherCalculation
	{
		#region Eingabedaten

		/// <summary>
		/// Abgegebene Wärmemenge Bereitschaftsstufe (kumuliert).
		/// </summary>
		//-------------------------------------------------------------------------
		public Dataseries AbgabeBereitschaft;

		/// <summary>
		/// Abgegebene Wärmemenge Vorwaermung (kumuliert).
		/// </summary>
		//-------------------------------------------------------------------------
		public Dataseries AbgabeVorwaermung;

		/// <summary>
		/// Vom Bereitschaftsteil angeforderter Zustrom aus der Vorwärmung.
		/// </summary>
		//-------------------------------------------------------------------------
		public Dataseries VorwaermungAnBereitschaft;

		/// <summary>
		/// Mittlere Speichertemperatur Bereitschaftsstufe am Simulationsintervallende.
		/// </summary>
		//-------------------------------------------------------------------------
		public Dataseries SpeicherMittelTemperaturBereitschaft;

		/// <summary>
		/// Mittlere Speichertemperatur Vorwaermung am Simulationsintervallende.
		/// </summary>
		//-------------------------------------------------------------------------
		public Dataseries SpeicherMittelTemperaturVorwaermung;

		/// <summary>
		/// Speicheraustrittstemperatur Bereitschaftsstufe am Simulationsintervallende.
		/// </summary>
		//-------------------------------------------------------------------------
		public Dataseries SpeicherAustrittsTemperaturBereitschaft;

		/// <summary>
		/// Speicheraustrittstemperatur Vorwaermung am Simulationsintervallende.
		/// </summary>
		//-------------------------------------------------------------------------
		public Dataseries SpeicherAustrittsTemperaturVorwaermung;

		/// <summary>
		/// Bedarfsgröße.
		/// </summary>
		/// <remarks>
		/// Intervall und Beginn müssen gesetzt sein.
		/// </remarks>
		//-------------------------------------------------------------------------
		public Dataseries Bedarf;

		/// <summary>
		/// Nennleistung Bereitschaft an Wärmepumpe.
		/// </summary>
		//-------------------------------------------------------------------------
		public double P_NennleistungBereitschaft;

		/// <summary>
		/// Nennleistung Vorwärmung an Wärmepumpe.
		/// </summary>
		//-------------------------------------------------------------------------
		public double P_NennleistungVorwaermung;

		/// <summary>
		/// Konstante Ladeleistung [W] des Bereitschaftsteils.
		/// </summary>
		//-------------------------------------------------------------------------
		public double P_min;

		/// <summary>
		/// Konstanter Verteilverlust [W] des Bereitschaftsteils.
		/// </summary>
		//-------------------------------------------------------------------------
		public double P_Zirkulation;

		#endregion Eingabedaten

		#region Public Interface

		/// <summary>
		/// Setzt das Speichervolumen [m³] des Bereitschaftsteils.
		/// </summary>
		//-------------------------------------------------------------------------
		public double VolumenBereitschaft
		{
			// These setters write straight into the stage data, so the stage objects must already
			// exist; they are created in the constructor.
			set { _bereitschaft.Volumen = value; }
		}

		/// <summary>
		/// Setzt das Speichervolumen [m³] des Vorwärmteils.
		/// </summary>
		//-------------------------------------------------------------------------
		public double VolumenVorwaermung
		{
			set { _vorwaermung.Volumen = value; }
		}

		/// <summary>
		/// Setzt die konstante Verlustleistung [W] des Bereitschaftsspeichers in das Speichervolumen pro Intervallzeit.
		/// </summary>
		//-------------------------------------------------------------------------
		public double SpeicherverlustLeistungBereitschaftProIntervall
		{
			// Despite the summary, this value is energy per interval in joules; the caller passes
			// the loss power times the interval.
			set { _bereitschaft.SpeicherverlusteProIntervall = value; }
		}

		/// <summary>
		/// Setzt die konstante Verlustleistung [W] des Vorwärmspeichers in das Speichervolumen pro Intervallzeit.
		/// </summary>
		//-------------------------------------------------------------------------
		public double SpeicherverlustLeistungVorwaermungProIntervall
		{
			set { _vorwaermung.SpeicherverlusteProIntervall = value; }
		}

		/// <summary>
		/// Abbruch bei bestimmten Fehler sofort. Wird von Opt-Sim benötigt.
		/// </summary>
		//-------------------------------------------------------------------------
		public bool FastAbort { private get; set; }

		/// <summary>
		/// true, wenn der Bereitschaftsspeicher am Ende des Bedarfs voll sein muss.
		/// </summary>
		//-------------------------------------------------------------------------
		public bool SpeicherMussAmEndeVollSein { private get; set; }

		/// <summary>
		/// Intervall (in s) zwischen den Zeitschritten.
		/// </summary>
		//-------------------------------------------------------------------------
		public int Intervall
		{
			// Both stages always share one interval, so they step through time together.
			set
			{
				_bereitschaft.Intervall = value;
				_vorwaermung.Intervall = value;
			}
		}

		/// <summary>
		/// Kalkulationsstartzeit (Tagesminute).
		/// </summary>
		//-------------------------------------------------------------------------
		public int StartTime
		{
			// Both stages always receive the same start time.
			set
			{
				_bereitschaft.StartTime = value;
				_vorwaermung.StartTime = value;
			}
		}

		/// <summary>
		/// true, wenn der Kessel aktiv ist (erwärmt die Heizungsanlage; ob Kesselwasser gepumpt wird ist egal)
		/// </summary>
		//-------------------------------------------------------------------------
		public bool KesselInBetrieb
		{
			// The heater counts as active when either stage is active.
			get { return _bereitschaft.KesselInBetrieb || _vorwaermung.KesselInBetrieb; }
		}

		/// <summary>
		/// Speicher-Fehlerobjekt.
		/// </summary>
		//-------------------------------------------------------------------------
		public SpeicherCalculationError Error { get; private set; }

		#endregion Public Interface

		private readonly Model _model;
		private readonly Heizen _heizen;

		/// <summary>
		/// Both stage objects are created once in the constructor and reused for every step.
		/// </summary>
		private readonly SpeicherCalculationData _bereitschaft = null;
		private readonly SpeicherCalculationData _vorwaermung = null;
		

		#region Internals

		/// <summary>
		/// Der einzige Konstruktor
		/// </summary>
		//-------------------------------------------------------------------------
		internal SpeicherCalculationBivalent(Model model)
		{
			_model = model;
			_heizen = model.Heizen;

			// Reset to no error here, and reset again at the start of every Calculate call.
			Error = SpeicherCalculationError.NoError;

			// Aktuellen Bereitschaftsspeicher initialisieren
			_bereitschaft = new SpeicherCalculationData
			{
				AnfangsDurchgeladen = _heizen.Bereitschaft.AnfangsDurchgeladen,
				SollTemperatur = _heizen.Bereitschaft.SpeicherTemperatur.SIValue,
				VerzoegerungWaermeerzeuger = _heizen.Bereitschaft.VerzoegerungWaermeerzeuger.SIValue,
				VerzoegerungSpeicher = _heizen.Bereitschaft.VerzoegerungSpeicher.SIValue,
				T_BezugKaltwasser = _heizen.Ruecklauftemperatur
			};

			// Aktuellen Vorwärmspeicher initialisieren
			_vorwaermung = new SpeicherCalculationData
			{
				AnfangsDurchgeladen = _heizen.Vorwaermung.AnfangsDurchgeladen,
				SollTemperatur = _heizen.Vorwaermung.SpeicherTemperatur.SIValue,
				VerzoegerungWaermeerzeuger = _heizen.Vorwaermung.VerzoegerungWaermeerzeuger.SIValue,
				VerzoegerungSpeicher = _heizen.Vorwaermung.VerzoegerungSpeicher.SIValue,
				T_BezugKaltwasser = _heizen.Ruecklauftemperatur
			};
		}

		/// <summary>
		/// Muss nach dem Setzen der wichtigsten Werte aufgerufen werden um die Speicher fertig zu berechnen
		/// </summary>
		//-------------------------------------------------------------------------
		public void Init()
		{
			// Must be called after Volumen, Intervall and the nominal powers have been set,
			// because those feed into the derived values below.
			_bereitschaft.Systemtyp = _model.Heizen.Systemtyp;

			// Power per kelvin between heating water and the 283.15 K base; for example 10000 W
			// over 50 K gives 200 W/K, the slope later used to reduce bivalent output as the tank
			// warms.
			_bereitschaft.Pmax_relativ = P_NennleistungBereitschaft / (_heizen.Bereitschaft.HeizwasserTemperatur.SIValue - 283.15);
			_bereitschaft.Init(_model.Heizen.Lastfaktor);
			// Each series gets its starting value here, so every later Add lines up with step i
			// plus one.
			AbgabeBereitschaft.Add(_bereitschaft.AbgabeKumuliert);
			SpeicherMittelTemperaturBereitschaft.Add(_bereitschaft.T_SpeicherGemittelt);

			_vorwaermung.Systemtyp = _model.Heizen.Systemtyp;
			_vorwaermung.Pmax_relativ = P_NennleistungVorwaermung / (_heizen.Vorwaermung.HeizwasserTemperatur.SIValue - 283.15);
			_vorwaermung.Init(_model.Heizen.Lastfaktor);
			// The preheating series are seeded the same way as the standby series.
			AbgabeVorwaermung.Add(_vorwaermung.AbgabeKumuliert);
			SpeicherMittelTemperaturVorwaermung.Add(_vorwaermung.T_SpeicherGemittelt);
		}

		/// <summary>
		/// Aktuelle Speicheraustrittstemperatur des Bereitschaftsspeichers.
		/// </summary>
		//-------------------------------------------------------------------------
		public double SpeicheraustrittsTemperatur
		{
			get { return _bereitschaft.T_SpeicherAustritt; }
		}

		/// <summary>
		/// Aktualisiert den Zustand des Speichers anhand eines Intervalls.
		/// </summary>
		/// <remarks>
		/// Muss in einer Schleife aufgerufen werden.
		/// </remarks>
        //-------------------------------------------------------------------------
        public void Calculate(int i, double mp_cp_Bedarf, double mp_cp_Zirkulation, double T_RL)
        {
            // The error from the previous step is cleared; if any step below sets an error, the
            // rest of this step is skipped.
            Error = SpeicherCalculationError.NoError;

            _bereitschaft.SimIndex = i;
            _vorwaermung.SimIndex = i;

            // Preheating is calculated first, because the standby flow uses the preheating outlet
            // temperature as its inlet.
            double P_Uebertragung_Vorwaermung = CalculateAbgabeVorwaermung();
            if (Error.Occurred) return;

            // The delivered power is passed in so that, when the tank runs empty, the outlet
            // temperature falls back to what the heater alone can supply.
            CalculateDurchflussVorwaermung(mp_cp_Bedarf, P_Uebertragung_Vorwaermung);

            // The standby loss is taken after the draw, and is capped at the remaining content.
            CalculateVerlustVorwaermung();

            _vorwaermung.CheckKompletteEntleerung();

            // Speicheraustrittstemperaturen und neue Speicherinhaltstemperatur bestimmen
            double deltaT_Vorwaermung = CalculateTemperaturVorwaermung();
            if (Error.Occurred) return;

            CalculateKesselzustandVorwaermung(deltaT_Vorwaermung);
            if (Error.Occurred) return;

            // von hier an bivalente Speicherbetrachtung 
            double P_Uebertragung_Bereitschaft = CalculateAbgabeBereitschaft();
            if (Error.Occurred) return;

            CalculateDurchflussBereitschaft(mp_cp_Bedarf, mp_cp_Zirkulation, P_Uebertragung_Bereitschaft);

            CalculateVerlustBereitschaft();

            _bereitschaft.CheckKompletteEntleerung();

            // deltaT is the change in mean temperature during this step, used to decide when to
            // switch off heating at the end.
            double deltaT_Bereitschaft = CalculateTemperaturBereitschaft();
            if (Error.Occurred) return;

            // Status jeweils des Speichers
            CalculateKesselzustandBereitschaft(deltaT_Bereitschaft);
        }

        /// <summary>
        /// Unterbricht die Berechnung der Speicher bei massivem Fehler.
        /// </summary>
        /// <remarks>
        /// Daten einfach weg.
        /// </remarks>
        //-------------------------------------------------------------------------
        public void Abort()
        {
            // Only these series are cleared; the outlet temperature series are left as they are.
            AbgabeBereitschaft.Clear();
            AbgabeVorwaermung.Clear();
            VorwaermungAnBereitschaft.Clear();
            SpeicherMittelTemperaturBereitschaft.Clear();
            SpeicherMittelTemperaturVorwaermung.Clear();
        }

        /// <summary>
        /// Der Bereitschaftsteil des Speichers gibt einen möglichst großen Beitrag ab.
        /// </summary>
        //-------------------------------------------------------------------------
        private double CalculateAbgabeBereitschaft()
        {
            // aktuelle, durch die Speichertemperatur veränderte, Wärmepumpeneistung im Bereitschaftsteil
            double P_Uebertragung_Bereitschaft = _bereitschaft.Kesselzustand == Kesselzustand.Running
                ? _model.Heizen.Systemtyp == Systemtyp.Speichersystem
                    // Carnot-T
                    ? P_NennleistungBereitschaft - (_bereitschaft.Pmax_relativ * (_bereitschaft.T_SpeicherGemittelt - 283.15))
                    // fixed
                    : P_NennleistungBereitschaft
                : 0.0;

            // Abbruch bei bestimmten Fehler sofort. Hauptsächlich wird von Opt-Sim benötigt.
            if (FastAbort == true)
            {
                // In fast-abort mode an output below zero or above nominal stops the run, instead
                // of being clamped.
                if (P_Uebertragung_Bereitschaft < 0.0 || P_Uebertragung_Bereitschaft > P_NennleistungBereitschaft)
                {
                    Error = new SpeicherCalculationError(_bereitschaft.Zeit, "Abort: P_Uebertragung_Bereitschaft: " + P_Uebertragung_Bereitschaft.ToString());
                }
            }
            else if (P_Uebertragung_Bereitschaft > P_NennleistungBereitschaft)
            {
                // kann zwar langsam passieren da T_Speicher langsam ansteigt, aber auch ohne FastAbort einen Fehler auslösen
                P_Uebertragung_Bereitschaft = P_NennleistungBereitschaft;
            }

            // erreichte Wärmemenge kumulieren
            var Q_Intervall_Bereitschaft = P_Uebertragung_Bereitschaft * Bedarf.Interval;
            // AbgabeKumuliert is a running total; the series stores the cumulative value, not the
            // value for this step.
            _bereitschaft.AbgabeKumuliert += Q_Intervall_Bereitschaft;
            AbgabeBereitschaft.Add(_bereitschaft.AbgabeKumuliert);

            // Speicherinhalt erhöhen
            _bereitschaft.Q_Speicherinhalt += Q_Intervall_Bereitschaft;

            // The uncapped value is returned when in fast-abort mode; the caller checks Error
            // before using it.
            return P_Uebertragung_Bereitschaft;
        }

        /// <summary>
        /// Der Vorwaermungsteil des Speichers gibt einen möglichst großen Beitrag ab.
        /// </summary>
        //-------------------------------------------------------------------------
        private double CalculateAbgabeVorwaermung()
        {
            // aktuelle, durch die Speichertemperatur veränderte, Wärmepumpeneistung im Vorwaermungsteil
            double P_Uebertragung_Vorwaermung = _vorwaermung.Kesselzustand == Kesselzustand.Running
                ? _model.Heizen.Systemtyp == Systemtyp.Speichersystem
                    // Carnot-T
                    ? P_NennleistungVorwaermung - (_vorwaermung.Pmax_relativ * (_vorwaermung.T_SpeicherGemittelt - 283.15))
                    // fixed
                    : P_NennleistungVorwaermung
                : 0.0;

            // Unlike the standby stage, negative output is not checked here, only capped from
            // above.
            if (P_Uebertragung_Vorwaermung > P_NennleistungVorwaermung)
            {
                // kann zwar langsam passieren da T_Speicher langsam ansteigt, aber auch ohne FastAbort einen Fehler auslösen
                P_Uebertragung_Vorwaermung = P_NennleistungVorwaermung;
            }

            // erreichte Wärmemenge kumulieren
            double Q_Intervall_Vorwaermung = P_Uebertragung_Vorwaermung * Bedarf.Interval;
            _vorwaermung.AbgabeKumuliert += Q_Intervall_Vorwaermung;
            // One value is added per step, keeping this series aligned with the others.
            AbgabeVorwaermung.Add(_vorwaermung.AbgabeKumuliert);

            // Speicherinhalt erhöhen
            _vorwaermung.Q_Speicherinhalt += Q_Intervall_Vorwaermung;

            return P_Uebertragung_Vorwaermung;
        }

        /// <summary>
        /// Berechnet den Durchfluss der Bereitschaftsstufe
        /// </summary>
        //-------------------------------------------------------------------------
        private void CalculateDurchflussBereitschaft(double mp_cp_Bedarf, double mp_cp_Zirkulation, double P_Uebertragung)
        {
            // Sorgt dafür, dass der Speicher nicht zu kalt wird
            // Bei wechsel des Bedarfsintervalls sollte 60 sec besser als 900 sec sein
            // einfache Formel: (mp_cp * (T_Sp - T_refKW) - Pcharge) * t_kumuliert >= Q_Speichereinhalt
            var Q_Durchfluss = (mp_cp_Bedarf * (_bereitschaft.T_SpeicherAustritt - _vorwaermung.T_SpeicherAustritt) + mp_cp_Zirkulation * (_bereitschaft.T_SpeicherAustritt - _bereitschaft.T_BezugKaltwasser)) * Bedarf.Interval;

            _bereitschaft.SpeicherZuKalt = false;

            // If the draw exceeds the stored heat, only the remaining content is taken, and the
            // outlet temperature is what this step's power can lift the demand flow by.
            if (Q_Durchfluss > _bereitschaft.Q_Speicherinhalt)
            {
                // letzter Speichenwert muss entleert werden

                // letzten Wert berechnen
                _bereitschaft.T_SpeicherAustritt = mp_cp_Bedarf > 0.001 ? (P_Uebertragung / mp_cp_Bedarf) + _vorwaermung.T_SpeicherAustritt : _vorwaermung.T_SpeicherAustritt;

                // nur den aktuelle Restinhalt verbrauchen dann ist der Speicher leer
                Q_Durchfluss = _bereitschaft.Q_Speicherinhalt;

                _bereitschaft.SpeicherZuKalt = true;

                if (FastAbort == true)
                {
                    // The content has already been clamped at this point, but in fast-abort mode
                    // the flow totals are not updated.
                    Error = new SpeicherCalculationError(_bereitschaft.Zeit, "Abort: Speicher Bereitschaft zu kalt.");
                    return;
                }
            }

            _bereitschaft.Q_DurchflussKumuliert += Q_Durchfluss; // nur für Anzeigezwecke
            _bereitschaft.Q_Speicherinhalt -= Q_Durchfluss;
            // Converts heat-capacity flow in W/K to m³ per interval: dividing by the specific heat
            // in J/(kg·K) and then by 1000 kg/m³.
            _bereitschaft.V_DurchflussKumuliert += ((mp_cp_Bedarf + mp_cp_Zirkulation) / DiwaKonstanten.Cp / DiwaKonstanten.Rho * AbgabeBereitschaft.Interval);
        }

        /// <summary>
        /// Berechnet den Durchfluss der Vorwaermungsstufe
        /// </summary>
        /// <remarks>
        /// Wenn der Speicher erwärmt wird, dann wird von Kaltwasser aufgerehizt. Ansonsten ist T_refKW gleich der Speichermitteltemperatur
        /// </remarks>
        //-------------------------------------------------------------------------
        private void CalculateDurchflussVorwaermung(double mp_cp, double P_Uebertragung)
        {
			// The preheating stage heats from the cold-water reference temperature, not from
			// another stage.
			double Q_Durchfluss = mp_cp * (_vorwaermung.T_SpeicherAustritt - _vorwaermung.T_BezugKaltwasser) * Bedarf.Interval;

			_vorwaermung.SpeicherZuKalt = false;

			if (Q_Durchfluss > _vorwaermung.Q_Speicherinhalt)
			{
				// When the tank is exhausted, the outlet temperature is cold water plus the
				// heater's lift, or just cold water when there is no flow.
				_vorwaermung.T_SpeicherAustritt = mp_cp > 0.001 ? (P_Uebertragung / mp_cp) + _vorwaermung.T_BezugKaltwasser : _vorwaermung.T_BezugKaltwasser;

				Q_Durchfluss = _vorwaermung.Q_Speicherinhalt;

				_vorwaermung.SpeicherZuKalt = true;
			}

			_vorwaermung.Q_DurchflussKumuliert += Q_Durchfluss; // nur für Anzeigezwecke

			// The cumulative heat passed to the standby stage is recorded every step, including
			// steps where the tank ran empty.
			VorwaermungAnBereitschaft.Add(_vorwaermung.Q_DurchflussKumuliert);

			_vorwaermung.Q_Speicherinhalt -= Q_Durchfluss;

			// Uses the same m³ conversion as the standby stage, but with demand flow only, without
			// circulation.
			_vorwaermung.V_DurchflussKumuliert += (mp_cp / DiwaKonstanten.Cp / DiwaKonstanten.Rho * AbgabeVorwaermung.Interval);
		}

		/// <summary>
		/// Berechnet den Verlust des Bereitschaftsspeichers
		/// </summary>
		//-------------------------------------------------------------------------
		private void CalculateVerlustBereitschaft()
		{
			// The loss is capped so the stored heat never drops below zero.
			double Verlust = _bereitschaft.SpeicherverlusteProIntervall;

			if (Verlust > _bereitschaft.Q_Speicherinhalt)
			{
				Verlust = _bereitschaft.Q_Speicherinhalt;
			}

			_bereitschaft.Q_Speicherinhalt -= Verlust;
		}

		/// <summary>
		/// Berechnet den Verlust des Vorwärmspeichers
		/// </summary>
		//-------------------------------------------------------------------------
		private void CalculateVerlustVorwaermung()
		{
			double Verlust = _vorwaermung.SpeicherverlusteProIntervall;
			if (Verlust > _vorwaermung.Q_Speicherinhalt)
			{
				Verlust = _vorwaermung.Q_Speicherinhalt;
			}

			_vorwaermung.Q_Speicherinhalt -= Verlust;
		}

		/// <summary>
		/// Speichertemperatur Bereitschaftsstufe berechnen.
		/// </summary>
		//-------------------------------------------------------------------------
		private double CalculateTemperaturBereitschaft()
		{
			// The old mean temperature is stored as a negative so that adding the new one gives
			// the change in this step.
			double deltaT = -_bereitschaft.T_SpeicherGemittelt;

			_bereitschaft.CalculateTemperaturen();

			// für Anzeizezwecke kumulieren
			deltaT += _bereitschaft.T_SpeicherGemittelt;

			// AUFZEICHNEN TEMPERATUR
			SpeicherMittelTemperaturBereitschaft.Add(_bereitschaft.T_SpeicherGemittelt);
			// The values are recorded before the plausibility checks, so they are present even in
			// a step that aborts.
			SpeicherAustrittsTemperaturBereitschaft.Add(_bereitschaft.T_SpeicherAustritt);

			// Speichertemperature plausiblisieren
			if (_bereitschaft.T_SpeicherGemittelt > SimulationParameters.MaxErlaubteTemperatur)
			{
				// 473.15 K is 200 °C, the upper plausibility limit.
				Error = new SpeicherCalculationError(_bereitschaft.Zeit, String.Format("Abort: T_SpeicherGemittel_Bereitschaft > {0} °C = {1}", 200.0, _bereitschaft.T_SpeicherGemittelt - 273.15));
				return 0.0;
			}

			// -0,1 wg Rundungsproblemen
			if (_bereitschaft.T_SpeicherGemittelt < _bereitschaft.T_BezugKaltwasser - 0.1)
			{
				Error = new SpeicherCalculationError(_bereitschaft.Zeit, "Abort: T_SpeicherGemittel_Bereitschaft < T_KW = " + (_bereitschaft.T_SpeicherGemittelt - 273.15).ToString());
				return 0.0;
			}

			return deltaT;
		}

		/// <summary>
		/// Speichertemperatur Vorwaermungsstufe berechnen.
		/// </summary>
		//-------------------------------------------------------------------------
		private double CalculateTemperaturVorwaermung()
		{
			double deltaT = -_vorwaermung.T_SpeicherGemittelt;

			_vorwaermung.CalculateTemperaturen();

			// für Anzeizezwecke kumulieren
			deltaT += _vorwaermung.T_SpeicherGemittelt;

			// AUFZEICHNEN TEMPERATUR
			SpeicherMittelTemperaturVorwaermung.Add(_vorwaermung.T_SpeicherGemittelt);
			SpeicherAustrittsTemperaturVorwaermung.Add(_vorwaermung.T_SpeicherAustritt);

			// Speichertemperature plausiblisieren
			if (_vorwaermung.T_SpeicherGemittelt > SimulationParameters.MaxErlaubteTemperatur)
			{
				// The error time is taken from the standby stage; the two stages share one clock.
				Error = new SpeicherCalculationError(_bereitschaft.Zeit, String.Format("Abort: T_SpeicherGemittel_Vorwaermung > {0} °C = {1}", 200.0, _vorwaermung.T_SpeicherGemittelt - 273.15));
				return 0.0;
			}

			if (_vorwaermung.T_SpeicherGemittelt < _vorwaermung.T_BezugKaltwasser - 0.1) // -0,1 wg Rundungsproblemen
			{
				Error = new SpeicherCalculationError(_bereitschaft.Zeit, "Abort: T_SpeicherGemittel_Vorwaermung < T_KW = " + (_vorwaermung.T_SpeicherGemittelt - 273.15).ToString());
				return 0.0;
			}

			return deltaT;
		}


		/// <summary>
		/// Kesselansteuerung im Bereitschaftsteil.
		/// </summary>
		//-------------------------------------------------------------------------
		private void CalculateKesselzustandBereitschaft(double deltaT)
		{
			// Wurden die Daten vollständig simuliert?
			bool datenVollstaendig = _bereitschaft.SimIndex >= Bedarf.Count - 1;

			// Ist der erforderliche Wärmebedarf in der Bereitschaftsstufe gespeichert?
			bool bereitschaftsEnergieGespeichert = _bereitschaft.Q_Speicherinhalt >= _bereitschaft.Q_SpeicherGesamt;

			// Soll im Bereitschaftsteil der Speicher am Ende des Bedarfs vorgeheizt werden?
			bool soll_bereitschaft_am_ende_heizen = datenVollstaendig && !bereitschaftsEnergieGespeichert;

			switch (_bereitschaft.Kesselzustand)
			{
				case Kesselzustand.Off:
					// && binds tighter than ||, so a sensor trigger starts heating on its own, and
					// the end-of-run refill only when a full tank is required.
					if (SpeicherMussAmEndeVollSein && soll_bereitschaft_am_ende_heizen || _bereitschaft.FuehlerErreicht)
					{
						// The delay is rounded to whole seconds; zero skips ignition and goes
						// straight to running.
						_bereitschaft.t_heizbeginn = MathHelper.Round(_bereitschaft.VerzoegerungWaermeerzeuger);
						// Kessel anheizen
						_bereitschaft.Kesselzustand = _bereitschaft.t_heizbeginn == 0 ? Kesselzustand.Running : Kesselzustand.Ignite;
					}
					break;
				case Kesselzustand.Ignite:
					// Ignition counts down by one interval per step, so a delay of 120 s with a 60
					// s interval ends ignition after two steps, and Running starts on the
					// following step.
					if (_bereitschaft.t_heizbeginn <= 0)
					{
						// Anheizen fertig => speicher laden
						_bereitschaft.Kesselzustand = Kesselzustand.Running;
					}
					else
					{
						_bereitschaft.t_heizbeginn -= Bedarf.Interval;
					}
					break;
				case Kesselzustand.Running:
					// Heating stops once the stored heat reaches the total capacity.
					if (bereitschaftsEnergieGespeichert)
					{
						_bereitschaft.Kesselzustand = Kesselzustand.Off;
					}
					else if (datenVollstaendig && deltaT < 60.0d / 3600000.0d * Bedarf.Interval)
					{
						// Erhitzen wird abgebrochen, wenn der Speicher in den letzten 60 Sekunden weniger als 0.001 K erwärmt wurde.
						_bereitschaft.Kesselzustand = Kesselzustand.Off;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Kesselansteuerung im Vorwärmungsteil.
		/// </summary>
		//-------------------------------------------------------------------------
		private void CalculateKesselzustandVorwaermung(double deltaT)
		{
			// Wurden die Daten vollständig simuliert?
			bool datenVollstaendig = _vorwaermung.SimIndex >= Bedarf.Count - 1;

			// Ist der erforderliche Wärmebedarf in der Vorwärmstufe gespeichert?
			bool vorwaermungsEnergieGespeichert = _vorwaermung.Q_Speicherinhalt >= _vorwaermung.Q_SpeicherGesamt;

			// Unlike the standby stage, preheating starts heating only when its sensor is reached,
			// never to top up at the end of the run.
			switch (_vorwaermung.Kesselzustand)
			{
				case Kesselzustand.Off:
					if (_vorwaermung.FuehlerErreicht)
					{
						_vorwaermung.t_heizbeginn = MathHelper.Round(_vorwaermung.VerzoegerungWaermeerzeuger);

						// Kessel anheizen
						_vorwaermung.Kesselzustand = _vorwaermung.t_heizbeginn == 0 ? Kesselzustand.Running : Kesselzustand.Ignite;
					}
					break;
				case Kesselzustand.Ignite:
					if (_vorwaermung.t_heizbeginn <= 0)
					{
						// Anheizen fertig => Vorwärmung aktiv (nur ein Kesselbetriebszustand)
						_vorwaermung.Kesselzustand = Kesselzustand.Running;
					}
					else
					{
						_vorwaermung.t_heizbeginn -= Bedarf.Interval;
					}
					break;
				case Kesselzustand.Running:
					if (vorwaermungsEnergieGespeichert)
					{
						_vorwaermung.Kesselzustand = Kesselzustand.Off;
					}
					else if (datenVollstaendig && deltaT < 60.0d / 3600000.0d * Bedarf.Interval)
					{
						// Erhitzen wird abgebrochen, wenn der Speicher in den letzten 60 Sekunden weniger als 0.001 K erwärmt wurde.
						_vorwaermung.Kesselzustand = Kesselzustand.Off;
					}
					break;
				default:
					break;
			}
		}

		#endregion Internals
	}
}

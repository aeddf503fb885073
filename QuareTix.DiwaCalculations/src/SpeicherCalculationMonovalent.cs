/*
 * Simulates one storage heated by a single source, one time step per Calculate call. The
 * constructor seeds a SpeicherCalculationData from the model's readiness settings. The caller then
 * sets the series, powers, volume, interval and start time, and calls Init once. Each step adds
 * boiler heat, removes the energy drawn by demand and circulation, subtracts standing losses,
 * updates the temperatures, appends to the output series and advances the boiler through Off,
 * Ignite and Running. Cumulative values carry over between calls, and Abort clears the output
 * series.
 */
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.DiwaCalculations
{
	internal class SpeicherCalculationMonovalent : ISpeicherCalculation
	{
		internal double Volumen
		{
			set => _speicher.Volumen = value;
		}

		internal double SollTemperatur
		{
			set => _speicher.SollTemperatur = value;
		}

		internal double T_BezugKaltwasser
		{
			set => _speicher.T_BezugKaltwasser = value;
		}

		internal Dataseries Abgabe;
		internal Dataseries Durchfluss;
		internal double SpeicherverlusteProIntervall
		{
			set => _speicher.SpeicherverlusteProIntervall = value;
		}

		internal Dataseries SpeicherMittelTemperatur;
		internal Dataseries SpeicherAustrittsTemperatur;
		internal Dataseries Bedarf;

		internal double T_Heizwasser { get; set; }

		internal double P_Nennleistung;
		internal double P_min;

		internal bool AnfangsDurchgeladen
		{
			set => _speicher.AnfangsDurchgeladen = value;
		}

		internal bool SpeicherMussAmEndeVollSein { get; set; }

		internal bool KesselHeizt => _speicher.KesselHeizt;

		private SpeicherCalculationData _speicher;
		private Model _model;

		internal double VerzoegerungSpeicher
		{
			set => _speicher.VerzoegerungSpeicher = value;
		}
		internal double VerzoegerungWaermeerzeuger
		{
			set => _speicher.VerzoegerungWaermeerzeuger = value;
		}
		/// <summary>
		/// When set, an out-of-range transfer power or a too-cold storage ends the step with an
		/// Error instead of being clamped or tolerated.
		/// </summary>
		internal bool FastAbort { private get; set; }
		public int Intervall
		{
			set => _speicher.Intervall = value;
		}

		public int StartTime
		{
			set => _speicher.StartTime = value;
		}

		public SpeicherCalculationError Error { get; private set; }
		public bool KesselInBetrieb => _speicher.KesselInBetrieb;

		/// <summary>
		/// Volume, losses, interval and start time are not taken from the model here and must be
		/// set through the properties before Init.
		/// </summary>
		internal SpeicherCalculationMonovalent(Model model)
		{
			_model = model;

			_speicher = new SpeicherCalculationData()
			{
				AnfangsDurchgeladen = _model.Heizen.Bereitschaft.AnfangsDurchgeladen,
				SollTemperatur = _model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue,
				VerzoegerungWaermeerzeuger = _model.Heizen.Bereitschaft.VerzoegerungWaermeerzeuger.SIValue,
				VerzoegerungSpeicher = _model.Heizen.Bereitschaft.VerzoegerungSpeicher.SIValue,
				T_BezugKaltwasser = _model.Heizen.Ruecklauftemperatur,
			};
		}

		#region Calculation

		public double SpeicheraustrittsTemperatur => _speicher.T_SpeicherAustritt;

		public void Calculate(int i, double mp_cp_Bedarf, double mp_cp_Zirkulation, double T_RL)
		{
			// Reset first so an earlier step's error does not carry over.
			Error = SpeicherCalculationError.NoError;

			_speicher.SimIndex = i;

			double P_Uebertragung;
			if (_speicher.Kesselzustand == Kesselzustand.Running)
			{
				if (_model.Heizen.Systemtyp == Systemtyp.Speichersystem)
				{
					// Power falls linearly with the mean temperature. Example: nominal power 10000
					// and heating water at 353.15 K give 10000/70 per K, so a mean of 323.15 K
					// leaves 10000 - 40·10000/70 ≈ 4286.
					P_Uebertragung = P_Nennleistung - _speicher.Pmax_relativ * (_speicher.T_SpeicherGemittelt - 283.15);
				}
				else
				{
					P_Uebertragung = P_Nennleistung;
				}
			}
			else
			{
				P_Uebertragung = 0;
			}

			if (FastAbort)
			{
				// Power turns negative when the mean exceeds the heating-water temperature.
				// Without FastAbort, only the upper bound is clamped.
				if (P_Uebertragung < 0 || P_Uebertragung > P_Nennleistung)
				{
					Error = new SpeicherCalculationError(i * Bedarf.Interval + Bedarf.StartTime, "Abort: P_Uebertragung: " + P_Uebertragung.ToString());
					return;
				}
			}
			else
			{
				if (P_Uebertragung > P_Nennleistung)
				{
					P_Uebertragung = P_Nennleistung;
				}
			}

			// The step's energy is power times the interval of the demand series; cumulative
			// delivered energy is appended to Abgabe.
			var Q_Abgabe = P_Uebertragung * Bedarf.Interval;

			_speicher.AbgabeKumuliert = _speicher.AbgabeKumuliert + Q_Abgabe;
			Abgabe.Add(_speicher.AbgabeKumuliert);

			//Bei Aufheizen:
			//	Nachladen
			//	Speicherverluste

			//Bei Heizwasserentnahme
			//	Heizwasserentnahme

			//Nachladen
			_speicher.Q_Speicherinhalt += Q_Abgabe;

			//Entnahme
			var Q_Heizwasser = (mp_cp_Bedarf * (SpeicheraustrittsTemperatur - T_RL) + mp_cp_Zirkulation * (SpeicheraustrittsTemperatur - _speicher.T_BezugKaltwasser)) * Bedarf.Interval;

			// The too-cold flag is recomputed every step. Q_Heizwasser above uses the outlet
			// temperature left from the previous step, heating demand from T_RL and circulation
			// from cold water.
			_speicher.SpeicherZuKalt = false;
			// If the draw exceeds the content, only the stored energy is drawn and the outlet
			// temperature comes from transfer power alone.
			if (Q_Heizwasser > _speicher.Q_Speicherinhalt)
			{
				// Teillademodus/Durchgeladen => Speicher hat Vorrang

				if (mp_cp_Bedarf > 0.001)
                {
					// Example: power 5000 and mp_cp_Bedarf 250 give T_RL + 20. A demand of 0.001
					// or less falls back to T_RL.
					_speicher.T_SpeicherAustritt = P_Uebertragung / mp_cp_Bedarf + T_RL;
				}
				else
                {
					_speicher.T_SpeicherAustritt = T_RL;
				}

				Q_Heizwasser = _speicher.Q_Speicherinhalt;

				_speicher.SpeicherZuKalt = true;

				if (FastAbort)
				{
					Error = new SpeicherCalculationError(i * Bedarf.Interval + Bedarf.StartTime, "Abort: Speicher zu kalt.");
					return;
				}
			}

			_speicher.Q_DurchflussKumuliert = _speicher.Q_DurchflussKumuliert + Q_Heizwasser;
			// Durchfluss is optional; the cumulative value is tracked either way.
			Durchfluss?.Add(_speicher.Q_DurchflussKumuliert);
			_speicher.Q_Speicherinhalt = _speicher.Q_Speicherinhalt - Q_Heizwasser;

			// Durchfluss kumulieren
			_speicher.V_DurchflussKumuliert += (mp_cp_Bedarf + mp_cp_Zirkulation) / DiwaKonstanten.Cp / DiwaKonstanten.Rho * Abgabe.Interval;

			// Losses are capped at the remaining content, so losses alone never push the content
			// below zero.
			var speicherverlustProIntervalAbsolut = _speicher.SpeicherverlusteProIntervall;
			if (speicherverlustProIntervalAbsolut > _speicher.Q_Speicherinhalt)
			{
				speicherverlustProIntervalAbsolut = _speicher.Q_Speicherinhalt;
			}

			_speicher.Q_Speicherinhalt = _speicher.Q_Speicherinhalt - speicherverlustProIntervalAbsolut;

			_speicher.CheckKompletteEntleerung();

			// The change of mean temperature across CalculateTemperaturen feeds the end-of-run
			// check in the Running state.
			var d_T_SpeicherGemittelt = -_speicher.T_SpeicherGemittelt;
			_speicher.CalculateTemperaturen();
			d_T_SpeicherGemittelt += _speicher.T_SpeicherGemittelt;

			SpeicherMittelTemperatur.Add(_speicher.T_SpeicherGemittelt);
			SpeicherAustrittsTemperatur.Add(SpeicheraustrittsTemperatur);

			if (_speicher.T_SpeicherGemittelt > SimulationParameters.MaxErlaubteTemperatur)
			{
				Error = new SpeicherCalculationError(i * Bedarf.Interval + Bedarf.StartTime, $"Abort: T_SpeicherGemittel > 200 °C = {_speicher.T_SpeicherGemittelt - 273.15}");
				return;
			}

			// A mean more than 0.1 K below cold water ends the step with an error after the series
			// were already appended.
			if (_speicher.T_SpeicherGemittelt < _speicher.T_BezugKaltwasser - 0.1)
			{
				Error = new SpeicherCalculationError(i * Bedarf.Interval + Bedarf.StartTime, $"Abort: T_SpeicherGemittel < T_KW = {_speicher.T_SpeicherGemittelt - 273.15}"); //nur abbrechen, wenn der Speicher abkühlt. (bspw beim duschen)
				return;
			}

			// isEnd is true from the last index of Bedarf on, and needsMoreEnergy can only be true
			// there.
			bool isEnd = i >= Bedarf.Count - 1;
			bool storageFull = _speicher.Q_Speicherinhalt >= _speicher.Q_SpeicherGesamt;
			bool needsMoreEnergy = isEnd && !storageFull; // storage has not been filled at the end

			switch (_speicher.Kesselzustand)
			{
				case Kesselzustand.Off:
					{
						// The boiler restarts when the drawn volume passes the sensor, or on the
						// last step when the storage must end full and is not.
						bool doRestart = (SpeicherMussAmEndeVollSein && needsMoreEnergy) || _speicher.FuehlerErreicht;

						if (doRestart)
						{
							_speicher.t_heizbeginn = MathHelper.Round(_speicher.VerzoegerungWaermeerzeuger);
							if (_speicher.t_heizbeginn == 0)
							{
								_speicher.Kesselzustand = Kesselzustand.Running;
							}
							else
							{
								_speicher.Kesselzustand = Kesselzustand.Ignite;
							}
						}

						break;
					}

				case Kesselzustand.Ignite:
					{
						// Counts down one interval per step and switches on the step after it
						// reaches zero. Example: delay 120 with interval 60 spends three steps in
						// Ignite.
						if (_speicher.t_heizbeginn <= 0)
						{
							_speicher.Kesselzustand = Kesselzustand.Running;
						}
						else
						{
							_speicher.t_heizbeginn = _speicher.t_heizbeginn - Bedarf.Interval;
						}

						break;
					}

				case Kesselzustand.Running:
					{
						// A full storage always switches off. Otherwise, on the last step, a mean
						// rise below 1.6666666666666667E-06 times the interval (1e-4 K for 60)
						// reports an error if the storage must end full, or else switches off.
						if (storageFull) //storage was filled - stay on storage no matter what method was chosen
						{
							_speicher.Kesselzustand = Kesselzustand.Off;
						}
						else if (!storageFull
							&& isEnd
							&& d_T_SpeicherGemittelt < 1.6666666666666667E-06d * Bedarf.Interval)
						{
							if (SpeicherMussAmEndeVollSein)
							{
								Error = new SpeicherCalculationError(i * Bedarf.Interval + Bedarf.StartTime, "Abort: Speicher wird nicht mehr voll.");
							}
							else
							{
								// Abkühlphase beendet
								_speicher.Kesselzustand = Kesselzustand.Off;
							}
						}

						break;
					}
			}
		}
		#endregion

		public void Init()
		{
			_speicher.Systemtyp = _model.Heizen.Systemtyp;

			// T_Heizwasser must be set before Init and differ from 283.15 K, since it is the
			// divisor here.
			_speicher.Pmax_relativ = P_Nennleistung / (T_Heizwasser - 283.15);

			// The initial energy and mean become the first entries of Abgabe and
			// SpeicherMittelTemperatur, a leading value that SpeicherAustrittsTemperatur does not
			// get.
			_speicher.Init(_model.Heizen.Lastfaktor);

			Abgabe.Add(_speicher.AbgabeKumuliert);
			SpeicherMittelTemperatur.Add(_speicher.T_SpeicherGemittelt);
		}

		public void Abort()
		{
			// Also removes the initial entries added by Init.
			Abgabe.Clear();
			Durchfluss?.Clear();
			SpeicherMittelTemperatur.Clear();
			SpeicherAustrittsTemperatur.Clear();
		}
	}
}

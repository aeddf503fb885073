/*
 * Holds the running state of one hot-water storage and derives its mean and outlet temperatures
 * from the stored energy. Init computes usable capacity and initial content from volume, set and
 * cold-water temperature and the load factor, and sets the starting boiler state. After that, the
 * caller changes the content, the cumulative flows and Kesselzustand each step, then calls
 * CheckKompletteEntleerung and CalculateTemperaturen. The Speichersystem branch can read
 * CalculationPreferences.SimParameters, so CalculationPreferences.Init must have run first.
 */
using System;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.DiwaCalculations
{
	internal class SpeicherCalculationData
	{
		internal Systemtyp Systemtyp;
		internal int Intervall { get; set; }
		internal int StartTime { get; set; }
		internal double Volumen;
		internal double SollTemperatur;
		internal double T_BezugKaltwasser;
		internal double SpeicherverlusteProIntervall;
		internal double VerzoegerungSpeicher;
		internal bool AnfangsDurchgeladen;
		internal bool KesselHeizt => Kesselzustand == Kesselzustand.Running;

		internal bool KesselInBetrieb => Kesselzustand == Kesselzustand.Ignite || Kesselzustand == Kesselzustand.Running;

		internal double VerzoegerungWaermeerzeuger;
		internal int t_heizbeginn;
		private double _V_Heizbeginn;
		internal double Q_SpeicherGesamt;
		private double _V_SpeicherGesamt;
		internal int SimIndex;
		internal double Q_Speicherinhalt;
		internal double Q_DurchflussKumuliert { get; set; }
		/// <summary>
		/// The sensor counts as reached once the volume drawn since the last heating phase exceeds
		/// the delay fraction of usable volume.
		/// </summary>
		internal bool FuehlerErreicht => V_DurchflussKumuliert > _V_Heizbeginn;
		internal double V_DurchflussKumuliert { get; set; }
		internal bool SpeicherZuKalt { get; set; }
		internal double AbgabeKumuliert;
		internal double T_SpeicherGemittelt;
		internal double T_SpeicherAustritt;
		internal double Pmax_relativ;
		private Kesselzustand _kesselzustand;
		internal Kesselzustand Kesselzustand
		{
			get => _kesselzustand;
			set
			{
				// Leaving Running resets the drawn-volume counter and the drained flag, so the
				// next heating phase counts from zero. Any other transition keeps them.
				var wasHeated = _kesselzustand == Kesselzustand.Running;
				_kesselzustand = value;
				if (wasHeated && !KesselHeizt)
				{
					V_DurchflussKumuliert = 0;
					_speicherKomplettEntleert = false;
				}
			}
		}

	    /// <summary>
	    /// Example: start 0, interval 60 and index 10 give 600.
	    /// </summary>
	    public int Zeit => StartTime + SimIndex * Intervall;

	    internal double DeltaTproQ;
		internal double Q_MinKap;
		private bool _speicherKomplettEntleert;

		internal void CheckKompletteEntleerung()
		{
			// The flag latches once the drawn volume reaches the usable volume. Only Init or the
			// boiler leaving Running clears it.
			if (!_speicherKomplettEntleert && V_DurchflussKumuliert >= _V_SpeicherGesamt)
			{
				_speicherKomplettEntleert = true;
			}
		}
		internal void CalculateTemperaturen()
		{
			CalculateSpeichermittelTemperatur();
			CalculateSpeicheraustrittsTemperatur();
		}

		private void CalculateSpeichermittelTemperatur()
		{
			// The mean rises linearly with stored energy, from cold-water temperature at zero
			// content to set temperature at full content.
			T_SpeicherGemittelt = T_BezugKaltwasser + Q_Speicherinhalt * DeltaTproQ;
		}

		private void CalculateSpeicheraustrittsTemperatur()
		{
			switch (Systemtyp)
			{
				case Systemtyp.Speichersystem:
					{
						// When flagged too cold, the outlet temperature the caller set for this
						// step is kept unchanged.
						if (!SpeicherZuKalt)
						{
							if (KesselHeizt && _speicherKomplettEntleert)
							{
								double T_1;
								// T_1 is the quadratic weight of the storage delay taken from
								// SimParameters.
								T_1 = CalculationPreferences.SimParameters.Austrittstemperatur_a0 + ((CalculationPreferences.SimParameters.Austrittstemperatur_a2 * VerzoegerungSpeicher) + CalculationPreferences.SimParameters.Austrittstemperatur_a1) * VerzoegerungSpeicher;
								T_SpeicherAustritt = T_1 * SollTemperatur + (1 - T_1) * T_SpeicherGemittelt;
							}
							else
							{
								T_SpeicherAustritt = SollTemperatur;
							}
						}

						break;
					}

				case Systemtyp.Ladesystem: case Systemtyp.Friwa:
					{
						// Less than 0.1 K above cold water counts as empty, so the outlet follows
						// the mean; otherwise the outlet delivers set temperature.
						if (T_SpeicherGemittelt - T_BezugKaltwasser < 0.1)
						{
							T_SpeicherAustritt = T_SpeicherGemittelt;
						}
						else
						{
							T_SpeicherAustritt = SollTemperatur;
						}

						break;
					}
				default:
					// Any system type other than these three throws.
					throw new ArgumentOutOfRangeException(nameof(Systemtyp));
			}
		}

		internal void Init(double lastfaktor)
		{
			// Example: load factor 0.93, volume 0.3 and a 40 K difference give 0.93·0.3·40 = 11.16
			// times Cp·Rho.
			Q_SpeicherGesamt = lastfaktor * DiwaKonstanten.Cp * DiwaKonstanten.Rho * Volumen * (SollTemperatur - T_BezugKaltwasser);
			_V_SpeicherGesamt = lastfaktor * Volumen;
			_V_Heizbeginn = VerzoegerungSpeicher * _V_SpeicherGesamt;

			double Q_inhalt;
			// Zero or negative capacity (set temperature at or below cold water, or zero volume or
			// factor) leaves the storage empty with the boiler off.
			if (Q_SpeicherGesamt <= 0)
			{
				Kesselzustand = Kesselzustand.Off;
				Q_inhalt = 0;
				T_SpeicherGemittelt = SollTemperatur;

			}
			else
			{
				if (AnfangsDurchgeladen)
				{
					Q_inhalt = Q_SpeicherGesamt;
					Kesselzustand = Kesselzustand.Off;
					t_heizbeginn = 0;
				}
				else
				{
					// A partly charged start keeps only (1 - delay) of capacity; for example,
					// delay 0.3 starts at 70 %. The boiler then runs at once or ignites for the
					// rounded delay time.
					Q_inhalt = (1 - VerzoegerungSpeicher) * Q_SpeicherGesamt;

					t_heizbeginn = MathHelper.Round(VerzoegerungWaermeerzeuger);
					Kesselzustand = t_heizbeginn == 0 ? Kesselzustand.Running : Kesselzustand.Ignite;
				}

				T_SpeicherGemittelt = T_BezugKaltwasser + (SollTemperatur - T_BezugKaltwasser) * Q_inhalt / Q_SpeicherGesamt;
			}

			Q_Speicherinhalt = Q_inhalt;
			AbgabeKumuliert = Q_inhalt;
			V_DurchflussKumuliert = 0;
			Q_DurchflussKumuliert = 0;
			_speicherKomplettEntleert = false;

			// Without usable capacity the factor is zero, so the mean stays at cold-water temperature.
			DeltaTproQ = Q_SpeicherGesamt > 0 ? ((SollTemperatur - T_BezugKaltwasser)) / Q_SpeicherGesamt : 0; //Zum Berechnen von T_SpeicherGem
			// The outlet starts at set temperature in every case, including zero capacity.
			T_SpeicherAustritt = SollTemperatur;
		}

	}
}

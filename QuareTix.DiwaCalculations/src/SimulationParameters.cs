/*
 * Holds tunable settings for the storage simulation, all set to fixed defaults by Reset, which the
 * constructor calls. The three Austrittstemperatur coefficients form the quadratic weight that
 * SpeicherCalculationData uses to blend set and mean temperature into the outlet temperature once
 * the storage has drained while heating.
 */
namespace QuareTix.DiwaCalculations
{
	/// <summary>
	/// Die Simulationsparameter werden hier hard-kodiert.
	/// </summary>
	class SimulationParameters
	{
		/// <summary>
		/// 473.15 K is 200 °C. The storage calculation aborts a step when the mean storage
		/// temperature exceeds it.
		/// </summary>
		public const double MaxErlaubteTemperatur = 473.15; //K

		public int SimIntervall { get; set; }

		public bool SimIntervallFixed { get; set; }

		public double SchrittweiteVolumen { get; set; }

		public double SchrittweiteLeistung { get; set; }

		public double MaxAbweichungPhiEff { get; set; }

		public double AbbruchAbweichungPhiEff { get; set; }

		public bool AbweichungOk { get; set; } //Berechnung wurde erfolgreich beendet

		public double Austrittstemperatur_a0 { get; set; }

		public double Austrittstemperatur_a1 { get; set; }

		public double Austrittstemperatur_a2 { get; set; }

		public bool OhneSpeicherverluste { get; set; }

		public bool LastfaktorUeberschreiben { get; set; }

		public double Lastfaktor { get; set; }

		public bool ZapftemperaturImmer45C { get; set; }

		#region Constructor
		public SimulationParameters()
		{
			Reset();
		}
		#endregion

		#region Methods
		public void Reset()
		{
			SimIntervall = 1;
			SimIntervallFixed = false;

			SchrittweiteVolumen = 0.01;
			SchrittweiteLeistung = 200;

			MaxAbweichungPhiEff = 0.001;
			AbbruchAbweichungPhiEff = 3;

			Austrittstemperatur_a0 = 0;
			// With a0 = 0, the weight is a0 + (a2·d + a1)·d for storage delay d. Example: d = 0.5
			// gives (-0.2015 + 0.9231)·0.5 = 0.3608.
			Austrittstemperatur_a1 = 0.9231;
			Austrittstemperatur_a2 = -0.403;

			OhneSpeicherverluste = false;

			LastfaktorUeberschreiben = false;
			Lastfaktor = 0.93;

			ZapftemperaturImmer45C = true;

		}
		#endregion
	}
}

/*
 * Computes how a heating system covers a hot-water demand curve. Starting from a cumulative demand
 * series, it adds losses, steps storage calculations through time and sums the stage outputs.
 * Create picks a subclass by VorwaermungTyp. Callers run PrepareVolumen and PrepareLeistung before
 * Calculate, which does nothing while the standby volume is 0. Calculate runs Init, then a step
 * loop over _bereitschaftCalculation and the optional _vorwaermungCalculation, then merges
 * AbgabeBereitschaft and VorwaermungAnBereitschaft into Abgabe and derives Nutzwaerme. Check
 * properties read those series, and bulk helpers apply clearing, trimming, extension and interval
 * changes to all ten output series together.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.DiwaCalculations
{
	internal abstract class Heizlinie
	{
		protected readonly Model _model;
		protected readonly Dataseries _bedarf;
		/// <summary>
		/// Demand plus distribution losses only, built next to BedarfMitVerlusten. Its first sample
		/// is skipped, so its index i holds demand sample i+1.
		/// </summary>
		private Dataseries _bedarfMitVerteilverlusten;
		protected readonly Heizen _heizen;
		protected readonly bool _speicherlinie;

		/// <summary>
		/// Set by PrepareVolumen; a standby volume of 0 makes Calculate return at once.
		/// </summary>
		protected double _bereitschaftsVolumen;
		protected double _vorwaermVolumen;
		/// <summary>
		/// Set by either PrepareLeistung overload.
		/// </summary>
		protected double _P_NennleistungBereitschaft;
		protected double _P_NennleistungVorwaermung;

		/// <summary>
		/// Stored by Calculate just before Init, for use during the step loop.
		/// </summary>
		protected bool _fastAbort;
		protected bool _speicherMuessenAmEndeVollSein;

		// berechnet...
		protected double _bereitschaftsVerlustleistung;
		protected double _vorwaermVerlustleistung;
		/// <summary>
		/// Code here treats _vorwaermungCalculation as optional, with null meaning no preheat
		/// stage, and _bereitschaftCalculation as required.
		/// </summary>
		protected ISpeicherCalculation _bereitschaftCalculation;
		protected ISpeicherCalculation _vorwaermungCalculation;

		public Dataseries BedarfMitVerlusten { get; private set; }
		public Dataseries Abgabe { get; private set; }
		public Dataseries AbgabeVorwaermung { get; private set; }
		public Dataseries AbgabeBereitschaft { get; private set; }
		public Dataseries VorwaermungAnBereitschaft { get; private set; }
		public Dataseries Nutzwaerme { get; private set; }

		public Dataseries SpeicherMittelTemperaturBereitschaft { get; private set; }
		public Dataseries SpeicherMittelTemperaturVorwaermung { get; private set; }
		public Dataseries SpeicherAustrittsTemperaturBereitschaft { get; private set; }
		public Dataseries SpeicherAustrittsTemperaturVorwaermung { get; private set; }

		/// <summary>
		/// Replaced with a fresh instance on each recalculation rather than reset in place.
		/// </summary>
		public Minimalkapazitaet Minimalkapazitaet { get; private set; }


		protected abstract void CalculateVerluste();
		protected abstract void Init();


		public SpeicherCalculationError Error
		{
			get
			{
				// An error in the standby stage takes precedence over one in the preheat stage.
				if (_bereitschaftCalculation != null && _bereitschaftCalculation.Error.Occurred)
					return _bereitschaftCalculation.Error;

				if (_vorwaermungCalculation != null && _vorwaermungCalculation.Error.Occurred)
					return _vorwaermungCalculation.Error;

				return SpeicherCalculationError.NoError;
			}
		}

		public double BereitschaftsspeicherVerlustleistung
		{
			get { return _bereitschaftsVerlustleistung; }
		}

		protected Heizlinie(Model model, Dataseries bedarf, bool speicherlinie)
		{
			_model = model;
			_bedarf = bedarf;
			_heizen = _model.Heizen;
			_speicherlinie = speicherlinie;

			// All series start with Interval 1 (172800-slot arrays); the Calculate methods below
			// re-init them with the demand or supply timing.
			BedarfMitVerlusten = new Dataseries("Heizlinie::BedarfMitVerlusten", 1);
			_bedarfMitVerteilverlusten = new Dataseries("Heizlinie::BedarfMitVerteilverlusten", 1);

			SpeicherMittelTemperaturBereitschaft = new Dataseries("Heizlinie::SpeicherMittelTemperaturBereitschaft", 1);
			SpeicherMittelTemperaturVorwaermung = new Dataseries("Heizlinie::SpeicherMittelTemperaturVorwaermung", 1);
			SpeicherAustrittsTemperaturBereitschaft = new Dataseries("Heizlinie::SpeicherAustrittsTemperaturBereitschaft", 1);
			SpeicherAustrittsTemperaturVorwaermung = new Dataseries("Heizlinie::SpeicherAustrittsTemperaturVorwaermung", 1);

			Abgabe = new Dataseries("Heizlinie::Abgabe", 1);
			AbgabeBereitschaft = new Dataseries("Heizlinie::AbgabeBereitschaft", 1);
			AbgabeVorwaermung = new Dataseries("Heizlinie::AbgabeVorwaermung", 1);
			VorwaermungAnBereitschaft = new Dataseries("Heizlinie::VorwaermungAnBereitschaft", 1);
			Nutzwaerme = new Dataseries("Heizlinie::Nutzwaerme", 1);

			Minimalkapazitaet = new Minimalkapazitaet();
		}

		internal static Heizlinie Create(Model model, Dataseries bedarf, bool speicherlinie)
		{
			// Keine maps to one storage stage, EinSpeicher to the bivalent line and ZweiSpeicher
			// to the monovalent line; any other value throws.
			switch (model.Heizen.VorwaermungTyp)
			{
				case VorwaermungTyp.Keine:
					return new HeizlinieOhneVorwaermung(model, bedarf, speicherlinie);
				case VorwaermungTyp.EinSpeicher:
					return new HeizlinieBivalent(model, bedarf, speicherlinie);
				case VorwaermungTyp.ZweiSpeicher:
					return new HeizlinieMonovalent(model, bedarf, speicherlinie);
			}
			throw new ArgumentOutOfRangeException("Unbekannter Modus Vorwaermstufe.");
		}


		internal bool IsValid
		{ 
			get { return this.Abgabe.IsValid; }
		}

		internal int Wiederaufheizzeit
		{
			get
			{
				// How long supply keeps rising, by at least 10 per second, after the demand last
				// did, in seconds.
				return this.AbgabeBereitschaft.LastChange(10) - this._bedarf.LastChange(10);
			}
		}

		internal bool BedarfslinieUnterschritten
		{
			get
			{
				// True when Abgabe falls below BedarfMitVerlusten at any shared sample; an invalid
				// BedarfMitVerlusten makes MinAbstand return 0, so the result is false.
				return this.Abgabe.IsValid && Dataseries.MinAbstand(this.Abgabe, this.BedarfMitVerlusten).Wert < 0;
			}
		}

		internal bool DurchflusserwaermungErreicht
		{
			// Compares the steepest supply step with the steepest demand step, both per second.
			get { return this.AbgabeBereitschaft.MaxSteigung.Wert >= BedarfMitVerlusten.MaxSteigung.Wert; }
		}

		internal double AnteilVorwaermung
		{
			get
			{
				// Preheat share of total delivered energy: ranges 300 and 100 give 100 / 400 =
				// 0.25.
				double aUnge = this.AbgabeBereitschaft.ValueRange + this.AbgabeVorwaermung.ValueRange;
				double aVor = this.AbgabeVorwaermung.ValueRange;
				// Totals of 1 or less return 0 instead of dividing by a near-zero sum.
				if (aUnge <= 1)
					return 0;

				return aVor / aUnge;
			}
		}

		internal bool Ok
		{
			get
			{
				// Two or fewer samples in the standby output always fail the check.
				if (this.AbgabeBereitschaft.IsInvalid)
					return false;

				if (_heizen.Systemtyp == Systemtyp.Speichersystem)
				{
					// Ok recalculates the minimum capacity on every read for a Speichersystem.
					CalculateMinimalkapazitaet();

					return !BedarfslinieUnterschritten && !this.Minimalkapazitaet.Unterschritten;
				}
				else
				{
					return !BedarfslinieUnterschritten;
				}
			}
		}

		/// <summary>
		/// Longest unbroken run of rising standby output, in seconds. Non-rising steps are skipped,
		/// then each run is measured. With Interval 60 and step slopes 0, 5, 5, 0, 5, 5, 5, 0, runs
		/// of 120 and 180 give 180.
		/// </summary>
		internal int MaxKesselbindungBereitschaft
		{
			get
			{
				int maxBindung = 0;
				int i = 0;
				while (i < this.AbgabeBereitschaft.Count - 2)
				{
					while (i < this.AbgabeBereitschaft.Count - 2 && this.AbgabeBereitschaft.Steigung(i) <= 0)
					{
						i++;
					}

					int bindung = 0;
					while (i < this.AbgabeBereitschaft.Count - 2 && this.AbgabeBereitschaft.Steigung(i) > 0)
					{
						i++;
						bindung += this.AbgabeBereitschaft.Interval;
					}
					maxBindung = Math.Max(maxBindung, bindung);
				}
				return maxBindung;
			}
		}

		/// <summary>
		/// Total seconds across all steps with rising standby output, runs not required to be
		/// contiguous.
		/// </summary>
		internal int GesamteKesselbindungBereitschaft
		{
			get
			{
				int Bindung = 0;
				for (int i = 0; i <= this.AbgabeBereitschaft.Count - 2; i++)
				{
					if (this.AbgabeBereitschaft.Steigung(i) > 0)
					{
						Bindung += this.AbgabeBereitschaft.Interval;
					}
				}
				return Bindung;
			}
		}

		/// <summary>
		/// Same run measure as MaxKesselbindungBereitschaft, applied to the preheat output.
		/// </summary>
		internal int MaxKesselbindungVorwaermung
		{
			get
			{
				int maxBindung = 0;
				int i = 0;
				while (i < this.AbgabeVorwaermung.Count - 2)
				{
					while (i < this.AbgabeVorwaermung.Count - 2 && this.AbgabeVorwaermung.Steigung(i) <= 0)
					{
						i++;
					}

					int bindung = 0;
					while (i < this.AbgabeVorwaermung.Count - 2 && this.AbgabeVorwaermung.Steigung(i) > 0)
					{
						i++;
						bindung += this.AbgabeVorwaermung.Interval;
					}
					maxBindung = Math.Max(maxBindung, bindung);
				}
				return maxBindung;
			}
		}

		/// <summary>
		/// Total seconds of rising preheat output.
		/// </summary>
		internal int GesamteKesselbindungVorwaermung
		{
			get
			{
				int Bindung = 0;
				for (int i = 0; i <= this.AbgabeVorwaermung.Count - 2; i++)
				{
					if (this.AbgabeVorwaermung.Steigung(i) > 0)
					{
						Bindung += this.AbgabeVorwaermung.Interval;
					}
				}
				return Bindung;
			}
		}

		internal List<Dataseries> DatenreihenEnergie
		{
			get
			{
				// A new list on each read; the four temperature series are handled separately by
				// every bulk method below.
				return new List<Dataseries>() { this.BedarfMitVerlusten, this.Abgabe, this.AbgabeBereitschaft, this.AbgabeVorwaermung, this.VorwaermungAnBereitschaft, this.Nutzwaerme };
			}
		}

		/// <summary>
		/// Copies Visible and VisibilityChanged flags from another line so display settings survive
		/// a recalculation; null leaves everything as it is.
		/// </summary>
		internal void SetVisibility(Heizlinie source)
		{
			if (source == null)
				return;

			this.BedarfMitVerlusten.Visible = source.BedarfMitVerlusten.Visible;
			this.Abgabe.Visible = source.Abgabe.Visible;
			this.AbgabeBereitschaft.Visible = source.AbgabeBereitschaft.Visible;
			this.AbgabeVorwaermung.Visible = source.AbgabeVorwaermung.Visible;
			this.VorwaermungAnBereitschaft.Visible = source.VorwaermungAnBereitschaft.Visible;
			this.Nutzwaerme.Visible = source.Nutzwaerme.Visible;

			this.SpeicherMittelTemperaturBereitschaft.Visible = source.SpeicherMittelTemperaturBereitschaft.Visible;
			this.SpeicherMittelTemperaturVorwaermung.Visible = source.SpeicherMittelTemperaturVorwaermung.Visible;
			this.SpeicherAustrittsTemperaturBereitschaft.Visible = source.SpeicherAustrittsTemperaturBereitschaft.Visible;
			this.SpeicherAustrittsTemperaturVorwaermung.Visible = source.SpeicherAustrittsTemperaturVorwaermung.Visible;


			this.BedarfMitVerlusten.VisibilityChanged = source.BedarfMitVerlusten.VisibilityChanged;
			this.Abgabe.VisibilityChanged = source.Abgabe.VisibilityChanged;
			this.AbgabeBereitschaft.VisibilityChanged = source.AbgabeBereitschaft.VisibilityChanged;
			this.AbgabeVorwaermung.VisibilityChanged = source.AbgabeVorwaermung.VisibilityChanged;
			this.VorwaermungAnBereitschaft.VisibilityChanged = source.VorwaermungAnBereitschaft.VisibilityChanged;
			this.Nutzwaerme.VisibilityChanged = source.Nutzwaerme.VisibilityChanged;


			this.SpeicherMittelTemperaturBereitschaft.VisibilityChanged = source.SpeicherMittelTemperaturBereitschaft.VisibilityChanged;
			this.SpeicherMittelTemperaturVorwaermung.VisibilityChanged = source.SpeicherMittelTemperaturVorwaermung.VisibilityChanged;
			this.SpeicherAustrittsTemperaturBereitschaft.VisibilityChanged = source.SpeicherAustrittsTemperaturBereitschaft.VisibilityChanged;
			this.SpeicherAustrittsTemperaturVorwaermung.VisibilityChanged = source.SpeicherAustrittsTemperaturVorwaermung.VisibilityChanged;
		}

		internal void HideAll()
		{
			this.DatenreihenEnergie.ForEach(x => x.Visible = false);

			this.SpeicherMittelTemperaturBereitschaft.Visible = false;
			this.SpeicherMittelTemperaturVorwaermung.Visible = false;
			this.SpeicherAustrittsTemperaturBereitschaft.Visible = false;
			this.SpeicherAustrittsTemperaturVorwaermung.Visible = false;

			this.DatenreihenEnergie.ForEach(x => x.VisibilityChanged = false);

			this.SpeicherMittelTemperaturBereitschaft.VisibilityChanged = false;
			this.SpeicherMittelTemperaturVorwaermung.VisibilityChanged = false;
			this.SpeicherAustrittsTemperaturBereitschaft.VisibilityChanged = false;
			this.SpeicherAustrittsTemperaturVorwaermung.VisibilityChanged = false;
		}

		internal void Clear()
		{
			this.DatenreihenEnergie.ForEach(x => x.Clear());

			this.SpeicherMittelTemperaturBereitschaft.Clear();
			this.SpeicherMittelTemperaturVorwaermung.Clear();
			this.SpeicherAustrittsTemperaturBereitschaft.Clear();
			this.SpeicherAustrittsTemperaturVorwaermung.Clear();

			this.Minimalkapazitaet = new Minimalkapazitaet();
		}

		internal void TrimLast()
		{
			// Energy series drop trailing steps rising less than 10 per second, temperature series
			// those changing less than 0.1.
			this.DatenreihenEnergie.ForEach(x => x.TrimLast(10));

			this.SpeicherMittelTemperaturBereitschaft.TrimLast(0.1);
			this.SpeicherMittelTemperaturVorwaermung.TrimLast(0.1);
			this.SpeicherAustrittsTemperaturBereitschaft.TrimLast(0.1);
			this.SpeicherAustrittsTemperaturVorwaermung.TrimLast(0.1);
		}

		internal void ZeitErweitern(int stoppZeit)
		{
			this.DatenreihenEnergie.ForEach(x => x.ZeitErweitern(stoppZeit));
			this.SpeicherMittelTemperaturBereitschaft.ZeitErweitern(stoppZeit);
			this.SpeicherMittelTemperaturVorwaermung.ZeitErweitern(stoppZeit);
			this.SpeicherAustrittsTemperaturBereitschaft.ZeitErweitern(stoppZeit);
			this.SpeicherAustrittsTemperaturVorwaermung.ZeitErweitern(stoppZeit);
		}

		internal void ChangeIntervall(int neuesIntervall)
		{
			// Every series gets the same new interval so their indices stay aligned.
			this.DatenreihenEnergie.ForEach(x => x.ChangeIntervall(neuesIntervall));

			this.SpeicherMittelTemperaturBereitschaft.ChangeIntervall(neuesIntervall);
			this.SpeicherMittelTemperaturVorwaermung.ChangeIntervall(neuesIntervall);
			this.SpeicherAustrittsTemperaturBereitschaft.ChangeIntervall(neuesIntervall);
			this.SpeicherAustrittsTemperaturVorwaermung.ChangeIntervall(neuesIntervall);
		}

		internal void PrepareVolumen(double bereitschaftsVolumen, double vorwaermVolumen)
		{
			this._bereitschaftsVolumen = bereitschaftsVolumen;
			this._vorwaermVolumen = vorwaermVolumen;

			// CalculateVerluste runs before CalculateBedarfMitVerlusten, which reads
			// _bereitschaftsVerlustleistung.
			this.CalculateVerluste();
			this.CalculateBedarfMitVerlusten();
		}

		internal void PrepareLeistung()
		{
			// Storage systems use the heat-exchanger rating, other systems the configured power in
			// SI units.
			if (_model.Heizen.Systemtyp == Systemtyp.Speichersystem)
			{
				_P_NennleistungBereitschaft = _heizen.Bereitschaft.NennleistungWT;
				_P_NennleistungVorwaermung = _heizen.Vorwaermung.NennleistungWT;
			}
			else
			{
				_P_NennleistungBereitschaft = _heizen.Bereitschaft.Leistung.SIValue;
				_P_NennleistungVorwaermung = _heizen.Vorwaermung.Leistung.SIValue;
			}
		}


		internal void PrepareLeistung(double P_NennleistungBereitschaft, double P_NennleistungVorwaermung)
		{
			this._P_NennleistungBereitschaft = P_NennleistungBereitschaft;
			this._P_NennleistungVorwaermung = P_NennleistungVorwaermung;
		}

		internal void Calculate(bool fastAbort, bool speicherMuessenAmEndeVollSein)
		{
			if (this._bereitschaftsVolumen == 0)
				return;

			this._fastAbort = fastAbort;
			this._speicherMuessenAmEndeVollSein = speicherMuessenAmEndeVollSein;

			// Init runs before the step loop that uses the stage calculations, and Abgabe is
			// summed before Nutzwaerme reads it.
			this.Init();
			this.CalculateSpeicher();

			this.CalculateSummeAbgabe();
			this.CalculateNutzwaerme();
		}

		private bool KesselInBetrieb
		{
			get
			{
				// The boiler counts as running while either stage reports it.
				if (_vorwaermungCalculation == null)
					return _bereitschaftCalculation.KesselInBetrieb;

				return _vorwaermungCalculation.KesselInBetrieb || _bereitschaftCalculation.KesselInBetrieb;
			}
		}

		/// <summary>
		/// Advances both storage stages one demand interval at a time. Any stage error or exception
		/// aborts both stages and leaves the results as far as they got.
		/// </summary>
		private void CalculateSpeicher()
		{
			try
			{
				// Starts at 1, since each step reads the demand rise from index to index+1.
				int index = 1;

				var T = _bedarf.StartTime;
				var maxIndex = (2 * 24 * 3600) / _bedarf.Interval; // zwei Tage...

				var kaltesWasserTemp = _heizen.Ruecklauftemperatur;

				// && binds tighter than ||: stepping continues through the whole demand, then past
				// it only while the boiler runs and two days' worth of intervals is not exceeded.
				while (index < _bedarf.Count || index < maxIndex && KesselInBetrieb)
				{
					double alphaBered = 0;
					double alphaK_dot = 0;

					// Past the last demand step both rates stay 0, so only standby behaviour is
					// simulated.
					if (index < _bedarf.Count - 1)
					{
						double dQ_dT = (_bedarf.Data[index + 1] - _bedarf.Data[index]) / _bedarf.Interval;
						// Read before this step's Calculate, so this is the outlet temperature
						// left by the previous step.
						double T_E = _bereitschaftCalculation.SpeicheraustrittsTemperatur;
						// Below a 10 K spread the rates are set to 0 rather than divided by a tiny
						// difference.
						if (T_E - kaltesWasserTemp < 10) //bei sehr geringer Differenz
						{
							alphaBered = 0;
							alphaK_dot = 0;
						}
						else
						{
							// Demand rate per kelvin of spread: a rise of 1000 per second with
							// outlet 60 °C and inlet 10 °C gives 20.
							alphaBered = dQ_dT / (T_E - kaltesWasserTemp);

							alphaK_dot = _model.VerteilverlustLeistung / (T_E - kaltesWasserTemp);
						}
					}

					// The preheat stage runs first because its outlet temperature is the standby
					// stage's inlet.
					if (_vorwaermungCalculation != null)
					{
						_vorwaermungCalculation.Calculate(index, alphaBered, 0, kaltesWasserTemp);
						if (_vorwaermungCalculation.Error.Occurred)
						{
							// wenn Vorwärmung schon nicht geht, gibts auch keine Berechnung.
							_bereitschaftCalculation.Abort();
							_vorwaermungCalculation.Abort();
							return;
						}
					}

					_bereitschaftCalculation.Calculate(index, alphaBered, alphaK_dot, _vorwaermungCalculation == null ? kaltesWasserTemp : _vorwaermungCalculation.SpeicheraustrittsTemperatur);
					if (_bereitschaftCalculation.Error.Occurred)
					{
						_bereitschaftCalculation.Abort();
						_vorwaermungCalculation?.Abort();
						return;
					}

					index++;
					T += _bedarf.Interval;
				}
			}
			catch
			{
				// An exception from either stage also ends the run with both stages aborted.
				_bereitschaftCalculation.Abort();
				_vorwaermungCalculation?.Abort();
			}
		}


		/// <summary>
		/// Adds losses to the demand. The first sample is copied unchanged; standby losses accrue
		/// every step, and distribution losses only before lastChangeIndex.
		/// </summary>
		internal void CalculateBedarfMitVerlusten()
		{
			this.BedarfMitVerlusten.Init(_bedarf.StartTime, _bedarf.Interval);
			this._bedarfMitVerteilverlusten.Init(_bedarf.StartTime, _bedarf.Interval);

			// Loss power times the interval gives the loss per step.
			double bereitschaftVerlustleistungMitModell = this._bereitschaftsVerlustleistung * _bedarf.Interval;
			double verteilVerlustleistungMitModell = this._model.VerteilverlustLeistung * _bedarf.Interval;

			/// Verluste über die Zeit kumuliert
			double bereitschaftsVerluste = 0;
			double verteilVerluste = 0;

			// The index derived from the time at which demand last rises by at least 1 per second
			// bounds how long distribution losses accrue.
			int lastChangeIndex = this._bedarf.LastChange(1) / this._bedarf.Interval;

			this.BedarfMitVerlusten.Add(this._bedarf.Data[0]);
			for (int i = 1; i < this._bedarf.Count; i++)
			{
				//Verluste aufsummieren
				this.BedarfMitVerlusten.Add(this._bedarf.Data[i] + bereitschaftsVerluste + verteilVerluste);

				this._bedarfMitVerteilverlusten.Add(this._bedarf.Data[i] + verteilVerluste);

				// Losses are added after the sample is written. With 50 per step, samples 1, 2 and
				// 3 carry 0, 50 and 100.
				bereitschaftsVerluste += bereitschaftVerlustleistungMitModell;

				if (i < lastChangeIndex)
				{
					verteilVerluste += verteilVerlustleistungMitModell;
				}
			}
		}

		/// <summary>
		/// Useful heat is the delivered energy minus accumulated losses. While demand lasts both
		/// loss types are subtracted, after it only standby losses.
		/// </summary>
		private void CalculateNutzwaerme()
		{
			Nutzwaerme.Init(Abgabe.StartTime, Abgabe.Interval);

			double verlust_delta = (_model.VerteilverlustLeistung + _bereitschaftsVerlustleistung) * Abgabe.Interval;
			double nutz_last = 0;
			for (int i = 0; i < _bedarf.Count; i++)
			{
				Nutzwaerme.Add(Abgabe.Data[i] - nutz_last);
				nutz_last += verlust_delta;
			}

			// After the demand ends, only the standby loss keeps growing.
			verlust_delta = _bereitschaftsVerlustleistung * Abgabe.Interval;
			for (int i = _bedarf.Count; i < Abgabe.Count; i++)
			{
				Nutzwaerme.Add(Abgabe.Data[i] - nutz_last);
				nutz_last += verlust_delta;
			}
		}

		private void CalculateSummeAbgabe()
		{
			// Without a preheat stage, Abgabe is just a copy of the standby output.
			Abgabe.InitFrom(AbgabeBereitschaft);

			if (_heizen.VorwaermungTyp == VorwaermungTyp.Keine)
				return;

			// Sums sample by sample. If the preheat series is shorter, its last value is added to
			// the remaining samples. If it is longer, Abgabe is extended: standby [a0, a1, a2]
			// with preheat [v0..v4] ends with a2+v3 and a2+v4.
			int n = Abgabe.Count - 1;
			int m = VorwaermungAnBereitschaft.Count - 1;

			int i = 0;
			for (i = 0; i <= Math.Min(n, m); i++)
			{
				Abgabe.Data[i] += VorwaermungAnBereitschaft.Data[i];
			}
			if (n >= m)
			{
				double last = VorwaermungAnBereitschaft.Last;
				for (i = m + 1; i <= n; i++)
				{
					Abgabe.Data[i] += last;
				}
			}
			else
			{
				double last = Abgabe.Last - VorwaermungAnBereitschaft.Data[n];
				for (i = n + 1; i <= m; i++)
				{
					Abgabe.Add(last + VorwaermungAnBereitschaft.Data[i]);
				}
			}
		}

		internal void ClearMinimalkapazitaet()
		{
			Minimalkapazitaet = new Minimalkapazitaet();
		}

		/// <summary>
		/// Checks whether the standby storage keeps the required minimum reserve while heating;
		/// only storage systems are evaluated. The required value scales with 1 − 0.5 × delay, so a
		/// delay of 0.2 gives factor 0.9.
		/// </summary>
		internal void CalculateMinimalkapazitaet()
		{
			this.Minimalkapazitaet = new Minimalkapazitaet();
			if (this._heizen.Systemtyp != Systemtyp.Speichersystem)
				return;

			//Minimal erforderliche Leistung (7.3.1.2)
			double faktorVerzoegerung = 1 - 0.5 * this._heizen.Bereitschaft.VerzoegerungSpeicher.SIValue;
			// The required rate is delay factor × load factor × volumetric heat capacity × volume
			// × temperature rise. Cp times Rho is treated as J/(m³·K).
			this.Minimalkapazitaet.Wert = faktorVerzoegerung * this._heizen.Lastfaktor * DiwaKonstanten.Cp * DiwaKonstanten.Rho * this._bereitschaftsVolumen * (this._model.Zapftemperatur - this._heizen.KaltwasserTemperatur.SIValue);

			//Speicherinhalt (7.3.3)
			double SpeicherWaermeinhalt = this._heizen.SpeicherWaermeinhalt(this._bereitschaftsVolumen, this._heizen.Bereitschaft.SpeicherTemperatur.SIValue, this._heizen.KaltwasserTemperatur.SIValue);

			// Pads the demand with its last value so every supply index below is also valid in
			// BedarfMitVerlusten.
			this.BedarfMitVerlusten.ZeitErweitern(this.Abgabe.StopTime);

			int i = 0;
			// Each pass skips steps rising 10 per second or less, then marks the following heating
			// phase from begin to end.
			while (i < this.AbgabeBereitschaft.Count - 2)
			{
				// Demand at the start of this pass is the baseline for how much was drawn during
				// the next heating phase.
				double bedarf0 = this.BedarfMitVerlusten.Data[i];

				while (i < this.AbgabeBereitschaft.Count - 1 && this.AbgabeBereitschaft.Steigung(i) <= 10)
				{
					i++;
				}
				int begin = i;
				while (i < this.AbgabeBereitschaft.Count - 1 && this.AbgabeBereitschaft.Steigung(i) > 10)
				{
					i++;
				}
				int end = i;
				// No further heating phase means the scan is done.
				if (begin == end) // Fernwärme ...
					return; // Fertig...


				// Only samples where demand since the baseline exceeds the storage heat content
				// are checked, since until then the stored heat covers it.
				for (int j = begin; j < end; j++)
				{
					//Minimale erforderliche Bereitschaftskapazität bei Anheizen (7.3.2)
					if (this.BedarfMitVerlusten.Data[j] - bedarf0 > SpeicherWaermeinhalt)
					{
						// The margin is supply minus demand, floored at 0.
						var wert = Math.Max(0, (this.Abgabe.Data[j] - this.BedarfMitVerlusten.Data[j]));
						// A margin below the requirement marks the capacity as undershot at that
						// sample and ends the scan; otherwise the sample is recorded when its
						// margin is below IstWert or IstWert is 0.
						if (wert < this.Minimalkapazitaet.Wert)
						{
							this.Minimalkapazitaet.Unterschritten = true;
							this.Minimalkapazitaet.Index = j;
							this.Minimalkapazitaet.IstBedarf = this.BedarfMitVerlusten.Data[j];
							this.Minimalkapazitaet.IstHeizen = this.Abgabe.Data[j];
							return;
						}
						else if (wert < this.Minimalkapazitaet.IstWert || this.Minimalkapazitaet.IstWert == 0)
						{
							this.Minimalkapazitaet.Index = j;
							this.Minimalkapazitaet.IstBedarf = this.BedarfMitVerlusten.Data[j];
							this.Minimalkapazitaet.IstHeizen = this.Abgabe.Data[j];
						}
					}

				}
			}
		}

	}
}

/*
 * A time series sampled every Interval seconds from StartTime, mostly holding cumulative values,
 * where the difference between neighbouring samples is what accrued in that interval. Values live
 * in Data up to Count; the array starts sized for two days of samples and doubles when Add finds
 * it full. Series are filled by Add, the spreading Add(dauer, wert), Insert and ZeitErweitern.
 * They are reshaped by ChangeIntervall, Trim or Rotieren and read through slope, index and CSV
 * helpers. Max, Min and MaxSteigung are cached, and Clear, ChangeIntervall, Insert and Rotieren
 * reset the flags that force a recount.
 */
using System;
using System.Linq;
using System.Text;

namespace QuareTix.DiwaCalculations
{
	public class Dataseries
	{
		private string _name;

		/// <summary>
		/// Cached result of Max, only meaningful while _maxValid is true; _min below follows the
		/// same pattern.
		/// </summary>
		private double _max;
		private bool _maxValid;

		private double _min;
		private bool _minValid;

		/// <summary>
		/// Cached result of MaxSteigung; the property hands out this same instance, so changing the
		/// returned object changes the cache.
		/// </summary>
		private Datenpunkt _maxSteigung;
		private bool _maxSteigungValid;

		/// <summary>
		/// Capacity of Data. Count never exceeds it, and entries at or past Count are not part of
		/// the series.
		/// </summary>
		private int _length;
		public double[] Data;
		public int Count { get; private set; }

		public int Interval { get; private set; }

		public int StartTime { get; private set; }

		/// <summary>
		/// End of the last interval, not the time of the last sample: StartTime 0, Interval 60 and
		/// Count 3 give 180, while the last sample sits at 120.
		/// </summary>
		public int StopTime { get { return StartTime + this.Count * this.Interval; } }

		public double Last { get { return this.Count > 0 ? this.Data[this.Count - 1] : 0; } }

		public int Range { get { return this.StopTime - this.StartTime; } }

		/// <summary>
		/// For a cumulative series, the total accrued between the first and last sample; 0 when
		/// empty.
		/// </summary>
		public double ValueRange { get { return this.Count > 0 ? this.Last - this.Data[0] : 0; } }

		public bool Visible { get; set; }
		public bool VisibilityChanged { get; set; }

		/// <summary>
		/// Min starts at 0 and Max starts at 0, so Min equal to Max means every counted sample is
		/// zero.
		/// </summary>
		public bool IsEmpty { get { return this.IsInvalid || (this.Min == this.Max && this.Last == 0); } }
		public bool IsInvalid { get { return !this.IsValid; } }
		/// <summary>
		/// A series needs at least three samples to count as valid.
		/// </summary>
		public bool IsValid { get { return this.Count > 2; } }

		internal Dataseries(string name, int intervall)
		{
			this._name = name;

			this.Interval = intervall;

			this.Visible = false;

			// Clear sizes the array from Interval, so Interval has to be set first.
			Clear();
		}
		internal Dataseries(Dataseries source) : this(source._name, source.Interval)
		{
			InitFrom(source);
		}

		internal void Clear()
		{
			this.Count = 0;

			// Two days in seconds divided by Interval: Interval 1 gives 172800 slots and 60 gives
			// 2880; Interval 0 throws DivideByZeroException.
			this._length = (2 * 24 * 3600) / this.Interval;
			this.Data = new double[this._length];

			this._maxSteigungValid = false;
			this._maxValid = false;
			this._minValid = false;
		}

		internal void InitFrom(Dataseries source)
		{
			// Clear sizes Data from this series' current Interval before the source Interval is
			// copied; Add grows the array if the source holds more samples.
			this.Clear();
			this._name = source._name;
			this.Interval = source.Interval;
			this.StartTime = source.StartTime;
			for (int i = 0; i < source.Count; i++)
			{
				this.Add(source.Data[i]);
			}
		}

		internal bool Equals(Dataseries other)
		{
			// Series are equal only with the same Count, Interval and StartTime and every sample
			// matching under MathHelper.Equal.
			if (this.Count != other.Count || this.Interval != other.Interval || this.StartTime != other.StartTime)
				return false;

			for (int i = 0; i < this.Count; i++)
			{
				if (!MathHelper.Equal(this.Data[i], other.Data[i]))
					return false;
			}
			return true;
		}


		/// <summary>
		/// Smallest pointwise difference reihe1 minus reihe2 over their common length, with the
		/// time of that sample; a negative Wert means reihe1 dips below reihe2. Either series
		/// having two or fewer samples gives (0, 0).
		/// </summary>
		internal static Datenpunkt MinAbstand(Dataseries reihe1, Dataseries reihe2)
		{
			if (reihe1.IsInvalid || reihe2.IsInvalid)
				return new Datenpunkt(0, 0);

			// Starting at Double.MaxValue lets the first common sample replace it.
			var diff = new Datenpunkt(Double.MaxValue, -1);
			for (int i = 0; i < reihe1.Count && i < reihe2.Count; i++)
			{
				double d = (reihe1.Data[i] - reihe2.Data[i]);
				if (d < diff.Wert)
				{
					diff.Wert = d;
					diff.Zeit = reihe1.Zeit(i);
				}
			}
			return diff;
		}

		internal void ChangeIntervall(int neuesIntervall)
		{
			if (this.Interval == neuesIntervall)
				return;

			// Coarser interval: n uses integer division, and the loop keeps the last sample of
			// each block of n. Old Interval 1, new 60 and Count 180 give Count 3, keeping indices
			// 59, 119 and 179; a partial block at the end is dropped.
			if (neuesIntervall > this.Interval)
			{
				//größeres Intervall, nur jeden n-ten Wert nehmen
				int n = neuesIntervall / this.Interval;
				this.Count /= n;
				int j = 0; // Zähler Zielarray
				int i = n - 1; // Zähler Quellarray

				for (int x = 0; x < this.Count; x++)
				{
					this.Data[j] = this.Data[i];
					j++;
					i += n;
				}
			}
			else
			{
				//kleineres Intervall
				int n = this.Interval / neuesIntervall;
				// Finer interval: the array is grown before copying, and each old sample is
				// repeated n times.
				this.ChangeSize(this.Count * n);
				int j = this.Count * n - 1; // Zähler Zielarray
				// Walking from the end keeps unread samples intact because the target j never
				// falls below the source i: Count 3 with n 2 turns a, b, c into a, a, b, b, c, c.
				for (int i = this.Count - 1; i >= 0; i--)
				{
					double tmp = this.Data[i];
					for (int k = 0; k < n; k++)
					{
						this.Data[j] = tmp; //alle n "Rest-"Plätze dazwischen werden mit dem gleichen Wert aufgefüllt
						j--;
					}
				}
				this.Count *= n;
			}

			this.Interval = neuesIntervall;

			this._maxSteigungValid = false;
			this._maxValid = false;
			this._minValid = false;
		}

		/// <summary>
		/// Only grows; the first Count values are copied and a smaller size is ignored.
		/// </summary>
		private void ChangeSize(int newSize)
		{
			if (newSize <= this._length)
				return;

			double[] neu = new double[newSize];
			for (int i = 0; i < this.Count; i++)
			{
				neu[i] = this.Data[i];
			}
			this._length = newSize;
			this.Data = neu;
		}

		internal void GetCsvData(StringBuilder output, double faktor, double offset)
		{
			string line = "Minute;kWh";
			output.AppendLine(line);
			// Count 0 or 1 yields only the header line.
			for (int i = 00; i <= Count - 2; i++)
			{
				// Each row is the energy in one interval, divided by faktor and less offset, on
				// its own line.
				output.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0};{1}", i, (this.Data[i + 1] - this.Data[i]) / faktor - offset));
			}
		}

		/// <summary>
		/// Integer division truncates toward zero: StartTime 100, Interval 60 and zeit 50 give
		/// index 0, not -1.
		/// </summary>
		internal int GetIndex(int zeit)
		{
			return (zeit - this.StartTime) / this.Interval;
		}

		/// <summary>
		/// Hinzufügen einen kumulierten Wertes
		/// </summary>
		internal void Add(double wert)
		{
			// A full array doubles its capacity before the write; Count above capacity signals a
			// broken invariant.
			if (this.Count == this._length)
			{
				//Länge verdoppeln
				this.ChangeSize(this._length * 2);
			}
			else if (this.Count > this._length)
			{
				throw new InvalidOperationException("Count > _length");
			}

			this.Data[this.Count] = wert;
			this.Count++;
		}

		/// <summary>
		/// Spreads wert evenly over dauer seconds, starting from Last. Interval 60, dauer 150, wert
		/// 300 and Last 10 append 130, 250 and a remainder sample of 310. A dauer of zero or less
		/// appends nothing.
		/// </summary>
		internal void Add(int dauer, double wert)
		{
			double delta = wert / dauer;
			double last = this.Last;
			while (dauer >= this.Interval)
			{
				last += delta * this.Interval;
				this.Add(last);
				dauer -= this.Interval;
			}

			//ggf. rest noch...
			if (dauer > 0)
			{
				this.Add(last + delta * dauer);
			}
		}

		/// <summary>
		/// Continues the series flat for dauer seconds; a remainder shorter than one Interval is
		/// dropped.
		/// </summary>
		internal void AddLast(int dauer)
		{
			int n = dauer / this.Interval;
			double last = this.Last;
			for (int i = 1; i <= n; i++)
			{
				this.Add(last);
			}
		}

		internal void Init(int start, int intervall)
		{
			// Clear runs with the previous Interval, so the initial capacity follows that value
			// until Add grows it.
			this.Clear();

			this.Interval = intervall;

			this.StartTime = start;
		}

		/// <summary>
		/// Neuen Wert einfügen in die kumulierte Funktion.
		/// Der übergebene Wert muss ggf. sinnvoll auf die Zeitintervalle verteilt werden!
		/// </summary>
		internal void Insert(int start, int dauer, double wert)
		{
			// The series is extended first so that stop_idx can be indexed.
			ZeitErweitern(start + dauer);
			// StartTime 0, Interval 60, start 120, dauer 180 and wert 90 give start_idx 2 and
			// stop_idx 4. Data[2..4] gain 30, 60 and 90, and every later sample gains 90.
			int start_idx = (start - this.StartTime) / this.Interval;
			int stop_idx = (start - this.StartTime + dauer) / this.Interval - 1;
			// When dauer is shorter than one Interval, stop_idx is start_idx-1. The ramp loop is
			// then skipped, and the second loop adds the whole wert from start_idx on.
			double delta = wert / (stop_idx - start_idx + 1);
			for (int i = start_idx; i <= stop_idx; i++)
			{
				this.Data[i] += delta * (i - start_idx + 1);
			}
			// Later samples get the full amount, so the series stays cumulative.
			for (int i = stop_idx + 1; i < this.Count; i++)
			{
				this.Data[i] += wert;
			}
			this._maxValid = false;
			this._minValid = false;
			this._maxSteigungValid = false;
		}

		/// <summary>
		/// The scan starts from 0, so Max is never below 0 even for an all-negative series.
		/// </summary>
		internal double Max
		{
			get
			{
				if (!this._maxValid)
				{
					this._max = 0;
					for (int i = 0; i < this.Count; i++)
					{
						this._max = Math.Max(this._max, this.Data[i]);
					}
					this._maxValid = true;
				}
				return this._max;
			}
		}

		/// <summary>
		/// The scan starts from 0, so Min is never above 0.
		/// </summary>
		internal double Min
		{
			get
			{
				if (!this._minValid)
				{
					this._min = 0;
					for (int i = 0; i < this.Count; i++)
					{
						this._min = Math.Min(this._min, this.Data[i]);
					}
					this._minValid = true;
				}
				return this._min;
			}

		}

		/// <summary>
		/// Largest step between neighbours, divided by Interval, with the time of the step's first
		/// sample. If no step is positive, Wert stays 0 and Zeit is StartTime.
		/// </summary>
		internal Datenpunkt MaxSteigung
		{
			get
			{
				if (this._maxSteigungValid)
					return this._maxSteigung;

				this._maxSteigung = new Datenpunkt(0, -1);
				int idx = 0;
				for (int i = 0; i <= this.Count - 2; i++)
				{
					double tmp = this.Data[i + 1] - this.Data[i];
					if (tmp > this._maxSteigung.Wert)
					{
						this._maxSteigung.Wert = tmp;
						idx = i;
					}
				}
				this._maxSteigung.Wert /= this.Interval;
				this._maxSteigung.Zeit = this.Zeit(idx);
				this._maxSteigungValid = true;
				return this._maxSteigung;
			}
		}

		internal double MittlereSteigung
		{
			get
			{
				if (this.Count < 2)
					return 0;

				// Average rise per second from the first to the last sample: values 0 and 600 over
				// Count 11 at Interval 60 give 1.
				return (this.Last - this.Data[00]) / ((this.Count - 1) * this.Interval);
			}
		}

		/// <summary>
		/// Rise per second between samples idx and idx+1.
		/// </summary>
		internal double Steigung(int idx)
		{
			return (this.Data[idx + 1] - this.Data[idx]) / this.Interval;
		}

		internal double SteigungUm(int zeit)
		{
			// Times outside the series, or at its last sample, yield 0.
			int idx = this.GetIndex(zeit);
			if (idx >= 00 && idx < this.Count - 1)
				return this.Steigung(idx);

			return 0;
		}


		internal int Zeit(int idx)
		{
			return this.StartTime + idx * this.Interval;
		}

		/// <summary>
		/// Reihe erweitern, sodass der Endzeitpunkt der Reihe nicht vor der neuen stoppZeit liegt.
		/// </summary>
		internal void ZeitErweitern(int neueStoppZeit)
		{
			if (neueStoppZeit <= this.StopTime)
				return;

			// Rounds up to whole intervals. With Interval 60, a gap of 1 s to 60 s adds one sample.
			int n = (neueStoppZeit - this.StopTime + this.Interval - 1) / this.Interval;
			// Padding repeats the last value, so the added time shows no rise.
			double last = this.Last;
			for (int i = 0; i < n; i++)
			{
				Add(last);
			}
		}

		/// <summary>
		/// Replaces each value y at elapsed time t with t·sin + y·cos, the y-coordinate of (t, y)
		/// rotated by winkel; winkel 0 leaves the data unchanged.
		/// </summary>
		internal void Rotieren(double winkel)
		{
			double cos = Math.Cos(winkel);
			double sin = Math.Sin(winkel);
			int Tmin = this.StartTime;
			int T = this.StartTime;
			for (int i = 0; i < this.Count; i++)
			{
				this.Data[i] = (T - Tmin) * sin + this.Data[i] * cos;
				T += this.Interval;
			}
			this._maxValid = false;
			this._minValid = false;
			this._maxSteigungValid = false;
		}

		/// <summary>
		/// Scans back from the last step for one whose slope reaches delta. The result is StartTime
		/// plus (idx+2) intervals, one interval past the sample that ends that step. With no such
		/// step the result is StartTime + Interval; an empty series gives 0.
		/// </summary>
		internal int LastChange(double delta)
		{
			if (this.Count == 0)
				return 0;

			int idx = this.Count - 2;
			while (idx >= 0 && this.Steigung(idx) < delta)
			{
				idx--;
			}
			// StartTime 0, Interval 60, Count 5 and a last qualifying step at idx 2 return 240.
			return this.StartTime + (idx + 2) * this.Interval;
		}


		/// <summary>
		/// löscht Anteile mit geringer Steigung am Anfang und Ende.
		/// </summary>
		internal void Trim(double delta)
		{
			// The tail is trimmed first, so TrimFirst works on the shortened Count.
			this.TrimLast(delta);
			this.TrimFirst(delta);
		}

		/// <summary>
		/// Drops leading samples while the signed slope stays below delta, shifting the rest to
		/// index 0. It stops at Count-2, so two samples remain when Count was at least two.
		/// </summary>
		internal void TrimFirst(double delta)
		{
			int idx = 00;
			while (idx < this.Count - 2 && this.Steigung(idx) < delta)
			{
				idx++;
			}
			for (int i = 0; i <= this.Count - idx - 1; i++)
			{
				this.Data[i] = this.Data[i + idx];
			}
			this.Count -= idx;
		}

		/// <summary>
		/// Drops trailing samples while the absolute slope of the final step stays below delta. idx
		/// stays at Count-2, so one sample remains at the end.
		/// </summary>
		internal void TrimLast(double delta)
		{
			int idx = this.Count - 2;
			while (idx >= 0 && Math.Abs(this.Steigung(idx)) < delta)
			{
				idx--;
				this.Count--;
			}
		}

		internal double Wert(int zeit)
		{
			// Times outside the sampled range yield 0.
			int idx = this.GetIndex(zeit);
			if (idx >= 00 && idx < this.Count)
				return this.Data[idx];

			return 0;
		}

		internal StringBuilder GetCsvData(double faktor, double offset)
		{
			StringBuilder output = new StringBuilder();
			string line = "Minute;kWh";
			output.AppendLine(line);
			for (int i = 00; i < this.Count - 1; i++)
			{
				double wert = (this.Data[i + 1] - this.Data[i]) / faktor - offset;
				// This overload writes one row per line, separated by a semicolon like the header,
				// with five decimals in the current culture. The StringBuilder overload uses the
				// invariant culture.
				line = $"{i};{wert:F5}";
				output.AppendLine(line);
			}
			return output;
		}
	}

	/// <summary>
	/// Mutable pair of a value and its time in seconds, used for extremes and distances.
	/// </summary>
	internal class Datenpunkt
	{
		internal double Wert;
		internal int Zeit;

		internal Datenpunkt(double wert, int zeit)
		{
			this.Wert = wert;
			this.Zeit = zeit;
		}
	}

}

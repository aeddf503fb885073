/*
 * Builds straight-line characteristic curves from pairs of performance data points and
 * interpolates a volume flow from a buffer temperature and an outlet temperature. The constructor
 * sorts the points by heating-water temperature and takes them two at a time. Each pair at one
 * buffer temperature becomes a Kennlinie: a line of flow over outlet temperature between its V_min
 * and V_max points. InterpoliereVolumenstrom evaluates two neighbouring curves at the outlet
 * temperature and interpolates linearly between them by buffer temperature. Rejected input leaves
 * the list empty and Valid false, and interpolation then has no curves to index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.DiwaCalculations
{
	class Stuetzpunkt
	{
		public double T_Austritt { get; set; } //°C

		public double Volumenstrom { get; set; } //l/h
	}

	class Kennlinie
	{
		public double T_Puffer { get; set; } //°C

		public Stuetzpunkt V_min { get; set; } = new Stuetzpunkt();

		public Stuetzpunkt V_max { get; set; } = new Stuetzpunkt();

		/// <summary>
		/// This is the flow change per kelvin of outlet temperature. If both points share one
		/// outlet temperature, the double division yields infinity or NaN.
		/// </summary>
		public double Steigung_V => (V_max.Volumenstrom - V_min.Volumenstrom) / (V_max.T_Austritt - V_min.T_Austritt);

		public bool LeistungBegrenzt(double T_Austritt)
		{
			// True when the requested outlet temperature lies below the outlet temperature of the
			// V_max point.
			return T_Austritt < V_max.T_Austritt;
		}

		public double Volumenstrom(double T_Austritt)
		{
			// Linear in outlet temperature through V_min. Example: V_min at 55 with flow 10 and
			// V_max at 45 with flow 20 give slope -1, so an outlet temperature of 50 yields 10 +
			// (-1)(50 - 55) = 15.
			return V_min.Volumenstrom + Steigung_V * (T_Austritt - V_min.T_Austritt);
		}
	}

	class FriwaInterpolation
	{
		public bool Valid => _kennlinien.Count > 0;

		private List<Kennlinie> _kennlinien = new List<Kennlinie>();

		public FriwaInterpolation(AbstractLeistungsdaten stuetzpunkte)
		{
			// At least two curves are required because FindeKennlinien always returns two indices.
			// An odd count or fewer than four points leaves the list empty.
			if (stuetzpunkte.Count % 2 != 0 || stuetzpunkte.Count < 4) //irgendwas wird hier falsch sein, wenn paare nicht passen
			{
				return;
			}

			// OrderBy is a stable sort, so the two points of one buffer temperature end up
			// adjacent, in input order.
			var sorted = stuetzpunkte.OrderBy(p => p.Heizwassertemperatur.SIValue).ToList();

			var i = 0;

			// Every point's heating-water flow must match the first point's within a relative
			// 0.0001; any other flow discards all curves.
			var vcurrent = sorted[0].Heizwasservolumenstrom.SIValue;
			for (; i < sorted.Count(); i += 2)
			{
				var kennlinie = new Kennlinie();
				_kennlinien.Add(kennlinie);

				kennlinie.T_Puffer = sorted[i].Heizwassertemperatur.SIValue;
				// Both points of a pair must share one buffer temperature. Otherwise the data is
				// not paired and all curves built so far are discarded.
				if (kennlinie.T_Puffer != sorted[i + 1].Heizwassertemperatur.SIValue)
				{
					_kennlinien.Clear();
					return;
				}

				if (!MathHelper.Equal(vcurrent, sorted[i].Heizwasservolumenstrom.SIValue, 0.0001))
				{
					_kennlinien.Clear();
					return;
				}

				// The point with the higher outlet temperature becomes V_min and the lower one
				// V_max, whatever the input order.
				if (sorted[i].Austrittstemperatur.SIValue > sorted[i + 1].Austrittstemperatur.SIValue)
				{
					//dauer ist hoechster austritt
					kennlinie.V_min.Volumenstrom = sorted[i].DauerleistungVolumenstrom.SIValue;
					kennlinie.V_min.T_Austritt = sorted[i].Austrittstemperatur.SIValue;

					kennlinie.V_max.Volumenstrom = sorted[i + 1].DauerleistungVolumenstrom.SIValue;
					kennlinie.V_max.T_Austritt = sorted[i + 1].Austrittstemperatur.SIValue;
				}
				else
				{
					//dauer ist niedrigster austritt
					kennlinie.V_max.Volumenstrom = sorted[i].DauerleistungVolumenstrom.SIValue;
					kennlinie.V_max.T_Austritt = sorted[i].Austrittstemperatur.SIValue;

					kennlinie.V_min.Volumenstrom = sorted[i + 1].DauerleistungVolumenstrom.SIValue;
					kennlinie.V_min.T_Austritt = sorted[i + 1].Austrittstemperatur.SIValue;
				}
			}
		}

		public double InterpoliereVolumenstrom(double T_Puffer, double T_Austritt)
		{
			var (kl1, kl2) = FindeKennlinien(T_Puffer, T_Austritt);

			// The result is capped at the V_max flow of the lower curve of the two.
			var maximumserlaubt = _kennlinien[kl1].V_max.Volumenstrom;

			var vStart = _kennlinien[kl1].Volumenstrom(T_Austritt);
			// Example: curves at buffer temperatures 60 and 70 give 10 and 14 at this outlet
			// temperature, so the slope is 0.4. A buffer temperature of 65 then gives 12 before
			// the cap.
			var vSteigung = (_kennlinien[kl2].Volumenstrom(T_Austritt) - vStart) / (_kennlinien[kl2].T_Puffer - _kennlinien[kl1].T_Puffer);

			var v = vStart + vSteigung * (T_Puffer - _kennlinien[kl1].T_Puffer);

			return Math.Min(maximumserlaubt, v);
		}

		private (int, int) FindeKennlinien(double T_Puffer, double T_Austritt)
		{
			int i = 0;
			// Stops at the first curve whose buffer temperature is at least the requested one, or
			// at the last index.
			for (; i < _kennlinien.Count - 1; i++)
			{
				if (_kennlinien[i].T_Puffer >= T_Puffer)
				{
					break;
				}
			}

			int ms1;
			int ms2;
			// At or below the first curve, the first two curves are used and the value is
			// extrapolated; at or beyond the last, the last two. Example with curves at 50, 60 and
			// 70: a buffer temperature of 55 stops at i=1 and picks (0,1); 65 runs to i=2 and
			// picks (1,2).
			if (i == 0)
			{
				ms1 = 0;
				ms2 = 1;
			}
			else if (i == _kennlinien.Count - 1)
			{
				ms1 = _kennlinien.Count - 2;
				ms2 = _kennlinien.Count - 1;
			}
			else
			{
				ms1 = i - 1;
				ms2 = i;
			}

			return (ms1, ms2);
		}
	}

}

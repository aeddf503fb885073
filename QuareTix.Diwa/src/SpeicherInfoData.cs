using System;
using System.Drawing;
using System.Windows.Forms;

using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
	/// <summary>
	/// Datenklasse für einen Speicher in der Gui.
	/// </summary>
	internal partial class SpeicherInfoData
	{
		public DbSpeicher Speicher { get; private set; }

		/// <summary>
		/// The setter is public but only derived classes can read it.
		/// </summary>
		public GetSpeicherDelegate GetAusgewaehlteBereitschaftsSpeicher { protected get; set; }

		public Berechnungsvariante Berechnungsvariante { get; set; }

		public bool MitTextVorwaermung { get; set; }

		public bool IstVorwaermspeicher { get; set; }

		public double Zapftemperatur { get; set; }

		public double Heiztemperatur { get; set; }

		public double Kaltwassertemperatur { get; set; }

		public double Speichertemperatur { get; set; }

		public double Ruecklauftemperatur
		{
			get
			{
				// Return temperature is the heating flow temperature minus the spread computed
				// from the tank's performance data, so it is only as valid as those data for the
				// current temperatures.
				return Heiztemperatur - Speicher.Leistungsdaten.CalcSpreizung(Speicher.Heizwasserbedarf, Zapftemperatur, Heiztemperatur, Kaltwassertemperatur, IstVorwaermspeicher, Speichertemperatur, Speicher.HeizwasserUserDefined.SIValue);
			}
		}

		public AbstractLeistungsdaten Leistungsdaten
		{
			get
			{
				return Speicher.Leistungsdaten;
			}
		}

		public bool MitLeistungsdaten
		{
			get
			{
				// VOV wird nie NTL/WWB zugerechnet
				return (Speicher.Typ != SpeicherTyp.Heizungswasser);
			}
		}

		public bool MitBereitschaftsteil
		{
			get
			{
				// WWB ohne NTL wird immer ohne Bereitschaftsteil angezeigt
				return (!IstVorwaermspeicher || (Speicher.Typ != SpeicherTyp.Heizungswasser));
			}
		}

		public double Bereitschaftsverluste
		{
			get
			{
				return Speicher.CalcBereitschaftsverluste(Speichertemperatur);
			}
		}

		public double FriwaRuecklaufTemperaturEingegeben { get; set; }

		public string Titel
		{
			get
			{
				string result = Speicher.Baureihe;

				if (MitTextVorwaermung)
				{
					result += TextHelper.LKK(IstVorwaermspeicher ? DiwaCalculations.Properties.Resources.rs_Vorwaermspeicher : DiwaCalculations.Properties.Resources.rs_Bereitschaftsspeicher);
				}
				return result;
			}
		}

		protected readonly Color COLOR_HINT = Color.FromArgb(230, 230, 230);

		protected readonly Color COLOR_WARNING = Color.FromArgb(255, 255, 225);
		
		/// <summary>
		/// Initialisira a new instance of the <see cref="SpeicherInfoData"/> class.
		/// </summary>
		public SpeicherInfoData(DbSpeicher speicher)
		{
			Speicher = speicher;
		}

		/// <summary>
		/// Leistungsdaten sind als Messwert vorhanden.
		/// </summary>
		protected bool LeistungsdatenGemessenVorhanden
		{
			get
			{
				return Leistungsdaten.HasPerformanceData(SpeicherPerformanceTyp.High, Zapftemperatur, Heiztemperatur)
					|| Leistungsdaten.HasPerformanceData(SpeicherPerformanceTyp.Low, Zapftemperatur, Heiztemperatur);
			}
		}

		/// <summary>
		/// Leistungsdaten sind nicht durch berechnen und auch nicht durch messen verfuegbar.
		/// </summary>
		protected bool LeistungsdatenNichtBerechenbar
		{
			get
			{
				// Es muss mindestens eine dabei sein: High
				var res = !Leistungsdaten.CalcLeistung(SpeicherPerformanceTyp.High, Zapftemperatur, Heiztemperatur, Kaltwassertemperatur, IstVorwaermspeicher, Speichertemperatur).Item1;

				// High performance data must always be calculable; Normalverteilung additionally needs a
				// High performance coefficient, so either failure marks the data as not
				// calculable.
				if (Berechnungsvariante == Berechnungsvariante.Normalverteilung)
				{
					// Bei Normalverteilung muessen beide Leistungsdaten vorhanden sein
					res |= !Leistungsdaten.CalcLeistungszahl(SpeicherPerformanceTyp.High, Zapftemperatur, Heiztemperatur, Kaltwassertemperatur).Item1;
				}
				return res;
			}
		}

		public bool Kaltwassertemperatur10C
		{
			get
			{
				// Temperatures are in kelvin: 283.15 K is 10 °C, matched within 0.01 K, so 283.155
				// counts as 10 °C and 283.17 does not.
				return MathHelper.Equal(283.15, Kaltwassertemperatur, 0.01);
			}
		}

		/// <summary>
		/// Gets the color of the background.
		/// </summary>
		/// <value>The color of the background.</value>
		public virtual Color BackgroundColor
		{
			get
			{
				// Bereitschaftsvolumen sehr klein
				if (MitLeistungsdaten && Speicher.BereitschaftsvolumenSehrKlein)
				{
					return COLOR_WARNING;
				}
				// Leistungsdaten nicht berechenbar
				if (MitLeistungsdaten && LeistungsdatenNichtBerechenbar)
				{
					return COLOR_HINT;
				}
				return Color.White;
			}
		}

		public virtual bool Auswaehlbar
		{
			get
			{
				return true;
			}
		}

		public void DrawHintRequest(DrawToolTipEventArgs e)
		{
			// Theme changes toolTip to ownerDrawn = true on XP/Vista, re-apply styles
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

			// The background is cleared in the same colour BackgroundColor gives the list entry,
			// so tooltip and entry match.
			e.Graphics.Clear(BackgroundColor);
			e.DrawBorder();

			// The 5-pixel text offset matches the 10-pixel padding GetTooltipSize adds, giving an
			// even margin on all sides.
			var point = new Point(5, 5);
			GuiHelper.DrawHintText(e.Graphics, GetTooltipMessage(), ref point, false, Color.Black);
		}

		protected virtual string GetTooltipMessage()
		{
			string result = Speicher.Baureihe;

			if (MitLeistungsdaten == false)
			{
				return result;
			}
			
			var zustaetzlicheMeldung = false;

			// This warning appears only for drinking-water tanks, although BackgroundColor flags any
			// tank type with a small standby volume.
			if (Speicher.BereitschaftsvolumenSehrKlein && Speicher.Typ == SpeicherTyp.Trinkwasser)
			{
				result += System.Environment.NewLine;
				result += System.Environment.NewLine;
				result += DiwaCalculations.Properties.Resources.rs_BereitschaftsvolumenZuKlein;
			}

			// Measured data apply only to 10 °C cold water, so any other cold-water temperature
			// adds a notice that the measured values may not fit.
			if (LeistungsdatenGemessenVorhanden && !Kaltwassertemperatur10C)
			{
				result += System.Environment.NewLine;
				result += System.Environment.NewLine;
				result += DiwaCalculations.Properties.Resources.rs_KaltwasserTemperaturNichtGleich10GradCelsius;

				zustaetzlicheMeldung = true;

			}
			else if (LeistungsdatenGemessenVorhanden == false && LeistungsdatenNichtBerechenbar == false)
			{
				// Leistungsdaten sind nicht als Messwert vorhanden, werden aber berechnet
				result += System.Environment.NewLine;
				result += System.Environment.NewLine;
				result += DiwaCalculations.Properties.Resources.rs_KeineMessdatenFuerAusgewaehltesProdukt;
				result += System.Environment.NewLine;
				result += System.Environment.NewLine;
				result += DiwaCalculations.Properties.Resources.rs_DieLeistungsdatenWerdenBerechnet;

				// Calculated data need no "can still be selected" note, unlike the two branches
				// that set this flag.
				zustaetzlicheMeldung = false;
			}
			// Leistung kann nicht berechnet werden
			else if (LeistungsdatenNichtBerechenbar)
			{
				result += System.Environment.NewLine;
				result += System.Environment.NewLine;
				result += DiwaCalculations.Properties.Resources.rs_KeineMessdatenKannNichtBerechnetWerden;

				zustaetzlicheMeldung = true;
			}

			if (zustaetzlicheMeldung)
			{
				result += System.Environment.NewLine;
				result += System.Environment.NewLine;
				result += DiwaCalculations.Properties.Resources.rs_DasProduktKannTrotzdemAusgewaehltWerden;
			}

			return result;
		}

		public Size GetTooltipSize()
		{
			// Built from the same message as the drawing, so the size always fits the drawn text
			// plus 5 pixels padding per side.
			return GuiHelper.MeasureText(GetTooltipMessage(), false) + new Size(10, 10);
		}
	}
}

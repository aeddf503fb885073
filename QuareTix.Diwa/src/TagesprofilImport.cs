/*
 * Reads a delimited text file of timed rows and turns it into a daily profile of cumulative
 * energy. Load splits every line on the separator into Importdaten, keeping blank lines as empty
 * arrays so that list index equals line number minus one. Import then uses the start row, columns,
 * units and decimal character. It takes the interval from the first two timestamps and sums each
 * row's energy, either read directly or derived from volume flow and temperature difference. Load
 * must run before Import. Import sets the number format that ReadDouble relies on. Rows and
 * columns are 1-based.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.Diwa
{
	internal class TagesprofilImport 
	{
		// Datei
		internal string Datei { get; set; }
		internal bool ImportdateiExistiert { get { return File.Exists(Datei); } }

		// Dateiformat
		internal ImportInhalt Inhalt { get; set; }
		internal ImportKodierung Kodierung { get; set; }
		internal ImportZeichen Dezimalzeichen { get; set; }
		internal ImportZeichen Trennzeichen { get; set; }

		// Datenzeilen
		internal IntModelValue Startzeile { get; private set; }

		// Spalten
		internal int SpalteUhrzeit { get; set; }
		internal int SpalteEnergie { get; set; }
		internal int SpalteVolumenstrom { get; set; }
		internal int SpalteTWW { get; set; }
		internal int SpalteTKW { get; set; }

		/// <summary>
		/// Sets only the cold-water column. Importdaten, Startzeile and both temperature values
		/// stay null with this constructor.
		/// </summary>
		internal TagesprofilImport(int spalteTKW)
		{
			this.SpalteTKW = spalteTKW;
		}

		// Einheiten
		internal TagesprofilEinheit EinheitVolumenstrom { get; set; }
		internal TagesprofilEinheit EinheitEnergie { get; set; }
		internal TagesprofilEinheit EinheitTemperatur { get; set; }
		
		// Kaltwasser / Warmwasser
		internal bool KaltwasserKonstant { get; set; }		
		internal FloatModelValue KaltwasserTemperatur { get; private set; }
		internal bool WarmwasserKonstant { get; set; }
		internal FloatModelValue WarmwasserTemperatur { get; private set; }
		
		private NumberFormatInfo _formatSettings;
		internal List<String[]> Importdaten { get; private set; }

		#region Initialisierung

		internal TagesprofilImport()
		{
			this.Importdaten = new List<string[]>();
			this.Datei = Resources.rs_BitteWaehlenSieEineDateiAus;
			// Temperatures are held in SI kelvin; 283.15 and 333.15 are the same defaults that
			// SetDefaultValues restores.
			this.KaltwasserTemperatur = new FloatModelValue("", Quantity.Temperatur, 283.15, 2, -1);
			this.KaltwasserTemperatur.InitMinMaxCheckUserValue(0, 100, Preferences.ModelErrorLogger);
			this.WarmwasserTemperatur = new FloatModelValue("", Quantity.Temperatur, 333.15, 2, -1);
			this.WarmwasserTemperatur.InitMinMaxCheckUserValue(0, 100, Preferences.ModelErrorLogger);
			// Startzeile is the 1-based row of the first data line, 3 by default.
			this.Startzeile = new IntModelValue("", Quantity.Dimensionslos, 3, 0, -1);
			this.Startzeile.InitMinMaxCheck(0, 1000000, Preferences.ModelErrorLogger);

			this.SetDefaultValues();
		}

		internal void SetDefaultValues()
		{
			this.Kodierung = ImportKodierung.Ascii;
			this.Dezimalzeichen = ImportZeichen.Komma;
			this.Trennzeichen = ImportZeichen.Semikolon;
			this.SpalteUhrzeit = 1;
			this.SpalteEnergie = 2;
			// Energy and volume flow share column 2 by default; Import reads only the one that
			// Inhalt selects.
			this.SpalteVolumenstrom = 2;
			this.SpalteTKW = 3;
			this.SpalteTWW = 4;
			this.Inhalt = ImportInhalt.Volumenstrom;
			this.EinheitVolumenstrom = TagesprofilEinheit.KubikmeterProStunde;
			this.EinheitEnergie = TagesprofilEinheit.Kilowattstunde;
			this.EinheitTemperatur = TagesprofilEinheit.Celsius;

			this.WarmwasserKonstant = false;
			this.KaltwasserKonstant = false;
			this.WarmwasserTemperatur.SIValue = 333.15;
			this.KaltwasserTemperatur.SIValue = 283.15;
			this.Startzeile.SIValue = 3;
		}

		private Encoding Encoding
		{
			// Only ASCII is supported; any other setting throws, and Load wraps that error with
			// its own message.
			get
			{
				if (Kodierung == ImportKodierung.Ascii)
					return Encoding.ASCII;
				else
					throw new Exception("Encoding not supported.");
			}
		}

		#endregion

		#region Import

		internal Tagesprofil Import()
		{
			Tagesprofil profil = new Tagesprofil(Preferences.ModelErrorLogger);

			double energie = 0;			
			// The decimal character comes from the setting, and the group separator is empty. With
			// Komma, "1,5" parses as 1.5.
			_formatSettings = new NumberFormatInfo();
			_formatSettings.NumberDecimalSeparator = Convert.ToString(GetZeichen(Dezimalzeichen));
			_formatSettings.NumberGroupSeparator = String.Empty;

			// Einheiten laden
			Unit EinheitVolumenstrom = Tagesprofil.GetEinheit(this.EinheitVolumenstrom);
			Unit EinheitEnergie = Tagesprofil.GetEinheit(this.EinheitEnergie);
			Unit EinheitTemperatur = Tagesprofil.GetEinheit(this.EinheitTemperatur);

			// Startzeit und Uhrzeit-Intervall auslesen
			int intervall = ReadUhrzeit(this.Startzeile.SIValue + 1, this.SpalteUhrzeit) - ReadUhrzeit(this.Startzeile.SIValue, this.SpalteUhrzeit);
			// The interval is the time difference between the first two data rows. The start time
			// lies one interval before the first row, so each value closes an interval. Example:
			// 00:15 and 00:30 give intervall 900 and startzeit 0. An interval outside 1 to 3600
			// seconds throws.
			int startzeit = (ReadUhrzeit(this.Startzeile.SIValue, this.SpalteUhrzeit) - intervall);
			if ((intervall <= 0) || (intervall > 3600)) throw new Exception(Resources.rs_DatenintervallKonnteNichtBestimmtWerden);

			// Profil initialisieren
			profil.Profil.Init(startzeit, intervall);

			// Profildaten importieren (energie beginnt bei 0)
			int zeitstempel = startzeit;
			// y is the 1-based row number. Empty rows are skipped without advancing the timestamp.
			int y = this.Startzeile.SIValue;
			while (y <= Importdaten.Count)
			{
				if (Importdaten[y - 1].Count() == 0)				
				{
					y++;
				}
				else
				{
					#region Profildaten lesen
					double wert;

					if (this.Inhalt == ImportInhalt.Volumenstrom)
					{
						// Volume per row is the SI flow times the interval. Energy is volume times
						// cp times rho times the hot-minus-cold temperature difference. Each
						// temperature comes either from its column or from the fixed value.
						double volumen = intervall * UnitConvert.ToSIvalue(ReadDouble(y, this.SpalteVolumenstrom), EinheitVolumenstrom);
						double TKW = this.KaltwasserKonstant ?
							this.KaltwasserTemperatur.SIValue :
							UnitConvert.ToSIvalue(ReadDouble(y, this.SpalteTKW), EinheitTemperatur);
						double TWW = this.WarmwasserKonstant ? 
							this.WarmwasserTemperatur.SIValue :
							UnitConvert.ToSIvalue(ReadDouble(y, this.SpalteTWW), EinheitTemperatur);
						wert = volumen * DiwaKonstanten.Cp * DiwaKonstanten.Rho * (TWW - TKW);
					}
					else
					{
						// Energie direkt übernehmen
						wert = UnitConvert.ToSIvalue(ReadDouble(y, this.SpalteEnergie), EinheitEnergie);
					}
					#endregion

					// Energie Eintrag hinzufügen
					energie = energie + wert;					
					// Entries are running totals starting from 0; row energies 2 and 3 give
					// entries 2 and 5.
					profil.Profil.Add(energie);
					

					y++;
					// Zeitstempel nur erhöhen, wenn noch weitere Werte vorhanden sind
					if ((y <= Importdaten.Count()) && (Importdaten[y - 1].Count() != 0))
					{
						// zeitstempel serves only as the one-day cutoff. With 900-second intervals
						// the import stops after 96 entries, once 96 × 900 reaches 86400.
						zeitstempel = zeitstempel + intervall;
						// Maximal ein Tag importieren
						if ((zeitstempel - startzeit) >= DiwaKonstanten.SekundenProTag)
							return profil;
					}
				}
			}
			
			return profil;
		}

		#endregion

		#region Load

		internal void Load()
		{
			// A missing file leaves the list empty without an error.
			this.Importdaten.Clear();
			if (!ImportdateiExistiert) return;

			try
			{
				string[] Importlinien = File.ReadAllLines(Datei, Encoding);
				foreach (string Importlinie in Importlinien)
				{
					// The line is split on the separator character only; quoted fields get no
					// special handling.
					string[] Importstrings = Importlinie.Split(new char[] { GetZeichen(Trennzeichen) });

					// Leere Zeilen als leere Einträge übernehmen
					if (Importstrings.Where(x => !string.IsNullOrWhiteSpace(x)).Any())
						this.Importdaten.Add(Importstrings);
					else
						this.Importdaten.Add(new string[0]);
				}
			}
			catch (Exception ex)
			{
				// Clearing removes partial rows. The error is rethrown with a prefix, but the
				// original exception is not attached.
				this.Importdaten.Clear();
				throw new Exception("Fehler beim Laden: " + ex.Message);
			}
		}

		private double ReadDouble(int zeile, int spalte)
		{
			double wert;
			// Row and column are 1-based. A row too short for the column raises an index error
			// rather than this message.
			if (!double.TryParse(Importdaten[zeile - 1][spalte - 1], NumberStyles.Any, _formatSettings, out wert))
				throw new Exception(String.Format(Resources.rs_UngueltigeZahlInZeileSpalte, zeile, spalte));
			return wert;
		}

		private int ReadUhrzeit(int zeile, int spalte)
		{
			// The time is split on ':' and parsed into seconds. Examples: "01:30" and "013000"
			// both give 5400. Any parse failure inside the try becomes the invalid-time message.
			string[] Zeitstempel = Importdaten[zeile - 1][spalte - 1].Split(':');
			try
			{
				// Standard 00:00:00
				if (Zeitstempel.Length == 3)
					return (Int32.Parse(Zeitstempel[0]) * 3600) + (Int32.Parse(Zeitstempel[1]) * 60) + Int32.Parse(Zeitstempel[2]);
				// 00:00
				else if (Zeitstempel.Length == 2)
					return (Int32.Parse(Zeitstempel[0]) * 3600) + (Int32.Parse(Zeitstempel[1]) * 60);
				// 000000
				else if ((Zeitstempel.Length == 1) && (Zeitstempel[0].Length == 6))
					return (Int32.Parse(Zeitstempel[0].Substring(0, 2)) * 3600) + (Int32.Parse(Zeitstempel[0].Substring(2, 2)) * 60) + Int32.Parse(Zeitstempel[0].Substring(4, 2));
				// 0000
				else if ((Zeitstempel.Length == 1) && (Zeitstempel[0].Length == 4))
					return (Int32.Parse(Zeitstempel[0].Substring(0, 2)) * 3600) + (Int32.Parse(Zeitstempel[0].Substring(2, 2)) * 60);
				else
					throw new Exception(String.Format(Resources.rs_UngueltigeUhrzeitInSpalteZeile, zeile, spalte));
			}
			catch
			{
				throw new Exception(String.Format(Resources.rs_UngueltigeUhrzeitInSpalteZeile, zeile, spalte));
			}
		}

		#endregion

		#region Hilfsfunktionen
		private char DezimaltrennzeichenAsChar
		{
			get { return GetZeichen(Dezimalzeichen); }
		}

		/// <summary>
		/// Only comma, point and semicolon are mapped; any other code throws.
		/// </summary>
		private char GetZeichen(ImportZeichen code)
		{
			if (code == ImportZeichen.Komma) return ',';
			else if (code == ImportZeichen.Punkt) return '.';
			else if (code == ImportZeichen.Semikolon) return ';';
			else throw new Exception("Character not supported.");
		}
		#endregion
	}
}

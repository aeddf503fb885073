namespace QuareTix.DiwaCalculations
{
	/// <summary>
	/// Speicherung der Minimalkapazität im Speicher.
	/// </summary>
	//-------------------------------------------------------------------------
	internal class Minimalkapazitaet
	{
		/// <summary>
		/// Minimalkapazität des Speichers, die auch am Ende des Simulationszeitraums konstant gehalten wird.
		/// </summary>
		//-------------------------------------------------------------------------
		internal double Wert { get; set; }

		/// <summary>
		/// Indiziert den Zeitpunkt, an dem die Minimalkapazität unterschritten wurde.
		/// </summary>
		//-------------------------------------------------------------------------
		internal int Index { get; set; }

		/// <summary>
		/// Zur Erkennung, ob Minimalkapazität jemals unterschritten wurde.
		/// </summary>
		/// <remarks>
		/// Der Wert der Minimalkapazität wird in diesem Fall anstelle der Speicherkapazität zur Heizungsberechnung benutzt.
		/// </remarks>
		//-------------------------------------------------------------------------
		internal bool Unterschritten { get; set; }

		/// <summary>
		/// Minimalkapazität, die empfohlen worden wäre.
		/// </summary>
		/// <remarks>
		/// Der Wert wurde im Vergleich mit den vorhandenen Speichern bestimmt.
		/// </remarks>
		//-------------------------------------------------------------------------
		internal double IstBedarf { get; set; }

		/// <summary>
		/// Aktuelle Speicherkapazität.
		/// </summary>
		//-------------------------------------------------------------------------
		internal double IstHeizen { get; set; }

		/// <summary>
		/// Ist-Wert der Minimalkapazität.
		/// </summary>
		//-------------------------------------------------------------------------
		internal double IstWert
		{
			// Positive while the heating capacity exceeds the demand capacity, negative when it
			// falls short, for example 12.0 minus 15.0 gives minus 3.0.
			get { return IstHeizen - IstBedarf; }
		}

		/// <summary>
		/// Initialisiert das Minimalkapazitätsobjekt.
		/// </summary>
		//-------------------------------------------------------------------------
		internal Minimalkapazitaet()
		{
			// A fresh object starts as not undercut, with zero capacity and index 0.
			Wert = 0.0;
			Unterschritten = false;
			Index = 0;
			IstBedarf = 0.0;
			IstHeizen = 0.0;
		}
	}
}

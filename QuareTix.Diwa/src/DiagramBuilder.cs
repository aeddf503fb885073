/*
 * Builds the diagram bitmap from a title, an x-axis, a left energy axis, an optional right
 * temperature axis and a drawing area, plus a separate legend bitmap and tooltips, all sharing one
 * DiagramProperties and project. GetBitmap sizes and positions the parts in a fixed order, because
 * later parts read heights and widths that earlier ones set in InitDraw. Navigation and zoom calls
 * only change x-axis state and show up on the next GetBitmap call.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using System.Drawing;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
	class DiagramBuilder
	{
		#region Felder

		private Projekt _projekt;

		private DiagramProperties _properties;
		private XAchse _xAchse;
		private YAchseRechts _yAchseRechts;
		private YAchseLinks _yAchseLinks;
		private Zeichenflaeche _zeichenflaeche;
		private Legende _legende;
		private Titel _titel;

		private TooltipGenerator _tooltipGenerator;

		#endregion

		#region Konstruktor

		/// <summary>
		/// With a null project the constructor stops here and leaves every part unset; GetBitmap,
		/// GetLegende and NavigationFastStepSize check for that case.
		/// </summary>
		internal DiagramBuilder(Projekt p, float skalierung = 1)
		{
			_projekt = p;
			if (_projekt == null)
				return;
			_properties = new DiagramProperties(skalierung);
			_xAchse = new XAchse(_properties, _projekt);
			_tooltipGenerator = new TooltipGenerator(_properties, _projekt) { XAchse = _xAchse };
			_yAchseLinks = new YAchseLinks(_properties, _projekt, Unit.Kilowattstunde);
			_yAchseRechts = new YAchseRechts(_properties, _projekt, Unit.Celsius);
			_zeichenflaeche = new Zeichenflaeche(_properties, _projekt)
			{
				XAchse = _xAchse,
				YAchseLinks = _yAchseLinks,
				YAchseRechts = _yAchseRechts
			};
			_legende = new Legende(_properties, _projekt);
			_titel = new Titel(_properties, _projekt);
			_titel.XAchse = _xAchse;
		}

		#endregion Konstruktor

		#region Properties

		internal DiagramProperties Properties
		{
			get { return _properties; }
		}

		private Profile _profile
		{
			get { return _projekt.Profile; }
		}

		/// <summary>
		/// The right temperature axis is shown only in expert mode while the profile is at the
		/// heating step; GetBitmap checks this for layout, range and drawing.
		/// </summary>
		private bool RechteYAchseSichtbar
		{
			get
			{
				return Preferences.Options.Expertenmodus
					&& (_profile.Berechnungsschritt == Berechnungsschritt.Heizen);
			} 
		}

		#endregion Properties

		#region Methoden

		internal Bitmap GetLegende(int width)
		{
			if (_projekt == null)
				return new Bitmap(1, 1);

			// The legend is laid out with the requested width first; its height comes from
			// InitDraw and sets the bitmap size.
			_legende.Position = new Point(0, 0);
			_legende.Width = width;

			_legende.InitDraw();

			Bitmap result = new Bitmap(_legende.Width, _legende.Height);
			using (Graphics g = Graphics.FromImage(result))
			{
				_legende.Draw(g);
			}

			return result;
		}

		internal int NrTooltipLines { get { return _tooltipGenerator.NrTooltipLines; } }

		internal void DrawTooltip(Graphics g, int xPos)
		{
			_tooltipGenerator.DrawTooltip(g, xPos);
		}

		internal Bitmap GetBitmap(Size size, bool dataValid = true)
		{
			// A missing project or a zero width or height yields a 1x1 bitmap.
			if ((_projekt == null) || (size.Width.Equals(0) || (size.Height.Equals(0))))
				return new Bitmap(1, 1);

			Bitmap result = new Bitmap(size.Width, size.Height);

			_titel.Width = size.Width;
			_titel.Position = new Point(0, 0);
			_titel.DataValid = dataValid;
			// The title is initialised first because its height sets the top of both y-axes and
			// the drawing area.
			_titel.InitDraw();

            // The x-axis margins reserve room for the y-axes, so the left axis width must be known
            // before the x-axis InitDraw.
            _xAchse.LeftMargin = _yAchseLinks.Width;
            _xAchse.RightMargin = RechteYAchseSichtbar ? _yAchseRechts.Width : 0;
			_xAchse.Width = size.Width;
			_xAchse.Position = new Point(0, size.Height - _xAchse.Height - 1);
			_xAchse.InitDraw();

			// Example: an 800x400 bitmap with a 30 pixel title and a 40 pixel x-axis gives the
			// left axis a height of 330 starting at y=30, and the x-axis starts at y=359.
			_yAchseLinks.Height = size.Height - _xAchse.Height - _titel.Height;
			_yAchseLinks.Position = new Point(1, _titel.Height);
			SetRangeLinkeYAchse();
			_yAchseLinks.InitDraw();

            _zeichenflaeche.Width = size.Width - _yAchseLinks.Width;
            if (RechteYAchseSichtbar)
                _zeichenflaeche.Width -= _yAchseRechts.Width;
			_zeichenflaeche.Height = size.Height - _xAchse.Height - _titel.Height;
			_zeichenflaeche.Position = new Point(_yAchseLinks.Width, _titel.Height);
			_zeichenflaeche.InitDraw();

            if (RechteYAchseSichtbar)
            {
                _yAchseRechts.Height = size.Height - _xAchse.Height - _titel.Height;
                // The right axis starts directly after the drawing area, so the drawing area width
                // must already be reduced.
                _yAchseRechts.Position = new Point(_yAchseLinks.Width + _zeichenflaeche.Width, _titel.Height);
                SetRangeRechteYAchse();
                _yAchseRechts.InitDraw();
            }

			using (Graphics g = Graphics.FromImage(result))
			{
				_titel.Draw(g);      
				_zeichenflaeche.Draw(g);
				_xAchse.Draw(g);
				_yAchseLinks.Draw(g);
                if (RechteYAchseSichtbar)
                {
                    _yAchseRechts.Draw(g);
                }
			}

			return result;
		}

		private void SetRangeLinkeYAchse()
		{
			double min = 0;
			// The left axis starts at zero; its top is the largest of the demand peak and,
			// depending on the calculation step, the heating line output peaks, plus 10 percent
			// headroom. Example: demand peak 100 and output peak 120 give 0 to 132.
			double max = _projekt.Profile.Bedarf.Max;
			if (_profile.Berechnungsschritt == Berechnungsschritt.Heizen)
			{
				max = System.Math.Max(max, _projekt.Profile.Heizlinie.Abgabe.Max);
                // The preheating output counts only when a preheating type is set.
                if (_projekt.Model.Heizen.VorwaermungTyp != VorwaermungTyp.Keine)
				    max = System.Math.Max(max, _projekt.Profile.Heizlinie.AbgabeVorwaermung.Max);
			}
			else if (_profile.Berechnungsschritt == Berechnungsschritt.Speicher)
			{
				max = System.Math.Max(max, _projekt.Profile.Heizlinie.Abgabe.Max);
				max = System.Math.Max(max, _projekt.Profile.HeizlinieSpeicher.Abgabe.Max);
			}
			max *= 1.1;
			_yAchseLinks.SetRange(min, max);
		}

        private void SetRangeRechteYAchse()
		{
            _yAchseRechts.SetRange(273.15, 373.15);
		}

		#endregion Methoden

		#region Navigation

		internal Rectangle ChartAreaDimensions
		{
			get { return new Rectangle(_zeichenflaeche.Position, new Size(_zeichenflaeche.Width, _zeichenflaeche.Height)); }
		}

		/// <summary>
		/// Schaltet Datenreihen (wie z.B. Heizlinie) im Diagramm sichtbar oder unsichtbar,
		/// je nachdem welcher Eintrag in der Legende angeklickt wurde (x-, y-Koordinaten).
		/// Prüft, ob an den gegebenen Koordinaten ein Legendeneintrag existiert, und bei einem
		/// Treffer, ob die entsprechende Datenreihe umgeschaltet wird.
		/// </summary>
		/// <param name="sx">x-Achsenwert</param>
		/// <param name="sy">y-Achsenwert</param>
		/// <returns>true, wenn an den gegebenen Koordinaten ein Legendenfeld existiert</returns>
		internal bool ChangeDatenreiheVisible(int sx, int sy)
		{
			return _legende.ChangeDatenreiheVisible(sx, sy);
		}

        internal string GetEnergy(int sy)
        {
            // The screen y-coordinate is made relative to the top of the left axis, then converted
            // to energy in the user's unit with one decimal.
            return _yAchseLinks.GetValue(sy - _yAchseLinks.Position.Y).ToUserValueAndUnitWithDecimalPlaces(Quantity.ThermischeEnergie, decimalPlaces: 1);
        }

        internal string GetTemperatur(int sy)
        {
            // The left axis offset is used here as well; GetBitmap places both y-axes at the title
            // height.
            return _yAchseRechts.GetValue(sy - _yAchseLinks.Position.Y).ToUserValueAndUnitWithDecimalPlaces(Quantity.Temperatur, decimalPlaces: 1);
        }

		internal void MoveBack()
		{
			_xAchse.MoveBack();
		}

		internal void MoveFastBack()
		{
			_xAchse.MoveFastBack();
		}

		internal void MoveForward()
		{
			_xAchse.MoveForward();
		}

		internal void MoveFastForward()
		{
			_xAchse.MoveFastForward();
		}

		internal void ResetScaling()
		{
			_xAchse.ResetScaling();
		}

		internal int NavigationFastStepSize
		{
			// Returns 0 when no project is set, since the x-axis then does not exist.
			get { return _projekt == null ? 0 : _xAchse.NavigationFastStepSize; }
		}

		#endregion Navigation

		internal void SetEinheit(Unit einheit)
		{
			_yAchseLinks.SetEinheit(einheit);
		}

        internal void SetRange(int stufe)
        {
            _xAchse.SetRange(stufe);
        }
	}
}

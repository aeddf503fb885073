/*
 * A user control that shows one storage unit's data in a read-only three-column grid (label,
 * value, unit) beside a product image, plus a group of radio buttons for choosing the heating
 * water demand. ShowAllgemeineDaten fills the grid, ShowHeizwasserbedarf fills the radio group,
 * and ImageFullPath loads the picture. AdjustSize then sizes the control from the rows and from
 * which parts are visible, so it belongs after those calls. User actions are forwarded to the
 * presenter, and HeizwasserTyp and HeizwasserBenutzerDefiniert expose the current choice. A
 * counter suppresses the guarded handlers while the view fills its own controls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.Diwa
{
	internal partial class SpeicherInfoView : UserControl, ISpeicherInfoView
	{
		/// <summary>
		/// Set through SetPresenter; every event handler calls into it, so it must be set before
		/// the user can interact with the control.
		/// </summary>
		private SpeicherInfoPresenter _presenter;
		/// <summary>
		/// Nesting depth of SuspendEvents calls; events count as allowed only at zero, so two
		/// suspends need two resumes before handlers react again.
		/// </summary>
		private int _eventsAllowedCounter;

		internal SpeicherInfoView()
		{
			InitializeComponent();
		}

		private void SuspendEvents()
		{
			_eventsAllowedCounter++;
		}

		private void ResumeEvents()
		{
			_eventsAllowedCounter--;
		}

		private bool EventsAllowed
		{
			get
			{
				return _eventsAllowedCounter == 0;
			}
		}

		public string ImageFullPath
		{
			set
			{
				// The width is set before the file check, so it changes even when the file does
				// not exist and the previous image stays.
				IMG_Product.Width = GuiHelper.ScaleDpi(70);
				if (File.Exists(value))
				{
					var bitmap = new Bitmap(value);
					// Keeps the aspect ratio in integer arithmetic: a 200x400 bitmap at width 70
					// gives 400*70/200 = 140.
					IMG_Product.Height = MathHelper.Round((double)(bitmap.Height * IMG_Product.Width / bitmap.Width));
					IMG_Product.SizeMode = PictureBoxSizeMode.StretchImage;
					IMG_Product.Image = bitmap;
				}
			}
		}

		public SpeicherPerformanceTyp HeizwasserTyp
		{
			// Falls back to UserDefined whenever neither High nor Low is checked, including the
			// state where no radio button is checked at all.
			get
			{
				if (RB_HeizwasserbedarfHoch.Checked)
				{
					return SpeicherPerformanceTyp.High;
				}
				if (RB_HeizwasserbedarfNiedrig.Checked)
				{
					return SpeicherPerformanceTyp.Low;
				}
				return SpeicherPerformanceTyp.UserDefined;
			}
		}

		public string HeizwasserBenutzerDefiniert
		{
			get
			{
				// Returns the raw, unparsed text, which may be empty.
				return TXT_HeizwasserbedarfBenutzerDefiniert.Text;
			}
		}

		/// <summary>
		/// Needs the grid to have at least three columns, which ShowAllgemeineDaten creates before
		/// adding any rows.
		/// </summary>
		private void AddRow(string text_1, string text_2, string text_3)
		{
			int rowIdx = GRID_Daten.Rows.Add();
			GRID_Daten.Rows[rowIdx].Cells[0].Value = text_1;
			GRID_Daten.Rows[rowIdx].Cells[1].Value = text_2;
			GRID_Daten.Rows[rowIdx].Cells[2].Value = text_3;
		}

		/// <summary>
		/// Fills only the first cell; the value and unit cells stay empty, as used for the indented
		/// sub-lines.
		/// </summary>
		private void AddRow(string text_1)
		{
			int rowIdx = GRID_Daten.Rows.Add();
			GRID_Daten.Rows[rowIdx].Cells[0].Value = text_1;
		}

		public void ShowAllgemeineDaten(SpeicherInfoData daten)
		{
			// Rebuilds rows and columns from scratch on each call, so repeated calls don't stack
			// rows.
			GRID_Daten.SuspendLayout();
			GRID_Daten.ScrollBars = ScrollBars.None;
			GRID_Daten.Rows.Clear();
			GRID_Daten.Columns.Clear();

			GRID_Daten.Columns.Add(new DataGridViewTextBoxColumn());
			GRID_Daten.Columns.Add(new DataGridViewTextBoxColumn());
			GRID_Daten.Columns.Add(new DataGridViewTextBoxColumn());
			GRID_Daten.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
			GRID_Daten.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
			GRID_Daten.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;

			// Selection colors equal the normal colors, so a selected cell looks unselected in
			// this display-only grid.
			GRID_Daten.DefaultCellStyle.SelectionBackColor = GRID_Daten.DefaultCellStyle.BackColor;
			GRID_Daten.DefaultCellStyle.SelectionForeColor = GRID_Daten.DefaultCellStyle.ForeColor;
			GRID_Daten.RowTemplate.Height = GuiHelper.ScaleDpi(19);

			string text_1, text_2;

			// The warning shows only for a Frischwasserstation whose entered return temperature
			// differs from the computed one by at least 0.1: 40.0 vs 40.05 hides it, 40.0 vs 40.2
			// shows it.
			LBL_HinweisFriwa.Visible = daten.Speicher.Typ == SpeicherTyp.Frischwasserstation && Math.Abs(daten.FriwaRuecklaufTemperaturEingegeben - daten.Ruecklauftemperatur) >= 0.1;

			if (daten.MitLeistungsdaten)
			{
				// Item2 of the returned tuple is the power; it is formatted to three significant
				// places into value text_1 and unit text_2, which the switch below uses for its
				// first row.
				UnitConvert.ToUserValueAndUnitWithSignificantPlaces(
					daten.Speicher.Leistungsdaten.CalcLeistung(daten.Speicher.Heizwasserbedarf, daten.Zapftemperatur, daten.Heiztemperatur, daten.Kaltwassertemperatur, daten.IstVorwaermspeicher, daten.Speichertemperatur, daten.Speicher.HeizwasserUserDefined.SIValue).Item2,
					Quantity.ThermischeLeistung,
					3,
					out text_1, out text_2
					);

				switch (daten.Speicher.Typ)
				{
				case SpeicherTyp.Trinkwasser:
				case SpeicherTyp.Kombispeicher:
					AddRow((Resources.rs_Leistung).DP(), text_1, text_2);

					// A preheating tank shows its storage temperature; any other tank shows the
					// tap temperature.
					if (daten.IstVorwaermspeicher)
					{
						AddRow("  " + (Resources.rs_SpeichertemperaturAbk + " = " + UnitConvert.ToUserValueAndUnitWithDecimalPlaces(daten.Speichertemperatur, Quantity.Temperatur, 0)).KK());
					}
					else
					{
						AddRow("  " + (Resources.rs_ZapftemperaturAbk + " = " + UnitConvert.ToUserValueAndUnitWithDecimalPlaces(daten.Zapftemperatur, Quantity.Temperatur, 0)).KK());
					}
					break;
				case SpeicherTyp.Ladesystem:
					AddRow((Resources.rs_Leistung).DP(), text_1, text_2);
					AddRow("  " + (Resources.rs_SpeichertemperaturAbk + " = " + UnitConvert.ToUserValueAndUnitWithDecimalPlaces(daten.Zapftemperatur, Quantity.Temperatur, 0)).KK());
					break;
				case SpeicherTyp.Frischwasserstation:
					var volumenstrom = daten.Speicher.Leistungsdaten.CalcHotWaterVolumeFlow(daten.Speicher.Heizwasserbedarf, daten.Zapftemperatur, daten.Heiztemperatur, daten.Kaltwassertemperatur, daten.Speicher.HeizwasserUserDefined.SIValue);

					// This row must be added before text_1 and text_2 are overwritten with the
					// volume flow on the next line.
					AddRow((Resources.rs_EntnahmeZapfleistung).DP(), text_1, text_2);
					UnitConvert.ToUserValueAndUnitWithSignificantPlaces(volumenstrom, Quantity.Bedarfsrate, 3, out text_1, out text_2);
					AddRow("  " + (Resources.rs_AustrittstemperaturAbk + " = " + UnitConvert.ToUserValueAndUnitWithDecimalPlaces(daten.Zapftemperatur, Quantity.Temperatur, 0)).KK(), text_1, text_2);
					break;
				}
			}

			// Volume, standby loss and dimension rows are left out for a Frischwasserstation.
			if (daten.Speicher.Typ != SpeicherTyp.Frischwasserstation)
			{
				daten.Speicher.Volumen.ToUserValueAndUnit(out text_1, out text_2);
				AddRow((Resources.rs_Gesamtvolumen).DP(), text_1, text_2);

				if (daten.MitBereitschaftsteil)
				{
					UnitConvert.ToUserValueAndUnitWithDecimalPlaces(
						daten.Speicher.Bereitschaftsvolumen.SIValue, Quantity.VolumenFluessigkeit, 0,
						out text_1, out text_2
						);
					AddRow((Resources.rs_Bereitschaftsvolumen).DP(), text_1, text_2);
				}
			}

			if (daten.MitLeistungsdaten)
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(daten.Ruecklauftemperatur, Quantity.Temperatur, 1, out text_1, out text_2);
				AddRow((Resources.rs_Ruecklauftemperatur).DP(), text_1, text_2);
				AddRow("  " + (Resources.rs_Dauerleistungsbetrieb).KK());
			}
			if (daten.Speicher.Typ != SpeicherTyp.Frischwasserstation)
			{
				UnitConvert.ToUserValueAndUnitWithDecimalPlaces(daten.Bereitschaftsverluste, Quantity.ThermischeEnergie, 2, out text_1, out text_2);
				// The unit text gets a per-day suffix, e.g. kWh becomes kWh/d.
				AddRow((Resources.rs_Bereitschaftsverluste).DP(), text_1, text_2 + "/d");
			}

			// The performance figure row appears only when performance data is shown and the
			// calculation variant is Normalverteilung.
			if (daten.MitLeistungsdaten && daten.Berechnungsvariante == Berechnungsvariante.Normalverteilung)
			{
				text_1 = UnitConvert.ToUserValueWithSignificantPlaces(daten.Speicher.Leistungsdaten.CalcLeistungszahl(daten.Speicher.Heizwasserbedarf, daten.Zapftemperatur, daten.Heiztemperatur, daten.Kaltwassertemperatur, daten.Speicher.HeizwasserUserDefined.SIValue).Item2, Quantity.Dimensionslos, 3);
				AddRow((Resources.rs_Leistungskennzahl_NL).DP(), text_1, string.Empty);
			}

			if (daten.Speicher.Typ != SpeicherTyp.Frischwasserstation)
			{
				daten.Speicher.EinbringBreite.ToUserValueAndUnit(out text_1, out text_2);
				AddRow((Resources.rs_Breite).DP(), text_1, text_2);
				daten.Speicher.EinbringHoehe.ToUserValueAndUnit(out text_1, out text_2);
				AddRow((Resources.rs_Hoehe).DP(), text_1, text_2);
				daten.Speicher.EinbringTiefe.ToUserValueAndUnit(out text_1, out text_2);
				AddRow((Resources.rs_Tiefe).DP(), text_1, text_2);
				daten.Speicher.EinbringTiefe.ToUserValueAndUnit(out text_1, out text_2);
			}

			GRID_Daten.ResumeLayout(true);
			// Set after filling: the label column takes the remaining width while the value and
			// unit columns fit their contents.
			GRID_Daten.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			GRID_Daten.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
			GRID_Daten.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
		}

		/// <summary>
		/// Depends on the grid rows and on the visibility of the warning label and the group box,
		/// so the size is correct only after ShowAllgemeineDaten and ShowHeizwasserbedarf have run.
		/// </summary>
		public void AdjustSize()
		{
			LAYOUT_Daten.SuspendLayout();
			// The layout is as tall as the taller of image and grid, e.g. a 140-pixel image beside
			// an 81-pixel grid gives 140.
			LAYOUT_Daten.Height = Math.Max(IMG_Product.Height, CalculateGridHeight());
			int controlHeight = LAYOUT_Daten.Bottom + 5;
			controlHeight += LBL_HinweisFriwa.Visible ? LBL_HinweisFriwa.Height : 0;
			controlHeight += GRP_Heizwasserbedarf.Visible ? GRP_Heizwasserbedarf.Height : 0;
			Height = controlHeight;
			LAYOUT_Daten.ResumeLayout(true);
		}

		/// <summary>
		/// Sums row heights plus a 5-pixel margin, e.g. four rows of 19 give 5 + 76 = 81.
		/// </summary>
		private int CalculateGridHeight()
		{
			int result = 5;
			foreach (DataGridViewRow r in GRID_Daten.Rows)
			{
				result += r.Height;
			}
			return result;
		}

		public void ShowHeizwasserbedarf(SpeicherInfoData daten)
		{
			// Null hides the whole group and returns before SuspendEvents, so the counter stays
			// balanced and the controls keep their previous values.
			GRP_Heizwasserbedarf.Visible = daten != null;
			if (daten == null)
			{
				return;
			}

			// While suspended, handlers guarded by EventsAllowed make no presenter requests as the
			// controls are set; ResumeEvents at the end restores the count.
			SuspendEvents();
			GRP_Heizwasserbedarf.Text = daten.Speicher.Typ == SpeicherTyp.Frischwasserstation ? Resources.rs_PrimaererNennvolumenstrom : Resources.rs_Heizwasserbedarf;

			var leistungsdaten = daten.Speicher.Leistungsdaten;
			// The user-defined option can be chosen only when both high and low performance data
			// exist.
			RB_HeizwasserbedarfBenutzerDefiniert.Enabled = leistungsdaten.HasHighPerformanceData && leistungsdaten.HasLowPerformanceData;
			if (leistungsdaten.HasHighPerformanceData)
			{
				RB_HeizwasserbedarfHoch.Enabled = true;
				LBL_HeizwasserbedarfHoch.Text = leistungsdaten.GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.High).ToUserValue();
			}
			else
			{
				RB_HeizwasserbedarfHoch.Enabled = false;
				LBL_HeizwasserbedarfHoch.Text = string.Empty;
			}
			if (leistungsdaten.HasLowPerformanceData)
			{
				RB_HeizwasserbedarfNiedrig.Enabled = true;
				LBL_HeizwasserbedarfNiedrig.Text = leistungsdaten.GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.Low).ToUserValue();
			}
			else
			{
				RB_HeizwasserbedarfNiedrig.Enabled = false;
				LBL_HeizwasserbedarfNiedrig.Text = string.Empty;
			}

			switch (daten.Speicher.Heizwasserbedarf)
			{
			// An unknown demand clears all three radio buttons and the text box, so HeizwasserTyp
			// would then report UserDefined.
			case SpeicherPerformanceTyp.Unbekannt:
				RB_HeizwasserbedarfHoch.Checked = false;
				RB_HeizwasserbedarfNiedrig.Checked = false;
				RB_HeizwasserbedarfBenutzerDefiniert.Checked = false;
				TXT_HeizwasserbedarfBenutzerDefiniert.Text = string.Empty;
				break;
			case SpeicherPerformanceTyp.High:
				RB_HeizwasserbedarfHoch.Checked = true;
				TXT_HeizwasserbedarfBenutzerDefiniert.Text = string.Empty;
				break;
			case SpeicherPerformanceTyp.Low:
				RB_HeizwasserbedarfNiedrig.Checked = true;
				TXT_HeizwasserbedarfBenutzerDefiniert.Text = string.Empty;
				break;
			case SpeicherPerformanceTyp.UserDefined:
				RB_HeizwasserbedarfBenutzerDefiniert.Checked = true;
				TXT_HeizwasserbedarfBenutzerDefiniert.Text = daten.Speicher.HeizwasserUserDefined.ToUserValue();
				break;
			}

			// The text box is editable only while the user-defined option is checked; in the
			// Unbekannt case it ends up disabled.
			TXT_HeizwasserbedarfBenutzerDefiniert.Enabled = RB_HeizwasserbedarfBenutzerDefiniert.Checked;
			ResumeEvents();
		}
		#region Message handling

		public void SetPresenter(SpeicherInfoPresenter presenter)
		{
			_presenter = presenter;
		}

		#endregion

		#region Events
		private void BT_Remove_Click(object sender, EventArgs e)
		{
			_presenter.RemoveSpeicherRequest();
		}

		/// <summary>
		/// Leaving the text box counts as confirming the entry and requests a recalculation.
		/// </summary>
		private void EditLeave(object sender, EventArgs e)
		{
			if (EventsAllowed)
			{
				EditChanged(sender);
			}
		}

		private void EditChanged(object sender)
		{
			if (EventsAllowed)
			{
				_presenter.LeistungsdatenChangedRequest();
			}
		}

		private void EditKeyUp(object sender, KeyEventArgs e)
		{
			// Only Return triggers a request here; other keys just edit the text until the box is
			// left.
			if (e.KeyCode == Keys.Return)
			{
				_presenter.LeistungsdatenChangedRequest();
			}
		}

		/// <summary>
		/// Shared Click handler of all three radio buttons; sender is not used, and the choice is
		/// available through HeizwasserTyp.
		/// </summary>
		private void HeizwasserbedarfClick(object sender, EventArgs e)
		{
			if (EventsAllowed)
			{
				_presenter.LeistungsdatenChangedRequest();
			}
		}

		#endregion
	}
}

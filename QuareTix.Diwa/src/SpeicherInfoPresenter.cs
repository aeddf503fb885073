/*
 * Links one tank's SpeicherInfoData to its view. Update pushes the image path, general data and
 * heating-water demand into the view. LeistungsdatenChangedRequest copies the user's heating-water
 * settings back into the tank, bounds the user value by the measured flows, then fires
 * OnLeistungsdatenChanged. RemoveSpeicherRequest forwards the tank and its preheating flag to
 * OnRemoveSpeicher; both callbacks must be set before these requests run.
 */
using System;
using System.IO;

using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
	/// <summary>
	/// Implementation des Speichers im Presenter
	/// </summary>
	internal class SpeicherInfoPresenter
	{
		private ISpeicherInfoView _view;

		internal SpeicherInfoData SpeicherData { get; private set; }
		internal int Index { private get; set; }
		internal RemoveSpeicherEvent OnRemoveSpeicher { private get; set; }
		internal LeistungsdatenChangedEvent OnLeistungsdatenChanged { private get; set; }
		
		internal SpeicherInfoPresenter(ISpeicherInfoView view, SpeicherInfoData daten)
		{
			_view = view;
			SpeicherData = daten;
		}

		internal void Update()
		{
			_view.ImageFullPath = Path.Combine(Preferences.ProductImageFolder, SpeicherData.Speicher.ImageFilename);
			_view.ShowAllgemeineDaten(SpeicherData);
			// NTL
			if (SpeicherData.MitLeistungsdaten && SpeicherData.Speicher.Typ != SpeicherTyp.Unbekannt)
			{
				_view.ShowHeizwasserbedarf(SpeicherData);
			}
			else
			{
				// Null is passed for heating-water tanks and unknown types, which have no
				// heating-water demand to show.
				_view.ShowHeizwasserbedarf(null);
			}
			_view.AdjustSize();
		}

		internal void LeistungsdatenChangedRequest()
		{
			SpeicherData.Speicher.Heizwasserbedarf = _view.HeizwasserTyp;
			SpeicherData.Speicher.HeizwasserUserDefined.SetUserValue(_view.HeizwasserBenutzerDefiniert);
			if (SpeicherData.Speicher.Leistungsdaten.HasHighPerformanceData)
			{
				// The value is capped at the High flow, then raised to at least the Low flow: with
				// High 2 and Low 0.5, a user value of 3 becomes 2.
				SpeicherData.Speicher.HeizwasserUserDefined.SIValue = Math.Min(SpeicherData.Speicher.HeizwasserUserDefined.SIValue,
					SpeicherData.Speicher.Leistungsdaten.GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.High).SIValue);
			}
			if (SpeicherData.Speicher.Leistungsdaten.HasLowPerformanceData)
			{
				SpeicherData.Speicher.HeizwasserUserDefined.SIValue = Math.Max(SpeicherData.Speicher.HeizwasserUserDefined.SIValue,
					SpeicherData.Speicher.Leistungsdaten.GetHeatingWaterVolumeFlow(SpeicherPerformanceTyp.Low).SIValue);
			}

			OnLeistungsdatenChanged();
		}

		internal void RemoveSpeicherRequest()
		{
			OnRemoveSpeicher(SpeicherData.Speicher, SpeicherData.IstVorwaermspeicher);
		}
	}
}

/*
 * Groups storage tanks into two SpeicherListe collections, Bereitschaft and Vorwaermung, and
 * forwards copying, XML reading and writing, comparison and clearing to each of them, Bereitschaft
 * first. It also supplies the table-based standby loss that SpeicherListe.GesamtStandbyVerluste
 * falls back on when the listed tanks report no losses of their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
    class Speicher : AbstractModelBase<Speicher>
    {
        internal SpeicherListe Bereitschaft { get; private set; }
        internal SpeicherListe Vorwaermung { get; private set; }

        internal Speicher(IModelErrorLogger errorHandler) : base(errorHandler)
        {
            Bereitschaft = new SpeicherListe(errorHandler);
            Vorwaermung = new SpeicherListe(errorHandler);
        }

        /// <summary>
        /// Table-based standby loss in J per day for a volume in m³. Each kWh value per day is scaled to 45
        /// K and then to the actual excess over 293.15 K. Example: 0.2 m³ at 338.15 K gives
        /// 1.56·3600·1000/45·45 = 5616000.
        /// </summary>
        internal static double StandardStandbyVerluste(double volumen, double T_speicher)
        {
            // The two arrays are parallel: kWh[i] is the daily loss for tanks of up to
            // volumenStufenLiter[i] litres, so both must keep the same length and order.
            double[] volumenStufenLiter = new double[] { 5.0, 30.0, 50.0, 80.0, 100.0, 120.0, 150.0, 200.0, 300.0, 400.0, 500.0, 600.0, 800.0, 1000.0, 1250.0, 1500.0, 2000.0 };
            double[] kWh = new double[] { 0.35, 0.6, 0.78, 0.98, 1.1, 1.2, 1.35, 1.56, 1.91, 2.2, 2.46, 2.69, 3.11, 3.48, 3.89, 4.26, 4.92 };
            // The simulation switch for ignoring storage losses is checked before the volume, so
            // it wins even for large tanks.
            if (CalculationPreferences.SimParameters.OhneSpeicherverluste)
            {
                return 0;
            }
            else if (volumen < 0.01)
            {
                // Volumes under 0.01 m³, that is 10 litres, lose nothing, although the table
                // starts at 5 litres.
                return 0.0;
            }
            double liter = volumen * 1000;

            // Takes the first step whose litre bound is at least the volume, so sizes between
            // steps round up: 250 L falls into the 300 L step and uses 1.91 kWh, while exactly 200
            // L still uses 1.56.
            for (var i = 0; i < volumenStufenLiter.Length; ++i)
            {
                if (liter <= volumenStufenLiter[i])
                    return kWh[i] * 3600 * 1000 / DiwaKonstanten.BezugsdifferenzSpeicherverluste * (T_speicher - DiwaKonstanten.T_BezugVerluste);
            }
            // Volumes above 2000 L keep the largest step's 4.92 kWh instead of extrapolating.
            return kWh.Last() * 3600 * 1000 / DiwaKonstanten.BezugsdifferenzSpeicherverluste * (T_speicher - DiwaKonstanten.T_BezugVerluste);
        }

        internal override void CopyToInternal(AbstractModelBase<Speicher> other)
        {
            Bereitschaft.CopyTo((other as Speicher).Bereitschaft);
            Vorwaermung.CopyTo((other as Speicher).Vorwaermung);
        }

        /// <summary>
        /// Total number of tanks in both lists together.
        /// </summary>
        internal int Count
        {
            get
            {
                return Bereitschaft.Count + Vorwaermung.Count;
            }
        }

        internal override void BuildXml(XmlNode xmlNode)
        {
            // The element names written here must match those that ReadXml selects.
            Bereitschaft.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Bereitschaft")));
            Vorwaermung.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Vorwaermung")));
        }

        internal override void ReadXml(XmlNode xmlNode)
        {
            Bereitschaft.ReadXml(xmlNode.SelectSingleNode("Bereitschaft"));
            Vorwaermung.ReadXml(xmlNode.SelectSingleNode("Vorwaermung"));
        }

        public override bool Equals(Speicher other)
        {
            return
                Bereitschaft.Equals(other.Bereitschaft) &&
                Vorwaermung.Equals(other.Vorwaermung);
        }

        internal void Clear()
        {
            Bereitschaft.Clear();
            Vorwaermung.Clear();
        }
    }
}

/*
 * Holds a daily load profile with a tapping temperature and one of two scaling modes: a plain
 * factor or a target total demand. GetSkaliertenBedarf fills a data series from the profile,
 * scaled and linearly stretched to an interval of 1. It then writes back whichever scaling value
 * was not the input, so factor and total demand agree after each call. The remaining members copy,
 * compare and serialise the profile and the four values.
 */
using System;
using QuareTix.Common.UnitConversion;
using System.Xml;
using QuareTix.Drawing;

namespace QuareTix.DiwaCalculations
{
    class Bedarf_Tagesprofil : AbstractModelBase<Bedarf_Tagesprofil>
    {
        internal Tagesprofil Profil { get; private set; }
        internal FloatModelValue Zapftemperatur { get; private set; }

        internal TagesprofilSkalierung Skalierung { get; set; }
        internal FloatModelValue SkalierungFaktor { get; private set; }
        internal FloatModelValue SkalierungGesamtbedarf { get; private set; }

        /// <summary>
        /// Each value gets its limits here. SetDefaultValues then sets the scaling mode and the
        /// same start values again.
        /// </summary>
        internal Bedarf_Tagesprofil(IModelErrorLogger errorHandler) : base(errorHandler)
        {
            Profil = new Tagesprofil(errorHandler);
            SkalierungFaktor = new FloatModelValue("DemandLoadProfile.ScalingFactor", Quantity.Dimensionslos, 1.0, 3, -1);
            SkalierungFaktor.InitMinMaxCheck(0, 10000, errorHandler);
            SkalierungGesamtbedarf = new FloatModelValue("DemandLoadProfile.ScalingTotalDemand", Quantity.ThermischeEnergie, 0, 1, -1);
            SkalierungGesamtbedarf.InitMinMaxCheckUserValue(0, 10000, errorHandler);
            Zapftemperatur = new FloatModelValue("DemandLoadProfile.TappingTemperature", Quantity.Temperatur, 45 + 273.15, 1, -1);
            Zapftemperatur.InitMinMaxCheckUserValue(0, 100, errorHandler);
            SetDefaultValues();
        }

        /// <summary>
        /// Resets the mode to Faktor with factor 1, total demand 0 and tapping temperature 318.15 K
        /// (45 °C); Profil is left unchanged.
        /// </summary>
        internal void SetDefaultValues()
        {
            Skalierung = TagesprofilSkalierung.Faktor;
            SkalierungFaktor.SIValue = 1.0;
            SkalierungGesamtbedarf.SIValue = 0;
            Zapftemperatur.SIValue = 45 + 273.15;
        }

        internal override void CopyToInternal(AbstractModelBase<Bedarf_Tagesprofil> other)
        {
            Bedarf_Tagesprofil b = other as Bedarf_Tagesprofil;
            Profil.CopyTo(b.Profil);
            b.Zapftemperatur.SIValue = this.Zapftemperatur.SIValue;
            b.Skalierung = this.Skalierung;
            b.SkalierungFaktor.SIValue = this.SkalierungFaktor.SIValue;
            b.SkalierungGesamtbedarf.SIValue = this.SkalierungGesamtbedarf.SIValue;

        }

        public override bool Equals(Bedarf_Tagesprofil other)
        {
            if (this == other)
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }
            return Profil.Equals(other.Profil) &&
                Zapftemperatur.Equals(other.Zapftemperatur) &&
                Skalierung.Equals(other.Skalierung) &&
                SkalierungFaktor.Equals(other.SkalierungFaktor) &&
                SkalierungGesamtbedarf.Equals(other.SkalierungGesamtbedarf);
        }
        /// <summary>
        /// Profil goes into its own child element, the other values into scalar children, and
        /// Skalierung is stored as its enum integer.
        /// </summary>
        internal override void BuildXml(XmlNode xmlNode)
        {
            Profil.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Profil")));
            XmlHelper.AddIntNode(xmlNode, "Skalierung", (int)this.Skalierung);
            XmlHelper.AddDoubleNode(xmlNode, "SkalierungFaktor", this.SkalierungFaktor.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "SkalierungGesamtbedarf", this.SkalierungGesamtbedarf.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "Zapftemperatur", this.Zapftemperatur.SIValue);
        }

        /// <summary>
        /// Scalar values are found by name. Skalierung is cast back from its stored integer, and an
        /// integer matching neither mode only surfaces later as ArgumentOutOfRangeException in
        /// GetSkaliertenBedarf.
        /// </summary>
        internal override void ReadXml(XmlNode xmlNode)
        {
            Profil.ReadXml(xmlNode.SelectSingleNode("Profil"));
            this.Skalierung = (TagesprofilSkalierung)XmlHelper.ReadInt(xmlNode, "Skalierung");
            this.SkalierungFaktor.SIValue = XmlHelper.ReadDouble(xmlNode, "SkalierungFaktor");
            this.SkalierungGesamtbedarf.SIValue = XmlHelper.ReadDouble(xmlNode, "SkalierungGesamtbedarf");
            this.Zapftemperatur.SIValue = XmlHelper.ReadDouble(xmlNode, "Zapftemperatur");
        }

        /// <summary>
        /// bedarf is re-initialised with the profile's start time and an interval of 1 before
        /// values are added. This method also changes SkalierungFaktor or SkalierungGesamtbedarf,
        /// which Equals compares.
        /// </summary>
        internal void GetSkaliertenBedarf(Dataseries bedarf)
        {
            var profil = Profil.Profil;
            var dest = bedarf;
            dest.Init(profil.StartTime, 1);
            // The number of output values per profile value, that is, the profile interval
            // measured in steps of the new interval 1. A profile interval of 3 gives three output
            // values per input value.
            var stretchFaktor = profil.Interval / 1;
            double faktor;
            switch (Skalierung)
            {
                case TagesprofilSkalierung.Faktor:
                    faktor = SkalierungFaktor.SIValue;
                    break;
                // The factor is the target divided by profil.Last; a target of 50 and profil.Last
                // of 10 give 5. When profil.Last is not above 0, the factor is 1 and no division
                // takes place.
                case TagesprofilSkalierung.Gesamtbedarf:
                    if (profil.Last > 0)
                        faktor = SkalierungGesamtbedarf.SIValue / profil.Last;
                    else
                        faktor = 1;
                    break;
                default:
                    // Reached for a Skalierung value outside the two cases, such as an integer
                    // read from XML that matches neither.
                    throw new ArgumentOutOfRangeException();
            }
            // Lineare Interpolation zwischen den Stuetzstellen im Profil.
            // Die Interpolation wird nur zwischen gleichen Profilelementen ausgeführt.
            // Beispiel: Werte werden zwischen welchen einerseits im Begin des Stunden 7 und Begin Stunde 8, andererseits ende Stunde 7 und
            // Ende Stunde 8 interpoliert
            var tempVal = 0.0;
            // tempVal starts at 0, so the first segment ramps up from 0. With interval 3, data 3
            // and 6 and factor 1, the output is 1, 2, 3 and then 4, 5, 6, so each segment ends
            // exactly on the scaled profile value.
            for (int o = 0; o < profil.Count; o++)
            {
                var letzteTemp = tempVal;
                tempVal = profil.Data[o] * faktor;
                var delta = (tempVal - letzteTemp) / stretchFaktor;
                for (int iRec = 1; iRec <= stretchFaktor; iRec++)
                {
                    dest.Add(letzteTemp + delta * iRec);
                }
            }
            // Stores the counterpart of the input value. In Faktor mode the total demand becomes
            // dest.Last; in Gesamtbedarf mode the factor is recomputed with the same rule as
            // above.
            switch (Skalierung)
            {
                case TagesprofilSkalierung.Faktor:
                    SkalierungGesamtbedarf.SIValue = dest.Last;
                    break;
                case TagesprofilSkalierung.Gesamtbedarf:
                    if (profil.Last > 0)
                        SkalierungFaktor.SIValue = SkalierungGesamtbedarf.SIValue / profil.Last;
                    else
                        SkalierungFaktor.SIValue = 1;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}

/*
 * Holds the parameters of one hot water store: volume, power, maximum charging power, store and
 * heating water temperatures, two delays and the initial-charge flag. Heizen owns two instances,
 * standby and preheating, and sets their Speichertyp together through its Systemtyp property.
 * CopyToInternal, Equals, ReadXml and BuildXml cover the persistent values; NennleistungWT is only
 * copied, and IterationAbgebrochen takes part in none of them. Vorlauftemperatur picks the flow
 * temperature by Speichertyp.
 */
using System;
using System.Xml;
using QuareTix.Common.UnitConversion;

namespace QuareTix.DiwaCalculations
{
    /// <summary>
    /// Heizung.
    /// </summary>
    internal class HeizenSpeicher : AbstractModelBase<HeizenSpeicher>
    {
        /// <summary>
        /// Speichertyp.
        /// </summary>
        internal Systemtyp Speichertyp { get; set; }

        /// <summary>
        /// Defaults to 0 and, with checks on, is limited to 10..50000; Heizen sets the standby
        /// store's range again with lower bound 0.
        /// </summary>
        internal FloatModelValue Volumen { get; private set; }
        internal FloatModelValue Leistung { get; private set; }
        internal FloatModelValue MaxBeladungsleistung { get; private set; }
        internal FloatModelValue SpeicherTemperatur { get; private set; }
        internal FloatModelValue HeizwasserTemperatur { get; private set; }
        /// <summary>
        /// VerzoegerungSpeicher is a fraction (Quantity.Anteil, default 0.4);
        /// VerzoegerungWaermeerzeuger is a duration (Quantity.Bedarfsdauer, default 0).
        /// </summary>
        internal FloatModelValue VerzoegerungSpeicher { get; private set; }
        internal FloatModelValue VerzoegerungWaermeerzeuger { get; private set; }

        /// <summary>
        /// Speicher soll am Anfang voll durchgeladen sein.
        /// </summary>
        internal bool AnfangsDurchgeladen { get; set; }

        /// <summary>
        /// Nur für "Downstream-Calculator", ansonsten 0.
        /// </summary>
        internal double NennleistungWT { get; set; }

        /// <summary>
        /// Not copied, compared, read or written by any method here, so a copy or a store loaded
        /// from XML keeps its own earlier value.
        /// </summary>
        internal bool IterationAbgebrochen { get; set; }

        /// <summary>
        /// Kopiert diese Heizung in das angegebene Heizung Objekt.
        /// </summary>
        /// <param name="other">Ziel.</param>
        internal override void CopyToInternal(AbstractModelBase<HeizenSpeicher> other)
        {
            (other as HeizenSpeicher).Speichertyp = Speichertyp;
            // other must be a HeizenSpeicher, otherwise the 'as' casts yield null and the first
            // access throws. NennleistungWT is copied here although Equals and the XML methods
            // leave it out.
            Volumen.CopyTo((other as HeizenSpeicher).Volumen);
            Leistung.CopyTo((other as HeizenSpeicher).Leistung);
            MaxBeladungsleistung.CopyTo((other as HeizenSpeicher).MaxBeladungsleistung);
            SpeicherTemperatur.CopyTo((other as HeizenSpeicher).SpeicherTemperatur);
            HeizwasserTemperatur.CopyTo((other as HeizenSpeicher).HeizwasserTemperatur);
            VerzoegerungSpeicher.CopyTo((other as HeizenSpeicher).VerzoegerungSpeicher);
            VerzoegerungWaermeerzeuger.CopyTo((other as HeizenSpeicher).VerzoegerungWaermeerzeuger);
            (other as HeizenSpeicher).AnfangsDurchgeladen = AnfangsDurchgeladen;
            (other as HeizenSpeicher).NennleistungWT = NennleistungWT;
        }

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        internal HeizenSpeicher(bool withChecks, IModelErrorLogger errorHandler)
            : base(errorHandler)
        {
            // Starts fully charged with NennleistungWT 0; the other defaults are 10000 W power, 0
            // maximum charging power, 333.15 K store, 353.15 K heating water, volume 0 and delays
            // 0.4 and 0.
            AnfangsDurchgeladen = true;
            NennleistungWT = 0;

            Leistung = new FloatModelValue("HeatingTank.Power", Quantity.ThermischeLeistung, 10000, 1);
            if (withChecks) 
            {
                Leistung.InitMinMaxCheckUserValue(0, 10000, errorHandler);
            }

            MaxBeladungsleistung = new FloatModelValue("", Quantity.ThermischeLeistung, 0, 1);
            if (withChecks) 
            {
                MaxBeladungsleistung.InitMinMaxCheckUserValue(0, 10000, errorHandler);
            }

            SpeicherTemperatur = new FloatModelValue("HeatingTank.TankTemperature", Quantity.Temperatur, 333.15);
            if (withChecks) 
            {
                SpeicherTemperatur.InitMinMaxCheckUserValue(1, 100, errorHandler);
            }

            Volumen = new FloatModelValue("HeatingTank.Volume", Quantity.VolumenFluessigkeit, 0);
            if (withChecks) 
            {
                Volumen.InitMinMaxCheckUserValue(10, 50000, errorHandler);
            }

            // The only value here whose range goes through InitMinMaxCheck rather than
            // InitMinMaxCheckUserValue, limited to 0..1.
            VerzoegerungSpeicher = new FloatModelValue("HeatingTank.SensorOnOffHeight", Quantity.Anteil, 0.4);
            if (withChecks) 
            {
                VerzoegerungSpeicher.InitMinMaxCheck(0, 1, errorHandler);
            }

            VerzoegerungWaermeerzeuger = new FloatModelValue("HeatingTank.DelayHeatGenerator", Quantity.Bedarfsdauer, 0);
            if (withChecks) 
            {
                VerzoegerungWaermeerzeuger.InitMinMaxCheckUserValue(0, 30, errorHandler);
            }

            HeizwasserTemperatur = new FloatModelValue("HeatingTank.HeatingWaterTemperature", Quantity.Temperatur, 353.15);
            if (withChecks) 
            {
                HeizwasserTemperatur.InitMinMaxCheckUserValue(20, 110, errorHandler);
            }
        }

        /// <summary>
        /// Prüft, ob diese Heizung der angegebenen Heizung gleicht.
        /// </summary>
        /// <param name="other">Ziel.</param>
        /// <returns>True wenn die Heizungen gleich sind, ansonsten false.</returns>
        public override bool Equals(HeizenSpeicher other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // NennleistungWT and IterationAbgebrochen are not compared, so stores
            // that differ only there are equal.
            return Speichertyp == other.Speichertyp
                   && AnfangsDurchgeladen == other.AnfangsDurchgeladen
                   && Leistung.Equals(other.Leistung)
                   && MaxBeladungsleistung.Equals(other.MaxBeladungsleistung)
                   && SpeicherTemperatur.Equals(other.SpeicherTemperatur)
                   && HeizwasserTemperatur.Equals(other.HeizwasserTemperatur)
                   && Volumen.Equals(other.Volumen)
                   && VerzoegerungSpeicher.Equals(other.VerzoegerungSpeicher)
                   && VerzoegerungWaermeerzeuger.Equals(other.VerzoegerungWaermeerzeuger);
        }

        internal override void ReadXml(XmlNode xmlNode)
        {
            // The int is cast to Systemtyp without a check, so an unknown number is accepted and
            // makes Vorlauftemperatur throw later. NennleistungWT and IterationAbgebrochen are not
            // read and keep their current values.
            Speichertyp = (Systemtyp)XmlHelper.ReadInt(xmlNode, "Systemtyp");
            Leistung.SIValue = XmlHelper.ReadDouble(xmlNode, "Leistung");
            MaxBeladungsleistung.SIValue = XmlHelper.ReadDouble(xmlNode, "MaxBeladungsleistung");
            Volumen.SIValue = XmlHelper.ReadDouble(xmlNode, "Volumen");
            SpeicherTemperatur.SIValue = XmlHelper.ReadDouble(xmlNode, "SpeicherTemperatur");
            HeizwasserTemperatur.SIValue = XmlHelper.ReadDouble(xmlNode, "HeizwasserTemperatur");
            VerzoegerungSpeicher.SIValue = XmlHelper.ReadDouble(xmlNode, "VerzoegerungSpeicher");
            VerzoegerungWaermeerzeuger.SIValue = XmlHelper.ReadDouble(xmlNode, "VerzoegerungWaermeerzeuger");
            AnfangsDurchgeladen = XmlHelper.ReadBool(xmlNode, "AnfangsDurchgeladen");
        }

        internal override void BuildXml(XmlNode xmlNode)
        {
            // Node names must match those read in ReadXml; NennleistungWT and IterationAbgebrochen
            // get no node.
            XmlHelper.AddIntNode(xmlNode, "Systemtyp", (int)Speichertyp);
            XmlHelper.AddDoubleNode(xmlNode, "Leistung", Leistung.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "MaxBeladungsleistung", MaxBeladungsleistung.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "Volumen", Volumen.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "SpeicherTemperatur", SpeicherTemperatur.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "HeizwasserTemperatur", HeizwasserTemperatur.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "VerzoegerungSpeicher", VerzoegerungSpeicher.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "VerzoegerungWaermeerzeuger", VerzoegerungWaermeerzeuger.SIValue);
            XmlHelper.AddBoolNode(xmlNode, "AnfangsDurchgeladen", AnfangsDurchgeladen);
        }

        /// <summary>
        /// Vorlauftemperatur in K.
        /// </summary>
        internal double Vorlauftemperatur 
        {
            get
            {
                // Speichersystem and Ladesystem return the heating water temperature (default
                // 353.15 K), Friwa the store temperature (default 333.15 K); any other value
                // reaches the throw.
                switch (Speichertyp)
                {
                    case Systemtyp.Speichersystem:
                    case Systemtyp.Ladesystem:
                        return HeizwasserTemperatur.SIValue;
                    case Systemtyp.Friwa:
                        return SpeicherTemperatur.SIValue;
                }

                throw new ArgumentOutOfRangeException();
            }
        }
    }
}

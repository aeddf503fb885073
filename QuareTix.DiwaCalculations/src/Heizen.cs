/*
 * Holds the input model for domestic hot water heating: a standby store (Bereitschaft) and a
 * preheating store (Vorwaermung), both HeizenSpeicher, plus cold water temperature,
 * fresh-water-station temperatures, circulation pipe data and the fix flags. The constructor
 * creates both stores before it sets Systemtyp, because that property reads and writes the stores'
 * Speichertyp. Lastfaktor, SpeicherWaermeinhalt and SpeicherVolumen convert between volume and
 * heat content over a temperature difference, and Ruecklauftemperatur picks the lower temperature
 * by system type. CopyToInternal, Equals, BuildXml and ReadXml each walk the same values and pass
 * the two stores on to HeizenSpeicher's matching methods.
 */
using System;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations.Properties;
using System.Linq;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
    /// <summary>
    /// Modell Trinkwassererwärmung.
    /// </summary>
    internal class Heizen : AbstractModelBase<Heizen>
    {
        /// <summary>
        /// Single pipe length of the circulation loop, default 10; TaeglicheZirkulationsverluste
        /// doubles it.
        /// </summary>
        internal FloatModelValue ZirkulationEinfacheLaenge;
        /// <summary>
        /// Loss per length of circulation pipe, default 7; TaeglicheZirkulationsverluste multiplies
        /// it with the doubled length and the seconds of a day.
        /// </summary>
        internal FloatModelValue ZirkulationSpezVerlust;

        /// <summary>
        /// Has no backing field: the type lives in Bereitschaft.Speichertyp, and the setter writes
        /// it to both stores, so they agree as long as it is set here. ReadXml and
        /// HeizenSpeicher.CopyToInternal set each store's Speichertyp separately, so after them the
        /// getter reports only the standby store's type.
        /// </summary>
        internal Systemtyp Systemtyp
        {
            get { return Bereitschaft.Speichertyp; }
            set
            {
                Bereitschaft.Speichertyp = value;
                Vorwaermung.Speichertyp = value;
            }
        }
        internal VorwaermungTyp VorwaermungTyp { get; set; }

        /// <summary>
        /// True for every VorwaermungTyp except Keine; the constructor starts with Keine, so a new
        /// model has no preheating.
        /// </summary>
        internal bool MitVorwaermung { get { return VorwaermungTyp != VorwaermungTyp.Keine; } }
        internal FloatModelValue KaltwasserTemperatur { get; private set; }

        /// <summary>
        /// Fernwärme, Rücklauftemparatur.
        /// </summary>
        internal FloatModelValue FriwaRuecklaufTemperatur { get; private set; }

        /// <summary>
        /// Fernwärme, Austrittstemperatur.
        /// </summary>
        internal FloatModelValue FriwaAustrittTemperatur { get; private set; }

        /// <summary>
        /// Nur für "Downstream-Calculator", ansonsten false.
        /// </summary>
        internal bool GesamtbevorratungMitLeistung { get; set; }

        /// <summary>
        /// Aufheizzeit in s.
        /// </summary>
        internal TimeModelValue GesamtbevorratungAufheizzeit { get; private set; }

        /// <summary>
        /// Werte für Vorwärmung.
        /// </summary>
        internal HeizenSpeicher Vorwaermung { get; private set; }

        /// <summary>
        /// Werte Bereitschaftsteil.
        /// </summary>
        internal HeizenSpeicher Bereitschaft { get; private set; }

        /// <summary>
        /// Fixierung für Leistung. Keine Leistungberechnung.
        /// </summary>
        internal bool LeistungFix { get; set; }

        /// <summary>
        /// Fixierung für Volumen. Keine Volumenberechnung.
        /// </summary>
        internal bool VolumenFix { get; set; }

        /// <summary>
        /// With withChecks false, no range checks are set up on any value, including those inside
        /// both stores, and only the defaults are assigned.
        /// </summary>
        internal Heizen(IModelErrorLogger errorHandler, bool withChecks = true) : base(errorHandler)
        {
            //Bereitscahft
            Bereitschaft = new HeizenSpeicher(withChecks, errorHandler);
            if (withChecks) 
            {
                // Sets the standby volume range again with lower bound 0, where HeizenSpeicher
                // itself sets 10..50000; the preheating store keeps 10..50000.
                Bereitschaft.Volumen.InitMinMaxCheckUserValue(0, 50000, errorHandler);
            }

            //Vorwärmung
            Vorwaermung = new HeizenSpeicher(withChecks, errorHandler);

            // Preheating defaults differ from HeizenSpeicher's: volume 0.3, store 323.15 K,
            // heating water 328.15 K, power 5000 W, maximum charging power 10000 W. The standby
            // store keeps 333.15 K, 353.15 K, 10000 W and volume 0.
            Vorwaermung.Volumen.SIValue = 0.3;
            Vorwaermung.SpeicherTemperatur.SIValue = 323.15;
            Vorwaermung.HeizwasserTemperatur.SIValue = 328.15;
            Vorwaermung.Leistung.SIValue = 5000;
            Vorwaermung.MaxBeladungsleistung.SIValue = 10000;

            Vorwaermung.AnfangsDurchgeladen = true;
            Vorwaermung.VerzoegerungSpeicher.SIValue = 0.4;
            Vorwaermung.VerzoegerungWaermeerzeuger.SIValue = 0;
                
            // Must come after both stores are created, because the setter writes into Bereitschaft
            // and Vorwaermung and would hit null before that.
            Systemtyp = Systemtyp.Speichersystem;

            VorwaermungTyp = VorwaermungTyp.Keine;

            LeistungFix = false;
            VolumenFix = false;
            GesamtbevorratungMitLeistung = false;

            // Heat-up time for total storage in seconds, default 600; when checks are on it is
            // limited to 60 up to 24*3600, one minute to one day.
            GesamtbevorratungAufheizzeit = new TimeModelValue("Heating.TotalCapacityReheatingTime", 600);
            if (withChecks) 
            {
                GesamtbevorratungAufheizzeit.InitMinMaxCheck(60, 24 * 3600, errorHandler);
            }

            KaltwasserTemperatur = new FloatModelValue("Heating.ColdwaterTemperature", Quantity.Temperatur, 283.15);
            if (withChecks) 
            {
                KaltwasserTemperatur.InitMinMaxCheckUserValue(1, 35, errorHandler);
            }

            // Default 296.15 K; Ruecklauftemperatur uses this value only when Systemtyp is Friwa.
            FriwaRuecklaufTemperatur = new FloatModelValue("Heating.FWSReturnTemperature", Quantity.Temperatur, 296.15, 1);
            if (withChecks) {
                FriwaRuecklaufTemperatur.InitMinMaxCheckUserValue(0, 100, errorHandler);
            }

            FriwaAustrittTemperatur = new FloatModelValue("Heating.FWSOutletTemperature", Quantity.Temperatur, 333.15);
            if (withChecks) {
                FriwaAustrittTemperatur.InitMinMaxCheckUserValue(0, 100, errorHandler);
            }

            ZirkulationEinfacheLaenge = new FloatModelValue("Heating.RecirculationLength", Quantity.Laenge, 10.0);
            if (withChecks) 
            {
                ZirkulationEinfacheLaenge.InitMinMaxCheckUserValue(0, 1000, errorHandler);
            }

            ZirkulationSpezVerlust = new FloatModelValue("Heating.RecirculationSpecificLoss", Quantity.Laengenverlust, 7.0, 1);
            if (withChecks) 
            {
                ZirkulationSpezVerlust.InitMinMaxCheckUserValue(0, 100, errorHandler);
            }
        }

        /// <summary>
        /// Kopiert dieses Modell in das ziel Objekt.
        /// </summary>
        /// <param name="other">Ziel Objekt.</param>
        internal override void CopyToInternal(AbstractModelBase<Heizen> other)
        {
            // other must be a Heizen, otherwise each 'as' cast yields null and the first access
            // throws. Systemtyp gets no line of its own because it is held as the stores'
            // Speichertyp, which HeizenSpeicher.CopyToInternal copies.
            Bereitschaft.CopyTo((other as Heizen).Bereitschaft);
            Vorwaermung.CopyTo((other as Heizen).Vorwaermung);
            (other as Heizen).VorwaermungTyp = VorwaermungTyp;
            KaltwasserTemperatur.CopyTo((other as Heizen).KaltwasserTemperatur);
            ZirkulationEinfacheLaenge.CopyTo((other as Heizen).ZirkulationEinfacheLaenge);
            ZirkulationSpezVerlust.CopyTo((other as Heizen).ZirkulationSpezVerlust);
            FriwaRuecklaufTemperatur.CopyTo((other as Heizen).FriwaRuecklaufTemperatur);
            FriwaAustrittTemperatur.CopyTo((other as Heizen).FriwaAustrittTemperatur);
            (other as Heizen).GesamtbevorratungMitLeistung = GesamtbevorratungMitLeistung;
            GesamtbevorratungAufheizzeit.CopyTo((other as Heizen).GesamtbevorratungAufheizzeit);
            (other as Heizen).LeistungFix = LeistungFix;
            (other as Heizen).VolumenFix = VolumenFix;
        }

        /// <summary>
        /// Nutzungsgrad des Speichers.
        /// </summary>
        internal double Lastfaktor
        {
            get
            {
                const double vereinfacht = 1;
                const double vollstaendig = 0.93;

                // When SimParameters.LastfaktorUeberschreiben is set, its Lastfaktor is returned
                // whatever the system type; otherwise Ladesystem and Friwa count the full content
                // (1) and Speichersystem or any other type 93 % (0.93).
                if (CalculationPreferences.SimParameters.LastfaktorUeberschreiben) 
                {
                    return CalculationPreferences.SimParameters.Lastfaktor;
                }
                return new [] {Systemtyp.Ladesystem, Systemtyp.Friwa}.Contains(Systemtyp) ? vereinfacht : vollstaendig;
            }
        }

        /// <summary>
        /// Berechnet den Speicherwärmeinhalt.
        /// </summary>
        /// <param name="volumen">Wasservolumen in m³.</param>
        /// <param name="T_speicher">Speichertemperatur in K.</param>
        /// <param name="T_ruecklauf">Rücklauftemperatur in K.</param>
        /// <returns>Speicherwärmeinhalt in Joules.</returns>
        internal double SpeicherWaermeinhalt(double volumen, double T_speicher, double T_ruecklauf)
        {
            // Heat = Lastfaktor × Cp × Rho × volume × temperature difference. Example with the
            // preheating defaults in a Speichersystem: 0.3 m³ between 323.15 K and 283.15 K gives
            // 0.93 × Cp × Rho × 0.3 × 40. A store temperature at or below the return temperature
            // gives zero or negative heat.
            return Lastfaktor * DiwaKonstanten.Cp * DiwaKonstanten.Rho * volumen * (T_speicher - T_ruecklauf);
        }

        /// <summary>
        /// Berechnet das Speichervolumen.
        /// </summary>
        /// <param name="waermeinhalt">Speicherwärmeinhalt.</param>
        /// <param name="T_speicher">Speichertemperatur in K.</param>
        /// <param name="T_ruecklauf">Rücklauftemperatur in K.</param>
        /// <returns>Wasservolumen in m³.</returns>
        internal double SpeicherVolumen(double waermeinhalt, double T_speicher, double T_ruecklauf)
        {
            // Inverse of SpeicherWaermeinhalt with the same factor, so passing one result into the
            // other returns the original input. Equal temperatures make the divisor zero; double
            // division then gives infinity or NaN instead of an exception.
            return waermeinhalt / (Lastfaktor * DiwaKonstanten.Cp * DiwaKonstanten.Rho * (T_speicher - T_ruecklauf));
        }

        /// <summary>
        /// Rücklauftemperatur in K.
        /// </summary>
        internal double Ruecklauftemperatur
        {
            get
            {
                // Speichersystem and Ladesystem use KaltwasserTemperatur (default 283.15 K) as the
                // return, Friwa uses FriwaRuecklaufTemperatur (default 296.15 K); any other
                // Systemtyp value falls through to the throw.
                switch (Systemtyp)
                {
                    case Systemtyp.Speichersystem:
                    case Systemtyp.Ladesystem:
                        return KaltwasserTemperatur.SIValue;
                    case Systemtyp.Friwa:
                        return FriwaRuecklaufTemperatur.SIValue;
                }
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Täglicher Zirkulationsverlust.
        /// </summary>
        internal double TaeglicheZirkulationsverluste
        {
            get
            {
                // Twice the single length, times the specific loss, times 86400 seconds per day.
                // With the defaults: 2 × 10 × 7 × 86400 = 12,096,000.
                return 2 * ZirkulationEinfacheLaenge.SIValue * ZirkulationSpezVerlust.SIValue * 24 * 3600;
            }
        }

        /// <summary>
        /// Prüft, ob dieses Heizen Model dem angegebenen Heizen Model gleicht.
        /// </summary>
        /// <param name="other">Ziel.</param>
        /// <returns>True wenn die Heizen Models gleich sind, ansonsten false.</returns>
        public override bool Equals(Heizen other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Systemtyp reads Bereitschaft.Speichertyp, which Bereitschaft.Equals compares again;
            // the preheating store's own Speichertyp is checked only through Vorwaermung.Equals.
            return Systemtyp == other.Systemtyp
                    && VorwaermungTyp == other.VorwaermungTyp
                    && Bereitschaft.Equals(other.Bereitschaft)
                    && Vorwaermung.Equals(other.Vorwaermung)
                    && KaltwasserTemperatur.Equals(other.KaltwasserTemperatur)
                    && LeistungFix == other.LeistungFix
                    && VolumenFix == other.VolumenFix
                    && ZirkulationEinfacheLaenge.Equals(other.ZirkulationEinfacheLaenge)
                    && ZirkulationSpezVerlust.Equals(other.ZirkulationSpezVerlust)
                    && FriwaAustrittTemperatur.Equals(other.FriwaAustrittTemperatur)
                    && FriwaRuecklaufTemperatur.Equals(other.FriwaRuecklaufTemperatur)
                    && GesamtbevorratungMitLeistung == other.GesamtbevorratungMitLeistung
                    && GesamtbevorratungAufheizzeit.Equals(other.GesamtbevorratungAufheizzeit);
        }

        internal override void BuildXml(XmlNode xmlNode)
        {
            // Systemtyp gets no node here; it is written inside the Bereitschaft and Vorwaermung
            // children as each store's Systemtyp. Element names must stay identical to those
            // ReadXml looks up, including ZirkulationsLaenge and FriwaAustrittsTemperatur, which
            // differ from the property names.
            XmlHelper.AddIntNode(xmlNode, "Vorwaermstufe", (int)VorwaermungTyp);
            Bereitschaft.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Bereitschaft")));
            Vorwaermung.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Vorwaermung")));
            XmlHelper.AddDoubleNode(xmlNode, "KaltwasserTemperatur", KaltwasserTemperatur.SIValue);
            XmlHelper.AddBoolNode(xmlNode, "LeistungFix", LeistungFix);
            XmlHelper.AddBoolNode(xmlNode, "VolumenFix", VolumenFix);
            XmlHelper.AddDoubleNode(xmlNode, "ZirkulationsLaenge", ZirkulationEinfacheLaenge.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "ZirkulationSpezVerlust", ZirkulationSpezVerlust.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "FriwaRuecklaufTemperatur", FriwaRuecklaufTemperatur.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "FriwaAustrittsTemperatur", FriwaAustrittTemperatur.SIValue);
            XmlHelper.AddBoolNode(xmlNode, "GesamtbevorratungMitLeistung", GesamtbevorratungMitLeistung);
            // Written with AddIntNode and read back with ReadInt in ReadXml, so the heat-up time
            // is kept as an integer node.
            XmlHelper.AddIntNode(xmlNode, "GesamtbevorratungAufheizzeit", GesamtbevorratungAufheizzeit.SIValue);
        }

        internal override void ReadXml(XmlNode xmlNode)
        {
            // The stored int is cast straight to the enum, so a number with no matching
            // VorwaermungTyp member is accepted unchanged.
            VorwaermungTyp = (VorwaermungTyp)XmlHelper.ReadInt(xmlNode, "Vorwaermstufe");
            // Each store reads its own Systemtyp node, so afterwards Systemtyp reports the type
            // stored in the Bereitschaft child.
            Bereitschaft.ReadXml(xmlNode.SelectSingleNode("Bereitschaft"));
            Vorwaermung.ReadXml(xmlNode.SelectSingleNode("Vorwaermung"));
            KaltwasserTemperatur.SIValue = XmlHelper.ReadDouble(xmlNode, "KaltwasserTemperatur");
            LeistungFix = XmlHelper.ReadBool(xmlNode, "LeistungFix");
            VolumenFix = XmlHelper.ReadBool(xmlNode, "VolumenFix");
            ZirkulationEinfacheLaenge.SIValue = XmlHelper.ReadDouble(xmlNode, "ZirkulationsLaenge");
            ZirkulationSpezVerlust.SIValue = XmlHelper.ReadDouble(xmlNode, "ZirkulationSpezVerlust");
            FriwaRuecklaufTemperatur.SIValue = XmlHelper.ReadDouble(xmlNode, "FriwaRuecklaufTemperatur");
            FriwaAustrittTemperatur.SIValue = XmlHelper.ReadDouble(xmlNode, "FriwaAustrittsTemperatur");
            GesamtbevorratungMitLeistung = XmlHelper.ReadBool(xmlNode, "GesamtbevorratungMitLeistung");
            GesamtbevorratungAufheizzeit.SIValue = XmlHelper.ReadInt(xmlNode, "GesamtbevorratungAufheizzeit");
        }

        internal string TitelTrinkwassererwaermerLang(SpeicherTyp typ) 
        {
            // The SpeicherTyp argument is checked first; only a value not named in this switch
            // falls through to the model's Systemtyp, giving the buffer store title for Friwa and
            // the generic store title otherwise.
            switch (typ)
            {
                case SpeicherTyp.Trinkwasser:
                    return Resources.rs_SystemnameSpeicherLang;
                case SpeicherTyp.Ladesystem:
                    return Resources.rs_SystemnameLadesystemLang;
                case SpeicherTyp.Frischwasserstation:
                    return Resources.rs_Frischwasserstation;
            }

            if (Systemtyp == Systemtyp.Friwa)
            {
                return Resources.rs_Pufferspeicher;
            }

            return Resources.rs_Speicher;
        }

        internal string TitelTrinkwassererwaermerPluralLang
        {
            get
            {
                // Unlike the singular title, this depends on Systemtyp alone; a value outside the
                // three named types throws.
                switch (Systemtyp)
                {
                    case Systemtyp.Speichersystem:
                        return Resources.rs_SystemnameSpeicherPluralLang;
                    case Systemtyp.Ladesystem:
                        return Resources.rs_SystemnameLadesystemPluralLang;
                    case Systemtyp.Friwa:
                        return Resources.rs_SystemnameFriwaPluralLang;
                }
                throw new ArgumentOutOfRangeException();
            }
        }
    }
}

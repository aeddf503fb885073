/*
 * Describes one storage unit: series name, article number, volumes, standby losses, transport
 * dimensions and heat-exchanger surfaces, together with a set of performance points. Data comes
 * either from a database XML node in non-SI units (LoadFromXml) or from a saved project in SI
 * units (ReadXml, mirrored by BuildXml). The Typ setter decides which performance-data
 * implementation Leistungsdaten holds. HeizwasserVolumenstrom then either looks a flow up there by
 * the selected demand level or returns the user-defined value. The constructor does not set Typ,
 * so Typ must be assigned before anything touches Leistungsdaten.
 */
using System;
using System.Xml;
using QuareTix.Common.UnitConversion;

namespace QuareTix.DiwaCalculations
{
    internal class DbSpeicher : AbstractModelBase<DbSpeicher>
    {
        #region interne Felder

        /// <summary>
        /// Backing field for Typ; it is written only through the setter, so Leistungsdaten is
        /// rebuilt whenever the type changes.
        /// </summary>
        private SpeicherTyp _typ;

        #endregion interne Felder

        #region öffentliche Properties

        public string Baureihe { get; set; }

        /// <summary>
        /// Datanorm-Artikelnummer
        /// </summary>
        public string Artikelnummer { get; set; }

        /// <summary>
        /// Replaced by a new object every time Typ is set, so a reference held elsewhere no longer
        /// reflects this instance after a type change. It stays null until Typ is first assigned.
        /// </summary>
        public AbstractLeistungsdaten Leistungsdaten { get; private set; }

        /// <summary>
        /// Chooses where HeizwasserVolumenstrom reads from: UserDefined uses HeizwasserUserDefined,
        /// and any other level is looked up in Leistungsdaten.
        /// </summary>
        public SpeicherPerformanceTyp Heizwasserbedarf { get; set; }

        /// <summary>
        /// Determines if the heating water volume is user defined or not.
        /// </summary>
        public FloatModelValue HeizwasserUserDefined { get; private set; }

        /// <summary>
        /// Heizvolumenstrom
        /// </summary>
        public double HeizwasserVolumenstrom
        {
            get
            {
                // Passes the selected level to Leistungsdaten.GetHeatingWaterVolumeFlow and
                // returns the SI value of the result. This needs a non-null Leistungsdaten, so Typ
                // must have been set.
                if (Heizwasserbedarf != SpeicherPerformanceTyp.UserDefined)
                {
                    return Leistungsdaten.GetHeatingWaterVolumeFlow(Heizwasserbedarf).SIValue;
                }
                else
                {
                    return HeizwasserUserDefined.SIValue;
                }
            }
        }

        /// <summary>
        /// True when the standby volume is under 10 % of the total volume. With a volume of 0.3 m³,
        /// a standby volume of 0.02 m³ gives 0.067 and so true, while 0.05 m³ gives 0.167 and so
        /// false. The Volumen &gt; 0 check avoids dividing by a zero or negative volume and yields
        /// false in that case.
        /// </summary>
        public bool BereitschaftsvolumenSehrKlein =>
            Volumen.SIValue > 0 && (Bereitschaftsvolumen.SIValue / Volumen.SIValue) < 0.1d;

        public string ImageFilename { get; set; }

        public SpeicherAufstellart Aufstellart { get; set; }

        public bool Solar { get; set; }

        public bool VorwaermungBivalent { get; set; }

        /// <summary>
        /// Berechnet die Bereitschaftsverluste beim Datenbankspeicher
        /// für eine gegebene Temperatur.
        /// </summary>
        /// <param name="temperatur">Die Temperatur im Kelvin.</param>
        public double CalcBereitschaftsverluste(double temperatur)
        {
            // Scales the stored loss linearly with the temperature above T_BezugVerluste, taking
            // BezugsdifferenzSpeicherverluste as the temperature difference the stored value
            // refers to. A temperature at or below the reference, or a zero or negative stored
            // loss, gives a result at or below zero.
            double ret = Bereitschaftsverluste.SIValue / DiwaKonstanten.BezugsdifferenzSpeicherverluste * (temperatur - DiwaKonstanten.T_BezugVerluste);
            // Any result under 0.001, including zero and negative values, is replaced by the
            // standard standby loss for this volume and temperature.
            if (ret < 0.001)
            {
                ret = Speicher.StandardStandbyVerluste(Volumen.SIValue, temperatur);
            }
            return ret;
        }

        public SpeicherTyp Typ
        {
            get => _typ;
            set
            {
                _typ = value;
                // Each type gets its own performance-data implementation. Drinking-water and
                // combination storage receive a delegate that reads Volumen.SIValue when it is
                // called, rather than the value at this moment. Heizungswasser and any unlisted
                // value both get LeistungsdatenOhne.
                switch (value)
                {
                    case SpeicherTyp.Trinkwasser:
                    case SpeicherTyp.Kombispeicher:
                        Leistungsdaten = new LeistungsdatenSpeichersystem(() => Volumen.SIValue);
                        break;

                    case SpeicherTyp.Ladesystem:
                        Leistungsdaten = new LeistungsdatenLadesystem();
                        break;

                    case SpeicherTyp.Frischwasserstation:
                        Leistungsdaten = new LeistungsdatenFriwa();
                        break;

                    case SpeicherTyp.Heizungswasser:
                        Leistungsdaten = new LeistungsdatenOhne();
                        break;

                    default:
                        Leistungsdaten = new LeistungsdatenOhne();
                        break;
                }
            }
        }

        public FloatModelValue Volumen { get; private set; }

        public FloatModelValue Bereitschaftsvolumen { get; private set; }

        public FloatModelValue Bereitschaftsverluste { get; private set; }

        /// <summary>
        /// Heizwasserinhalt
        /// </summary>
        public FloatModelValue HeizungsVolumen { get; private set; }

        /// <summary>
        /// Trinkwasserinhalt
        /// </summary>
        public FloatModelValue TrinkwasserVolumen { get; private set; }

        // Einbringmasse
        public FloatModelValue EinbringBreite { get; private set; }

        public FloatModelValue EinbringHoehe { get; private set; }

        public FloatModelValue EinbringTiefe { get; private set; }

        public FloatModelValue FlaecheWT1 { get; private set; }

        public FloatModelValue FlaecheWT2 { get; private set; }

        public FloatModelValue FlaecheWT3 { get; private set; }

        /// <summary>
        /// Counts the heat-exchanger surfaces with a positive area; zero or negative areas are
        /// skipped. For example, areas of 1.2, 0 and 0.8 give 2.
        /// </summary>
        public int AnzahlWT
        {
            get
            {
                int anzahl = 0;

                if (FlaecheWT1.SIValue > 0)
                {
                    anzahl++;
                }
                if (FlaecheWT2.SIValue > 0)
                {
                    anzahl++;
                }
                if (FlaecheWT3.SIValue > 0)
                {
                    anzahl++;
                }

                return anzahl;
            }
        }

        /// <summary>
        /// Performance Extension method used in expression GlobalConstants.TrinkwasserQuantityAboutEnough
        /// <see cref="QuareTix.Common.Expression.PExtension"/>
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            // Finds a public property by its exact, case-sensitive name through reflection and
            // returns its value boxed. Returns null when no property has that name.
            return GetType().GetProperty(propertyName)?.GetValue(this, null);
        }

        #endregion öffentliche Properties

        /// <summary>
        /// Typ is not assigned here, so Leistungsdaten stays null until a caller, ReadXml or
        /// LoadFromXml sets it. Baureihe starts as a placeholder text until data is loaded.
        /// </summary>
        public DbSpeicher()
            : base(null)
        {
            Baureihe = "--- invalid ---";
            ImageFilename = "";
            Artikelnummer = string.Empty;

            // Starts with the High demand level and a user-defined flow of zero.
            // LoadLeistungsdaten later chooses the level from the loaded points.
            Heizwasserbedarf = SpeicherPerformanceTyp.High;
            HeizwasserUserDefined = new FloatModelValue(
                String.Empty,
                Quantity.VolumenstromLuft,
                0d,
                2,
                -1);

            VorwaermungBivalent = false;

            Solar = false;

            Volumen = new FloatModelValue(
                String.Empty,
                Quantity.VolumenFluessigkeit,
                -1d,
                0,
                -1);
            Bereitschaftsvolumen = new FloatModelValue(
                String.Empty,
                Quantity.VolumenFluessigkeit,
                -1d,
                0,
                -1);
            Bereitschaftsverluste = new FloatModelValue(
                String.Empty,
                Quantity.ThermischeEnergie,
                -1d,
                2,
                -1);
            HeizungsVolumen = new FloatModelValue(
                String.Empty,
                Quantity.VolumenFluessigkeit,
                -1d,
                0,
                -1);
            TrinkwasserVolumen = new FloatModelValue(
                String.Empty,
                Quantity.VolumenFluessigkeit,
                -1d,
                0,
                -1);

            Aufstellart = SpeicherAufstellart.Unbekannt;
            EinbringTiefe = new FloatModelValue(
                String.Empty,
                Quantity.GeometrieMasz,
                -1d,
                0,
                -1);
            EinbringBreite = new FloatModelValue(
                String.Empty,
                Quantity.GeometrieMasz,
                -1d,
                0,
                -1);
            EinbringHoehe = new FloatModelValue(
                String.Empty,
                Quantity.GeometrieMasz,
                -1d,
                0,
                -1);
            FlaecheWT1 = new FloatModelValue(
                String.Empty,
                Quantity.Flaeche,
                -1d,
                2,
                -1);
            FlaecheWT2 = new FloatModelValue(
                String.Empty,
                Quantity.Flaeche,
                -1d,
                2,
                -1);
            FlaecheWT3 = new FloatModelValue(
                String.Empty,
                Quantity.Flaeche,
                -1d,
                2,
                -1);
        }

        /// <summary>
        /// The target must be a DbSpeicher. Strings, enums and flags are assigned directly, while
        /// FloatModelValue properties are copied into the target's existing instances rather than
        /// shared.
        /// </summary>
        internal override void CopyToInternal(AbstractModelBase<DbSpeicher> other)
        {
            (other as DbSpeicher).Baureihe = Baureihe;
            (other as DbSpeicher).Artikelnummer = Artikelnummer;

            (other as DbSpeicher).Typ = Typ;
            // Runs after the target's Typ has been set, because that setter gives the target a new
            // Leistungsdaten object; copying before that would lose the data.
            Leistungsdaten.CopyTo((other as DbSpeicher).Leistungsdaten);
            (other as DbSpeicher).Heizwasserbedarf = Heizwasserbedarf;
            HeizwasserUserDefined.CopyTo((other as DbSpeicher).HeizwasserUserDefined);
            (other as DbSpeicher).ImageFilename = ImageFilename;
            (other as DbSpeicher).Aufstellart = Aufstellart;
            (other as DbSpeicher).Solar = Solar;
            (other as DbSpeicher).VorwaermungBivalent = VorwaermungBivalent;

            Volumen.CopyTo((other as DbSpeicher).Volumen);
            Bereitschaftsvolumen.CopyTo((other as DbSpeicher).Bereitschaftsvolumen);
            Bereitschaftsverluste.CopyTo((other as DbSpeicher).Bereitschaftsverluste);
            HeizungsVolumen.CopyTo((other as DbSpeicher).HeizungsVolumen);
            TrinkwasserVolumen.CopyTo((other as DbSpeicher).TrinkwasserVolumen);
            EinbringBreite.CopyTo((other as DbSpeicher).EinbringBreite);
            EinbringHoehe.CopyTo((other as DbSpeicher).EinbringHoehe);
            EinbringTiefe.CopyTo((other as DbSpeicher).EinbringTiefe);
            FlaecheWT1.CopyTo((other as DbSpeicher).FlaecheWT1);
            FlaecheWT2.CopyTo((other as DbSpeicher).FlaecheWT2);
            FlaecheWT3.CopyTo((other as DbSpeicher).FlaecheWT3);
        }

        /// <summary>
        /// Returns true at once for the same reference and false for null. Otherwise every stored
        /// property, including Typ and the performance data, must match. Computed properties such
        /// as HeizwasserVolumenstrom and AnzahlWT are not compared, since they follow from the
        /// compared ones.
        /// </summary>
        public override bool Equals(DbSpeicher other)
        {
            if (this == other)
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            if (Baureihe.Equals(other.Baureihe)
                && Artikelnummer.Equals(other.Artikelnummer)
                && Leistungsdaten.Equals(other.Leistungsdaten)
                && Heizwasserbedarf.Equals(other.Heizwasserbedarf)
                && HeizwasserUserDefined.Equals(other.HeizwasserUserDefined)
                && ImageFilename.Equals(other.ImageFilename)
                && Aufstellart.Equals(other.Aufstellart)
                && VorwaermungBivalent.Equals(other.VorwaermungBivalent)
                && Solar.Equals(other.Solar)
                && Typ.Equals(other.Typ)
                && Volumen.Equals(other.Volumen)
                && Bereitschaftsvolumen.Equals(other.Bereitschaftsvolumen)
                && Bereitschaftsverluste.Equals(other.Bereitschaftsverluste)
                && HeizungsVolumen.Equals(other.HeizungsVolumen)
                && TrinkwasserVolumen.Equals(other.TrinkwasserVolumen)
                && EinbringBreite.Equals(other.EinbringBreite)
                && EinbringHoehe.Equals(other.EinbringHoehe)
                && EinbringTiefe.Equals(other.EinbringTiefe)
                && FlaecheWT1.Equals(other.FlaecheWT1)
                && FlaecheWT2.Equals(other.FlaecheWT2)
                && FlaecheWT3.Equals(other.FlaecheWT3))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes SI values unchanged, unlike LoadFromXml, which converts its input. Some element
        /// names differ from the properties: Bereitschaftsvolumen is "StandbyVolumen",
        /// Bereitschaftsverluste is "StandbyVerlust" and HeizwasserUserDefined is
        /// "HeizwasserbedarfBenutzerdefiniert"; ReadXml must use the same names. Typ, Aufstellart
        /// and Heizwasserbedarf are stored as integer enum values, so reordering those enums
        /// changes the meaning of saved files.
        /// </summary>
        internal override void BuildXml(XmlNode xmlNode)
        {
            XmlHelper.AddStringNode(xmlNode, "Baureihe", Baureihe);
            XmlHelper.AddStringNode(xmlNode, "ImageFilename", ImageFilename);
            XmlHelper.AddStringNode(xmlNode, "Artikelnummer", Artikelnummer);
            XmlHelper.AddBoolNode(xmlNode, "VorwaermungBivalent", VorwaermungBivalent);
            XmlHelper.AddBoolNode(xmlNode, "Solar", Solar);
            XmlHelper.AddIntNode(xmlNode, "Typ", (int)Typ);
            XmlHelper.AddDoubleNode(xmlNode, "Volumen", Volumen.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "HeizungsVolumen", HeizungsVolumen.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "StandbyVolumen", Bereitschaftsvolumen.SIValue);

            // @units
            XmlHelper.AddDoubleNode(xmlNode, "StandbyVerlust", Bereitschaftsverluste.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "TrinkwasserVolumen", TrinkwasserVolumen.SIValue);
            XmlHelper.AddIntNode(xmlNode, "Aufstellart", (int)Aufstellart);
            XmlHelper.AddDoubleNode(xmlNode, "EinbringBreite", EinbringBreite.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "EinbringHoehe", EinbringHoehe.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "EinbringTiefe", EinbringTiefe.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "FlaecheWT1", FlaecheWT1.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "FlaecheWT2", FlaecheWT2.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "FlaecheWT3", FlaecheWT3.SIValue);
            XmlHelper.AddIntNode(xmlNode, "Heizwasserbedarf", (int)Heizwasserbedarf);
            XmlHelper.AddDoubleNode(xmlNode, "HeizwasserbedarfBenutzerdefiniert", HeizwasserUserDefined.SIValue);
            // Each performance entry is written as its own Leistungsdaten element inside one
            // AlleLeistungsdaten container. The foreach casts each item to SpeicherLeistungsdaten.
            XmlNode nodeAllePkte = xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("AlleLeistungsdaten"));

            foreach (SpeicherLeistungsdaten item in Leistungsdaten)
            {
                item.BuildXml(nodeAllePkte.AppendChild(xmlNode.OwnerDocument.CreateElement("Leistungsdaten")));
            }
        }

        /// <summary>
        /// Reads back exactly what BuildXml writes. Artikelnummer is optional and becomes empty
        /// when the element is absent, while the other elements are read without a default.
        /// </summary>
        internal override void ReadXml(XmlNode xmlNode)
        {
            Baureihe = XmlHelper.ReadString(xmlNode, "Baureihe");
            ImageFilename = XmlHelper.ReadString(xmlNode, "ImageFilename");
            Artikelnummer = XmlHelper.ReadOptionalString(xmlNode, "Artikelnummer", string.Empty);
            VorwaermungBivalent = XmlHelper.ReadBool(xmlNode, "VorwaermungBivalent");
            Solar = XmlHelper.ReadBool(xmlNode, "Solar");
            // Typ is set before the performance points are added, because the setter replaces
            // Leistungsdaten; the loop below then fills the new object.
            Typ = (SpeicherTyp)XmlHelper.ReadInt(xmlNode, "Typ");

            // @units
            Volumen.SIValue = XmlHelper.ReadDouble(xmlNode, "Volumen");
            Bereitschaftsvolumen.SIValue = XmlHelper.ReadDouble(xmlNode, "StandbyVolumen");
            Bereitschaftsverluste.SIValue = XmlHelper.ReadDouble(xmlNode, "StandbyVerlust");
            HeizungsVolumen.SIValue = XmlHelper.ReadDouble(xmlNode, "HeizungsVolumen");
            TrinkwasserVolumen.SIValue = XmlHelper.ReadDouble(xmlNode, "TrinkwasserVolumen");

            Aufstellart = (SpeicherAufstellart)XmlHelper.ReadInt(xmlNode, "Aufstellart");
            EinbringBreite.SIValue = XmlHelper.ReadDouble(xmlNode, "EinbringBreite");
            EinbringHoehe.SIValue = XmlHelper.ReadDouble(xmlNode, "EinbringHoehe");
            EinbringTiefe.SIValue = XmlHelper.ReadDouble(xmlNode, "EinbringTiefe");
            FlaecheWT1.SIValue = XmlHelper.ReadDouble(xmlNode, "FlaecheWT1");
            FlaecheWT2.SIValue = XmlHelper.ReadDouble(xmlNode, "FlaecheWT2");
            FlaecheWT3.SIValue = XmlHelper.ReadDouble(xmlNode, "FlaecheWT3");
            Heizwasserbedarf = (SpeicherPerformanceTyp)XmlHelper.ReadInt(xmlNode, "Heizwasserbedarf");
            HeizwasserUserDefined.SIValue = XmlHelper.ReadDouble(xmlNode, "HeizwasserbedarfBenutzerdefiniert");
            // Each child of AlleLeistungsdaten becomes a new SpeicherLeistungsdaten that shares
            // this object's error handler and is appended to Leistungsdaten.
            foreach (XmlNode xmlAPunkt in xmlNode.SelectSingleNode("AlleLeistungsdaten").ChildNodes)
            {
                var apunkt = new SpeicherLeistungsdaten(_errorHandler);
                apunkt.ReadXml(xmlAPunkt);
                Leistungsdaten.Add(apunkt);
            }
        }

        /// <summary>
        /// Creates a fresh instance and copies all state into it through CopyTo. Setting Typ on the
        /// clone gives it its own Leistungsdaten object, which then receives the copied points.
        /// </summary>
        public DbSpeicher Clone()
        {
            var clone = new DbSpeicher();
            CopyTo(clone);
            return clone;
        }

        #region Datenbank laden
        /// <summary>
        /// Imports from a database node whose units differ from SI: volumes in litres, losses in
        /// kilowatt-hours and dimensions in millimetres. The Baureihe, DatanormNummer and
        /// BildDateiname elements must exist, since their InnerText is read directly.
        /// VorwaermungBivalent, HeizungsVolumen and TrinkwasserVolumen are not taken from the node
        /// and are reset instead. The placement comes from the element "Aufstellung".
        /// </summary>
        public void LoadFromXml(XmlNode xmlNode)
        {
            Baureihe = xmlNode.SelectSingleNode("Baureihe").InnerText;
            Artikelnummer = xmlNode.SelectSingleNode("DatanormNummer").InnerText;
            ImageFilename = xmlNode.SelectSingleNode("BildDateiname").InnerText;
            VorwaermungBivalent = false;

            Solar = XmlHelper.ReadBool(xmlNode, "Solar");
            Typ = (SpeicherTyp)XmlHelper.ReadInt(xmlNode, "Typ");
            
            // @units
            Volumen.SIValue = 1E-3 * XmlHelper.ReadDouble(xmlNode, "Volumen");
            // Uses the same litre-to-cubic-metre factor as Volumen above, so 50 in the node
            // becomes 0.05.
            Bereitschaftsvolumen.SIValue = 1E-3 * XmlHelper.ReadDouble(xmlNode, "Bereitschaftsvolumen");
            // Multiplies by 3.6E6, the number of joules in one kilowatt-hour, so 1.5 in the node
            // becomes 5.4E6.
            Bereitschaftsverluste.SIValue = 3.6E6 * XmlHelper.ReadDouble(xmlNode, "Bereitschaftsverluste");

            HeizungsVolumen.SIValue = 0;
            TrinkwasserVolumen.SIValue = 0;

            Aufstellart = (SpeicherAufstellart)XmlHelper.ReadInt(xmlNode, "Aufstellung");
            FlaecheWT1.SIValue = XmlHelper.ReadDouble(xmlNode, "FlaecheWT1");
            FlaecheWT2.SIValue = XmlHelper.ReadDouble(xmlNode, "FlaecheWT2");
            FlaecheWT3.SIValue = XmlHelper.ReadDouble(xmlNode, "FlaecheWT3");
            // Dimensions and performance points are loaded last. LoadLeistungsdaten relies on Typ
            // having been set above, so the points land in the Leistungsdaten object that matches
            // the type.
            LoadEinbringmasze(xmlNode);
            LoadLeistungsdaten(xmlNode.SelectSingleNode("Leistungsdaten").ChildNodes);
        }

        /// <summary>
        /// Divides each dimension by 1000, so 650 mm in the node becomes 0.65 m.
        /// </summary>
        private void LoadEinbringmasze(XmlNode xmlNode)
        {
            EinbringTiefe.SIValue = XmlHelper.ReadDouble(xmlNode, "EinbringTiefe") / 1000; // @units
            EinbringBreite.SIValue = XmlHelper.ReadDouble(xmlNode, "EinbringBreite") / 1000; // @units
            EinbringHoehe.SIValue = XmlHelper.ReadDouble(xmlNode, "EinbringHoehe") / 1000; // @units
        }

        /// <summary>
        /// For each point, Dauerleistung is converted from kW to W, the volume flow is divided by
        /// 3600 to go from per hour to per second, and temperatures given in °C are shifted by
        /// 273.15 to kelvin.
        /// </summary>
        private void LoadLeistungsdaten(XmlNodeList xmlPunkte)
        {
            foreach (XmlNode xmlLP in xmlPunkte)
            {
                var lp = new SpeicherLeistungsdaten(_errorHandler);
                lp.PerformanceTyp = (SpeicherPerformanceTyp)XmlHelper.ReadInt(xmlLP, "PerformanceTyp");
                lp.Leistungskennzahl.SIValue = XmlHelper.ReadDouble(xmlLP, "Leistungskennzahl");
                lp.Dauerleistung.SIValue = XmlHelper.ReadDouble(xmlLP, "Dauerleistung") * 1000; // @units kW -> W
                lp.Heizwasservolumenstrom.SIValue = XmlHelper.ReadDouble(xmlLP, "HeizwasserVolumenstrom") / 3600d; // @units
                lp.Heizwassertemperatur.SIValue = 273.15 + XmlHelper.ReadDouble(xmlLP, "HeizwasserTemperatur"); // @units
                lp.Austrittstemperatur.SIValue = 273.15 + XmlHelper.ReadDouble(xmlLP, "WarmwasserTemperatur"); // @units
                // Derives the continuous flow rate by dividing power by density, heat capacity and
                // the rise from 283.15 K to the outlet temperature. For example, a 45 °C outlet
                // (318.15 K) gives a rise of 35 K.
                lp.DauerleistungVolumenstrom.SIValue =
                    lp.Dauerleistung.SIValue / DiwaKonstanten.Rho / DiwaKonstanten.Cp / (lp.Austrittstemperatur.SIValue - 283.15);
                Leistungsdaten.Add(lp);
            }

            // After the loop, the user-defined flow is cleared and the demand level is chosen from
            // the points: no points give Unbekannt, any high-performance data gives High, and
            // otherwise the level is Low.
            HeizwasserUserDefined.SIValue = 0;
            if (Leistungsdaten.Count == 0)
            {
                Heizwasserbedarf = SpeicherPerformanceTyp.Unbekannt;
            }
            else
            {
                if (Leistungsdaten.HasHighPerformanceData)
                {
                    Heizwasserbedarf = SpeicherPerformanceTyp.High;
                }
                else
                {
                    Heizwasserbedarf = SpeicherPerformanceTyp.Low;
                }
            }
        }
        #endregion Datenbank laden
    }
}

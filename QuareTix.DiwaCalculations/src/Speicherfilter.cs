/*
 * Holds the criteria of a product search for storage tanks: flags for showing all products, solar
 * and heat-pump tanks, a mounting type, and five criteria that each pair a Check flag with one or
 * two FloatModelValue limits. Check normalises the three Von/Bis ranges in place, and Reset
 * switches off every flag. CopyToInternal, Equals, BuildXml and ReadXml each cover the same
 * nineteen members, so a new member has to be added to all four to survive copying, comparison and
 * saving.
 */
using QuareTix.Common.UnitConversion;
using System;
using System.Collections.Generic;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
    class Speicherfilter : AbstractModelBase<Speicherfilter>
    {
        internal bool ShowAllProducts { get; set; }
        internal bool MitSolar { get; set; }
        internal bool WpSpeicher { get; set; }

        /// <summary>
        /// A CheckX flag only switches its criterion on or off; its limits are kept, copied,
        /// compared and saved whatever the flag says.
        /// </summary>
        internal bool CheckAufstellung { get; set; }
        internal SpeicherAufstellart Aufstellung { get; set; }
        internal bool CheckUebertragungsleistung { get; set; }
        /// <summary>
        /// Check leaves a Bis value of zero or below alone and writes -1 itself when a positive Bis
        /// lies below Von.
        /// </summary>
        internal FloatModelValue UebertragungsleistungVon { get; private set; }
        internal FloatModelValue UebertragungsleistungBis { get; private set; }
        internal bool CheckBereitschaftsvolumen { get; set; }
        internal FloatModelValue BereitschaftsvolumenVon { get; private set; }
        internal FloatModelValue BereitschaftsvolumenBis { get; private set; }
        internal bool CheckVorwaermvolumen { get; set; }
        internal FloatModelValue VorwaermvolumenVon { get; private set; }
        internal FloatModelValue VorwaermvolumenBis { get; private set; }
        internal bool CheckEinbringmasze { get; set; }
        internal FloatModelValue MaxBreite { get; private set; }
        internal FloatModelValue MaxHoehe { get; private set; }
        internal bool CheckLeistungskennzahl { get; set; }
        internal FloatModelValue MinLeistungskennzahl { get; private set; }

        /// <summary>
        /// The new filter shows all products, has every criterion switched off and preselects
        /// upright mounting.
        /// </summary>
        internal Speicherfilter(IModelErrorLogger errorHandler) : base(errorHandler)
        {
            ShowAllProducts = true;
            MitSolar = false;
            WpSpeicher = false;
            CheckAufstellung = false;
            Aufstellung = SpeicherAufstellart.Stehend;
            CheckUebertragungsleistung = false;
            UebertragungsleistungVon = new FloatModelValue("", Quantity.ThermischeLeistung, 0.0, 1, -1);
            UebertragungsleistungBis = new FloatModelValue("", Quantity.ThermischeLeistung, 0.0, 1, -1);
            CheckBereitschaftsvolumen = false;
            BereitschaftsvolumenVon = new FloatModelValue("", Quantity.VolumenFluessigkeit, 0.0, 1, -1);
            BereitschaftsvolumenBis = new FloatModelValue("", Quantity.VolumenFluessigkeit, 0.0, 1, -1);
            CheckVorwaermvolumen = false;
            VorwaermvolumenVon = new FloatModelValue("", Quantity.VolumenFluessigkeit, 0.0, 1, -1);
            VorwaermvolumenBis = new FloatModelValue("", Quantity.VolumenFluessigkeit, 0.0, 1, -1);
            CheckEinbringmasze = false;
            MaxBreite = new FloatModelValue("", Quantity.GeometrieMasz, 0.0, 0, -1);
            MaxHoehe = new FloatModelValue("", Quantity.GeometrieMasz, 0.0, 0, -1);
            CheckLeistungskennzahl = false;
            MinLeistungskennzahl = new FloatModelValue("", Quantity.Dimensionslos, 0.0, 2, -1);
        }

        /// <summary>
        /// Flags are assigned directly, while the FloatModelValue limits are copied into the
        /// target's existing instances with CopyTo, since their setters are private and the target
        /// keeps its own objects.
        /// </summary>
        internal override void CopyToInternal(AbstractModelBase<Speicherfilter> other)
        {
            (other as Speicherfilter).ShowAllProducts = ShowAllProducts;
            (other as Speicherfilter).MitSolar = MitSolar;
            (other as Speicherfilter).WpSpeicher = WpSpeicher;
            (other as Speicherfilter).CheckAufstellung = CheckAufstellung;
            (other as Speicherfilter).Aufstellung = Aufstellung;
            (other as Speicherfilter).CheckUebertragungsleistung = CheckUebertragungsleistung;
            UebertragungsleistungVon.CopyTo((other as Speicherfilter).UebertragungsleistungVon);
            UebertragungsleistungBis.CopyTo((other as Speicherfilter).UebertragungsleistungBis);
            (other as Speicherfilter).CheckBereitschaftsvolumen = CheckBereitschaftsvolumen;
            BereitschaftsvolumenVon.CopyTo((other as Speicherfilter).BereitschaftsvolumenVon);
            BereitschaftsvolumenBis.CopyTo((other as Speicherfilter).BereitschaftsvolumenBis);
            (other as Speicherfilter).CheckVorwaermvolumen = CheckVorwaermvolumen;
            VorwaermvolumenBis.CopyTo((other as Speicherfilter).VorwaermvolumenBis);
            VorwaermvolumenVon.CopyTo((other as Speicherfilter).VorwaermvolumenVon);
            (other as Speicherfilter).CheckEinbringmasze = CheckEinbringmasze;
            MaxBreite.CopyTo((other as Speicherfilter).MaxBreite);
            MaxHoehe.CopyTo((other as Speicherfilter).MaxHoehe);
            (other as Speicherfilter).CheckLeistungskennzahl = CheckLeistungskennzahl;
            MinLeistungskennzahl.CopyTo((other as Speicherfilter).MinLeistungskennzahl);
        }

        /// <summary>
        /// Only the three Von/Bis ranges are normalised; the installation dimensions and the
        /// minimum Leistungskennzahl are not touched, and the Check flags are not consulted.
        /// </summary>
        internal void Check()
        {
            // A negative lower limit is raised to 0 before the upper limit is compared with it.
            // Example: Von -5, Bis 3 ends as Von 0, Bis 3, while Von 50, Bis 20 ends as Von 50,
            // Bis -1.
            if (UebertragungsleistungVon.SIValue < 0.0)
            {
                UebertragungsleistungVon.SIValue = 0.0;
            }
            // Only positive upper limits are tested, so Von 10 with Bis 0 stays unchanged.
            if (UebertragungsleistungBis.SIValue > 0.0 && UebertragungsleistungBis.SIValue < UebertragungsleistungVon.SIValue)
            {
                UebertragungsleistungBis.SIValue = -1.0;
            }
            if (BereitschaftsvolumenVon.SIValue < 0.0)
            {
                BereitschaftsvolumenVon.SIValue = 0.0;
            }
            if (BereitschaftsvolumenBis.SIValue > 0.0 && BereitschaftsvolumenBis.SIValue < BereitschaftsvolumenVon.SIValue)
            {
                BereitschaftsvolumenBis.SIValue = -1.0;
            }
            if (VorwaermvolumenVon.SIValue < 0.0)
            {
                VorwaermvolumenVon.SIValue = 0.0;
            }
            if (VorwaermvolumenBis.SIValue > 0.0 && VorwaermvolumenBis.SIValue < VorwaermvolumenVon.SIValue)
            {
                VorwaermvolumenBis.SIValue = -1.0;
            }
        }

        /// <summary>
        /// True for the same instance or when all nineteen members match; the comparison stops at
        /// the first difference, and the limits are compared with FloatModelValue.Equals.
        /// </summary>
        public override bool Equals(Speicherfilter other)
        {
            if (this == other) return true;
            if (other == null) return false;
            return
                ShowAllProducts.Equals(other.ShowAllProducts) &&
                MitSolar.Equals(other.MitSolar) &&
                WpSpeicher.Equals(other.WpSpeicher) &&
                CheckAufstellung.Equals(other.CheckAufstellung) &&
                Aufstellung.Equals(other.Aufstellung) &&
                CheckUebertragungsleistung.Equals(other.CheckUebertragungsleistung) &&
                UebertragungsleistungVon.Equals(other.UebertragungsleistungVon) &&
                UebertragungsleistungBis.Equals(other.UebertragungsleistungBis) &&
                CheckBereitschaftsvolumen.Equals(other.CheckBereitschaftsvolumen) &&
                BereitschaftsvolumenVon.Equals(other.BereitschaftsvolumenVon) &&
                BereitschaftsvolumenBis.Equals(other.BereitschaftsvolumenBis) &&
                CheckVorwaermvolumen.Equals(other.CheckVorwaermvolumen) &&
                VorwaermvolumenVon.Equals(other.VorwaermvolumenVon) &&
                VorwaermvolumenBis.Equals(other.VorwaermvolumenBis) &&
                CheckEinbringmasze.Equals(other.CheckEinbringmasze) &&
                MaxBreite.Equals(other.MaxBreite) &&
                MaxHoehe.Equals(other.MaxHoehe) &&
                CheckLeistungskennzahl.Equals(other.CheckLeistungskennzahl) &&
                MinLeistungskennzahl.Equals(other.MinLeistungskennzahl);
        }

        /// <summary>
        /// Writes one child node per member: limits as their SI values and Aufstellung as its
        /// integer enum value. The names must match those read in ReadXml.
        /// </summary>
        internal override void BuildXml(XmlNode xmlNode)
        {
            XmlHelper.AddBoolNode(xmlNode, "ShowAllProducts", ShowAllProducts);
            XmlHelper.AddBoolNode(xmlNode, "MitSolar", MitSolar);
            XmlHelper.AddBoolNode(xmlNode, "WpSpeicher", WpSpeicher);
            XmlHelper.AddBoolNode(xmlNode, "CheckAufstellung", CheckAufstellung);
            XmlHelper.AddIntNode(xmlNode, "Aufstellung", (int)Aufstellung);
            XmlHelper.AddBoolNode(xmlNode, "CheckUebertragungsleistung", CheckUebertragungsleistung);
            XmlHelper.AddDoubleNode(xmlNode, "UebertragungsleistungVon", UebertragungsleistungVon.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "UebertragungsleistungBis", UebertragungsleistungBis.SIValue);
            XmlHelper.AddBoolNode(xmlNode, "CheckBereitschaftsvolumen", CheckBereitschaftsvolumen);
            XmlHelper.AddDoubleNode(xmlNode, "BereitschaftsvolumenVon", BereitschaftsvolumenVon.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "BereitschaftsvolumenBis", BereitschaftsvolumenBis.SIValue);
            XmlHelper.AddBoolNode(xmlNode, "CheckVorwaermvolumen", CheckVorwaermvolumen);
            XmlHelper.AddDoubleNode(xmlNode, "VorwaermvolumenVon", VorwaermvolumenVon.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "VorwaermvolumenBis", VorwaermvolumenBis.SIValue);
            XmlHelper.AddBoolNode(xmlNode, "CheckEinbringmasze", CheckEinbringmasze);
            XmlHelper.AddDoubleNode(xmlNode, "MaxBreite", MaxBreite.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "MaxHoehe", MaxHoehe.SIValue);
            XmlHelper.AddBoolNode(xmlNode, "CheckLeistungskennzahl", CheckLeistungskennzahl);
            XmlHelper.AddDoubleNode(xmlNode, "MinLeistungskennzahl", MinLeistungskennzahl.SIValue);
        }

        /// <summary>
        /// The three Vorwaermvolumen entries are read with defaults, flag false and limits 0, so
        /// input without them still loads; every other entry uses the non-optional readers.
        /// Aufstellung is cast straight from the stored integer.
        /// </summary>
        internal override void ReadXml(XmlNode xmlNode)
        {
            ShowAllProducts = XmlHelper.ReadBool(xmlNode, "ShowAllProducts");
            MitSolar = XmlHelper.ReadBool(xmlNode, "MitSolar");
            WpSpeicher = XmlHelper.ReadBool(xmlNode, "WpSpeicher");
            CheckAufstellung = XmlHelper.ReadBool(xmlNode, "CheckAufstellung");
            Aufstellung = (SpeicherAufstellart)XmlHelper.ReadInt(xmlNode, "Aufstellung");
            CheckUebertragungsleistung = XmlHelper.ReadBool(xmlNode, "CheckUebertragungsleistung");
            UebertragungsleistungVon.SIValue = XmlHelper.ReadDouble(xmlNode, "UebertragungsleistungVon");
            UebertragungsleistungBis.SIValue = XmlHelper.ReadDouble(xmlNode, "UebertragungsleistungBis");
            CheckBereitschaftsvolumen = XmlHelper.ReadBool(xmlNode, "CheckBereitschaftsvolumen");
            BereitschaftsvolumenVon.SIValue = XmlHelper.ReadDouble(xmlNode, "BereitschaftsvolumenVon");
            BereitschaftsvolumenBis.SIValue = XmlHelper.ReadDouble(xmlNode, "BereitschaftsvolumenBis");
            CheckVorwaermvolumen = XmlHelper.ReadOptionalBool(xmlNode, "CheckVorwaermvolumen", false);
            VorwaermvolumenVon.SIValue = XmlHelper.ReadOptionalDouble(xmlNode, "VorwaermvolumenVon", 0.0);
            VorwaermvolumenBis.SIValue = XmlHelper.ReadOptionalDouble(xmlNode, "VorwaermvolumenBis", 0.0);
            CheckEinbringmasze = XmlHelper.ReadBool(xmlNode, "CheckEinbringmasze");
            MaxBreite.SIValue = XmlHelper.ReadDouble(xmlNode, "MaxBreite");
            MaxHoehe.SIValue = XmlHelper.ReadDouble(xmlNode, "MaxHoehe");
            CheckLeistungskennzahl = XmlHelper.ReadBool(xmlNode, "CheckLeistungskennzahl");
            MinLeistungskennzahl.SIValue = XmlHelper.ReadDouble(xmlNode, "MinLeistungskennzahl");
        }

        /// <summary>
        /// Clears all nine flags, including ShowAllProducts, which the constructor sets to true,
        /// but leaves Aufstellung and every limit as it is, so switching a criterion back on
        /// restores its earlier limits.
        /// </summary>
        internal void Reset()
        {
            ShowAllProducts = false;
            CheckAufstellung = false;
            CheckUebertragungsleistung = false;
            CheckBereitschaftsvolumen = false;
            CheckVorwaermvolumen = false;
            CheckEinbringmasze = false;
            CheckLeistungskennzahl = false;
            MitSolar = false;
            WpSpeicher = false;
        }
    }
}

/*
 * Holds one complete calculation input: project data, the chosen calculation variant, one demand
 * model per variant, two storage filters, and the heating and storage settings. The constructor
 * creates every part with the same error logger, and no part is ever replaced afterwards, so
 * copying, cloning and XML reading all write into the existing part objects. The variant and the
 * heating system type then pick which part answers derived queries such as tapping temperature,
 * distribution loss power and display titles. BuildXml and ReadXml must use the same element name
 * for each part, and Equals compares the parts one by one.
 */
using System;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
    internal class Model :  AbstractModelBase<Model>
    {
        internal ProjectData Projektdaten { get; private set; }
        internal Berechnungsvariante Berechnungsvariante { get; set; }
        internal Bedarf_Normalverteilung Bedarf_Normalverteilung { get; private set; }
        internal Bedarf_Tagesprofil Bedarf_Tagesprofil { get; private set; }

        internal Bedarf_NormalverteilungAbweichend Bedarf_NormalverteilungAbweichend { get; private set; }

        internal Bedarf_Seriell Bedarf_Seriell { get; private set; }
        internal Bedarf_Komplex Bedarf_Komplex { get; private set; }

        /// <summary>
        /// Two separate instances of the same filter type; each is copied, compared and stored
        /// under its own XML element, so they never share state.
        /// </summary>
        internal Speicherfilter SpeicherfilterBereitschaft { get; private set; }
        internal Speicherfilter SpeicherfilterVorwaermung { get; private set; }
        internal Heizen Heizen { get; private set; }
        internal Speicher Speicher { get; private set; }

        /// <summary>
        /// The variant starts as NichtDefiniert, so MaxBedarfZapftemperatur and
        /// TitelBerechnungsvariante throw until a real variant is set. ForceFilterReset starts as
        /// true.
        /// </summary>
        internal Model(IModelErrorLogger errorHandler) : base(errorHandler)
        {
            Berechnungsvariante = Berechnungsvariante.NichtDefiniert;
            Projektdaten = new ProjectData(errorHandler);
            Bedarf_Normalverteilung = new Bedarf_Normalverteilung(errorHandler);
            Bedarf_NormalverteilungAbweichend = new Bedarf_NormalverteilungAbweichend(errorHandler);
            Bedarf_Komplex = new Bedarf_Komplex(errorHandler);
            Bedarf_Seriell = new Bedarf_Seriell(errorHandler);

            Bedarf_Tagesprofil = new Bedarf_Tagesprofil(errorHandler);
            SpeicherfilterBereitschaft = new Speicherfilter(errorHandler);
            SpeicherfilterVorwaermung = new Speicherfilter(errorHandler);
            Heizen = new Heizen(errorHandler, true);
            Speicher = new Speicher(errorHandler);
            ForceFilterReset = true;

        }
        /// <summary>
        /// Copies into the existing parts of other rather than replacing them, which relies on
        /// other being a Model whose parts were all built by the constructor. The variant and
        /// ForceFilterReset are assigned directly, and every other part goes through its own
        /// CopyTo.
        /// </summary>
        internal override void CopyToInternal(AbstractModelBase<Model> other)
        {
            Projektdaten.CopyTo((other as Model)?.Projektdaten);
            (other as Model).Berechnungsvariante = Berechnungsvariante ;
            Bedarf_Normalverteilung.CopyTo( (other as Model)?.Bedarf_Normalverteilung);
            Bedarf_NormalverteilungAbweichend.CopyTo( (other as Model)?.Bedarf_NormalverteilungAbweichend);
            Bedarf_Tagesprofil.CopyTo((other as Model)?.Bedarf_Tagesprofil);
            Bedarf_Komplex.CopyTo( (other as Model)?.Bedarf_Komplex);
            Bedarf_Seriell.CopyTo( (other as Model)?.Bedarf_Seriell);

            SpeicherfilterBereitschaft.CopyTo( (other as Model)?.SpeicherfilterBereitschaft);
            SpeicherfilterVorwaermung.CopyTo((other as Model)?.SpeicherfilterVorwaermung);
            Heizen.CopyTo((other as Model)?.Heizen);
            Speicher.CopyTo((other as Model)?.Speicher);
            (other as Model).ForceFilterReset = ForceFilterReset;
        }

        /// <summary>
        /// True only for the Tagesprofil variant and only when its profile states that distribution
        /// losses are already included; every other variant gives false.
        /// </summary>
        internal bool BedarfInklVerteilverlusten => Berechnungsvariante == Berechnungsvariante.Tagesprofil && Bedarf_Tagesprofil.Profil.InklVerteilverlusten;

        internal bool NormalverteilungVereinfacht => Berechnungsvariante == DiwaCalculations.Berechnungsvariante.Normalverteilung && Bedarf_Normalverteilung.VereinfachtesVerfahren;

        /// <summary>
        /// Converts the daily circulation loss to a per-second rate by dividing by 24 and 3600, so
        /// 172800 per day gives 2. The result is 0 when the demand profile already includes
        /// distribution losses.
        /// </summary>
        internal double VerteilverlustLeistung => BedarfInklVerteilverlusten ? 0 : Heizen.TaeglicheZirkulationsverluste / 24.0 / 3600.0;


        /// <summary>
        /// Returns true only when every part matches, tested in nested order and stopping at the
        /// first mismatch. ForceFilterReset is not part of the comparison.
        /// </summary>
        public override bool Equals(Model other)
        {
            if (this == other)
                return true;
            if (other == null)
                return false;
            if (Projektdaten.Equals(other.Projektdaten))
            {
                if (this.Berechnungsvariante.Equals(other.Berechnungsvariante))
                    if (this.Bedarf_Normalverteilung.Equals(other.Bedarf_Normalverteilung))
                        if (this.Bedarf_NormalverteilungAbweichend.Equals(other.Bedarf_NormalverteilungAbweichend))
                            if (this.Bedarf_Komplex.Equals(other.Bedarf_Komplex))
                                if (this.Bedarf_Seriell.Equals(other.Bedarf_Seriell))
                    if (this.Bedarf_Tagesprofil.Equals(other.Bedarf_Tagesprofil))
                        if (this.Heizen.Equals(other.Heizen))
                            if (this.Speicher.Equals(other.Speicher))
                                if (SpeicherfilterBereitschaft.Equals(other.SpeicherfilterBereitschaft))
                                    if (SpeicherfilterVorwaermung.Equals(other.SpeicherfilterVorwaermung))
                            return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the variant as its integer enum value. Each part is written into its own child
        /// element, and two of those element names differ from the property names (Bedarf_DIN4708
        /// and Bedarf_Abweichend), so ReadXml must use the same strings.
        /// </summary>
        internal override void BuildXml(XmlNode xmlNode)
        {
            XmlHelper.AddIntNode(xmlNode, "Berechnungsvariante", (int) Berechnungsvariante);

            Projektdaten.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Projektdaten")));
            SpeicherfilterBereitschaft.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("SpeicherfilterBereitschaft")));
            SpeicherfilterVorwaermung.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("SpeicherfilterVorwaermung")));
            Bedarf_Normalverteilung.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Bedarf_DIN4708")));
            Bedarf_NormalverteilungAbweichend.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Bedarf_Abweichend")));
            Bedarf_Komplex.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Bedarf_Komplex")));
            Bedarf_Seriell.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Bedarf_Seriell")));
            Bedarf_Tagesprofil.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Bedarf_Tagesprofil")));
            Heizen.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Heizen")));
            Speicher.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Speicher")));
        }

        /// <summary>
        /// SelectSingleNode looks children up by name, so the order of the elements in the file
        /// does not matter. The integer is cast to the enum without a range check, so an unknown
        /// number is stored as is, and the switch-based properties below then throw.
        /// </summary>
        internal override void ReadXml(XmlNode xmlNode)
        {
            Berechnungsvariante = (Berechnungsvariante)XmlHelper.ReadInt(xmlNode, "Berechnungsvariante");

            Projektdaten.ReadXml(xmlNode.SelectSingleNode("Projektdaten"));
            SpeicherfilterBereitschaft.ReadXml(xmlNode.SelectSingleNode("SpeicherfilterBereitschaft"));
            SpeicherfilterVorwaermung.ReadXml(xmlNode.SelectSingleNode("SpeicherfilterVorwaermung"));
            Bedarf_Normalverteilung.ReadXml(xmlNode.SelectSingleNode("Bedarf_DIN4708"));
            Bedarf_NormalverteilungAbweichend.ReadXml(xmlNode.SelectSingleNode("Bedarf_Abweichend"));
            Bedarf_Komplex.ReadXml(xmlNode.SelectSingleNode("Bedarf_Komplex"));
            Bedarf_Seriell.ReadXml(xmlNode.SelectSingleNode("Bedarf_Seriell"));
            Bedarf_Tagesprofil.ReadXml(xmlNode.SelectSingleNode("Bedarf_Tagesprofil"));
            Heizen.ReadXml(xmlNode.SelectSingleNode("Heizen"));
            Speicher.ReadXml(xmlNode.SelectSingleNode("Speicher"));
        }

        /// <summary>
        /// Builds a standalone document with a DIWA root element that holds a single Model element,
        /// which BuildXml fills in.
        /// </summary>
        internal XmlDocument GetXmlDocukemt()
        {
            var xm = new XmlDocument();
            xm.PreserveWhitespace = true;
            xm.AppendChild(xm.CreateElement("DIWA"));
            BuildXml(xm.DocumentElement.AppendChild(xm.CreateElement("Model")));
            return xm;
        }

        /// <summary>
        /// Creates a fresh Model with the same error logger and copies the variant and every part
        /// into it. ForceFilterReset is not copied and keeps the constructor value true.
        /// </summary>
        internal Model Clone()
        {
            var m = new Model(_errorHandler);
            m.Berechnungsvariante = Berechnungsvariante;
            Projektdaten.CopyTo(m.Projektdaten);
            SpeicherfilterBereitschaft.CopyTo(m.SpeicherfilterBereitschaft);
            SpeicherfilterVorwaermung.CopyTo(m.SpeicherfilterVorwaermung);
            Bedarf_Normalverteilung.CopyTo(m.Bedarf_Normalverteilung);
            Bedarf_NormalverteilungAbweichend.CopyTo(m.Bedarf_NormalverteilungAbweichend);
            Bedarf_Komplex.CopyTo(m.Bedarf_Komplex);
            Bedarf_Seriell.CopyTo(m.Bedarf_Seriell);
            Bedarf_Tagesprofil.CopyTo(m.Bedarf_Tagesprofil);
            Heizen.CopyTo(m.Heizen);
            Speicher.CopyTo(m.Speicher);
            return m;
        }
        /// <summary>
        /// Pushes one cold water temperature into the heating settings and into four demand models.
        /// This keeps them consistent, whichever variant is later selected.
        /// </summary>
        internal void SetKaltwasserTemperatur(double value)
        {
            Heizen.KaltwasserTemperatur.SIValue = value;
            Bedarf_Normalverteilung.SetKaltwasserTemperatur(value);
            Bedarf_NormalverteilungAbweichend.SetColdwaterTemperature(value);
            Bedarf_Komplex.Zapfstellen.SetKaltwasserTemperatur(value);
            Bedarf_Seriell.Zapfstellen.SetKaltwasserTemperatur(value);
        }

        /// <summary>
        /// Asks only the demand model of the selected variant. For NichtDefiniert, or any other
        /// value, it throws ArgumentOutOfRangeException.
        /// </summary>
        internal double MaxBedarfZapftemperatur
        {
            get
            {
                switch (Berechnungsvariante)
                {
                    case Berechnungsvariante.Normalverteilung:
                        return Bedarf_Normalverteilung.MaxZapfTemperatur;
                    case Berechnungsvariante.NormalverteilungAbweichend:
                        return Bedarf_NormalverteilungAbweichend.MaxTappingTemperature;
                    case Berechnungsvariante.Komplex:
                        return Bedarf_Komplex.MaxZapftemperatur;
                    case Berechnungsvariante.Seriell:
                        return Bedarf_Seriell.MaxTappingTemperature;
                    case Berechnungsvariante.Tagesprofil:
                        return Bedarf_Tagesprofil.Zapftemperatur.SIValue;
                    default:
                        throw new ArgumentOutOfRangeException("Berechnungsvariante");
                }
            }
        }
        /// <summary>
        /// Which temperature is used depends on the heating system type. A storage system takes the
        /// maximum demand temperature of the selected variant, a charging system takes the standby
        /// storage temperature, and a fresh water station takes its outlet temperature.
        /// </summary>
        internal double Zapftemperatur
        {
            get
            {
                switch (Heizen.Systemtyp)
                {
                    case Systemtyp.Speichersystem:
                        return MaxBedarfZapftemperatur;
                    case Systemtyp.Ladesystem:
                        return Heizen.Bereitschaft.SpeicherTemperatur.SIValue;
                    case Systemtyp.Friwa:
                        return Heizen.FriwaAustrittTemperatur.SIValue;
                    default:
                        throw new ArgumentOutOfRangeException("Systemtyp");
                }
            }
        }

        /// <summary>
        /// Returns the localized resource text for the preheating type and throws for any value
        /// outside the three handled cases.
        /// </summary>
        internal string TitelVorwaermung
        {
            get
            {
                switch (Heizen.VorwaermungTyp)
                {
                    case VorwaermungTyp.Keine:
                        return Properties.Resources.rs_Keine;
                    case VorwaermungTyp.EinSpeicher:
                        return Properties.Resources.rs_IntegriertBivalenterSpeicher_2zeilig;
                    case VorwaermungTyp.ZweiSpeicher:
                        return Properties.Resources.rs_ZweiterSpeicherMonovalent_2zeilig;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// With no preheating the result is the system title followed by a single trailing space.
        /// Otherwise the preheating label and TitelVorwaermung are appended.
        /// </summary>
        internal string TitelSystemTypMitVorwaermung
        {
            get
            {
                return TitelSystemtyp + " " +
                    ( Heizen.VorwaermungTyp == VorwaermungTyp.Keine ? "" : Properties.Resources.rs_Vorwaermung +" "+ TitelVorwaermung);
            }
        }
        /// <summary>
        /// Returns the localized title for the heating system type and throws for any unhandled
        /// type.
        /// </summary>
        internal string TitelSystemtyp
        {
            get
            {
                switch (Heizen.Systemtyp)
                {
                    case Systemtyp.Speichersystem:
                        return Properties.Resources.rs_Speichersystem;
                    case Systemtyp.Ladesystem:
                        return Properties.Resources.rs_Speicherladesystem_2zeilig;
                    case Systemtyp.Friwa:
                        return Properties.Resources.rs_Frischwasserstation;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Maps each of the five real variants to its localized title and throws for
        /// NichtDefiniert.
        /// </summary>
        internal string TitelBerechnungsvariante
        {
            get
            {
                switch (Berechnungsvariante)
                {
                    case Berechnungsvariante.Normalverteilung:
                        return Properties.Resources.rs_Variante_DIN4708;
                    case Berechnungsvariante.NormalverteilungAbweichend:
                        return Properties.Resources.rs_Variante_DIN4708_abweichend;
                    case Berechnungsvariante.Komplex:
                        return Properties.Resources.rs_Variante_KomplexeBedarfe;
                    case Berechnungsvariante.Seriell:
                        return Properties.Resources.rs_Variante_SerielleBedarfe;
                    case Berechnungsvariante.Tagesprofil:
                        return Properties.Resources.rs_Variante_Tagesprofil;
                    default:
                        throw new ArgumentOutOfRangeException("Berechnungsvariante");
                }
            }
        }

        /// <summary>
        /// With no preheating or a single integrated storage, one selected storage in the
        /// collection is enough. With two storages, both the standby and the preheating selections
        /// must be non-empty, and any other preheating type throws.
        /// </summary>
        internal bool SpeicherAusgewaehlt 
        {
            get
            {
                switch (Heizen.VorwaermungTyp)
                {
                    case VorwaermungTyp.Keine:
                    case VorwaermungTyp.EinSpeicher:
                        return Speicher.Count > 0;
                    case VorwaermungTyp.ZweiSpeicher:
                        return (Speicher.Bereitschaft.Count>0) && (Speicher.Vorwaermung.Count > 0);
                    default:
                        throw  new Exception("Invalid Vorwaermstufe.");
                }
            }
           
        }

        /// <summary>
        /// Set to true by the constructor and carried over by CopyToInternal, but not by Clone.
        /// </summary>
        internal bool ForceFilterReset { get; set; }
    }
}

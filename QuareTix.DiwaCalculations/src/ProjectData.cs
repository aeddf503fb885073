/*
 * Holds a project's header data (title, version, numbers, comment, brand) and five Address blocks
 * for the parties involved. Two flags decide whether the planner's or the contractor's address
 * stands in for the separate user data. CopyToInternal, Equals, BuildXml and ReadXml each walk the
 * same members. The Address objects are created once in the constructor and afterwards filled in
 * place, both when copying and when reading XML. BuildXml nests each address in its own named
 * element, and ReadXml finds them by those names.
 */
using System.Xml;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.DiwaCalculations
{
    public class ProjectData : AbstractModelBase<ProjectData>
    {
        #region internal properties

        /// <summary>
        /// Titel des Projekts
        /// </summary>
        internal string Title { get; set; }

        internal int Version { get; set; }

        /// <summary>
        /// Nummer des Projektes auf der Baustelle
        /// </summary>
        internal string ProjectNumber { get; set; }

        internal string CustomerNumber { get; set; }

        /// <summary>
        /// Bearbeiter
        /// </summary>
        public Address Projektdaten { get; set; }

        /// <summary>
        /// Ansprechapartner
        /// </summary>
        public Address Planer { get; set; }

        /// <summary>
        /// Kommentare zum Projekt
        /// </summary>
        internal string Comment { get; set; }

        /// <summary>
        /// Marke
        /// </summary>
        internal string Brand { get; set; }

        public Address Fachunternehmen { get; set; }

        /// <summary>
        /// Endkunde
        /// </summary>
        public Address AnlagenbetreiberEndkunde { get; set; }

        public Address Anwenderdaten { get; set; }

        internal bool PlanerAlsAnwenderdaten { get; set; }

        internal bool FachunternehmenAlsAnwenderdaten { get; set; }

        /// <summary>
        /// True only when neither flag is set. If PlanerAlsAnwenderdaten is true, the result is
        /// false whatever the other flag holds. Nothing keeps the two flags exclusive, so both may
        /// be true at once.
        /// </summary>
        internal bool AnwenderdatenNutzen => (!PlanerAlsAnwenderdaten && !FachunternehmenAlsAnwenderdaten);

        #endregion internal properties

        /// <summary>
        /// Title comes from the project resources. Version starts at -1 and the text fields at
        /// empty strings, so Equals can call string.Equals without a null receiver. Each role gets
        /// its own Address instance, which later copies and reads fill in place.
        /// </summary>
        internal ProjectData(IModelErrorLogger errorHandler)
            : base(errorHandler)
        {
            Title = Resources.rs_NeuesProjekt;
            Version = -1;
            ProjectNumber = string.Empty;
            CustomerNumber = string.Empty;
            Comment = string.Empty;
            Brand = string.Empty;

            Planer = new Address();
            Projektdaten = new Address();
            Fachunternehmen = new Address();
            AnlagenbetreiberEndkunde = new Address();
            Anwenderdaten = new Address();
        }

        /// <summary>
        /// The target must be a ProjectData. Strings, Version and the two flags are assigned
        /// directly.
        /// </summary>
        internal override void CopyToInternal(AbstractModelBase<ProjectData> other)
        {
            (other as ProjectData).Title = Title;
            (other as ProjectData).Version = Version;
            (other as ProjectData).ProjectNumber = ProjectNumber;
            (other as ProjectData).CustomerNumber = CustomerNumber;

            // The addresses keep their own instances in the target and only receive field values.
            Projektdaten.CopyTo((other as ProjectData).Projektdaten);
            // Like Projektdaten above, the planner address is copied into the target's existing
            // instance, so references to the target's addresses stay valid.
            Planer.CopyTo((other as ProjectData).Planer);

            (other as ProjectData).Comment = Comment;
            (other as ProjectData).Brand = Brand;

            Fachunternehmen.CopyTo((other as ProjectData).Fachunternehmen);
            AnlagenbetreiberEndkunde.CopyTo((other as ProjectData).AnlagenbetreiberEndkunde);

            Anwenderdaten.CopyTo((other as ProjectData).Anwenderdaten);
            (other as ProjectData).PlanerAlsAnwenderdaten = PlanerAlsAnwenderdaten;
            (other as ProjectData).FachunternehmenAlsAnwenderdaten = FachunternehmenAlsAnwenderdaten;
        }

        /// <summary>
        /// Compares every member, including all five addresses through Address.Equals and both
        /// flags. String fields compare ordinally and case-sensitively.
        /// </summary>
        public override bool Equals(ProjectData other)
        {
            if (Title.Equals(other.Title)
                && Version.Equals(other.Version)
                && ProjectNumber.Equals(other.ProjectNumber)
                && CustomerNumber.Equals(other.CustomerNumber)
                && Fachunternehmen.Equals(other.Fachunternehmen)
                && AnlagenbetreiberEndkunde.Equals(other.AnlagenbetreiberEndkunde)
                && Anwenderdaten.Equals(other.Anwenderdaten)
                && Comment.Equals(other.Comment)
                && Brand.Equals(other.Brand)
                && Planer.Equals(other.Planer)
                && Projektdaten.Equals(other.Projektdaten)
                && FachunternehmenAlsAnwenderdaten.Equals(other.FachunternehmenAlsAnwenderdaten)
                && PlanerAlsAnwenderdaten.Equals(other.PlanerAlsAnwenderdaten))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Addresses are written as child elements named after their roles: Projektdaten goes under
        /// "Bearbeiter" and Planer under "Ansprechpartner". CustomerNumber is written as
        /// "Interessentennummer" and PlanerAlsAnwenderdaten as "PlanerAlsoAnwenderdaten". ReadXml
        /// uses these exact names, so changing one side alone breaks loading of files written by
        /// the other.
        /// </summary>
        internal override void BuildXml(XmlNode xmlNode)
        {
            Projektdaten.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Bearbeiter")));
            Planer.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Ansprechpartner")));
            Fachunternehmen.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Fachunternehmen")));
            AnlagenbetreiberEndkunde.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("AnlagenbetreiberEndkunde")));
            Anwenderdaten.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Anwenderdaten")));
            XmlHelper.AddStringNode(xmlNode, "Titel", Title);
            XmlHelper.AddIntNode(xmlNode, "Version", Version);
            XmlHelper.AddStringNode(xmlNode, "Projektnummer", ProjectNumber);
            XmlHelper.AddStringNode(xmlNode, "Interessentennummer", CustomerNumber);
            XmlHelper.AddStringNode(xmlNode, "Kommentar", Comment);
            XmlHelper.AddStringNode(xmlNode, "Marke", Brand);
            XmlHelper.AddBoolNode(xmlNode, "PlanerAlsoAnwenderdaten", PlanerAlsAnwenderdaten);
            XmlHelper.AddBoolNode(xmlNode, "FachunternehmenAlsAnwenderdaten", FachunternehmenAlsAnwenderdaten);
        }

        /// <summary>
        /// Reads each address into the instance already held rather than creating a new one.
        /// References taken from these properties before loading therefore stay valid and show the
        /// loaded values.
        /// </summary>
        internal override void ReadXml(XmlNode xmlNode)
        {
            Projektdaten.ReadXml(xmlNode.SelectSingleNode("Bearbeiter"));
            Planer.ReadXml(xmlNode.SelectSingleNode("Ansprechpartner"));
            Fachunternehmen.ReadXml(xmlNode.SelectSingleNode("Fachunternehmen"));
            AnlagenbetreiberEndkunde.ReadXml(xmlNode.SelectSingleNode("AnlagenbetreiberEndkunde"));
            Anwenderdaten.ReadXml(xmlNode.SelectSingleNode("Anwenderdaten"));
            // The scalar values follow the addresses and are looked up under the same element
            // names BuildXml writes, each passed to the matching XmlHelper reader.
            Title = XmlHelper.ReadString(xmlNode.SelectSingleNode("Titel"));
            Version = XmlHelper.ReadInt(xmlNode.SelectSingleNode("Version"));
            ProjectNumber = XmlHelper.ReadString(xmlNode.SelectSingleNode("Projektnummer"));
            CustomerNumber = XmlHelper.ReadString(xmlNode.SelectSingleNode("Interessentennummer"));
            Comment = XmlHelper.ReadString(xmlNode.SelectSingleNode("Kommentar"));
            Brand = XmlHelper.ReadString(xmlNode.SelectSingleNode("Marke"));
            PlanerAlsAnwenderdaten = XmlHelper.ReadBool(xmlNode.SelectSingleNode("PlanerAlsoAnwenderdaten"));
            FachunternehmenAlsAnwenderdaten = XmlHelper.ReadBool(xmlNode.SelectSingleNode("FachunternehmenAlsAnwenderdaten"));
        }
    }
}

/*
 * Holds one contact or company address as twelve string fields and moves them between instances
 * and XML. CopyToInternal and Equals work field by field. BuildXml writes each field as a child
 * element of a given node, and ReadXml reads the same element names back, so the two must stay in
 * step. IsEmpty reports whether any field carries visible text. ProjectData creates its instances
 * once and then copies or reads values into them rather than replacing them.
 */
using System;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
    public class Address : AbstractModelBase<Address>
    {
        #region public Felder

        /// <summary>
        /// Firmenname
        /// </summary>
        public string Name1 { get; set; }

        public string Name2 { get; set; }

        public string Street { get; set; }

        public string PostalCode { get; set; }

        public string City { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }

        public string Comany { get; set; }

        /// <summary>
        /// Ein Wert aus der Interessentenliste
        /// </summary>
        public string Interessensnummer { get; set; }

        public string Customernumber { get; set; }

        public string ContactPersonName { get; set; }

        public string ImageFilename { get; set; }

        #endregion public Felder

        /// <summary>
        /// The constructor is internal, so instances come only from this assembly, and the base
        /// receives no error logger. Every field starts as an empty string so that Equals can call
        /// string.Equals on each field without a null receiver.
        /// </summary>
        internal Address()
            : base(null)
        {
            Name1 = string.Empty;
            Name2 = string.Empty;
            Street = string.Empty;
            PostalCode = string.Empty;
            City = string.Empty;
            Phone = string.Empty;
            Email = string.Empty;
            Comany = string.Empty;
            Interessensnummer = string.Empty;
            Customernumber = string.Empty;
            ContactPersonName = string.Empty;
            ImageFilename = string.Empty;
        }

        /// <summary>
        /// Compares all twelve fields with string.Equals, which is ordinal and case-sensitive. So
        /// "Berlin" and "berlin" differ, and " " differs from "", even though IsEmpty treats both
        /// as empty.
        /// </summary>
        public override bool Equals(Address other)
        {
            return Name1.Equals(other.Name1)
                && Name2.Equals(other.Name2)
                && Street.Equals(other.Street)
                && PostalCode.Equals(other.PostalCode)
                && City.Equals(other.City)
                && Phone.Equals(other.Phone)
                && Email.Equals(other.Email)
                && Comany.Equals(other.Comany)
                && Interessensnummer.Equals(other.Interessensnummer)
                && Customernumber.Equals(other.Customernumber)
                && ContactPersonName.Equals(other.ContactPersonName)
                && ImageFilename.Equals(other.ImageFilename);
        }

        /// <summary>
        /// The target must be an Address, because the cast result is dereferenced directly. Strings
        /// are immutable, so assigning the references is enough to make the target independent of
        /// later changes here.
        /// </summary>
        internal override void CopyToInternal(AbstractModelBase<Address> other)
        {
            (other as Address).Name1 = Name1;
            (other as Address).Name2 = Name2;
            (other as Address).Street = Street;
            (other as Address).PostalCode = PostalCode;
            (other as Address).City = City;
            (other as Address).Phone = Phone;
            (other as Address).Email = Email;
            (other as Address).Comany = Comany;
            (other as Address).Interessensnummer = Interessensnummer;
            (other as Address).Customernumber = Customernumber;
            (other as Address).ContactPersonName = ContactPersonName;
            (other as Address).ImageFilename = ImageFilename;
        }

        /// <summary>
        /// Several element names differ from the property names: Street is "Strasse", PostalCode is
        /// "PLZ", City is "Ort", Phone is "Telefon" and ImageFilename is "Imagename". ReadXml uses
        /// the same names, so renaming one side alone breaks loading of files written by the other.
        /// </summary>
        internal override void BuildXml(XmlNode xmlNode)
        {
            XmlHelper.AddStringNode(xmlNode, "Name1", Name1);
            XmlHelper.AddStringNode(xmlNode, "Name2", Name2);
            XmlHelper.AddStringNode(xmlNode, "Strasse", Street);
            XmlHelper.AddStringNode(xmlNode, "PLZ", PostalCode);
            XmlHelper.AddStringNode(xmlNode, "Ort", City);
            XmlHelper.AddStringNode(xmlNode, "Telefon", Phone);
            XmlHelper.AddStringNode(xmlNode, "Email", Email);
            XmlHelper.AddStringNode(xmlNode, "Comany", Comany);
            XmlHelper.AddStringNode(xmlNode, "Interessensnummer", Interessensnummer);
            XmlHelper.AddStringNode(xmlNode, "Customernumber", Customernumber);
            XmlHelper.AddStringNode(xmlNode, "ContactPersonName", ContactPersonName);
            XmlHelper.AddStringNode(xmlNode, "Imagename", ImageFilename);
        }

        /// <summary>
        /// Looks up each child element of xmlNode by the names BuildXml writes and passes the found
        /// node to XmlHelper.ReadString.
        /// </summary>
        internal override void ReadXml(XmlNode xmlNode)
        {
            Name1 = XmlHelper.ReadString(xmlNode.SelectSingleNode("Name1"));
            Name2 = XmlHelper.ReadString(xmlNode.SelectSingleNode("Name2"));
            Street = XmlHelper.ReadString(xmlNode.SelectSingleNode("Strasse"));
            PostalCode = XmlHelper.ReadString(xmlNode.SelectSingleNode("PLZ"));
            City = XmlHelper.ReadString(xmlNode.SelectSingleNode("Ort"));
            Phone = XmlHelper.ReadString(xmlNode.SelectSingleNode("Telefon"));
            Email = XmlHelper.ReadString(xmlNode.SelectSingleNode("Email"));
            Comany = XmlHelper.ReadString(xmlNode.SelectSingleNode("Comany"));
            Interessensnummer = XmlHelper.ReadString(xmlNode.SelectSingleNode("Interessensnummer"));
            Customernumber = XmlHelper.ReadString(xmlNode.SelectSingleNode("Customernumber"));
            ContactPersonName = XmlHelper.ReadString(xmlNode.SelectSingleNode("ContactPersonName"));
            ImageFilename = XmlHelper.ReadString(xmlNode.SelectSingleNode("Imagename"));
        }

        /// <summary>
        /// True only when every field is null, empty or whitespace only. For example, an address
        /// whose only content is Phone = "  " counts as empty, while one with City = "Ulm" does
        /// not.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(Name1)
                && string.IsNullOrWhiteSpace(Name2)
                && string.IsNullOrWhiteSpace(Street)
                && string.IsNullOrWhiteSpace(PostalCode)
                && string.IsNullOrWhiteSpace(City)
                && string.IsNullOrWhiteSpace(Phone)
                && string.IsNullOrWhiteSpace(Email)
                && string.IsNullOrWhiteSpace(Comany)
                && string.IsNullOrWhiteSpace(Interessensnummer)
                && string.IsNullOrWhiteSpace(Customernumber)
                && string.IsNullOrWhiteSpace(ContactPersonName)
                && string.IsNullOrWhiteSpace(ImageFilename);
        }
    }
}

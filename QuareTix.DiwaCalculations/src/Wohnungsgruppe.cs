using System;
using System.Linq;
using System.Xml;

using QuareTix.Common.UnitConversion;

namespace QuareTix.DiwaCalculations
{
    #region Wohnungsgruppen

    /// <summary>
    /// Einzelne Wohnungsgruppe
    /// </summary>
    class Wohnungsgruppe : AbstractModelBase<Wohnungsgruppe>
    {
        #region Felder und Properties

        internal string Name { get; set; }

        /// <summary>
        /// Wohnungsanzahl
        /// </summary>
        internal IntModelValue Wohnungsanzahl { get; private set; }
        /// <summary>
        /// Raumanzahl
        /// </summary>
        internal FloatModelValue Raumzahl { get; private set; }
        /// <summary>
        /// Belegungszahl
        /// </summary>
        internal FloatModelValue Belegungszahl { get; private set; }

        /// <summary>
        /// Liste der Räume
        /// </summary>
        internal RaumListe Raeume { get; private set; }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Initializes a new instance of the <see cref="Wohnungsgruppe"/> class.
        /// </summary>
        /// <param name="errorHandler">The error handler.</param>
        internal Wohnungsgruppe(IModelErrorLogger errorHandler)
            : base(errorHandler)
        {
            Name = "--- not defined ---";
            // Defaults for a new group are 1 apartment, 4.0 rooms and 3.5 occupants, all
            // dimensionless.
            Wohnungsanzahl = new IntModelValue("ApartmentGroup.ApartmentCount", Quantity.Dimensionslos, 1, 2, -1);
            Raumzahl = new FloatModelValue("ApartmentGroup.RoomCount", Quantity.Dimensionslos, 4.0, 2, -1);
            Belegungszahl = new FloatModelValue("ApartmentGroup.Allocation", Quantity.Dimensionslos, 3.5, 2, -1);
            //Initialize liste
            Raeume = new RaumListe();
        }

        #endregion

        #region Schnittstellenmethoden

        /// <summary>
        /// Copies to internal.
        /// </summary>
        /// <param name="other">The other.</param>
        internal override void CopyToInternal(AbstractModelBase<Wohnungsgruppe> other)
        {
            (other as Wohnungsgruppe).Name = Name;
            // Nested values and the room list are copied into the target's existing instances, not
            // shared by reference.
            Wohnungsanzahl.CopyTo((other as Wohnungsgruppe).Wohnungsanzahl);
            Raumzahl.CopyTo((other as Wohnungsgruppe).Raumzahl);
            Belegungszahl.CopyTo((other as Wohnungsgruppe).Belegungszahl);
            Raeume.CopyTo((other as Wohnungsgruppe).Raeume);
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        internal Wohnungsgruppe Clone()
        {
            // The clone gets the same error handler as this group.
            Wohnungsgruppe neueGruppe = new Wohnungsgruppe(this._errorHandler);
            this.CopyTo(neueGruppe);
            return neueGruppe;
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Wohnungsgruppe" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Wohnungsgruppe other)
        {
            if (this == other)
                return true;

            if (other == null)
                return false;

            // Rooms are compared by Raeume.Equals. Name equality is case-sensitive and ordinal as
            // string.Equals does it.
            return (this.Name.Equals(other.Name) &&
                this.Wohnungsanzahl.Equals(other.Wohnungsanzahl) &&
                this.Raumzahl.Equals(other.Raumzahl) &&
                this.Belegungszahl.Equals(other.Belegungszahl) &&
                this.Raeume.Equals(other.Raeume));
        }

        /// <summary>
        /// Baut die XML-Repräsentation des Objekts auf.
        /// </summary>
        /// <param name="xmlNode">XML-Knoten mit Kontext für Komponente.</param>
        internal override void BuildXml(XmlNode xmlNode)
        {
            // Skalar-Werte
            XmlHelper.AddStringNode(xmlNode, "Name", Name);
            // Values are stored as SIValue, and ReadXml reads them back under the same element
            // names. Note the capital A in "WohnungsAnzahl" on both sides.
            XmlHelper.AddIntNode(xmlNode, "WohnungsAnzahl", Wohnungsanzahl.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "Raumzahl", Raumzahl.SIValue);
            XmlHelper.AddDoubleNode(xmlNode, "Belegungszahl", Belegungszahl.SIValue);
            // Datenbestand
            XmlNode raeumeKnoten = xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Raeume"));
            foreach (Raum raum in this.Raeume)
                raum.BuildXml(raeumeKnoten.AppendChild(xmlNode.OwnerDocument.CreateElement("Raum")));
        }

        /// <summary>
        /// Liest die XML-Repräsentation des Objekts ein.
        /// </summary>
        /// <param name="xmlNode">XML-Knoten mit Kontext für Komponente.</param>
        internal override void ReadXml(XmlNode xmlNode)
        {
            // Skalar-Werte
            Name = XmlHelper.ReadString(xmlNode, "Name");
            Wohnungsanzahl.SIValue = XmlHelper.ReadInt(xmlNode, "WohnungsAnzahl");
            Raumzahl.SIValue = XmlHelper.ReadDouble(xmlNode, "Raumzahl");
            Belegungszahl.SIValue = XmlHelper.ReadDouble(xmlNode, "Belegungszahl");
            // Datenbestand
            XmlNode raeumeKnoten = xmlNode.SelectSingleNode("Raeume");
            // Read rooms are appended to Raeume without clearing it first, so reading into a group
            // that already has rooms keeps them. A missing "Raeume" node leaves raeumeKnoten null.
            foreach (XmlNode raumKnoten in raeumeKnoten.ChildNodes)
            {
                // Each room is added to the list before its content is read.
                Raum raum = new Raum(this._errorHandler);
                this.Raeume.Add(raum);
                raum.ReadXml(raumKnoten);
            }
        }

        #endregion

        #region Datenzugriffsmethoden

        /// <summary>
        /// Add a new default room of type gaestezimmer or badezimmer
        /// </summary>
        /// <returns></returns>
        internal Raum AddRaum(RaumTyp typ)
        {
            Raum r = new Raum(this._errorHandler);
            r.Raumtyp = typ;

            // The room is added before the name search. HatRaum therefore also checks the new room
            // under whatever name Raum starts with.
            this.Raeume.Add(r);

            int i = 1;
            string name = typ == RaumTyp.Badezimmer ? Properties.Resources.rs_Badezimmer : Properties.Resources.rs_Gaestezimmer;
            // This picks the lowest free number per type. With "<name> 1" and "<name> 3" present,
            // the new room becomes "<name> 2".
            while (this.HatRaum(string.Format("{0} {1}", name, i)))
                ++i;

            r.Name = string.Format("{0} {1}", name, i);

            return r;
        }

        /// <summary>
        /// Copy a room. The returns the index of the new room.
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        internal int CopyRaum(Raum r)
        {
            // AddRaum appends at the end of Raeume, so the new room's index is Count - 1. The
            // generated name is overwritten by CopyTo and then replaced by the source name plus
            // the copy suffix, so it is not checked for uniqueness.
            Raum newr = this.AddRaum(r.Raumtyp);
            r.CopyTo(newr);
            newr.Name = r.Name + TextHelper.LKK(Properties.Resources.rs_Kopie);

            return this.Raeume.Count - 1;
        }

        /// <summary>
        /// Zeigt an, ob ein bestimmter Raum mit einem bestimmten
        /// Namen existiert.
        /// </summary>
        /// <param name="name">Name des Raums.</param>
        /// <returns>
        /// <c>true</c>, wenn es einen Raum mit dem übergebenen Namen
        /// bereits gibt, ansonsten <c>false</c>.
        /// </returns>
        internal bool HatRaum(string name)
        {
            // Exact, case-sensitive match. This is the duplicate check used by AddRaum.
            return this.Raeume.Any(r => r.Name.Equals(name));
        }

        /// <summary>
        /// Gets a value indicating whether this instance has bath tub.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has bath tub; otherwise, <c>false</c>.
        /// </value>
        internal bool HatBadewanne
        {
            get
            {
                // True if at least one room reports a bath tub. An empty room list gives false.
                return this.Raeume.Any(r => r.HatBadewanne);
            }
        }

        /// <summary>
        /// Finds the groesste dusche im Badezimmer kleiner als n B1.
        /// </summary>
        /// <returns></returns>
        internal Zapfstelle GroessteDuscheImBadezimmerKleinerAlsNB1()
        {
            Zapfstelle found = null;
            foreach (Raum r in this.Raeume)
            {
                if (r.Raumtyp != RaumTyp.Gaestezimmer)
                {
                    Zapfstelle found2 = r.GroessteDusche();
                    if (found2 != null)
                    {
                        if (found == null)
                        {
                            found = found2;
                        }
                        else if (found2.VerbrauchEnergie.SIValue > found.VerbrauchEnergie.SIValue)
                        {
                            found = found2;
                        }
                    }
                }
            }
            // Rooms of type Gaestezimmer are skipped, so any other room type counts. The largest
            // shower is kept only when its VerbrauchEnergie.SIValue is strictly below this
            // threshold; at or above it, the result is null, just as when no shower is found.
            if ((found == null) || (found.VerbrauchEnergie.SIValue >= Zapfstelle.Verbrauch_NB1))
                return null;
            return found;
        }

        #endregion
    }

    /// <summary>
    /// Auflistung von Wohnungsgruppen
    /// </summary>
    class WohnungsgruppenListe : System.Collections.Generic.List<Wohnungsgruppe>, IEquatable<WohnungsgruppenListe>
    {
        #region Schnittstellenmethoden

        internal void CopyTo(WohnungsgruppenListe other)
        {
            other.Clear();
            // Deep copy: each group is cloned, so later edits to either list do not affect the
            // other.
            other.AddRange(this.Select(x => x.Clone()));
        }

        public bool Equals(WohnungsgruppenListe other)
        {
            if (this == other)
                return true;

            if (other == null)
                return false;

            if (this.Count != other.Count)
                return false;

            // Equality depends on order. The same groups in a different order are not equal.
            for (int i = 0; i < Count; ++i)
                if (!this[i].Equals(other[i]))
                    return false;

            return true;
        }

        #endregion
    }

    #endregion
}

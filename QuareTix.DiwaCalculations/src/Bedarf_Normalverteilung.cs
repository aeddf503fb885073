/*
 * Holds the input for a demand built from apartment groups: building type, flags, a user-specified
 * demand factor and a list of groups whose rooms hold tapping points. New groups come from
 * AddWohnungsgruppe, which numbers their names. CopyWohnungsgruppe and ReadXml both go through it,
 * so each group is named before its own data arrives. MaxZapfTemperatur and
 * SetKaltwasserTemperatur walk the three-level tree of group, room and tapping point. XML reading
 * finds each scalar child by name, so the order does not have to match the write order.
 */
using System;
using QuareTix.Common.UnitConversion;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
    class Bedarf_Normalverteilung : AbstractModelBase<Bedarf_Normalverteilung>
    {
        internal bool VereinfachtesVerfahren { get; set; }
        internal bool KleineWohnungen { get; set; }
        internal GebaeudeTyp Gebaeudetyp { get; set; }

        internal bool BedarfskennzahlFix { get; set; }
        internal FloatModelValue BedarfskennzahlVorgegeben { get; private set; }
        internal WohnungsgruppenListe Wohnungsgruppen { get; private set; }

        internal Bedarf_Normalverteilung(IModelErrorLogger errorHandler) : base(errorHandler)
        {
            // Default: MFH
            Gebaeudetyp = GebaeudeTyp.Mehrfamilienhaus;
            VereinfachtesVerfahren = false;
            KleineWohnungen = false;
            BedarfskennzahlFix = false;
            BedarfskennzahlVorgegeben = new FloatModelValue("DemandNormalDistribution.DemandFactorSpecified",
                Quantity.Dimensionslos, 1, 2, -1);
            // The specified demand factor defaults to 1 and is range-checked from 0.15 to 300.
            BedarfskennzahlVorgegeben.InitMinMaxCheck(0.15, 300, errorHandler);
            Wohnungsgruppen = new WohnungsgruppenListe();
        }

        /// <summary>
        /// Resets to one group holding a bathroom with one bathtub tapping point at 273.15 + 10 =
        /// 283.15 K (10 °C) cold water. VereinfachtesVerfahren, BedarfskennzahlFix and the
        /// specified factor keep their current values.
        /// </summary>
        internal void Init()
        {
            Wohnungsgruppen.Clear();
            Gebaeudetyp = GebaeudeTyp.Mehrfamilienhaus;
            KleineWohnungen = false;
            AddWohnungsgruppe().AddRaum(RaumTyp.Badezimmer);
            // Index 0 addresses the group just added, which holds only because the list was
            // cleared above.
            Wohnungsgruppen[0].Raeume[0].Zapfstellen.Add(Zapfstelle.Create(_errorHandler, ZapfstellenTyp.Badewanne140_NB1, ZapfstelleUngenormtTyp.Benutzerdefiniert), 273.15 + 10);
        }

        /// <summary>
        /// The four plain properties are assigned directly, while the factor value and the group
        /// list are copied with their own CopyTo.
        /// </summary>
        internal override void CopyToInternal(AbstractModelBase<Bedarf_Normalverteilung> other)
        {
            (other as Bedarf_Normalverteilung).VereinfachtesVerfahren = VereinfachtesVerfahren;
            (other as Bedarf_Normalverteilung).KleineWohnungen = KleineWohnungen;
            (other as Bedarf_Normalverteilung).BedarfskennzahlFix = BedarfskennzahlFix;
            (other as Bedarf_Normalverteilung).Gebaeudetyp = Gebaeudetyp;
            BedarfskennzahlVorgegeben.CopyTo((other as Bedarf_Normalverteilung).BedarfskennzahlVorgegeben);
            Wohnungsgruppen.CopyTo((other as Bedarf_Normalverteilung).Wohnungsgruppen);
        }

        internal double MaxZapfTemperatur
        {
            get
            {
                // With a fixed demand factor the tapping points are not consulted and 318.15 K (45
                // °C) is returned. Otherwise the maximum over every room of every group is taken,
                // starting from 0, so a tree with no rooms returns 0.
                if (BedarfskennzahlFix)
                {
                    return 318.15;
                }
                else
                {
                    double maxTemp = 0;
                    foreach (Wohnungsgruppe group in Wohnungsgruppen)
                    {
                        foreach (Raum raum in group.Raeume)
                        {
                            maxTemp = Math.Max(maxTemp, raum.Zapfstellen.MaxZapftemperatur);
                        }
                    }
                    return maxTemp;
                }
            }
        }

        /// <summary>
        /// The new group is first named by AddWohnungsgruppe, then filled by CopyTo, and finally
        /// renamed to the source name plus a copy suffix. The return value is Count - 1, the index
        /// of the last entry.
        /// </summary>
        internal int CopyWohnungsgruppe(Wohnungsgruppe wg)
        {
            var neu = AddWohnungsgruppe();
            wg.CopyTo(neu);
            neu.Name = wg.Name + TextHelper.LKK(Properties.Resources.rs_Kopie);
            return (Wohnungsgruppen.Count - 1);
        }

        /// <summary>
        /// Names use the count after adding, so the first group is numbered 1. For example,
        /// removing the first of two groups and then adding one gives two groups both numbered 2.
        /// </summary>
        internal Wohnungsgruppe AddWohnungsgruppe()
        {
            Wohnungsgruppe wgruppe = new Wohnungsgruppe(_errorHandler);
            Wohnungsgruppen.Add(wgruppe);
            wgruppe.Name = string.Format("{0} {1}", Properties.Resources.rs_Wohnungsgruppe, Wohnungsgruppen.Count);
            return wgruppe;
        }

        internal void RemoveWohnungsgruppe(int idx)
        {
            Wohnungsgruppen.RemoveAt(idx);
        }

        /// <summary>
        /// Sets every tapping point in every room of every group to the same value, and calls
        /// TemperaturChanged on each point right after its value changes.
        /// </summary>
        internal void SetKaltwasserTemperatur(double value)
        {
            foreach (Wohnungsgruppe group in Wohnungsgruppen)
            {
                foreach (Raum raum in group.Raeume)
                {
                    foreach (Zapfstelle zapfstelle in raum.Zapfstellen)
                    {
                        zapfstelle.KaltwasserTemperatur.SIValue = value;
                        zapfstelle.TemperaturChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Appends groups to the existing list without clearing it, and each child of the
        /// Wohnungsgruppen element becomes one group. A missing scalar element makes the Read call
        /// throw ArgumentNullException, and unparseable numbers read as 0. The Gebaeudetyp integer
        /// is cast straight to GebaeudeTyp.
        /// </summary>
        internal override void ReadXml(XmlNode xmlNode)
        {
            BedarfskennzahlFix = XmlHelper.ReadBool(xmlNode, "BedarfskennzahlFix");
            VereinfachtesVerfahren = XmlHelper.ReadBool(xmlNode, "VereinfachtesVerfahren");
            BedarfskennzahlVorgegeben.SIValue = XmlHelper.ReadDouble(xmlNode, "BedarfskennzahlVorgegeben");
            Gebaeudetyp = (GebaeudeTyp)XmlHelper.ReadInt(xmlNode, "Gebaeudetyp");
            KleineWohnungen = XmlHelper.ReadBool(xmlNode, "KleineWohnungen");

            XmlNode gruppenrootNode = xmlNode.SelectSingleNode("Wohnungsgruppen");
            foreach (XmlNode gruppenNode in gruppenrootNode.ChildNodes)
            {
                Wohnungsgruppe g = AddWohnungsgruppe();
                g.ReadXml(gruppenNode);
            }
        }

        /// <summary>
        /// Bools are written as "1" or "0" and the building type as its integer enum value, under
        /// the element names ReadXml looks up.
        /// </summary>
        internal override void BuildXml(XmlNode xmlNode)
        {
            XmlHelper.AddBoolNode(xmlNode, "BedarfskennzahlFix", BedarfskennzahlFix);
            XmlHelper.AddBoolNode(xmlNode, "VereinfachtesVerfahren", VereinfachtesVerfahren);
            XmlHelper.AddIntNode(xmlNode, "Gebaeudetyp", (int)Gebaeudetyp);
            XmlHelper.AddDoubleNode(xmlNode, "BedarfskennzahlVorgegeben", BedarfskennzahlVorgegeben.SIValue);
            XmlHelper.AddBoolNode(xmlNode, "KleineWohnungen", KleineWohnungen);

            XmlNode groupsrootNode = xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Wohnungsgruppen"));
            foreach (Wohnungsgruppe group in Wohnungsgruppen)
            {
                group.BuildXml(groupsrootNode.AppendChild(groupsrootNode.OwnerDocument.CreateElement("Wohnungsgruppe")));
            }
        }

        /// <summary>
        /// Returns true for the same reference and false for null. Otherwise all six fields must
        /// match; they are compared in order, and evaluation stops at the first mismatch.
        /// </summary>
        public override bool Equals(Bedarf_Normalverteilung other)
        {
            if (this == other)
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }

            return VereinfachtesVerfahren.Equals(other.VereinfachtesVerfahren) &&
                BedarfskennzahlFix.Equals(other.BedarfskennzahlFix) &&
                Gebaeudetyp.Equals(other.Gebaeudetyp) &&
                BedarfskennzahlVorgegeben.Equals(other.BedarfskennzahlVorgegeben) &&
                KleineWohnungen.Equals(other.KleineWohnungen) &&
                Wohnungsgruppen.Equals(other.Wohnungsgruppen);
        }
    }
}

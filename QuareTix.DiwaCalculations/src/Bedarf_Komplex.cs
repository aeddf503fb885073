/*
 * Holds a tapping-point list plus a time window and an interval, all stored as whole seconds,
 * since the defaults are written as hours or minutes times 60. The values are copied, compared
 * field by field and round-tripped through XML. ZeitraumVon, ZeitraumBis and Intervall are written
 * as integer child elements, followed by one Zapfstelle element per list entry. Startzeit turns an
 * interval number into a start time from the window start and the interval length.
 */
using System;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
    class Bedarf_Komplex : AbstractModelBase<Bedarf_Komplex>
    {
        internal ZapfstellenListe Zapfstellen { get; private set; }
        internal TimeModelValue ZeitraumVon { get; private set; }
        internal TimeModelValue ZeitraumBis { get; private set; }
        internal TimeModelValue Intervall { get; private set; }

        internal Bedarf_Komplex(IModelErrorLogger errorHandler) : base(errorHandler)
        {
            Zapfstellen = new ZapfstellenListe();
            // Window defaults are 28800 s (8 h) and 64800 s (18 h). Of the three times, this
            // constructor range-checks only the interval, from 60 s to 86400 s.
            ZeitraumVon = new TimeModelValue("DemandComplex.TimePeriodFrom", 8 * 60 * 60);
            ZeitraumBis = new TimeModelValue("DemandComplex.TimePeriodTo", 18 * 60 * 60);
            Intervall = new TimeModelValue("DemandComplex.Interval", 30 * 60);
            Intervall.InitMinMaxCheck(1 * 60, 24 * 60 * 60, errorHandler);
        }

        internal override void CopyToInternal(AbstractModelBase<Bedarf_Komplex> other)
        {
            Zapfstellen.CopyTo((other as Bedarf_Komplex).Zapfstellen);
            ZeitraumVon.CopyTo((other as Bedarf_Komplex).ZeitraumVon);
            ZeitraumBis.CopyTo((other as Bedarf_Komplex).ZeitraumBis);
            Intervall.CopyTo((other as Bedarf_Komplex).Intervall);
        }

        internal Zapfstelle AddZapfstelle(double coldwaterTemperature,
           ZapfstellenTyp connectionType, ZapfstelleUngenormtTyp nonStandardType = ZapfstelleUngenormtTyp.Benutzerdefiniert)
        {
            Zapfstelle zapfstelle = Zapfstelle.Create(_errorHandler, connectionType, nonStandardType);
            Zapfstellen.Add(zapfstelle, coldwaterTemperature);
            return zapfstelle;
        }

        internal int CopyZapfstelle(Zapfstelle quelle)
        {
            // The copy is added to the list with the source's cold-water temperature before CopyTo
            // fills it, and is then renamed with a copy suffix. The return value is Count - 1, the
            // index of the last entry.
            var neu = new Zapfstelle(null, true);
            Zapfstellen.Add(neu, quelle.KaltwasserTemperatur.SIValue);
            quelle.CopyTo(neu);
            neu.Name = quelle.Name + TextHelper.LKK(Properties.Resources.rs_Kopie);
            return (Zapfstellen.Count - 1);
        }

        /// <summary>
        /// Adds whole intervals to the window start. With the defaults, intervallNr 3 gives 28800 +
        /// 3 * 1800 = 34200 s. The result is not compared with ZeitraumBis.
        /// </summary>
        internal int Startzeit(int intervallNr)
        {
            return ZeitraumVon.SIValue + (intervallNr * Intervall.SIValue);
        }

        internal double MaxZapftemperatur { get { return Zapfstellen.MaxZapftemperatur; } }

        public override bool Equals(Bedarf_Komplex other)
        {
            // Reference equality short-circuits before the null check. The fields are then
            // compared in order, and the first mismatch makes every later && false without
            // evaluating it.
            if (this == other)
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }

            bool returnvalue = true;
            returnvalue = returnvalue && Zapfstellen.Equals(other.Zapfstellen);
            returnvalue = returnvalue && ZeitraumVon.Equals(other.ZeitraumVon);
            returnvalue = returnvalue && ZeitraumBis.Equals(other.ZeitraumBis);
            returnvalue = returnvalue && Intervall.Equals(other.Intervall);

            return returnvalue;
        }

        /// <summary>
        /// Times are written as integer seconds under the same element names that ReadXml looks up.
        /// </summary>
        internal override void BuildXml(XmlNode xmlNode)
        {
            XmlHelper.AddIntNode(xmlNode, "ZeitraumVon", ZeitraumVon.SIValue);
            XmlHelper.AddIntNode(xmlNode, "ZeitraumBis", ZeitraumBis.SIValue);
            XmlHelper.AddIntNode(xmlNode, "Intervall", Intervall.SIValue);
            XmlNode zapfstellenNode = xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Zapfstellen"));
            foreach (Zapfstelle zapfstelle in Zapfstellen)
            {
                zapfstelle.BuildXml(zapfstellenNode.AppendChild(zapfstellenNode.OwnerDocument.CreateElement("Zapfstelle")));
            }
        }

        /// <summary>
        /// Appends to whatever is already in Zapfstellen instead of replacing it, and every child
        /// of the Zapfstellen element becomes one entry, whatever its name. A missing ZeitraumVon,
        /// ZeitraumBis or Intervall element makes ReadInt throw ArgumentNullException, while text
        /// that does not parse yields 0.
        /// </summary>
        internal override void ReadXml(XmlNode xmlNode)
        {
            ZeitraumVon.SIValue = XmlHelper.ReadInt(xmlNode, "ZeitraumVon");
            ZeitraumBis.SIValue = XmlHelper.ReadInt(xmlNode, "ZeitraumBis");
            Intervall.SIValue = XmlHelper.ReadInt(xmlNode, "Intervall");

            XmlNode zapfstellenrootNode = xmlNode.SelectSingleNode("Zapfstellen");
            foreach (XmlNode zapfstellenNode in zapfstellenrootNode.ChildNodes)
            {
                // Each entry is added with cold-water temperature 0 first; its own ReadXml then
                // reads the rest from its node.
                Zapfstelle z = new Zapfstelle(_errorHandler, true);
                Zapfstellen.Add(z, 0);
                z.ReadXml(zapfstellenNode);
            }
        }
    }
}

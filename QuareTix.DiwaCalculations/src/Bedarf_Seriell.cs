/*
 * Holds a plain list of tapping points for a serial demand. The list is copied and compared as a
 * whole, written as one Zapfstelle element per entry under Zapfstellen, and supplies the maximum
 * tapping temperature directly.
 */
using System;
using System.Xml;

namespace QuareTix.DiwaCalculations
{ 
    class Bedarf_Seriell : AbstractModelBase<Bedarf_Seriell>
    {
        internal ZapfstellenListe Zapfstellen { get; private set; }

        internal Bedarf_Seriell(IModelErrorLogger errorHandler) : base(errorHandler)
        {
            Zapfstellen = new ZapfstellenListe();
        }

        internal override void CopyToInternal(AbstractModelBase<Bedarf_Seriell> other)
        {
            Zapfstellen.CopyTo((other as Bedarf_Seriell).Zapfstellen);
        }

        public override bool Equals(Bedarf_Seriell other)
        {
            if (this == other)
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }

            return Zapfstellen.Equals(other.Zapfstellen);
        }

        internal override void BuildXml(XmlNode xmlNode)
        {
            XmlNode zapfstellenNode = xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Zapfstellen"));
            foreach (Zapfstelle zapfstelle in Zapfstellen)
            {
                zapfstelle.BuildXml(zapfstellenNode.AppendChild(zapfstellenNode.OwnerDocument.CreateElement("Zapfstelle")));
            }
        }

        /// <summary>
        /// Appends without clearing. Each child node becomes a tapping point added with cold-water
        /// temperature 0, which is then read from that node.
        /// </summary>
        internal override void ReadXml(XmlNode xmlNode)
        {
            XmlNode zapfstellenrootNode = xmlNode.SelectSingleNode("Zapfstellen");
            foreach (XmlNode zapfstellenNode in zapfstellenrootNode.ChildNodes)
            {
                Zapfstelle z = new Zapfstelle(_errorHandler, true);
                Zapfstellen.Add(z, 0);
                z.ReadXml(zapfstellenNode);
            }
        }

        /// <summary>
        /// The copy gets this model's error logger and is added with the source's cold-water
        /// temperature before CopyTo fills it. It is then renamed with a copy suffix, and its
        /// index, Count - 1, is returned.
        /// </summary>
        internal int CopyZapfstelle(Zapfstelle z)
        {
            var neu = new Zapfstelle(_errorHandler, true);
            Zapfstellen.Add(neu, z.KaltwasserTemperatur.SIValue);
            z.CopyTo(neu);
            neu.Name = z.Name + TextHelper.LKK(Properties.Resources.rs_Kopie);
            return Zapfstellen.Count - 1;
        }

        internal double MaxTappingTemperature
        {
            get { return Zapfstellen.MaxZapftemperatur; }
        }
    }
}

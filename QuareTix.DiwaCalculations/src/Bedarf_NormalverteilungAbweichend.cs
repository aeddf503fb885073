#region Using directives

using System;
using QuareTix.Common.UnitConversion;
using System.Xml;
using System.Linq;

#endregion

namespace QuareTix.DiwaCalculations
{
    /// <summary>
    /// Holds a list of demand units, each with its own tapping points, and a period length in
    /// seconds. Units are created through AddDemandUnit, which numbers their names; CopyDemandUnit
    /// and ReadXml both go through it before filling the unit. The cold-water temperature is set
    /// across all units' tapping points, and the maximum tapping temperature is derived from them.
    /// </summary>
    class Bedarf_NormalverteilungAbweichend : AbstractModelBase<Bedarf_NormalverteilungAbweichend>
    {
        internal BedarfseinheitenListe Bedarfseinheiten { get; private set; }
        internal TimeModelValue Periodendauer { get; private set; }

        internal Bedarf_NormalverteilungAbweichend(IModelErrorLogger errorHandler) : base(errorHandler)
        {
            Bedarfseinheiten = new BedarfseinheitenListe();
            // Defaults to 3*60*60 = 10800 s and is range-checked from 0 to 86400 s.
            Periodendauer = new TimeModelValue("DemandNormalDistributionDeviant.Period", 3 * 60 * 60);
            Periodendauer.InitMinMaxCheck(0, 24 * 60 * 60, errorHandler);
        }

        internal override void CopyToInternal(AbstractModelBase<Bedarf_NormalverteilungAbweichend> other)
        {
            Bedarfseinheiten.CopyTo((other as Bedarf_NormalverteilungAbweichend).Bedarfseinheiten);
            Periodendauer.CopyTo((other as Bedarf_NormalverteilungAbweichend).Periodendauer);
        }

        /// <summary>
        /// The name number is the count after adding, so the first unit is numbered 1, and numbers
        /// can repeat after a removal.
        /// </summary>
        internal Bedarfseinheit AddDemandUnit()
        {
            var einheit = new Bedarfseinheit(_errorHandler);
            Bedarfseinheiten.Add(einheit);
            einheit.Name = Properties.Resources.rs_Bedarfseinheit + " " + Bedarfseinheiten.Count.ToString();
            return einheit;
        }

        internal void RemoveDemandUnit(int idx)
        {
            Bedarfseinheiten.RemoveAt(idx);
        }

        /// <summary>
        /// The new unit is named by AddDemandUnit, filled by CopyTo, and then renamed to the source
        /// name plus a copy suffix. Returns Count - 1, the index of the last entry.
        /// </summary>
        internal int CopyDemandUnit(Bedarfseinheit quelle)
        {
            var neu = AddDemandUnit();
            quelle.CopyTo(neu);
            neu.Name = quelle.Name + TextHelper.LKK(Properties.Resources.rs_Kopie);
            return (Bedarfseinheiten.Count - 1);
        }

        /// <summary>
        /// Every tapping point of every unit gets the same value, and each is followed at once by
        /// TemperaturChanged.
        /// </summary>
        internal void SetColdwaterTemperature(double value)
        {
            foreach (Bedarfseinheit einheit in Bedarfseinheiten)
            {
                foreach (Zapfstelle zapfstelle in einheit.Zapfstellen)
                {
                    zapfstelle.KaltwasserTemperatur.SIValue = value;
                    zapfstelle.TemperaturChanged();
                }
            }
        }

        internal double MaxTappingTemperature
        {
            get
            {
                // The empty case is handled separately because Enumerable.Max throws
                // InvalidOperationException on an empty sequence. No units gives 0, while units
                // whose maxima are 330 and 318.15 give 330.
                if (Bedarfseinheiten.Count == 0)
                {
                    return 0;
                }
                else
                {
                    return Bedarfseinheiten.Select(b => b.Zapfstellen.MaxZapftemperatur).Max();
                }
            }
        }

        public override bool Equals(Bedarf_NormalverteilungAbweichend other)
        {
            if (this == other)
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }

            return Bedarfseinheiten.Equals(other.Bedarfseinheiten) &&
                Periodendauer.Equals(other.Periodendauer);
        }

        internal override void BuildXml(XmlNode xmlNode)
        {
            XmlHelper.AddIntNode(xmlNode, "Periodendauer", Periodendauer.SIValue);
            XmlNode demandUnitNode = xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Bedarfseinheiten"));
            foreach (Bedarfseinheit demand in Bedarfseinheiten)
            {
                demand.BuildXml(demandUnitNode.AppendChild(demandUnitNode.OwnerDocument.CreateElement("Bedarfseinheit")));
            }
        }

        /// <summary>
        /// Appends to the existing unit list, and every child of Bedarfseinheiten becomes one unit.
        /// A missing Periodendauer element makes ReadInt throw ArgumentNullException.
        /// </summary>
        internal override void ReadXml(XmlNode xmlNode)
        {
            Periodendauer.SIValue = XmlHelper.ReadInt(xmlNode, "Periodendauer");

            XmlNode einheitenrootNode = xmlNode.SelectSingleNode("Bedarfseinheiten");
            foreach (XmlNode einheitenNode in einheitenrootNode.ChildNodes)
            {
                Bedarfseinheit b = AddDemandUnit();
                b.ReadXml(einheitenNode);
            }
        }
    }
}

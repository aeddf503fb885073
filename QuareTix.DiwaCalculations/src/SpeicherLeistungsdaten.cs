/*
 * One measured performance row: a performance type plus six unit-aware values for index,
 * continuous power, hot water flow at that power, heating water flow, heating water feed
 * temperature and hot water outlet temperature. A row is copied value by value into another row's
 * own value objects and compared field by field. It is written to and read from XML child nodes
 * whose names match between BuildXml and ReadXml, so a written row reads back with the same
 * values. Clone builds a new row with the same error handler and copies into it.
 */
using QuareTix.Common.UnitConversion;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
  class SpeicherLeistungsdaten : AbstractModelBase<SpeicherLeistungsdaten>
  {
    /// <summary>
    /// Only the type can be reassigned from outside. The value objects are created once in the
    /// constructor and are changed through their SIValue.
    /// </summary>
    internal SpeicherPerformanceTyp PerformanceTyp { get; set; }

    internal FloatModelValue Leistungskennzahl { get; private set; }

    internal FloatModelValue Dauerleistung { get; private set; }

    internal FloatModelValue DauerleistungVolumenstrom { get; private set; }

    internal FloatModelValue Heizwasservolumenstrom { get; private set; }

    internal FloatModelValue Heizwassertemperatur { get; private set; }

    internal FloatModelValue Austrittstemperatur { get; private set; }

    internal SpeicherLeistungsdaten(IModelErrorLogger errorHandler)
      : base(errorHandler)
    {
      // Unbekannt keeps a new row out of lookups for Low, High or UserDefined until a type is set.
      PerformanceTyp = SpeicherPerformanceTyp.Unbekannt;
      Leistungskennzahl = new FloatModelValue("", Quantity.Dimensionslos, -1, 2,-1);
      Dauerleistung = new FloatModelValue("", Quantity.ThermischeLeistung, -1, 1,-1);
      DauerleistungVolumenstrom = new FloatModelValue("", Quantity.VolumenstromLuft, -1, 1,-1);
      Heizwassertemperatur = new FloatModelValue("", Quantity.Temperatur, -1, 0,-1);
      Heizwasservolumenstrom = new FloatModelValue("", Quantity.VolumenstromLuft, -1, 1,-1);
      Austrittstemperatur = new FloatModelValue("", Quantity.Temperatur, -1, 0,-1);
    }
    /// <summary>
    /// Writes into the target's existing value objects instead of handing over these ones, so the
    /// two rows do not share value objects afterwards.
    /// </summary>
    internal override void CopyToInternal(AbstractModelBase<SpeicherLeistungsdaten> other)
    {
      (other as SpeicherLeistungsdaten).PerformanceTyp = PerformanceTyp;
      this.Leistungskennzahl.CopyTo((other as SpeicherLeistungsdaten).Leistungskennzahl);
      this.Dauerleistung.CopyTo((other as SpeicherLeistungsdaten).Dauerleistung);
      this.DauerleistungVolumenstrom.CopyTo((other as SpeicherLeistungsdaten).DauerleistungVolumenstrom);
      this.Heizwasservolumenstrom.CopyTo((other as SpeicherLeistungsdaten).Heizwasservolumenstrom);
      this.Heizwassertemperatur.CopyTo((other as SpeicherLeistungsdaten).Heizwassertemperatur);
      this.Austrittstemperatur.CopyTo((other as SpeicherLeistungsdaten).Austrittstemperatur);
    }

    /// <summary>
    /// Strongly typed equality over the type and all six values.
    /// </summary>
    public override bool Equals(SpeicherLeistungsdaten other)
    {
      if (ReferenceEquals(this, other))
      {
        return true;
      }
      else if (other is null)
      {
        return false;
      }
      else
      {
        return
         this.PerformanceTyp.Equals(other.PerformanceTyp) &&
         this.Leistungskennzahl.Equals(other.Leistungskennzahl) &&
         this.Dauerleistung.Equals(other.Dauerleistung) &&
         this.DauerleistungVolumenstrom.Equals(other.DauerleistungVolumenstrom) &&
         this.Heizwassertemperatur.Equals(other.Heizwassertemperatur) &&
         this.Heizwasservolumenstrom.Equals(other.Heizwasservolumenstrom) &&
         this.Austrittstemperatur.Equals(other.Austrittstemperatur);
      }
    }

    internal override void BuildXml(XmlNode xmlNode)
    {
      // The type is stored as its integer value and ReadXml casts it back, so renumbering the enum
      // changes how saved rows are read.
      XmlHelper.AddIntNode(xmlNode, "PerformanceType", (int)PerformanceTyp);
      // Values are written in SI units, exactly as held in SIValue.
      XmlHelper.AddDoubleNode(xmlNode, "PerformanceIndex", Leistungskennzahl.SIValue);
      XmlHelper.AddDoubleNode(xmlNode, "ContinuousRating", Dauerleistung.SIValue);
      XmlHelper.AddDoubleNode(xmlNode, "HotWaterVolumeFlow", DauerleistungVolumenstrom.SIValue);
      XmlHelper.AddDoubleNode(xmlNode, "HeatingCircuitWaterVolumeFlow", Heizwasservolumenstrom.SIValue);
      XmlHelper.AddDoubleNode(xmlNode, "HeatingCircuitWaterFeedTemperature", Heizwassertemperatur.SIValue);
      XmlHelper.AddDoubleNode(xmlNode, "HotWaterOutletTemperature", Austrittstemperatur.SIValue);
    }

    internal override void ReadXml(XmlNode xmlNode)
    {
      // Each element name must match the one that BuildXml writes.
      PerformanceTyp = (SpeicherPerformanceTyp)XmlHelper.ReadInt(xmlNode, "PerformanceType");
      Leistungskennzahl.SIValue = XmlHelper.ReadDouble(xmlNode, "PerformanceIndex");
      Dauerleistung.SIValue = XmlHelper.ReadDouble(xmlNode, "ContinuousRating");
      DauerleistungVolumenstrom.SIValue = XmlHelper.ReadDouble(xmlNode, "HotWaterVolumeFlow");
      Heizwasservolumenstrom.SIValue = XmlHelper.ReadDouble(xmlNode, "HeatingCircuitWaterVolumeFlow");
      Heizwassertemperatur.SIValue = XmlHelper.ReadDouble(xmlNode, "HeatingCircuitWaterFeedTemperature");
      Austrittstemperatur.SIValue = XmlHelper.ReadDouble(xmlNode, "HotWaterOutletTemperature");
    }

    /// <summary>
    /// The clone gets its own value objects from the constructor and takes over this row's values.
    /// As a result, CopyTo in AbstractLeistungsdaten produces lists that share no row objects.
    /// </summary>
    internal SpeicherLeistungsdaten Clone()
    {
      var clone = new SpeicherLeistungsdaten(this._errorHandler);
      this.CopyTo(clone);
      return clone;
    }
  }
}

using System;
using System.Collections.Generic;
using System.Xml;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.DiwaCalculations
{
  /// <summary>
  /// Nutzungseinheit, z.B. eine Wohnung.
  /// </summary>
  internal class Bedarfseinheit : AbstractModelBase<Bedarfseinheit>
  {
    #region Properties
    /// <summary>
    /// Name der Nutzungseinheit.
    /// </summary>
    internal string Name { get; set; }

    /// <summary>
    /// Anzahl der Nutzungseinheiten
    /// </summary>
    internal IntModelValue Anzahl { get; private set; }

    /// <summary>
    /// Personenanzahl pro Nutzungseinheit.
    /// </summary>
    internal IntModelValue Nutzeranzahl { get; private set; }

    /// <summary>
    /// Wie stark ausgelastet ist diese Nutzungseinheit?
    /// 1 .. 100% Auslastung
    /// 0 .. keine Benutzung
    /// </summary>
    internal FloatModelValue Nutzungsanteil { get; private set; }

    /// <summary>
    /// Alle haben Zugriff auf alle Zapfstellen.
    /// </summary>
    internal bool AlleNutzerAlleZapfstellen { get; set; }

    /// <summary>
    /// Liste der Zapfstellen dieser Nutzungseinheit
    /// </summary>
    internal ZapfstellenListe Zapfstellen { get; private set; }
    #endregion Properties

    #region Constructor
    /// <summary>
    /// Count and user count start at 1 and utilization at 1.0, so a fresh unit counts as one fully
    /// used dwelling for one person.
    /// </summary>
    internal Bedarfseinheit(IModelErrorLogger errorHandler)
      : base(errorHandler)
    {
      Name = "--- not defined ---";
      Anzahl = new IntModelValue("DemandUnit.Count", Quantity.Dimensionslos, 1, 2, -1);
      Nutzeranzahl = new IntModelValue("DemandUnit.UserCount", Quantity.Dimensionslos, 1, 2, -1);
      Nutzungsanteil = new FloatModelValue("DemandUnit.Utilization", Quantity.Anteil, 1.0, 2, -1);
      AlleNutzerAlleZapfstellen = false;
      Zapfstellen = new ZapfstellenListe();
    }
    #endregion Constructor

    /// <summary>
    /// Nutzungseinheit klonen
    /// </summary>
    /// <returns>Nutzungseinheit mit allen Eigenschaften dieser Instanz.</returns>
    internal Bedarfseinheit Clone()
    {
      // The clone gets no error logger, so a Zapfstelle created later through this clone is built
      // with a null handler.
      var clone = new Bedarfseinheit(null);
      this.CopyTo(clone);
      return clone;
    }

    /// <summary>
    /// The cast assumes the target is a Bedarfseinheit; any other type gives a
    /// NullReferenceException on the first assignment.
    /// </summary>
    internal override void CopyToInternal(AbstractModelBase<Bedarfseinheit> other)
    {
      (other as Bedarfseinheit).Name = Name;
      Anzahl.CopyTo((other as Bedarfseinheit).Anzahl);
      Nutzeranzahl.CopyTo((other as Bedarfseinheit).Nutzeranzahl);
      Nutzungsanteil.CopyTo((other as Bedarfseinheit).Nutzungsanteil);
      // Zapfstellen are copied into the target's own list, so the target's existing entries depend
      // on ZapfstellenListe.CopyTo.
      Zapfstellen.CopyTo((other as Bedarfseinheit).Zapfstellen);
      (other as Bedarfseinheit).AlleNutzerAlleZapfstellen = AlleNutzerAlleZapfstellen;
    }

    public override bool Equals(Bedarfseinheit other)
    {
      if (ReferenceEquals(this, other))
        return true;

      if (other == null)
        return false;

      // Name must be non-null here; a null Name after reading XML would throw instead of returning
      // false.
      if (!Name.Equals(other.Name))
        return false;

      if (!Anzahl.Equals(other.Anzahl))
        return false;

      if (!Nutzeranzahl.Equals(other.Nutzeranzahl))
        return false;

      if (!Nutzungsanteil.Equals(other.Nutzungsanteil))
        return false;

      if (!Zapfstellen.Equals(other.Zapfstellen))
        return false;

      return AlleNutzerAlleZapfstellen.Equals(other.AlleNutzerAlleZapfstellen);
    }

    internal override void ReadXml(XmlNode xmlNode)
    {
      Name = XmlHelper.ReadString(xmlNode, "Name");
      Anzahl.SIValue = XmlHelper.ReadInt(xmlNode, "Anzahl");
      Nutzeranzahl.SIValue = XmlHelper.ReadInt(xmlNode, "Nutzeranzahl");
      Nutzungsanteil.SIValue = XmlHelper.ReadDouble(xmlNode, "Nutzungsanteil");

      AlleNutzerAlleZapfstellen = XmlHelper.ReadBool(xmlNode, "AlleNutzerAlleZapfstellen");

      // Zapfstellen
      foreach (XmlNode n in xmlNode.SelectSingleNode("Zapfstellen").ChildNodes)
      {
        // The tap point is added to the list before ReadXml fills it, with cold-water temperature
        // 0, so the list holds it even if reading fails partway.
        var zapfstelle = new Zapfstelle(_errorHandler, true);

        Zapfstellen.Add(zapfstelle, 0);
        zapfstelle.ReadXml(n);
      }
    }

    /// <summary>
    /// Element names written here must match those read back in ReadXml, or saved files no longer
    /// load.
    /// </summary>
    internal override void BuildXml(XmlNode xmlNode)
    {
      XmlHelper.AddStringNode(xmlNode, "Name", Name);

      XmlHelper.AddIntNode(xmlNode, "Anzahl", Anzahl.SIValue);
      XmlHelper.AddIntNode(xmlNode, "Nutzeranzahl", Nutzeranzahl.SIValue);
      XmlHelper.AddDoubleNode(xmlNode, "Nutzungsanteil", Nutzungsanteil.SIValue);

      XmlHelper.AddBoolNode(xmlNode, "AlleNutzerAlleZapfstellen", AlleNutzerAlleZapfstellen);

      // Zapfstellen
      var zapfstellen = xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Zapfstellen"));
      foreach (var zapfstelle in Zapfstellen)
        zapfstelle.BuildXml(zapfstellen.AppendChild(xmlNode.OwnerDocument.CreateElement("Zapfstelle")));
    }

    /// <summary>
    /// Fügt der Nutzungseinheit eine Zapfstelle hinzu.
    /// </summary>
    /// <param name="kaltwasserTemperatur">gewünschte Kaltwassertemperatur der Zapfstelle</param>
    /// <param name="zapfstellenTyp">Typ der Zapfstelle, falls es sich um einen Standardtyp handelt.</param>
    /// <param name="nonStandardType">falls es sich um keinen Standardtyp handelt <b>und</b> der Benutzer nichts angibt wird der Typ "Benutzerdefiniert" übernommen (Voreinstellung)</param>
    /// <returns>die neu hinzugefügte Zapfstelle</returns>
    public Zapfstelle AddZapfstelle(double kaltwasserTemperatur, ZapfstellenTyp zapfstellenTyp, ZapfstelleUngenormtTyp nonStandardType = ZapfstelleUngenormtTyp.Benutzerdefiniert)
    {
      var zapfstelle = Zapfstelle.Create(_errorHandler, zapfstellenTyp, nonStandardType);
      Zapfstellen.Add(zapfstelle, kaltwasserTemperatur);
      return zapfstelle;
    }

    /// <summary>
    /// The copy is added first and then overwritten by CopyTo; the returned index is the last
    /// position, valid only because Add appends at the end.
    /// </summary>
    internal int CopyZapfstelle(Zapfstelle quelle)
    {
      var ziel = new Zapfstelle(null, true);
      Zapfstellen.Add(ziel, quelle.KaltwasserTemperatur.SIValue);
      quelle.CopyTo(ziel);
      // The localized copy suffix is appended each time, so copying a copy lengthens the name
      // again.
      ziel.Name = quelle.Name + TextHelper.LKK(Resources.rs_Kopie);
      return Zapfstellen.Count - 1;
    }
  }
}

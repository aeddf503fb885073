/*
 * Models a room as a name, a room type, a parallel-use flag and a tap list. CopyToInternal,
 * Equals, BuildXml and ReadXml each cover these four properties, with taps nested under one
 * Zapfstellen element. The other members inspect or rewrite the tap list, the largest being
 * ErsetzeKleineZapfstellen, whose three steps depend on running in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.DiwaCalculations
{
  internal class Raum : AbstractModelBase<Raum>
  {
    #region Properties
    internal string Name { get; set; }
    internal RaumTyp Raumtyp { get; set; }
    internal ZapfstellenListe Zapfstellen { get; private set; }
    internal bool ParalleleNutzung { get; set; }
    #endregion Properties

    #region Constructors
    internal Raum(IModelErrorLogger errorHandler)
      : base(errorHandler)
    {
      Name = "--- not defined ---";
      Raumtyp = RaumTyp.Badezimmer;
      ParalleleNutzung = true;
      Zapfstellen = new ZapfstellenListe();
    }
    #endregion Constructors

    /// <summary>
    /// The casts require other to be a Raum; taps go through the tap list's own CopyTo, so both
    /// rooms keep separate lists.
    /// </summary>
    internal override void CopyToInternal(AbstractModelBase<Raum> other)
    {
      (other as Raum).Name = Name;
      (other as Raum).Raumtyp = Raumtyp;
      (other as Raum).ParalleleNutzung = ParalleleNutzung;
      Zapfstellen.CopyTo((other as Raum).Zapfstellen);
    }

    internal Raum Clone()
    {
      var room = new Raum(_errorHandler);

      CopyTo(room);

      return room;
    }

    /// <summary>
    /// Stops at the first difference; Name.Equals is called on this side, so a null Name here
    /// throws.
    /// </summary>
    public override bool Equals(Raum other)
    {
      if (ReferenceEquals(this, other))
        return true;

      if (other == null)
        return false;

      if (!Name.Equals(other.Name))
        return false;

      if (!Raumtyp.Equals(other.Raumtyp))
        return false;

      if (!Zapfstellen.Equals(other.Zapfstellen))
        return false;

      return ParalleleNutzung == other.ParalleleNutzung;
    }

    #region serialization
    /// <summary>
    /// The room type is stored as its integer enum value, which ReadXml casts back.
    /// </summary>
    internal override void BuildXml(XmlNode xmlNode)
    {
      XmlHelper.AddIntNode(xmlNode, "Typ", (int)Raumtyp);
      XmlHelper.AddStringNode(xmlNode, "Name", Name);
      XmlHelper.AddBoolNode(xmlNode, "ParalleleNutzung", ParalleleNutzung);

      // Zapfstellen
      var zapfstellen = xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Zapfstellen"));
      foreach (var zapfstelle in Zapfstellen)
        zapfstelle.BuildXml(zapfstellen.AppendChild(xmlNode.OwnerDocument.CreateElement("Zapfstelle")));
    }

    /// <summary>
    /// Needs a Zapfstellen child; taps are appended to the current list rather than replacing it.
    /// </summary>
    internal override void ReadXml(XmlNode xmlNode)
    {
      Raumtyp = (RaumTyp)XmlHelper.ReadInt(xmlNode, "Typ");
      Name = XmlHelper.ReadString(xmlNode, "Name");
      ParalleleNutzung = XmlHelper.ReadBool(xmlNode, "ParalleleNutzung");

      // Zapfstellen
      foreach (XmlNode n in xmlNode.SelectSingleNode("Zapfstellen").ChildNodes)
      {
        var zapfstelle = new Zapfstelle(_errorHandler, true);

        // Each tap is added with a cold-water temperature of 0 before its own ReadXml reads its
        // node.
        Zapfstellen.Add(zapfstelle, 0);
        zapfstelle.ReadXml(n);
      }
    }
    #endregion serialization

    /// <summary>
    /// Kopie der übergebenen Zapfstelle in diesen Raum einfügen und ihren Index in der Zapfstellenliste dieses Raums zurückgeben.
    /// </summary>
    public int CopyTapConnection(Zapfstelle z)
    {
      // The copy is added with the source's cold-water temperature, then filled by CopyTo and
      // given the localized copy suffix; Count - 1 is the last position in the list.
      var ziel = new Zapfstelle(_errorHandler, true);
      Zapfstellen.Add(ziel, z.KaltwasserTemperatur.SIValue);
      z.CopyTo(ziel);
      ziel.Name = z.Name + TextHelper.LKK(Resources.rs_Kopie);
      return Zapfstellen.Count - 1;
    }

    /// <summary>
    /// true gibt es im Raum eine Badewanne
    /// </summary>
    internal bool HatBadewanne
    {
      get
      {
        // Returns true at the first tap of one of the four tub types; an empty list yields false.
        foreach (var z in Zapfstellen)
        {
          if (new[] { ZapfstellenTyp.Badewanne140_NB1,
                  ZapfstellenTyp.Badewanne160_NB2,
                  ZapfstellenTyp.KleinraumWanne_KB,
                  ZapfstellenTyp.GrossraumWanne_GB }
                  .Contains(z.Typ))
            return true;
        }
        return false;
      }
    }

    /// <summary>
    /// true gibt es im Raum eine Badewanne oder Dusche
    /// </summary>
    internal bool HatDuscheOderBadewanne
    {
      get
      {
        // Same scan with three shower types added, so every room with a tub also reports true
        // here.
        foreach (var z in Zapfstellen)
        {
          if (new[] { ZapfstellenTyp.Badewanne140_NB1,
                  ZapfstellenTyp.Badewanne160_NB2,
                  ZapfstellenTyp.KleinraumWanne_KB,
                  ZapfstellenTyp.GrossraumWanne_GB,
                  ZapfstellenTyp.DuscheSparbrause_BRS,
                  ZapfstellenTyp.DuscheNormalbrause_BRN,
                  ZapfstellenTyp.DuscheLuxusbrause_BRL }
                  .Contains(z.Typ))
            return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Among showers, the fold keeps z1 only when its energy use is strictly larger, so ties go to
    /// the later tap: energies 5, 8, 8 select the third.
    /// </summary>
    internal Zapfstelle GroessteDusche()
    {
      var duschen = Zapfstellen.Where(z => z.IsShower);
      if (!duschen.Any())
        return null;
      return duschen.Aggregate((z1, z2) => z1.VerbrauchEnergie.SIValue > z2.VerbrauchEnergie.SIValue ? z1 : z2);
    }

    // Hilfslogik zur Ersetzung von kleinen Zapfstellen
    private int AnzahlKleineZapfstellen
    {
      // It counts the list as it stands when read, so inside ErsetzeKleineZapfstellen the inactive
      // bidets removed in step 1 no longer count.
      get
      {
        // Counts wash basins, bidets, hand basins and kitchen sinks, not only bidets.
        int anzahl = 0;
        foreach (var z in Zapfstellen)
        {
          if (new[] { ZapfstellenTyp.Waschtisch_WT,
                  ZapfstellenTyp.Bidet_BD,
                  ZapfstellenTyp.Handwaschbecken_HT,
                  ZapfstellenTyp.KuechenSpuele_SP}
                  .Contains(z.Typ))
            anzahl++;
        }
        return anzahl;
      }
    }

    /// <summary>
    /// Kleine Zapfstellen werden durch Bidet-Zapfstellen ersetzt
    /// </summary>
    internal void ErsetzeKleineZapfstellen()
    {
      // 1. Schritt: inaktive Bidets löschen, aktive auf 0 setzen
      int zapfstelle = Zapfstellen.Count - 1;
      // Walking from the last index down keeps a removal from shifting entries not yet visited.
      while (zapfstelle >= 0)
      {
        if (Zapfstellen[zapfstelle].Typ == ZapfstellenTyp.Bidet_BD)
        {
          if (!Zapfstellen[zapfstelle].Aktiv)
            Zapfstellen.Remove(zapfstelle);
          else
            Zapfstellen[zapfstelle].AngesetzterVerbrauch.SIValue = 0;
        }
        zapfstelle--;
      }

      // 2. Schritt: je 3 kleine Zapfstellen ein vorhandenes Bidet ansetzen
      int bidets = AnzahlKleineZapfstellen / 3;
      zapfstelle = 0;
      // Active bidets get 1 in list order until the quota is met; bidets then holds how many are
      // missing. Example: six basins plus one active bidet count 7, 7 / 3 = 2, that bidet gets 1,
      // leaving 1 to add. Fewer than three small taps give 0 and nothing changes.
      while (bidets > 0 && zapfstelle < Zapfstellen.Count)
      {
        if (Zapfstellen[zapfstelle].Typ == ZapfstellenTyp.Bidet_BD)
        {
          Zapfstellen[zapfstelle].AngesetzterVerbrauch.SIValue = 1;
          bidets -= 1;
        }
        zapfstelle++;
      }

      // 3. Schritt: fehlende Bidets als inaktive Zapfstellen ergänzen
      zapfstelle = 0;
      // The loop runs bidets times, adding one inactive bidet for each one still missing.
      // Zapfstellen[0] must exist when at least one is missing.
      while (zapfstelle < bidets)
      {
        // Added bidets are inactive with a set consumption of 1 and take the first tap's
        // cold-water temperature.
        var neueZapfstelle = Zapfstelle.Create(_errorHandler, ZapfstellenTyp.Bidet_BD, ZapfstelleUngenormtTyp.Benutzerdefiniert);
        neueZapfstelle.Aktiv = false;
        neueZapfstelle.AngesetzterVerbrauch.SIValue = 1;
        Zapfstellen.Add(neueZapfstelle, Zapfstellen[0].KaltwasserTemperatur.SIValue);
        zapfstelle++;
      }
    }
  }
}

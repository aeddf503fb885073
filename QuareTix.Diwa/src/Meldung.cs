using QuareTix.Diwa.Properties;

namespace QuareTix.Diwa
{
  /// <summary>
  /// Verwaltet eine Warnung bzw. einen Fehler
  /// </summary>
  class Meldung
  {
    /// <summary>
    /// Gibt den Texttyp an (Überschrift, Fehler oder Warnung)
    /// </summary>
    internal MeldungTyp Typ { get; private set; }

    /// <summary>
    /// Text, der angezeigt wird
    /// </summary>
    internal string Text { get; private set; }

    /// <summary>
    /// Der Wert der als Parameter in den Text eingefügt wird
    /// </summary>
    internal string Wert { get; private set; }

    /// <summary>
    /// Einheit des Wertes, der als Parameter in den Text eingefügt wird
    /// </summary>
    internal string Einheit { get; private set; }

    /// <summary>
    /// Gibt an, ob nachfolgend ein Trennerstrich eingefügt werden soll
    /// </summary>
    internal bool TrennerDanach { get; set; }

    /// <summary>
    /// Gibt an, ob diese Meldung im Ergebnisreport angezeigt werden darf
    /// </summary>
    internal bool NichtImProjektbericht { get; private set; }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="typ"></param>
    /// <param name="txt"></param>
    internal Meldung(MeldungTyp typ, string txt, bool nichtImProjektbericht = false)
    {
      // Messages built this way have no value or unit; Wert and Einheit stay null.
      Typ = typ;
      Text = txt;
      TrennerDanach = false;
      NichtImProjektbericht = nichtImProjektbericht;
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="txt"></param>
    /// <param name="w"></param>
    /// <param name="e"></param>
    internal Meldung(string txt, string w, string e, bool nichtImProjektbericht = false)
    {
      // A message with a value and unit is always of type Daten.
      Typ = MeldungTyp.Daten;
      Text = txt;
      Wert = w;
      Einheit = e;
      // A message is never followed by a separator line unless TrennerDanach is set later.
      TrennerDanach = false;
      NichtImProjektbericht = nichtImProjektbericht;
    }

  }
}

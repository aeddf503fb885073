/*
 * Holds the demand series and two heating lines built over it: one without and one with the
 * storage flag. The constructor creates Bedarf first because InitHeizlinien passes it to
 * Heizlinie.Create. Calling InitHeizlinien again rebuilds both lines and carries over the previous
 * lines' visibility.
 */
namespace QuareTix.DiwaCalculations
{

  internal class Profile
  {
    #region Properties

    internal Dataseries Bedarf { get; private set; }
    internal Heizlinie Heizlinie { get; private set; }
    internal Heizlinie HeizlinieSpeicher { get; private set; }

    #endregion

    #region construction

    internal Profile(Model model)
    {
      Bedarf = new Dataseries("Bedarf", 1);
      InitHeizlinien(model);
    }

    #endregion

    #region internal functions

    internal void InitHeizlinien(Model model)
    {
      var alteHeizlinie = Heizlinie;
      var alteHeizlinieSpeicher = HeizlinieSpeicher;
      Heizlinie = Heizlinie.Create(model, Bedarf, false);
      Heizlinie.SetVisibility(alteHeizlinie);
      HeizlinieSpeicher = Heizlinie.Create(model, Bedarf, true);
      HeizlinieSpeicher.SetVisibility(alteHeizlinieSpeicher);
    }

    /// <summary>
    /// Hides everything and also clears the visibility-changed flag of the demand series.
    /// </summary>
    internal void HideAllDataseries()
    {
      Bedarf.Visible = false;
      Bedarf.VisibilityChanged = false;
      Heizlinie.HideAll();
      HeizlinieSpeicher.HideAll();
    }
    #endregion


    internal Berechnungsschritt Berechnungsschritt { get; set; }
  }
}

/*
 * Checks that the Systemtyp and Berechnungsvariante page presenters act on the kernel's enum
 * values, using hand-written view fakes in place of forms. Each test builds a fresh project, sets
 * an enum in its model and hands the project to a presenter with SetProjekt. It then calls
 * UpdateView or ReadDataFromView and checks what reached the fake view or the model.
 */
using System.IO;
using System.Windows.Forms;
using QuareTix.Diwa;
using QuareTix.DiwaCalculations;
using Xunit;
using Resources = QuareTix.DiwaCalculations.Properties.Resources;

namespace Diwa.Tests
{
  // The program's pages branch on the kernel's enums, read back through the model (one name per
  // enum member).
  public class ProgramEnumBranchTests
  {
    /// <summary>
    /// Keeps the two values the presenter writes through set-only properties; Vorwaermung stays
    /// null until EnableVorwaermung is written, and every other member does nothing.
    /// </summary>
    private class SystemtypViewFake : IPageSystemtypView
    {
      public bool? Vorwaermung;
      public string Grund;
      public bool EnableVorwaermung { set { Vorwaermung = value; } }
      public string GrundVorwaermungDisabled { set { Grund = value; } }
      public void DisplayData(Heizen data) { }
      public void ReadData(Heizen data) { }
      public UserControl AsUserControl => null;
      public void SuspendEvents() { }
      public void ResumeEvents() { }
      public void ConfigureGui() { }
      public void Init() { }
      public void Cleanup() { }
    }

    /// <summary>
    /// Both flags are plain properties, so a test sets beforehand what the presenter reads back
    /// from the view.
    /// </summary>
    private class BerechnungsvarianteViewFake : IPageBerechnungsvarianteView
    {
      public bool KennzahlVorgeben { get; set; }
      public bool NormalverteilungVereinfacht { get; set; }
      public void SetBerechnungsvariante(Berechnungsvariante variante) { }
      public UserControl AsUserControl => null;
      public void SuspendEvents() { }
      public void ResumeEvents() { }
      public void ConfigureGui() { }
      public void Init() { }
      public void Cleanup() { }
    }

    /// <summary>
    /// Each test gets its own project, with a Model built from null and the system temp folder as
    /// its folder.
    /// </summary>
    private static Projekt NeuesProjekt() => new Projekt(new Model(null), Path.GetTempPath());

    [Fact]
    public void Systemtyp_Ladesystem_SperrtDieVorwaermungAufDerSystemtypSeite()
    {
      var projekt = NeuesProjekt();
      projekt.Model.Heizen.Systemtyp = Systemtyp.Ladesystem;
      var view = new SystemtypViewFake();
      // OnUpdateStatus gets an empty action, as no main presenter is there to take status updates.
      var presenter = new PageSystemtypPresenter(PageID.Systemtyp, view) { OnUpdateStatus = () => { } };
      presenter.SetProjekt(projekt);

      presenter.UpdateView();

      Assert.False(view.Vorwaermung);
      Assert.Equal(Resources.rs_KeineVorwaermungBeiLadesystemen, view.Grund);

      // Switching the type on the same presenter and updating again shows the view follows the
      // model on each UpdateView, not only on the first.
      projekt.Model.Heizen.Systemtyp = Systemtyp.Speichersystem;
      presenter.UpdateView();
      Assert.True(view.Vorwaermung);
    }

    [Fact]
    public void VereinfachtesVerfahren_SetztKeineVorwaermung()
    {
      var projekt = NeuesProjekt();
      projekt.Model.Berechnungsvariante = Berechnungsvariante.Normalverteilung;
      projekt.Model.Heizen.VorwaermungTyp = VorwaermungTyp.EinSpeicher;
      // The fake reports the simplified method as chosen, so ReadDataFromView has to reset the
      // preset EinSpeicher to Keine.
      var view = new BerechnungsvarianteViewFake { NormalverteilungVereinfacht = true };
      var presenter = new PageBerechnungsvariantePresenter(PageID.Berechnungsvariante, view);
      presenter.SetProjekt(projekt);

      presenter.ReadDataFromView();

      Assert.Equal(VorwaermungTyp.Keine, projekt.Model.Heizen.VorwaermungTyp);
    }
  }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using QuareTix.Diwa;
using Xunit;

// The program keeps its state in statics (Preferences, CalculationPreferences, DataModule), so the
// tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Diwa.Tests
{
  /// <summary>
  /// Starts the program the way Program.Main does, from the folder that holds the built program
  /// and its run-time files, and answers the message boxes it shows.
  /// </summary>
  internal static class Programmstart
  {
    /// <summary>The built program beside the tests (CodeBase, because the runner shadow-copies).</summary>
    internal static string ProgrammPfad => new Uri(typeof(MainPresenter).Assembly.CodeBase).LocalPath;

    /// <summary>
    /// Starts after emptying ProjectConverter's list of steps: each MainPresenter calls ProjectConverter.Init,
    /// which appends the six steps again, so from the second start on in one process CurrentVersion
    /// would read 14, 20, ... (the program builds one presenter per process).
    /// </summary>
    internal static (MainView View, MainPresenter Presenter) Starte(params string[] args)
    {
      ((System.Collections.IList)typeof(ProjectConverter).GetField("_convertFunctions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
      Preferences.Init(ProgrammPfad);
      Preferences.InitCommandline(args);
      Preferences.InitConfiguration();
      Thread.CurrentThread.CurrentUICulture = new CultureInfo(Preferences.Configuration.Language);
      var view = new MainView();
      var presenter = new MainPresenter(view);
      view.SetPresenter(presenter);
      view.Show();
      Application.DoEvents();
      return (view, presenter);
    }

    /// <summary>A private field of the object.</summary>
    internal static T Feld<T>(object objekt, string name) =>
      (T)objekt.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objekt);

    internal static ProjektManager Manager(MainPresenter presenter) => Feld<ProjektManager>(presenter, "_projektManager");

    internal static Projekt Projekt(MainPresenter presenter) => Manager(presenter).Projekt;

    /// <summary>The presenter of the page the main presenter shows.</summary>
    internal static AbstractPagePresenter Seite(MainPresenter presenter) => Feld<AbstractPagePresenter>(presenter, "_currentPage");

    internal static PageID AktuelleSeite(MainPresenter presenter) => Seite(presenter).ID;

    /// <summary>Whether the area of the bitmap holds a dark pixel, as drawn text or lines leave.</summary>
    internal static bool DunklesPixel(System.Drawing.Bitmap bild, System.Drawing.Rectangle feld) =>
      Enumerable.Range(feld.Left, feld.Width).Any(x => Enumerable.Range(feld.Top, feld.Height).Any(y => bild.GetPixel(x, y).GetBrightness() < 0.5f));

    /// <summary>Every control of type T below c, depth first.</summary>
    internal static IEnumerable<T> Alle<T>(Control c) where T : Control
    {
      foreach (Control k in c.Controls)
      {
        if (k is T t) yield return t;
        foreach (var u in Alle<T>(k)) yield return u;
      }
    }

    /// <summary>
    /// Runs the action and takes each modal form it opens once: a form of a type listed in schritte
    /// gets its step, any other (message boxes) is answered with antwort. Returns the text of each
    /// form: a message box's message (Mono draws it without a control; its MessageBoxForm keeps it
    /// in msgbox_text), else the texts of all its controls.
    /// </summary>
    internal static List<string> MitDialogen(Action aktion, DialogResult antwort = DialogResult.OK, params (Type Typ, Action<Form> Schritt)[] schritte)
    {
      var texte = new List<string>();
      var gesehen = new HashSet<Form>();
      Exception fehler = null;
      using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
      {
        timer.Tick += (s, e) =>
        {
          foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && gesehen.Add(f)).ToList())
          {
            texte.Add(form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string
              ?? string.Join(" ", Alle<Control>(form).Select(c => c.Text)));
            var schritt = schritte.FirstOrDefault(x => x.Typ.IsInstanceOfType(form)).Schritt;
            if (schritt != null)
            {
              // Run from the dialog's message loop, not inside the tick: the timer does not tick
              // again while its handler runs, and the step may open further dialogs. A failing
              // step closes its dialog and fails the test afterwards.
              form.BeginInvoke(new Action(() =>
              {
                try { schritt(form); }
                catch (Exception ex) { fehler = fehler ?? ex; form.DialogResult = DialogResult.Cancel; }
              }));
            }
            else
            {
              form.DialogResult = antwort;
            }
          }
        };
        timer.Start();
        aktion();
      }
      if (fehler != null) ExceptionDispatchInfo.Capture(fehler).Throw();
      return texte;
    }

    /// <summary>Closes every modal dialog or message box the action opens with the given answer.</summary>
    internal static List<string> MitAntwort(DialogResult antwort, Action aktion) => MitDialogen(aktion, antwort);
  }
}

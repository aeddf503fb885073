using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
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

    internal static (MainView View, MainPresenter Presenter) Starte(params string[] args)
    {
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

    /// <summary>The page the main presenter shows.</summary>
    internal static PageID AktuelleSeite(MainPresenter presenter) =>
      ((AbstractPagePresenter)typeof(MainPresenter).GetField("_currentPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(presenter)).ID;

    /// <summary>
    /// Runs the action and closes every modal dialog or message box it opens with the given
    /// answer; returns the texts shown in them.
    /// </summary>
    internal static string[] MitAntwort(DialogResult antwort, Action aktion)
    {
      var texte = new System.Collections.Generic.List<string>();
      using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
      {
        timer.Tick += (s, e) =>
        {
          foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
          {
            texte.Add(string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)));
            box.DialogResult = antwort;
          }
        };
        timer.Start();
        aktion();
      }
      return texte.ToArray();
    }
  }
}

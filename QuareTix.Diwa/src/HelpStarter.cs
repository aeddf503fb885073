/*
 * Opens a help file with a navigator and topic, parented to a new control.
 */
using System.Windows.Forms;

namespace QuareTix.Diwa
{
  class HelpStarter
  {
    internal static void ShowHelp(string helpID, string helpFile, HelpNavigator navigator = HelpNavigator.TableOfContents)
    {
      Help.ShowHelp(new Control(), helpFile, navigator, helpID);
    }
  }
}

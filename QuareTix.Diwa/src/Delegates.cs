/*
 * Declares the delegate signatures used for callbacks, most with no arguments and no return value;
 * the others pass a file path, an XmlDocument, a bool or a DbSpeicher with a flag, and one returns
 * a SpeicherListe.
 */
using QuareTix.DiwaCalculations;
using System.Windows.Forms;
using System.Xml;

namespace QuareTix.Diwa
{
  delegate SpeicherListe GetSpeicherDelegate();
  internal delegate void OptionenAufrufenEvent();
  internal delegate void PageChangeEvent();
  internal delegate void LeistungsdatenChangedEvent();
  internal delegate void NewProjectEvent();
  internal delegate void LoadProjectEvent(string path);
  delegate void ConvertFunction(XmlDocument xmlDoc);
  internal delegate void ForceUpdateViewEvent();

  internal delegate void ProjektberichtEvent();
  /// <summary>
  /// dataValid defaults to true, so an invocation without an argument reports the data as valid.
  /// </summary>
  internal delegate void UpdateDiagramEvent(bool dataValid = true);
  internal delegate void UpdateStatusEvent();
  internal delegate void RemoveSpeicherEvent(DbSpeicher speicher, bool vorwaermSpeicher);
}

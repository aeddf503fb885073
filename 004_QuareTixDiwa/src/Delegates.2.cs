using System.Windows.Forms;

using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
    internal delegate void ProjektberichtEvent();
    /// <summary>
    /// Passing false tells handlers the current data is invalid.
    /// </summary>
    internal delegate void UpdateDiagramEvent(bool dataValid = true);
    internal delegate void UpdateStatusEvent();
    internal delegate void RemoveSpeicherEvent(DbSpeicher speicher, bool vorwaermSpeicher);
}

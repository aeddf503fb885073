using System.IO;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    /// <summary>
    /// Verwaltet den Debugmodus für die DIWA
    /// </summary>
    internal static class DebugMode
    {
        /// <summary>
        /// Debug mode is on whenever this file exists. Its content is never read.
        /// </summary>
        private const string DEBUG_MODE_MARKER_FILE = "debugmode.txt";

        /// <summary>
        /// Liefert den Wert der auf TRUE gesetzt ist wenn der Debugmodus aktiviert ist
        /// </summary>
        internal static bool IsActive => File.Exists(DebugModeMarkerFile);

        /// <summary>
        /// Resolved next to the executable and checked anew on every IsActive read.
        /// </summary>
        private static string DebugModeMarkerFile
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath)!, DEBUG_MODE_MARKER_FILE); }
        }
    }
}

/*
 * Result built by ProjektManager.CheckAndConvert, which starts with CorruptFile and an empty
 * Marke; Load reads it.
 */
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
  class ProjektLadenCheckResult
  {
    internal ProjectLoadingResult Status { get; set; }
    internal string Marke { get; set; }
    /// <summary>
    /// Set only for ConversionOldFormat, after which Load opens NewProjectFilenameFullPath instead.
    /// </summary>
    internal bool ProjectFilenameChanged { get; set; }
    internal string NewProjectFilenameFullPath { get; set; }
  }
}

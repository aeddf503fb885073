/*
 * Carries a project conversion's outcome: its status, a Marke value and the new project file's
 * full path.
 */
namespace QuareTix.Diwa
{
	internal class ProjectConversionResult
	{
		internal ProjectConversionStatus Status { get; set; }
		internal string Marke { get; set; }
		internal string NewProjectFilenameFullpath { get; set; }
	}
}

/*
 * Plain data record for one project entry, holding flags, two numbers, names and a project file
 * path, with no behavior of its own.
 */
namespace QuareTix.Diwa
{
    public class HydraProjekt
    {
        public bool Aktiv { get; set; }
        public int AbgangNr { get; set; }
        public int StationNr { get; set; }
        public string HydraName { get; set; }
        public string ProjectFileFullPath { get; set; }
        public bool VorwaermungErlaubt { get; set; }
        public string VerteilerName { get; set; }
        public HydraProjekt() { }
    }
}

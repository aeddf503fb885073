/*
 * Static access to program paths, version strings, the loaded configuration and the user options.
 * Init sets the program folder and version from application settings. InitConfiguration loads the
 * configuration file below that folder, and InitOptions then loads or creates the options in the
 * user folder. Most derived paths read Configuration, so they can only be used once
 * InitConfiguration has run. InitCommandline separately decides whether an exchange folder was
 * passed.
 */
using System;
using System.IO;

namespace QuareTix.Diwa
{
    /// <summary>
    /// Abstrakter Zugriff auf Einstellungen und Programmpfade.
    /// </summary>
    static class Preferences
    {
        private const string OPTIONS_FILE = "options.ini";
        private const string CONFIGURATION_FILE = "configurations.ini";

        internal static ProgramConfiguration Configuration { get; private set; }
        internal static Options Options { get; private set; }
        
        internal static string ProgramFolder { get; private set; }
        internal static string UserTempFolder { get { return Path.GetTempPath(); } }
        internal static string ReportDocxFullPath { get { return Path.Combine(ProgramTempFolder, "Projektbericht.docx"); } }
        internal static string ReportPDFFullPath { get { return Path.Combine(ProgramTempFolder, "Projektbericht.pdf"); } }

        internal static string ImageFolder { get { return Path.Combine(ProgramFolder, "images"); } }
        internal static string ProductImageFolder { get { return Path.Combine(ImageFolder, "products"); } }

        internal static string ProjectsDefaultFolder { get { return Path.Combine(ProgramUserFolder, Configuration.ProjectFolderName); } }

        internal static string ReportTemplateFullPath { get { return Path.Combine(ProgramFolder, "Report", "DeckblattTemplate.docx"); } }
        internal static string ReportLogoFullPath {get { return Path.Combine(ImageFolder, "ReportLogo.png"); } }

        internal static string MajorVersion { get; private set; }
        internal static string MinorVersion { get; private set; }
        internal static string Release { get; private set; }

        internal static string ProgramVersion { get { return MajorVersion + "." + MinorVersion; } }
        /// <summary>
        /// Hides a release of "0": major 2, minor 1 and release 0 give "2.1", while release 3 gives
        /// "2.1.3".
        /// </summary>
        internal static string ProgramVersionGui { get { return ProgramVersion + (Release.Equals("0") ? String.Empty : "." + Release); } }
        internal static string ProgramNameAndVersionGui { get { return Configuration.GuiProgramName + " " + ProgramVersionGui; } }

        internal static string CompanyUserFolder { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Configuration.PathCompanyName); } }
        internal static string ProgramUserFolder { get { return Path.Combine(CompanyUserFolder, Configuration.ProgramName); } }

        internal static string CompanyAppDataFolder { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Configuration.PathCompanyName); } }
        /// <summary>
        /// Versioned folder under local application data, so the database folder below it differs
        /// per program version. The unversioned variant holds the user-defined profiles across
        /// versions.
        /// </summary>
        internal static string ProgramAllUsersFolder { get { return Path.Combine(CompanyAppDataFolder, Configuration.ProgramName + " " + ProgramVersion); } }
        internal static string ProgramAllUsersFolderWithoutVersion { get { return Path.Combine(CompanyAppDataFolder, Configuration.ProgramName); } }

        /// <summary>
        /// Temp folder nested by company and versioned program name, where the report docx and pdf
        /// paths point.
        /// </summary>
        internal static string ProgramTempFolder { get { return Path.Combine(Path.Combine(UserTempFolder, Configuration.PathCompanyName), Configuration.ProgramName + " " + ProgramVersion); } }
        internal static string DatabaseFolder { get { return Path.Combine(ProgramAllUsersFolder, "Database"); } }
        internal static string InstallationDatabaseFolder { get { return Path.Combine(ProgramFolder, "bin"); } }
        internal static string UserDefinedProfilesFolder { get { return Path.Combine(ProgramAllUsersFolderWithoutVersion, "Profiles"); } }
        internal static string SystemProfilesFolder { get { return Path.Combine(InstallationDatabaseFolder, "Profiles"); } }

        internal static string HelpFileFullPath { get { return Path.Combine(ProgramFolder, @"Help.chm"); } }

        /// <summary>
        /// Derived only from whether an interface object is set; there is no separate flag.
        /// </summary>
        internal static bool CalledFromHydra { get { return HydraSchnittstelle != null; } }
        internal static HydraSchnittstelle HydraSchnittstelle { get; set; }

        internal static bool ErsterStartNachInstallation { get; private set; }

        private static string ConfigurationFileFullPath { get { return Path.Combine(ProgramFolder, "Config", CONFIGURATION_FILE); } }
        private static string OptionsFileFullPath { get { return Path.Combine(ProgramUserFolder, OPTIONS_FILE); } }

        internal static DiwaCalculations.IModelErrorLogger ModelErrorLogger { get; set; }
        internal static Action OptionenAnzeigen { get; set; }

        #region init

        /// <summary>
        /// Must run first, because ProgramFolder is the base of the configuration path and of the
        /// image, help and report template paths.
        /// </summary>
        internal static void Init(string exeFullPath)
        {
            ProgramFolder = Path.GetDirectoryName(exeFullPath);

            MajorVersion = Properties.Settings.Default.VersionMajor.ToString();
            MinorVersion = Properties.Settings.Default.VersionMinor.ToString();
            Release = Properties.Settings.Default.VersionRelease.ToString();
        }

        /// <summary>
        /// Resets the interface, then takes the first argument containing the key text in any
        /// casing and splits it on '='. Only exactly two parts count, so an argument like Key=a=b
        /// is skipped and scanning continues. The first accepted argument ends the loop.
        /// </summary>
        internal static void InitCommandline(string[] args)
        {
            HydraSchnittstelle = null;

            foreach (var arg in args)
            {
                if (arg.IndexOf("HydraDiwaExchangeFolder", 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    var parts = arg.Split('=');
                    if (parts.Length == 2)
                    {
                        HydraSchnittstelle = new HydraSchnittstelle(parts[1]);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Ensures the user folder exists, records whether the options file was absent before
        /// loading, and then loads it. Any loading failure, such as a corrupt file, silently yields
        /// default options, while ErsterStartNachInstallation still reports false because the file
        /// existed.
        /// </summary>
        internal static void InitOptions()
        {
            if (!Directory.Exists(ProgramUserFolder))
            {
                Directory.CreateDirectory(ProgramUserFolder);
            }

            ErsterStartNachInstallation = !File.Exists(OptionsFileFullPath);
            try
            {

                if (File.Exists(OptionsFileFullPath))
                {
                    Options = Options.Load(OptionsFileFullPath);
                }
                else
                {
                    Options = new Options();
                }
            }
            catch
            {
                Options = new Options();
            }
        }

        internal static void SaveOptions()
        {
            // Overwrites the options file with the current Options; InitOptions must have run so
            // that Options is not null.
            Options.Save(OptionsFileFullPath);
        }

        internal static void InitConfiguration()
        {
            // ProgramConfiguration.Load returns null on any error. That leaves Configuration null,
            // and every path that reads it then throws.
            Configuration = ProgramConfiguration.Load(ConfigurationFileFullPath);
        }

        #endregion
    }
}

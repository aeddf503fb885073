/*
 * Branding and appearance settings read from an XML configuration file: names, language, colors,
 * fonts, contact texts and report links. Each color is stored as an HTML color string and exposed
 * as a get-only Color that is parsed again on every read. XmlSerializer leaves get-only properties
 * out of the XML. A stored Checksum is compared with one calculated from most of the settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace QuareTix.Diwa
{
    public class ProgramConfiguration
    {
        /// <summary>
        /// Stored value only; it is not part of CalculatedChecksum, and ChecksumValid compares the
        /// two.
        /// </summary>
        public int Checksum { get; set; }

        /// <summary>
        /// Shown together with the version in Preferences.ProgramNameAndVersionGui.
        /// </summary>
        public string GuiProgramName { get; set; }

        // internal name, used to find appdata folders
        public string ProgramName { get; set; }

        public string GuiCompanyName { get; set; }

        /// <summary>
        /// Used by Preferences as a folder name in the documents, local application data and temp
        /// paths.
        /// </summary>
        public string PathCompanyName { get; set; }

        /// <summary>
        /// Folder name below the program's user folder that forms the default projects location.
        /// </summary>
        public string ProjectFolderName { get; set; }

        public string Language { get; set; }

        /// <summary>
        /// Every color pair follows this pattern: the Html string is serialized, and the Color
        /// getter converts it through ColorTranslator.FromHtml each time it is read.
        /// </summary>
        public Color BackgroundColor { get { return ColorTranslator.FromHtml(BackgroundColorHtml); } }
        public string BackgroundColorHtml { get; set; }

        public Color BackgroundColor2 { get { return ColorTranslator.FromHtml(BackgroundColor2Html); } }
        public string BackgroundColor2Html { get; set; }

        public Color EditTextColor { get { return ColorTranslator.FromHtml(EditTextColorHtml); } }
        public string EditTextColorHtml { get; set; }

        public Color EditBackgroundColor { get { return ColorTranslator.FromHtml(EditBackgroundColorHtml); } }
        public string EditBackgroundColorHtml { get; set; }

        public Color EditTextDisabledColor { get { return ColorTranslator.FromHtml(EditTextDisabledColorHtml); } }
        public string EditTextDisabledColorHtml { get; set; }

        public Color LabelTextColor { get { return ColorTranslator.FromHtml(LabelTextColorHtml); } }
        public string LabelTextColorHtml { get; set; }

        public Color LabelDisabledTextColor { get { return ColorTranslator.FromHtml(LabelDisabledTextColorHtml); } }
        public string LabelDisabledTextColorHtml { get; set; }

        public Color ButtonTextColor { get { return ColorTranslator.FromHtml(ButtonTextColorHtml); } }
        public string ButtonTextColorHtml { get; set; }

        public Color NavigationHeaderProjektBackgroundColor { get { return ColorTranslator.FromHtml(NavigationHeaderProjektBackgroundColorHtml); } }
        public string NavigationHeaderProjektBackgroundColorHtml { get; set; }

        public Color NavigationHeaderEntnahmeBackgroundColor { get { return ColorTranslator.FromHtml(NavigationHeaderEntnahmeBackgroundColorHtml); } }
        public string NavigationHeaderEntnahmeBackgroundColorHtml { get; set; }

        public Color NavigationHeaderHeizenBackgroundColor { get { return ColorTranslator.FromHtml(NavigationHeaderHeizenBackgroundColorHtml); } }
        public string NavigationHeaderHeizenBackgroundColorHtml { get; set; }

        public Color NavigationHeaderSpeicherBackgroundColor { get { return ColorTranslator.FromHtml(NavigationHeaderSpeicherBackgroundColorHtml); } }
        public string NavigationHeaderSpeicherBackgroundColorHtml { get; set; }

        public Color NavigationBackgroundColor { get { return ColorTranslator.FromHtml(NavigationBackgroundColorHtml); } }
        public string NavigationBackgroundColorHtml { get; set; }

        public Color NavigationTextColor { get { return ColorTranslator.FromHtml(NavigationTextColorHtml); } }
        public string NavigationTextColorHtml { get; set; }

        public Color GroupboxLineColor { get { return ColorTranslator.FromHtml(GroupboxLineColorHtml); } }
        public string GroupboxLineColorHtml { get; set; }

        public Color SelectionTextColor { get { return ColorTranslator.FromHtml(SelectionTextColorHtml); } }
        public string SelectionTextColorHtml { get; set; }

        public Color SelectionBackgroundColor { get { return ColorTranslator.FromHtml(SelectionBackgroundColorHtml); } }
        public string SelectionBackgroundColorHtml { get; set; }

        public string DefaultFontname { get; set; }
        public int DefaultFontsize { get; set; }
        public string DiagramFontname {  get; set; }

        public string Website { get; set; }

        public string InfoCompany { get; set; }

        public string InfoCountry { get; set; }

        public string InfoAddress { get; set; }

        public string InfoCity { get; set; }

        public string InfoZeile1 { get; set; }

        public string InfoZeile2 { get; set; }

        public string InfoZeile3 { get; set; }

        public int InfoPositionTop { get; set; }

        /// <summary>
        /// Exact, case-sensitive match on "de"; a null Language throws.
        /// </summary>
        public bool IsDeutsch { get { return Language.Equals("de"); } }


        // Report

        public Color ReportTableHeaderBackgroundColor { get { return ColorTranslator.FromHtml(ReportTableHeaderBackgroundColorHtml); } }
        /// <summary>
        /// Same string-to-Color pattern as the other colors; the parsed color is part of the
        /// checksum.
        /// </summary>
        public string ReportTableHeaderBackgroundColorHtml { get; set; }

        public string ReportImpressumLink { get; set; }
        public string ReportNutzungsbedingungenLink { get; set; }
        public string ReportNutzungsbedingungenText { get; set; }


        /// <summary>
        /// These font defaults apply when the XML omits those elements, since XmlSerializer builds
        /// the object with this constructor and then sets only the values present in the file.
        /// </summary>
        public ProgramConfiguration()
        {
            DefaultFontname = "Segoe UI";
            DefaultFontsize = 9;
            DiagramFontname = "Tahoma";
        }

        /// <summary>
        /// Any failure, including a missing file or malformed XML, returns null instead of
        /// throwing, so callers must check the result.
        /// </summary>
        internal static ProgramConfiguration Load(string filepath)
        {
            try
            {
                using (FileStream f = new FileStream(filepath, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer s = new XmlSerializer(typeof(ProgramConfiguration));
                    return (ProgramConfiguration)s.Deserialize(f);
                }
            }
            catch
            {
                return null;
            }
        }

        internal void Save(string filepath)
        {
            // FileMode.Create truncates an existing file before the new XML is written.
            using (FileStream f = new FileStream(filepath, FileMode.Create, FileAccess.ReadWrite))
            {
                XmlSerializer s = new XmlSerializer(typeof(ProgramConfiguration));
                s.Serialize(f, this);
            }
        }

        /// <summary>
        /// True only when the stored value equals a fresh calculation, which parses every covered
        /// color again.
        /// </summary>
        internal bool ChecksumValid { get { return Checksum == CalculatedChecksum; } }

        /// <summary>
        /// Starts a ConfigurationChecksum from a fixed seed and chains Add over the names, the
        /// language, the parsed colors, the info texts and position, and the report fields. The
        /// three font settings and the Checksum property itself are not added, so changing them
        /// leaves the calculated value unchanged.
        /// </summary>
        internal int CalculatedChecksum
        {
            get
            {
                ConfigurationChecksum c = new ConfigurationChecksum(-1234);
                c.Add(this.GuiProgramName).Add(this.ProgramName).Add(this.GuiCompanyName).Add(this.PathCompanyName).Add(this.ProjectFolderName).Add(this.Language);
                c.Add(this.BackgroundColor).Add(this.BackgroundColor2).
                    Add(this.EditTextColor).Add(this.EditBackgroundColor).Add(this.EditTextDisabledColor).
                    Add(this.LabelTextColor).Add(this.LabelDisabledTextColor).
                    Add(this.ButtonTextColor).
                    Add(this.NavigationHeaderProjektBackgroundColor).Add(this.NavigationHeaderEntnahmeBackgroundColor).Add(this.NavigationHeaderHeizenBackgroundColor).Add(this.NavigationHeaderSpeicherBackgroundColor).Add(this.NavigationBackgroundColor).Add(this.NavigationTextColor).
                    Add(this.GroupboxLineColor).Add(this.SelectionTextColor).Add(this.SelectionBackgroundColor);
                c.Add(this.Website).Add(this.InfoCompany).Add(this.InfoCountry).Add(this.InfoAddress).Add(this.InfoCity).Add(this.InfoZeile1).Add(this.InfoZeile2).Add(this.InfoZeile3).Add(this.InfoPositionTop);
                c.Add(this.ReportTableHeaderBackgroundColor).Add(this.ReportNutzungsbedingungenLink).Add(this.ReportNutzungsbedingungenText).Add(this.ReportImpressumLink);
                return c.Value;
            }
        }
    }
}

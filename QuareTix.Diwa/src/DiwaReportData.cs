/*
 * Builds the line list for one report layout on top of the base collector. The constructor fills
 * the page, project and debug variables from resources and the debug state. It then adds one
 * single-field line per field name, each with an empty, false or zero value, so every field name
 * appears in the list ahead of any content. Each method after that appends lines of a given type
 * with their values, and the order of calls is the order of lines. Images are loaded into bitmaps
 * that their lines hold until disposal.
 */
using System.Drawing;
using QuareTix.Diwa;

namespace QuareTix.Diwa
{
    internal class DiwaReportData : AbstractReportData
    {
        private const string LlWert = "Wert";
        private const string LlEinheit = "Einheit";
        private const string LlSpalte1 = "Spalte1";
        private const string LlSpalte2 = "Spalte2";
        private const string LlSpalte3 = "Spalte3";
        private const string LlHeader2spaltig = "Header2spaltig";
        private const string LlDaten1spaltig = "Daten1spaltig";
        private const string LlDaten2spaltig = "Daten2spaltig";
        private const string LlDaten3spaltig = "Daten3spaltig";
        private const string LlSchriftFett = "SchriftFett";
        private const string LlZebraHintergrund = "ZebraHintergrund";
        private const string LlAbb = "Abb";
        private const string LlAbbildung = "Abbildung";
        private const string LlAbbildungbeschriftung = "AbbildungBeschriftung";
        private const string LlAbbHoehe = "AbbHoehe";
        private const string LlLeer = "leer";
        private const string LlFormatierung = "Formatierung";
        private const string LlBreiteSpalte = "BreiteSpalte";
        private const string LlAusrichtungSpalte = "AusrichtungSpalte";
        private const string LlUeberschrift = "Ueberschrift";
        private const string LlZwischenueberschrift = "Zwischenueberschrift";
        private const string LlSeite = "Seite";
        private const string LlSeiteVon = "SeiteVon";
        private const string LlProjekt = "LabelProjekt";
        private const string LlDebug = "Debug";

        /// <summary>
        /// Variable names exposed for use outside this class. Of these, only TagSeiteLabel is given
        /// a value here, and it gets the same page-label resource as LlSeite.
        /// </summary>
        internal const string TagProgrammtitel = "Programmtitel";
        internal const string TagProjektname = "Projektname";
        internal const string TagProjektname2 = "Projektname2";
        internal const string TagDruckdatumLabel = "DruckdatumLabel";
        internal const string TagDruckdatum = "Druckdatum";
        internal const string TagSeiteLabel = "SeiteLabel";
        internal const string TagUnternehmenLogo = "UnternehmenLogo";

        internal DiwaReportData()
        {
            SetVariable(LlSeite, DiwaCalculations.Properties.Resources.rs_Seite);
            SetVariable(LlSeiteVon, DiwaCalculations.Properties.Resources.rs_SeiteVon);
            SetVariable(LlProjekt, DiwaCalculations.Properties.Resources.rs_Projekt);
            SetVariable(LlDebug, DebugMode.IsActive);
            SetVariable(TagSeiteLabel, DiwaCalculations.Properties.Resources.rs_Seite);

            // One line per field, each holding a default that matches the field's value type:
            // false for the bold flag, 0 for the image height, and empty text for the rest.
            AddLine(LlTyp, string.Empty);
            AddLine(LlName, string.Empty);
            AddLine(LlWert, string.Empty);
            AddLine(LlEinheit, string.Empty);
            AddLine(LlSpalte1, string.Empty);
            AddLine(LlSpalte2, string.Empty);
            AddLine(LlSpalte3, string.Empty);
            AddLine(LlHeader2spaltig, string.Empty);
            AddLine(LlDaten1spaltig, string.Empty);
            AddLine(LlDaten2spaltig, string.Empty);
            AddLine(LlDaten3spaltig, string.Empty);
            AddLine(LlSchriftFett, false);
            AddLine(LlZebraHintergrund, string.Empty);
            AddLine(LlAbb, string.Empty);
            AddLine(LlAbbildungbeschriftung, string.Empty);
            AddLine(LlAbbHoehe, 0);
        }

        internal void Ueberschrift(string title)
        {
            AddLine(LlTyp, LlUeberschrift, LlName, title);
        }

        internal void Zwischenueberschrift(string title)
        {
            AddLine(LlTyp, LlZwischenueberschrift, LlName, title);
        }

        internal void Daten1spaltig(string text_1)
        {
            AddLine(LlTyp, LlDaten1spaltig, LlWert, text_1);
        }

        internal void Daten2spaltig(string text_1, string text_2)
        {
            AddLine(LlTyp, LlDaten2spaltig, LlSpalte1, text_1, LlSpalte2, text_2);
        }

        internal void Daten3spaltig(string text_1, string text_2, string text_3)
        {
            AddLine(LlTyp, LlDaten3spaltig, LlSpalte1, text_1, LlSpalte2, text_2, LlSpalte3, text_3);
        }

        internal void Header2spaltig(string text_1, string text_2)
        {
            AddLine(LlTyp, LlHeader2spaltig, LlSpalte1, text_1, LlSpalte2, text_2);
        }

        internal bool SchriftFett
        {
            set
            {
                // Setting the flag appends two lines: first one with an empty type, then one that
                // carries only the new bold value. The setting therefore sits in a line of its
                // own, apart from any data line. The property has no getter.
                ResetLine();
                AddLine(LlSchriftFett, value);
            }
        }

        internal void SetSpaltenbreite(int nr, int breite, SpaltenAusrichtung ausrichtung = SpaltenAusrichtung.Links)
        {
            // The field names carry the column number. For example, nr 2, breite 40 and Rechts
            // give BreiteSpalte2 = 40 and AusrichtungSpalte2 = 2 in a single Formatierung line.
            string name_breite = LlBreiteSpalte + nr;
            string name_ausrichtung = LlAusrichtungSpalte + nr;
            
            AddLine(LlTyp, LlFormatierung, name_breite, breite, name_ausrichtung, (int)ausrichtung);
        }

        internal void Abbildung(string imageFullPath, string titel)
        {
            // The bitmap is loaded before any line is added, so a path that cannot be loaded
            // throws and leaves the list unchanged. The caption line comes before the image line.
            // The image line holds the bitmap, and Dispose releases it.
            var bitmap = new Bitmap(imageFullPath);
            AddLine(LlTyp, LlAbbildungbeschriftung, LlWert, titel);
            AddLine(LlTyp, LlAbbildung, LlAbb, bitmap);
        }
    }
}

using DocumentFormat.OpenXml.Wordprocessing;

namespace OpenXMLDocxReport
{
    public class DocxStyle
    {
        public Style Style { get; }

        public bool KeepNext { get; set; }
        public string Font { get; set; }
        public bool Bold { get; set; }
        /// <summary>
        /// In half-points, e.g. "30" = 15 pt.
        /// </summary>
        public string FontSize { get; set; }
        public string Color { get; set; }

        // null means no fill (or no own font colour) in the table rows.
        public string TableHeaderBackroundColor { get; set; }
        public string TableHeaderFontColor { get; set; }
        public string TableOddRowBackroundColor { get; set; }
        public string TableEvenRowBackroundColor { get; set; }

        public DocxStyle(string id)
        {
            // A paragraph style whose name equals its id: "heading 1" and "heading 2" are then the
            // built-in headings that the table of contents finds.
            Style = new Style(new StyleName() { Val = id })
            {
                Type = StyleValues.Paragraph,
                StyleId = id
            };
        }

        /// <summary>
        /// Writes the parameters into Style. Call it once, after setting them.
        /// </summary>
        public void SetStyleParameterToStyle()
        {
            var paragraphProperties = new StyleParagraphProperties();
            if (KeepNext)
                paragraphProperties.Append(new KeepNext());
            // As in Word's own heading styles, "heading N" carries outline level N-1, which other
            // programs need to list it in the table of contents.
            if (Style.StyleId.Value.StartsWith("heading ") && int.TryParse(Style.StyleId.Value.Substring(8), out int level))
                paragraphProperties.Append(new OutlineLevel() { Val = level - 1 });
            Style.Append(paragraphProperties);

            var runProperties = new StyleRunProperties();
            if (!string.IsNullOrEmpty(Font))
                runProperties.Append(new RunFonts() { Ascii = Font, HighAnsi = Font, ComplexScript = Font });
            if (Bold)
                runProperties.Append(new Bold());
            if (!string.IsNullOrEmpty(Color))
                runProperties.Append(new Color() { Val = Color });
            if (!string.IsNullOrEmpty(FontSize))
                runProperties.Append(new FontSize() { Val = FontSize }, new FontSizeComplexScript() { Val = FontSize });
            Style.Append(runProperties);
        }
    }
}

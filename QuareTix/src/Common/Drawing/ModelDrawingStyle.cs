/*
 * Defines fixed Guid keys for the drawing styles, fills a style dictionary with one entry per key,
 * and pairs text and chart styles with their bold twins. InitStyles must run on a dictionary
 * before these keys are looked up in it. It can run only once per dictionary, because a repeated
 * key makes Dictionary.Add throw ArgumentException. The bold pairs live in a two-column table that
 * GetToggledBoldStyle and IsBoldStyle search row by row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuareTix.Common.Drawing
{
    public class ModelDrawingStyle
    {
        /// <summary>
        /// These are keys only; the stroke, fill and font values for each are set in InitStyles.
        /// DefaultLinie and DefaultGestrichelt have no bold twin.
        /// </summary>
        public static readonly Guid DefaultLinie = new Guid("6786AAE0-9C2A-45C6-9802-F7C663AC00FA");
        public static readonly Guid DefaultText = new Guid("8824BBAC-F675-4004-BCB1-62F993B5A908");
        public static readonly Guid DefaultGestrichelt = new Guid("DDE5B5E6-D12B-48E1-8462-037D11483426");
        public static readonly Guid Chart_1 = new Guid("D2263B4B-6238-45A8-90A3-0E1FAF15BB09");
        public static readonly Guid Chart_2 = new Guid("3612D3D0-F057-4A69-9113-142D653BF652");
        public static readonly Guid Chart_3 = new Guid("946EBEBF-D72D-4B8E-97FA-909C0DD7361B");
        public static readonly Guid Chart_4 = new Guid("4261EC80-AF02-4453-A6BE-6EB22643730A");
        public static readonly Guid Chart_5 = new Guid("532479C9-8C44-499A-A35A-BE82643B0CED");
        public static readonly Guid Chart_6 = new Guid("4048CBC7-80E5-42A3-94F8-0E6BA105B5CE");
        public static readonly Guid Chart_7 = new Guid("A691FA24-BE75-4229-A514-39F157E45923");
        public static readonly Guid Chart_8 = new Guid("890F105A-AD88-4DDF-A310-48705AF58AFC");
        public static readonly Guid DefaultText_Bold = new Guid("3815A639-5739-4160-B25E-12592272B3BA");
        public static readonly Guid Chart_1_Bold = new Guid("E13B08C1-9A01-4D84-825C-7F7E5D844DBA");
        public static readonly Guid Chart_2_Bold = new Guid("D47C1DB2-7A66-405E-AAC4-B5C6D3EB8D8C");
        public static readonly Guid Chart_3_Bold = new Guid("CBDB6935-6A4B-4458-BB5D-D56C549BBBBE");
        public static readonly Guid Chart_4_Bold = new Guid("36F73AA2-D802-46D6-BB69-B920AB2B5345");
        public static readonly Guid Chart_5_Bold = new Guid("F313CB2C-D52D-4DA2-9F11-69258671F266");
        public static readonly Guid Chart_6_Bold = new Guid("0E60D341-3A86-456F-8897-E22F6D1F2014");
        public static readonly Guid Chart_7_Bold = new Guid("3FD15026-5441-4299-B81B-F277ADE4656A");
        public static readonly Guid Chart_8_Bold = new Guid("23CFF352-6B92-42DB-9A25-CDBF7F2AA89E");

        /// <summary>
        /// Column indexes into BoldToggleStyles: 0 holds the normal style and 1 its bold
        /// counterpart.
        /// </summary>
        private const int COLUMN_DEFAULT_STYLES = 0;
        private const int COLUMN_BOLD_STYLES = 1;

        /// <summary>
        /// Nine rows, one for each normal style that has a bold twin. Each Guid appears once, so a
        /// search finds a single row.
        /// </summary>
        private static Guid[,] BoldToggleStyles = new[,]
        {
            // Default style, Bold style
            {DefaultText, DefaultText_Bold},
            {Chart_1, Chart_1_Bold},
            {Chart_2, Chart_2_Bold},
            {Chart_3, Chart_3_Bold},
            {Chart_4, Chart_4_Bold},
            {Chart_5, Chart_5_Bold},
            {Chart_6, Chart_6_Bold},
            {Chart_7, Chart_7_Bold},
            {Chart_8, Chart_8_Bold}
        };

        /// <summary>
        /// Chart colors are assigned in reverse, from Chart_1 taking color_8 down to Chart_8 taking
        /// color_1. Each chart fill is ControlPaint.Light of its stroke color. No style is filled;
        /// DrawRectangle sets the fill flag on its own copy.
        /// </summary>
        public static void InitStyles(SvgStyleDictionary svgStylesDictionary)
        {
            var color_1 = Color.FromArgb(unchecked((int) 0xff8dd3c7));
            var color_2 = Color.FromArgb(unchecked((int) 0xffffffb3));
            var color_3 = Color.FromArgb(unchecked((int) 0xffbebada));
            var color_4 = Color.FromArgb(unchecked((int) 0xfffb8072));
            var color_5 = Color.FromArgb(unchecked((int) 0xff80b1d3));
            var color_6 = Color.FromArgb(unchecked((int) 0xffb3de69));
            var color_7 = Color.FromArgb(unchecked((int) 0xfffdb462));
            var color_8 = Color.FromArgb(unchecked((int) 0xfffccde5));
            var fontsize = 9;
            var fontFamily = "Segoe UI";
            var fontFamilyBold = "Segoe UI Bold";
            // Line and chart styles leave font size and family at the AddStyle defaults of 0 and
            // an empty string. Only the two text styles set a font.
            svgStylesDictionary.AddStyle(DefaultLinie, Color.FromArgb(unchecked((int) 0xff000000)),
                Color.FromArgb(unchecked((int) 0xff000000)), 1.0, false);
            svgStylesDictionary.AddStyle(DefaultText, Color.FromArgb(unchecked((int) 0xff000000)),
                Color.FromArgb(unchecked((int) 0xff000000)), 1.0, false, fontsize, fontFamily);
            // Thinner than the others at width 0.2, with one color for both stroke and fill.
            svgStylesDictionary.AddStyle(DefaultGestrichelt, Color.FromArgb(unchecked((int) 0xffbababa)),
                Color.FromArgb(unchecked((int) 0xffbababa)), 0.2, false);
            svgStylesDictionary.AddStyle(Chart_1, color_8, ControlPaint.Light(color_8), 1.0, false);
            svgStylesDictionary.AddStyle(Chart_2, color_7, ControlPaint.Light(color_7), 1.0, false);
            svgStylesDictionary.AddStyle(Chart_3, color_6, ControlPaint.Light(color_6), 1.0, false);
            svgStylesDictionary.AddStyle(Chart_4, color_5, ControlPaint.Light(color_5), 1.0, false);
            svgStylesDictionary.AddStyle(Chart_5, color_4, ControlPaint.Light(color_4), 1.0, false);
            svgStylesDictionary.AddStyle(Chart_6, color_3, ControlPaint.Light(color_3), 1.0, false);
            svgStylesDictionary.AddStyle(Chart_7, color_2, ControlPaint.Light(color_2), 1.0, false);
            svgStylesDictionary.AddStyle(Chart_8, color_1, ControlPaint.Light(color_1), 1.0, false);

            // Each bold style differs from its normal style in one value only: the text style
            // switches to the bold font family, and each chart style doubles its width from 1.0 to
            // 2.0.
            svgStylesDictionary.AddStyle(DefaultText_Bold, Color.FromArgb(unchecked((int)0xff000000)),
                Color.FromArgb(unchecked((int)0xff000000)), 1.0, false, fontsize, fontFamilyBold);
            svgStylesDictionary.AddStyle(Chart_1_Bold, color_8, ControlPaint.Light(color_8), 2.0, false);
            svgStylesDictionary.AddStyle(Chart_2_Bold, color_7, ControlPaint.Light(color_7), 2.0, false);
            svgStylesDictionary.AddStyle(Chart_3_Bold, color_6, ControlPaint.Light(color_6), 2.0, false);
            svgStylesDictionary.AddStyle(Chart_4_Bold, color_5, ControlPaint.Light(color_5), 2.0, false);
            svgStylesDictionary.AddStyle(Chart_5_Bold, color_4, ControlPaint.Light(color_4), 2.0, false);
            svgStylesDictionary.AddStyle(Chart_6_Bold, color_3, ControlPaint.Light(color_3), 2.0, false);
            svgStylesDictionary.AddStyle(Chart_7_Bold, color_2, ControlPaint.Light(color_2), 2.0, false);
            svgStylesDictionary.AddStyle(Chart_8_Bold, color_1, ControlPaint.Light(color_1), 2.0, false);
        }

        /// <summary>
        /// Toggles in both directions by finding the Guid in either column and returning the other
        /// column of that row. Chart_3 gives Chart_3_Bold and Chart_3_Bold gives Chart_3, so two
        /// calls return the starting value. A Guid outside the table, such as DefaultLinie, throws.
        /// </summary>
        public static Guid GetToggledBoldStyle(Guid style)
        {
            for (int i = 0; i < BoldToggleStyles.GetLength(0); i++)
            {
                for (int j = 0; j < BoldToggleStyles.GetLength(1); j++)
                {
                    if (style == BoldToggleStyles[i, j])
                    {
                        if (j == COLUMN_DEFAULT_STYLES) return BoldToggleStyles[i, COLUMN_BOLD_STYLES];
                        else return BoldToggleStyles[i, COLUMN_DEFAULT_STYLES];
                    }
                }
            }
            throw new Exception("Not supported bold toggle style: " + style.ToString());
        }

        /// <summary>
        /// Checks only the bold column, so every normal style and every Guid outside the table
        /// returns false.
        /// </summary>
        public static bool IsBoldStyle(Guid style)
        {
            for (int i = 0; i < BoldToggleStyles.GetLength(0); i++)
            {
                if (style == BoldToggleStyles[i, COLUMN_BOLD_STYLES]) return true;
            }
            return false;
        }
    }
}

/*
 * Builds a report document from a .docx template. The template is copied to the output path, and
 * the copy's body is rebuilt from the template body with placeholder text swapped in. Header
 * placeholders are filled, default-header tables are stretched to the text width, and the
 * template's default footer is added as a new part. Placeholders are whole Text nodes whose
 * content equals a dictionary key. Template parts are read through separately opened read-only
 * packages, which the copy helpers dispose once their data has been fed into the target.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OpenXMLDocxReport
{
    public class DocxTemplateLoader
    {
        /// <summary>
        /// Returns the writable output package after every change is saved; any existing file at
        /// filepath is overwritten by the copy.
        /// </summary>
        public WordprocessingDocument LoadTemplate(
            string filepath, string templatePath,
            Dictionary<string, string> placeholderStrings)
        {
            // Copying first means the output already holds the template's styles, headers, footers
            // and relationships, so only the body needs rebuilding.
            File.Copy(templatePath, filepath, true);
            WordprocessingDocument targetDoc = WordprocessingDocument.Open(filepath, true);
            MainDocumentPart mainPart = targetDoc.MainDocumentPart;

            
            // –––––––––––––––––––––––––––––––––––––––
            // 1) Erste Seite: überschreibe Body
            // –––––––––––––––––––––––––––––––––––––––
            mainPart.Document.Body = new Body();
            // The fresh Body replaces the copied one, so body content comes only from
            // CopyFirstPageFromTemplateBody, which also re-adds the final section properties at
            // its end.
            Body body = mainPart.Document.Body;

            // JETZT wird body übergeben:
            CopyFirstPageFromTemplateBody(
                templatePath,
                body,
                placeholderStrings
            );

            

            // –––––––––––––––––––––––––––––––––––––––
            // 2) Replacen in allen Headern
            // –––––––––––––––––––––––––––––––––––––––
            foreach (var hp in mainPart.HeaderParts)
            {
                // Headers are filled in place because the file copy already contains them; Save
                // writes the changed XML back into the part.
                ReplaceTextPlaceholders(hp.Header, placeholderStrings);
                hp.Header.Save();
            }

            // —––––––– Tabellenbreite anpassen —–––––––
            foreach (var hp in GetHeaderPartsByType(mainPart, HeaderFooterValues.Default))
            {
                // This runs after the body is rebuilt because GetHeaderPartsByType finds headers
                // through the body-level section properties that CopyFirstPageFromTemplateBody
                // appended.
                NormalizeHeaderTablesToTextWidth(hp);
            }


            // –––––––––––––––––––––––––––––––––––––––
            // 3) Footer in target kopieren + reference hinzufügen
            // –––––––––––––––––––––––––––––––––––––––
            string footerId = CopyFooterFromTemplate(
                templatePath,
                targetDoc,
                placeholderStrings
            );

            // The footer copied just above is a new part next to the footers already in the copy;
            // only the first body-level section properties block is checked for references.
            var finalSectPr = mainPart.Document.Body
                             .Elements<SectionProperties>()
                             .FirstOrDefault();

            // A reference to the new footer is added only when that section has no footer
            // reference of any type, so a section that already points to a footer keeps it.
            if (finalSectPr != null
                && !finalSectPr.Elements<FooterReference>().Any())
            {
                finalSectPr.Append(new FooterReference
                {
                    Type = HeaderFooterValues.Default,
                    Id = footerId
                });
            }

            // Replacen im Footer selbst
            foreach (var fp in mainPart.FooterParts)
            {
                // This also revisits the freshly copied footer, whose placeholders were already
                // replaced; the second pass changes a node only if a replacement value itself
                // equals a key.
                ReplaceTextPlaceholders(fp.Footer, placeholderStrings);
                fp.Footer.Save();
            }
            
            // Speichern
            mainPart.Document.Save();
            // The package stays open and writable, so disposing it is the caller's job.
            return targetDoc;
        }




        /// <summary>
        /// Replaces only Text nodes whose entire content equals a key. For example, with
        /// {"{Title}": "Sales"}, a node "{Title}" becomes "Sales", while "Title: {Title}" or a key
        /// split across two runs stays unchanged. Null or empty nodes are skipped, and nothing is
        /// saved here.
        /// </summary>
        private static void ReplaceTextPlaceholders(
            OpenXmlElement container,
            Dictionary<string, string> replacements)
        {
            // Alle Text-Knoten im Container
            var texts = container
                .Descendants<Text>()
                .ToList();

            if (!texts.Any())
                return;

            foreach (var text in texts)
            {
                // Nur Text-Knoten ersetzen, die exakt einem Placeholder entsprechen
                if (!string.IsNullOrEmpty(text.Text) && replacements.ContainsKey(text.Text))
                {
                    text.Text = replacements[text.Text];
                }
            }
        }
        

        /// <summary>
        /// Copies every top-level element of the template body into targetBody and keeps at most
        /// one body-level section properties block, the last one found, which ends up as the final
        /// child.
        /// </summary>
        private static void CopyFirstPageFromTemplateBody(
            string templatePath,
            Body targetBody,
            Dictionary<string, string> replacements)
        {
            // The using declaration disposes the read-only template package when the method
            // returns, after every needed element has been deep-cloned.
            using var templatePackage = WordprocessingDocument.Open(templatePath, false);
            var templateDoc = templatePackage.MainDocumentPart.Document;
            var templateBody = templateDoc.Body;

            SectionProperties copiedSectPr = null;

            foreach (var child in templateBody.Elements())
            {
                // sobald <w:sectPr> gefunden, kopiere ihn in eigene Variable, aber NICHT an Body anhängen
                if (child is SectionProperties templateSectPr)
                {
                    // Holding it back lets it be appended after all content, since
                    // WordprocessingML expects the body's section properties as its last child.
                    copiedSectPr = (SectionProperties)templateSectPr.CloneNode(true);
                    continue;
                }

                // ansonsten: kopiere das Element und lösche ggf. <w:sectPr> in seiner Tiefe
                var clonedChild = child.CloneNode(true);

                // rekursiv nach eingebetteten <w:sectPr> suchen und entfernen
                foreach (var innerSectPr in clonedChild.Descendants<SectionProperties>().ToList())
                {
                    // Section properties nested inside paragraphs mark section breaks, so removing
                    // them merges all content into the single final section. ToList is needed
                    // because removing nodes while enumerating Descendants would change the
                    // sequence.
                    innerSectPr.Remove();
                }

                // jetzt kann der Rest nach targetBody
                targetBody.Append(clonedChild);
            }
            

            // Replacement runs over the whole target body, so text inside tables and other nested
            // elements is covered too.
            ReplaceTextPlaceholders(targetBody, replacements);


            // SectionProperties separat anhängen
            if (copiedSectPr != null)
            {
                targetBody.Append(copiedSectPr);
            }

        }
        


        /// <summary>
        /// Adds a new header part to the target, filled with the raw XML of the template's header
        /// of the given type. It returns the main part's relationship id for that part, ready for a
        /// HeaderReference.
        /// </summary>
        private static string CopyHeaderFromTemplate(
            string templatePath,
            WordprocessingDocument targetDoc,
            Dictionary<string, string> replacements,
            HeaderFooterValues type)
        {
            HeaderPart srcHeaderPart = GetTemplateHeaderPart(templatePath, type);
            HeaderPart dstHeaderPart = targetDoc.MainDocumentPart
                                               .AddNewPart<HeaderPart>();

            foreach (var ip in srcHeaderPart.ImageParts)
            {
                string id = srcHeaderPart.GetIdOfPart(ip);
                // Each image is re-added under the same relationship id it had in the template, so
                // image references inside the copied XML still resolve.
                var newIp = dstHeaderPart.AddImagePart(ip.ContentType, id);
                using (var s = ip.GetStream())
                    newIp.FeedData(s);
            }

            using (var stream = srcHeaderPart.GetStream(FileMode.Open, FileAccess.Read))
                dstHeaderPart.FeedData(stream);
            // GetTemplateHeaderPart leaves the template package open so the part can be read; it
            // is disposed only after images and XML have been fed across.
            srcHeaderPart.OpenXmlPackage.Dispose();

            ReplaceTextPlaceholders(dstHeaderPart.Header, replacements);
            // Header is parsed from the fed stream; placeholders are replaced there and the result
            // is saved back.
            dstHeaderPart.Header.Save();

            return targetDoc.MainDocumentPart.GetIdOfPart(dstHeaderPart);
        }

        /// <summary>
        /// Same steps as CopyHeaderFromTemplate, applied to the template's default footer.
        /// </summary>
        private static string CopyFooterFromTemplate(
            string templatePath,
            WordprocessingDocument targetDoc,
            Dictionary<string, string> replacements)
        {
            FooterPart srcFooterPart = GetTemplateFooterPart(templatePath, HeaderFooterValues.Default);
            FooterPart dstFooterPart = targetDoc.MainDocumentPart
                                               .AddNewPart<FooterPart>();

            foreach (var ip in srcFooterPart.ImageParts)
            {
                string id = srcFooterPart.GetIdOfPart(ip);
                var newIp = dstFooterPart.AddImagePart(ip.ContentType, id);
                using (var s = ip.GetStream())
                    newIp.FeedData(s);
            }

            using (var stream = srcFooterPart.GetStream(FileMode.Open, FileAccess.Read))
                dstFooterPart.FeedData(stream);
            srcFooterPart.OpenXmlPackage.Dispose();

            ReplaceTextPlaceholders(dstFooterPart.Footer, replacements);
            dstFooterPart.Footer.Save();

            return targetDoc.MainDocumentPart.GetIdOfPart(dstFooterPart);
        }

       

        /// <summary>
        /// Opens the template read-only and searches only the first body-level section properties
        /// for a footer reference of the given type. On success the package is left open and stays
        /// reachable through the returned part's OpenXmlPackage, so the caller must dispose it. On
        /// either failure it is disposed before throwing.
        /// </summary>
        private static FooterPart GetTemplateFooterPart(
            string templatePath,
            HeaderFooterValues type)
        {
            var firstDoc = WordprocessingDocument.Open(templatePath, false).MainDocumentPart;
            var templateBody = firstDoc.Document.Body;
            var firstSectPr = templateBody
                                  .Elements<SectionProperties>()
                                  .FirstOrDefault();

            if (firstSectPr == null)
            {
                firstDoc.OpenXmlPackage.Dispose();
                throw new System.Exception("SectionProperties fehlen im Template.");
            }

            var footerRef = firstSectPr
                            .Elements<FooterReference>()
                            .FirstOrDefault(f => f.Type == type);

            if (footerRef == null)
            {
                firstDoc.OpenXmlPackage.Dispose();
                throw new System.Exception($"Kein Footer vom Typ '{type}' gefunden.");
            }

            return (FooterPart)firstDoc.GetPartById(footerRef.Id);
        }

        /// <summary>
        /// Header counterpart of GetTemplateFooterPart with the same ownership: the package is open
        /// on return and disposed before each exception.
        /// </summary>
        private static HeaderPart GetTemplateHeaderPart(
            string templatePath,
            HeaderFooterValues type)
        {
            var templateDoc = WordprocessingDocument.Open(templatePath, false).MainDocumentPart;
            var templateBody = templateDoc.Document.Body;
            var sectPr = templateBody
                         .Elements<SectionProperties>()
                         .FirstOrDefault();

            if (sectPr == null)
            {
                templateDoc.OpenXmlPackage.Dispose();
                throw new System.Exception("SectionProperties fehlen im Template.");
            }

            var headerRef = sectPr
                            .Elements<HeaderReference>()
                            .FirstOrDefault(h => h.Type == type);

            if (headerRef == null)
            {
                templateDoc.OpenXmlPackage.Dispose();
                throw new System.Exception($"Kein Header vom Typ '{type}' gefunden.");
            }

            return (HeaderPart)templateDoc.GetPartById(headerRef.Id);
        }





        /// <summary>
        /// Collects the header parts referenced with the given type from every body-level section
        /// properties block, dropping references without an id. Ids are deduplicated first and
        /// parts again after lookup, so a part reached under two ids appears once.
        /// </summary>
        static List<HeaderPart> GetHeaderPartsByType(MainDocumentPart mainPart, HeaderFooterValues type)
        {
            return mainPart.Document.Body
                          .Elements<SectionProperties>()       // alle Abschnitte
                          .SelectMany(sp => sp.Elements<HeaderReference>()
                                              .Where(h => h.Type == type))
                          .Select(h => h.Id?.Value)            // Relationship-ID
                          .Where(id => !string.IsNullOrEmpty(id))
                          .Distinct()
                          .ToList()
                          .Select(id => (HeaderPart)mainPart.GetPartById(id))
                          .Distinct()
                          .ToList();
        }


        /// <summary>
        /// For every table in the header, nested ones included, this sets the width to 5000
        /// fiftieths of a percent, which is 100 % of the text width. It also drops fixed dxa cell
        /// widths so columns can scale, and removes any table indentation.
        /// </summary>
        private static void NormalizeHeaderTablesToTextWidth(DocumentFormat.OpenXml.Packaging.HeaderPart hp)
        {
            foreach (var table in hp.Header.Descendants<Table>())
            {
                // 1. Tabelle soll genauso breit wie der Text sein (100 %)
                TableProperties tblPr = table.GetFirstChild<TableProperties>() ?? table.PrependChild(new TableProperties());
                TableWidth tblW = tblPr.GetFirstChild<TableWidth>()
                                  ?? tblPr.AppendChild(new TableWidth());
                tblW.Type = TableWidthUnitValues.Pct;      // Prozent
                tblW.Width = "5000";                      // 5000 Fünfzigstel-Prozent = 100 % der verfügbaren Breite

                // 2. Zellenbreiten entfernen, sonst würde Word die festen dxa-Werte benutzen
                foreach (var cell in table.Descendants<TableCell>())
                {
                    // A cell without properties gets an empty TableCellProperties element added as
                    // a side effect.
                    TableCellProperties cPr = cell.GetFirstChild<TableCellProperties>()
                                              ?? cell.PrependChild(new TableCellProperties());

                    TableCellWidth cw = cPr.GetFirstChild<TableCellWidth>();
                    // Cell widths in other units, such as percentages, are kept.
                    if (cw != null && cw.Type == TableWidthUnitValues.Dxa)
                        cPr.RemoveChild(cw);
                }

                // falls irgendwo noch ein <w:tblInd dxa="…"/> steht → löschen
                var ind = tblPr.GetFirstChild<TableIndentation>();
                if (ind != null) tblPr.RemoveChild(ind);
            }

            // The header is saved once, after all of its tables are changed.
            hp.Header.Save();
        }


        /// <summary>
        /// Replaces every body-level section properties block with one new block. TitlePage makes
        /// the first page use the First header and later pages the Default header, while all pages
        /// share the default footer.
        /// </summary>
        private static void SetSingleSectionWithMultipleHeaders(
            MainDocumentPart      mainPart,
            string firstHeaderRelId,
            string defaultHeaderRelId,
            string footerRelId)
        {
            Body body = mainPart.Document.Body;

            foreach (var sp in body.Elements<SectionProperties>().ToList())
                sp.Remove();

            // Page size and margins are in twentieths of a point, so a margin of 1440 is one inch
            // on each side.
            var sectPr = new SectionProperties(
               new TitlePage(),
               new HeaderReference
               {
                    Type  = HeaderFooterValues.First,
                    Id    = firstHeaderRelId
                },
                new HeaderReference
                {
                Type = HeaderFooterValues.Default,
                Id   = defaultHeaderRelId
                },
                new FooterReference
                {
                Type = HeaderFooterValues.Default,
                Id   = footerRelId
                },
                new PageSize { Width = 11906U, Height = 16838U },
                new PageMargin
                    { Top = 1440, Bottom = 1440, Left = 1440U, Right = 1440U }
                );

            // AppendChild places it after all content, where WordprocessingML expects the body's
            // section properties.
            body.AppendChild(sectPr);
            mainPart.Document.Save();
        }


        /// <summary>
        /// Same rebuild as SetSingleSectionWithMultipleHeaders, but with only a Default header
        /// reference alongside the TitlePage flag and the default footer.
        /// </summary>
        private static void SetSingleSectionWithHeaderAndFooter(
            MainDocumentPart mainPart,
            string headerRelId,
            string footerRelId)
        {
            Body body = mainPart.Document.Body;

            foreach (var sp in body.Elements<SectionProperties>().ToList())
                sp.Remove();

            var sectPr = new SectionProperties(
                new TitlePage(),
                new HeaderReference { Type = HeaderFooterValues.Default, Id = headerRelId },
                new FooterReference { Type = HeaderFooterValues.Default, Id = footerRelId },
                new PageSize   { Width = 11906U, Height = 16838U },
                new PageMargin
                    { Top = 1440, Bottom = 1440, Left = 1440U, Right = 1440U }
            );

            body.AppendChild(sectPr);
            mainPart.Document.Save();
        }

    }
}

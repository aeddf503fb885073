/*
 * Upgrades saved DIWA projects to the current model version. ProjectConverter.Convert either
 * extracts a zipped project into a fixed temporary folder or has an old-format file rebuilt into a
 * new model.xml there, then zips the result next to the source file. For zipped projects,
 * ConvertNewFormat reads the stored version number and runs the registered per-version steps in
 * order. Each step is a static Convert that edits the XmlDocument in place by appending, moving or
 * removing elements under the root's Model element. The list of steps is static and shared, must
 * be filled by ProjectConverter.Init before any conversion, and its length sets CurrentVersion.
 */
using System;
using System.Xml;
using System.Collections.Generic;


namespace QuareTix.Diwa
{
    /// <summary>
    /// Step from version 2 to 3: appends a Bedarf_Tagesprofil block with default values to Model
    /// and two fixed-demand fields to Bedarf_DIN4708.
    /// </summary>
    internal static class ProjectConversion_2_to_3
    {
        /// <summary>
        /// Both helpers append to existing elements, so Model and Model/Bedarf_DIN4708 must exist;
        /// if one is missing, SelectSingleNode returns null, the call throws, and
        /// ProjectConverter.Convert reports ModelCorrupt.
        /// </summary>
        internal static void Convert(XmlDocument xmlDoc)
        {
            AddTagesprofile(xmlDoc);
            AddBedarfszahlFix(xmlDoc);
        }

        private static void AddTagesprofile(XmlDocument xmlDoc)
        {
            // Paths are relative to the document element, so "Model" means the DIWA root's child;
            // the new block goes after Model's existing children.
            XmlNode xmlNodeTagesprofil = xmlDoc.DocumentElement.SelectSingleNode("Model").AppendChild(xmlDoc.CreateElement("Bedarf_Tagesprofil"));

            xmlNodeTagesprofil.AppendChild(xmlDoc.CreateElement("Skalierung")).InnerText = "0"; // 0 = ohne
            xmlNodeTagesprofil.AppendChild(xmlDoc.CreateElement("SkalierungFaktor")).InnerText = "1.0";
            xmlNodeTagesprofil.AppendChild(xmlDoc.CreateElement("SkalierungGesamtbedarf")).InnerText = "100.0";
            xmlNodeTagesprofil.AppendChild(xmlDoc.CreateElement("Zapftemperatur")).InnerText = "318.15"; // 273.15+45°

            // Datei, Name and Daten are created with no text, so a version 3 file holds empty
            // elements for them rather than lacking them.
            XmlNode xmlNodeProfil = xmlNodeTagesprofil.AppendChild(xmlDoc.CreateElement("Profil"));

            xmlNodeProfil.AppendChild(xmlDoc.CreateElement("Datei"));
            xmlNodeProfil.AppendChild(xmlDoc.CreateElement("Name"));
            xmlNodeProfil.AppendChild(xmlDoc.CreateElement("Startzeit")).InnerText = "0";
            xmlNodeProfil.AppendChild(xmlDoc.CreateElement("Intervall")).InnerText = "1";
            xmlNodeProfil.AppendChild(xmlDoc.CreateElement("InklVerteilverlusten")).InnerText = "1";
            xmlNodeProfil.AppendChild(xmlDoc.CreateElement("Daten"));
        }

        private static void AddBedarfszahlFix(XmlDocument xmlDoc)
        {
            // AddDINvereinfacht in the 3-to-4 step later appends to this same element.
            XmlNode xmlNodeBedarf = xmlDoc.DocumentElement.SelectSingleNode("Model/Bedarf_DIN4708");

            xmlNodeBedarf.AppendChild(xmlDoc.CreateElement("BedarfskennzahlFix")).InnerText = "0";
            xmlNodeBedarf.AppendChild(xmlDoc.CreateElement("BedarfskennzahlVorgegeben")).InnerText = "1.0";
        }
    }

    /// <summary>
    /// Step from version 3 to 4: splits the heating, storage and storage-filter data into a
    /// Bereitschaft part, which carries the old values, and a Vorwaermung part with defaults or
    /// copies. It then adds further filter fields.
    /// </summary>
    internal static class ProjectConversion_3_to_4
    {
        internal static void Convert(XmlDocument xmlDoc)
        {
            // Order matters: AddFilterWpSpeicher and AddFilterVorwarmVolumen look up
            // SpeicherfilterBereitschaft and SpeicherfilterVorwaermung, which exist only after
            // AddVorwaermstufeSpeicherfilter has created them; run earlier, their lookups return
            // null and the step throws.
            AddDINvereinfacht(xmlDoc);
            AddVorwaermstufeHeizen(xmlDoc);
            AddVorwaermstufeSpeicher(xmlDoc);
            AddVorwaermstufeSpeicherfilter(xmlDoc);
            AddFilterWpSpeicher(xmlDoc);
            AddFilterVorwarmVolumen(xmlDoc);
        }

        /// <summary>
        /// Adds WpSpeicher = 0 to both filter blocks, so the Bereitschaft and Vorwaermung filters
        /// keep the same set of fields.
        /// </summary>
        private static void AddFilterWpSpeicher(XmlDocument xmlDoc)
        {
            XmlNode xmlNodeFilterBereitschaft = xmlDoc.DocumentElement.SelectSingleNode("Model/SpeicherfilterBereitschaft");

            xmlNodeFilterBereitschaft.AppendChild(xmlDoc.CreateElement("WpSpeicher")).InnerText = "0";

            XmlNode xmlNodeFilterVorwärmung = xmlDoc.DocumentElement.SelectSingleNode("Model/SpeicherfilterVorwaermung");

            xmlNodeFilterVorwärmung.AppendChild(xmlDoc.CreateElement("WpSpeicher")).InnerText = "0";
        }

        /// <summary>
        /// Each filter block gets CheckVorwaermvolumen 0 plus a
        /// VorwaermvolumenVon/VorwaermvolumenBis range of 0 to 0.
        /// </summary>
        private static void AddFilterVorwarmVolumen(XmlDocument xmlDoc)
        {
            XmlNode xmlNodeFilterBereitschaft = xmlDoc.DocumentElement.SelectSingleNode("Model/SpeicherfilterBereitschaft");

            xmlNodeFilterBereitschaft.AppendChild(xmlDoc.CreateElement("CheckVorwaermvolumen")).InnerText = "0";
            xmlNodeFilterBereitschaft.AppendChild(xmlDoc.CreateElement("VorwaermvolumenVon")).InnerText = "0";
            xmlNodeFilterBereitschaft.AppendChild(xmlDoc.CreateElement("VorwaermvolumenBis")).InnerText = "0";



            XmlNode xmlNodeFilterVorwärmung = xmlDoc.DocumentElement.SelectSingleNode("Model/SpeicherfilterVorwaermung");

            xmlNodeFilterVorwärmung.AppendChild(xmlDoc.CreateElement("CheckVorwaermvolumen")).InnerText = "0";
            xmlNodeFilterVorwärmung.AppendChild(xmlDoc.CreateElement("VorwaermvolumenVon")).InnerText = "0";
            xmlNodeFilterVorwärmung.AppendChild(xmlDoc.CreateElement("VorwaermvolumenBis")).InnerText = "0";
        }

        /// <summary>
        /// Moves the flat heating settings under Heizen into a new Bereitschaft child, adds a
        /// Vorwaermung child with fixed defaults, and then deletes the flat elements.
        /// </summary>
        private static void AddVorwaermstufeHeizen(XmlDocument xmlDoc)
        {

            XmlNode xmlNodeHeizen = xmlDoc.DocumentElement.SelectSingleNode("Model/Heizen");

            xmlNodeHeizen.AppendChild(xmlDoc.CreateElement("Vorwaermstufe")).InnerText = "0";

            // All nine elements are read before any is removed. Each one is required, because a
            // missing one makes the InnerText or RemoveChild calls below throw, and Convert then
            // reports ModelCorrupt.
            XmlNode xmlNodeHeizen_Systemtyp = xmlNodeHeizen.SelectSingleNode("Systemtyp");
            XmlNode xmlNodeHeizen_SpeicherTemperatur = xmlNodeHeizen.SelectSingleNode("SpeicherTemperatur");
            XmlNode xmlNodeHeizen_HeizwasserTemperatur = xmlNodeHeizen.SelectSingleNode("HeizwasserTemperatur");
            XmlNode xmlNodeHeizen_AnfangsDurchgeladen = xmlNodeHeizen.SelectSingleNode("AnfangsDurchgeladen");
            XmlNode xmlNodeHeizen_VerzoegerungSpeicher = xmlNodeHeizen.SelectSingleNode("VerzoegerungSpeicher");
            XmlNode xmlNodeHeizen_VerzoegerungWaermeerzeuger = xmlNodeHeizen.SelectSingleNode("VerzoegerungWaermeerezeuger");
            XmlNode xmlNodeHeizen_LeistungVorgabe = xmlNodeHeizen.SelectSingleNode("LeistungVorgabe");
            XmlNode xmlNodeHeizen_VolumenVorgabe = xmlNodeHeizen.SelectSingleNode("VolumenVorgabe");
            XmlNode xmlNodeHeizen_NennleistungWT = xmlNodeHeizen.SelectSingleNode("NennleistungWT");

            XmlNode xmlNodeHeizen_Bereitschaft = xmlNodeHeizen.AppendChild(xmlDoc.CreateElement("Bereitschaft"));
            xmlNodeHeizen_Bereitschaft.AppendChild(xmlDoc.CreateElement("Systemtyp")).InnerText = xmlNodeHeizen_Systemtyp.InnerText;
            xmlNodeHeizen_Bereitschaft.AppendChild(xmlDoc.CreateElement("SpeicherTemperatur")).InnerText = xmlNodeHeizen_SpeicherTemperatur.InnerText;
            xmlNodeHeizen_Bereitschaft.AppendChild(xmlDoc.CreateElement("HeizwasserTemperatur")).InnerText = xmlNodeHeizen_HeizwasserTemperatur.InnerText;
            xmlNodeHeizen_Bereitschaft.AppendChild(xmlDoc.CreateElement("AnfangsDurchgeladen")).InnerText = xmlNodeHeizen_AnfangsDurchgeladen.InnerText;
            xmlNodeHeizen_Bereitschaft.AppendChild(xmlDoc.CreateElement("VerzoegerungSpeicher")).InnerText = xmlNodeHeizen_VerzoegerungSpeicher.InnerText;
            xmlNodeHeizen_Bereitschaft.AppendChild(xmlDoc.CreateElement("VerzoegerungWaermeerzeuger")).InnerText = xmlNodeHeizen_VerzoegerungWaermeerzeuger.InnerText;
            // LeistungVorgabe and VolumenVorgabe are renamed to Leistung and Volumen in the
            // Bereitschaft copy; MaxBeladungsleistung has no old value and starts at 0.
            xmlNodeHeizen_Bereitschaft.AppendChild(xmlDoc.CreateElement("Leistung")).InnerText = xmlNodeHeizen_LeistungVorgabe.InnerText;
            xmlNodeHeizen_Bereitschaft.AppendChild(xmlDoc.CreateElement("Volumen")).InnerText = xmlNodeHeizen_VolumenVorgabe.InnerText;
            xmlNodeHeizen_Bereitschaft.AppendChild(xmlDoc.CreateElement("MaxBeladungsleistung")).InnerText = "0";

            XmlNode xmlNodeHeizen_Vorwärmung = xmlNodeHeizen.AppendChild(xmlDoc.CreateElement("Vorwaermung"));
            // Only Systemtyp is taken from the old data; every other Vorwaermung value is a fixed
            // default.
            xmlNodeHeizen_Vorwärmung.AppendChild(xmlDoc.CreateElement("Systemtyp")).InnerText = xmlNodeHeizen_Systemtyp.InnerText;
            xmlNodeHeizen_Vorwärmung.AppendChild(xmlDoc.CreateElement("SpeicherTemperatur")).InnerText = "313.15";
            xmlNodeHeizen_Vorwärmung.AppendChild(xmlDoc.CreateElement("AnfangsDurchgeladen")).InnerText = "1";
            xmlNodeHeizen_Vorwärmung.AppendChild(xmlDoc.CreateElement("HeizwasserTemperatur")).InnerText = "333.15";
            xmlNodeHeizen_Vorwärmung.AppendChild(xmlDoc.CreateElement("VerzoegerungSpeicher")).InnerText = "0.4";
            xmlNodeHeizen_Vorwärmung.AppendChild(xmlDoc.CreateElement("VerzoegerungWaermeerzeuger")).InnerText = "0";
            xmlNodeHeizen_Vorwärmung.AppendChild(xmlDoc.CreateElement("Leistung")).InnerText = "5000";
            xmlNodeHeizen_Vorwärmung.AppendChild(xmlDoc.CreateElement("Volumen")).InnerText = "0.3";
            xmlNodeHeizen_Vorwärmung.AppendChild(xmlDoc.CreateElement("MaxBeladungsleistung")).InnerText = "10000";

            // Removal comes after both copies because the copies read InnerText from these nodes;
            // NennleistungWT is dropped without being carried into either new block.
            xmlNodeHeizen.RemoveChild(xmlNodeHeizen_Systemtyp);
            xmlNodeHeizen.RemoveChild(xmlNodeHeizen_SpeicherTemperatur);
            xmlNodeHeizen.RemoveChild(xmlNodeHeizen_HeizwasserTemperatur);
            xmlNodeHeizen.RemoveChild(xmlNodeHeizen_AnfangsDurchgeladen);
            xmlNodeHeizen.RemoveChild(xmlNodeHeizen_VerzoegerungSpeicher);
            xmlNodeHeizen.RemoveChild(xmlNodeHeizen_VerzoegerungWaermeerzeuger);
            xmlNodeHeizen.RemoveChild(xmlNodeHeizen_LeistungVorgabe);
            xmlNodeHeizen.RemoveChild(xmlNodeHeizen_VolumenVorgabe);
            xmlNodeHeizen.RemoveChild(xmlNodeHeizen_NennleistungWT);
        }

        /// <summary>
        /// Replaces Model/AlleSpeicher with Model/Speicher, which has Bereitschaft and Vorwaermung
        /// children; every old storage entry is moved into Bereitschaft, and Vorwaermung is left
        /// empty.
        /// </summary>
        private static void AddVorwaermstufeSpeicher(XmlDocument xmlDoc)
        {
            XmlNode xmlNodeModel = xmlDoc.DocumentElement.SelectSingleNode("Model");
            XmlNode xmlNodeAlleSpeicher = xmlNodeModel.SelectSingleNode("AlleSpeicher");
            // AlleSpeicher is detached from Model first but still referenced, so its children stay
            // readable in the loop below.
            xmlNodeModel.RemoveChild(xmlNodeAlleSpeicher);

            XmlNode xmlNodeSpeicher = xmlNodeModel.AppendChild(xmlDoc.CreateElement("Speicher"));
            XmlNode xmlNodeSpeicher_Bereitschaft = xmlNodeSpeicher.AppendChild(xmlDoc.CreateElement("Bereitschaft"));
            XmlNode xmlNodeSpeicher_Vorwärmung = xmlNodeSpeicher.AppendChild(xmlDoc.CreateElement("Vorwaermung"));


            // Walks backwards because RemoveChild shrinks the live ChildNodes list, and a forward
            // index would skip every second node. Each node is appended at the end, so the order
            // reverses: entries A, B, C end up as C, B, A under Bereitschaft.
            for (int index = xmlNodeAlleSpeicher.ChildNodes.Count - 1; index >= 0; index--)
            {
                XmlNode xmlNodeSpeicher_bereitschaft = xmlNodeAlleSpeicher.ChildNodes[index];
                xmlNodeAlleSpeicher.RemoveChild(xmlNodeSpeicher_bereitschaft);
                xmlNodeSpeicher_Bereitschaft.AppendChild(xmlNodeSpeicher_bereitschaft);

                // Each moved entry gains three zero FlaecheWT fields and VorwaermungBivalent 0.
                xmlNodeSpeicher_bereitschaft.AppendChild(xmlDoc.CreateElement("FlaecheWT1")).InnerText = "0";
                xmlNodeSpeicher_bereitschaft.AppendChild(xmlDoc.CreateElement("FlaecheWT2")).InnerText = "0";
                xmlNodeSpeicher_bereitschaft.AppendChild(xmlDoc.CreateElement("FlaecheWT3")).InnerText = "0";
                xmlNodeSpeicher_bereitschaft.AppendChild(xmlDoc.CreateElement("VorwaermungBivalent")).InnerText = "0";
            }
        }

        /// <summary>
        /// Replaces Model/Speicherfilter with two blocks that receive the same filter entries: the
        /// Bereitschaft block gets the moved originals and the Vorwaermung block gets copies.
        /// </summary>
        private static void AddVorwaermstufeSpeicherfilter(XmlDocument xmlDoc)
        {
            XmlNode xmlNodeModel = xmlDoc.DocumentElement.SelectSingleNode("Model");
            XmlNode xmlNodeFilter = xmlNodeModel.SelectSingleNode("Speicherfilter");
            xmlNodeModel.RemoveChild(xmlNodeFilter);

            XmlNode xmlNodeSpeicherfilter_Bereitschaft = xmlNodeModel.AppendChild(xmlDoc.CreateElement("SpeicherfilterBereitschaft"));
            XmlNode xmlNodeSpeicherfilter_Vorwärmung = xmlNodeModel.AppendChild(xmlDoc.CreateElement("SpeicherfilterVorwaermung"));

            for (int index = xmlNodeFilter.ChildNodes.Count - 1; index >= 0; index--)
            {
                XmlNode xmlNodeSpeicherfilter_bereitschaft = xmlNodeFilter.ChildNodes[index];
                xmlNodeFilter.RemoveChild(xmlNodeSpeicherfilter_bereitschaft);
                // The clone is taken before the original moves, and Clone copies the whole
                // subtree, so later edits to one block leave the other unchanged. As in the
                // storage loop, the backward walk reverses the entry order in both blocks.
                xmlNodeSpeicherfilter_Vorwärmung.AppendChild(xmlNodeSpeicherfilter_bereitschaft.Clone());
                xmlNodeSpeicherfilter_Bereitschaft.AppendChild(xmlNodeSpeicherfilter_bereitschaft);
            }
        }


        /// <summary>
        /// Appends VereinfachtesVerfahren = 0 to Bedarf_DIN4708, which must exist.
        /// </summary>
        private static void AddDINvereinfacht(XmlDocument xmlDoc)
        {
            XmlNode xmlNodeBedarfDIN4708 = xmlDoc.DocumentElement.SelectSingleNode("Model/Bedarf_DIN4708");

            xmlNodeBedarfDIN4708.AppendChild(xmlDoc.CreateElement("VereinfachtesVerfahren")).InnerText = "0";
        }
    }

    /// <summary>
    /// Step from version 5 to 6: gives every room of every Wohnungsgruppen child a ParalleleNutzung
    /// element set to 1.
    /// </summary>
    internal static class ProjectConversion_5_to_6
    {
        internal static void Convert(XmlDocument xmlDoc)
        {
            AddNormalverteilungParalleleNutzung(xmlDoc);
        }

        private static void AddNormalverteilungParalleleNutzung(XmlDocument xmlDoc)
        {
            XmlNode xmlNodeWohnungen = xmlDoc.DocumentElement.SelectSingleNode("Model/Bedarf_DIN4708/Wohnungsgruppen");

            // foreach over ChildNodes is usable here because elements are appended to the rooms,
            // not to the lists being walked. If Wohnungsgruppen has no children, nothing changes.
            foreach (XmlNode xmlNodeWohnung in xmlNodeWohnungen.ChildNodes)
            {
                // Every Wohnungsgruppen child must have a Raeume child; otherwise SelectSingleNode
                // returns null and the step throws.
                foreach (XmlNode xmlNodeRaum in xmlNodeWohnung.SelectSingleNode("Raeume").ChildNodes)
                {
                    XmlElement xmlParalleleNutzung = xmlDoc.CreateElement("ParalleleNutzung");
                    xmlParalleleNutzung.InnerText = "1";
                    xmlNodeRaum.AppendChild(xmlParalleleNutzung);
                }
            }

        }

    } // ProjectConversion_5_to_6

    internal static class ProjectConversion_6_to_7
    {
        internal static void Convert(XmlDocument xmlDoc)
        {
            ChangeSpeicher(xmlDoc);
        }

        private static void ChangeSpeicher(XmlDocument xmlDoc)
        {
               
        }

    } // ProjectConversion_6_to_7

    /// <summary>
    /// Step from version 7 to 8: extends the project data with contact fields for Bearbeiter and
    /// Ansprechpartner, two flags, and three new address blocks.
    /// </summary>
    internal static class ProjectConversion_7_to_8
    {
        internal static void Convert(XmlDocument xmlDoc)
        {
            ChangeProjektdaten(xmlDoc);
        }

        private static void ChangeProjektdaten(XmlDocument xmlDoc)
        {
            // Bearbeiter, Ansprechpartner and Projektdaten must all exist; Bearbeiter gets empty
            // contact fields and Imagename set to BerichtAbbildung.png.
            XmlNode xmlNodeBearbeiter = xmlDoc.DocumentElement.SelectSingleNode("Model/Projektdaten/Bearbeiter");
            xmlNodeBearbeiter.AppendChild(xmlDoc.CreateElement("Comany")).InnerText = "";
            xmlNodeBearbeiter.AppendChild(xmlDoc.CreateElement("Interessensnummer")).InnerText = "";
            xmlNodeBearbeiter.AppendChild(xmlDoc.CreateElement("Customernumber")).InnerText = "";
            xmlNodeBearbeiter.AppendChild(xmlDoc.CreateElement("ContactPersonName")).InnerText = "";
            xmlNodeBearbeiter.AppendChild(xmlDoc.CreateElement("Imagename")).InnerText = "BerichtAbbildung.png";

            // Name1 and Name2 stay in place, and the joined value always contains the space, so
            // Name1 "X" with an empty Name2 gives "X ".
            XmlNode xmlNodeAnsprechpartner = xmlDoc.DocumentElement.SelectSingleNode("Model/Projektdaten/Ansprechpartner");
            // The new Comany value is built from Name1 and Name2 with a space between.
            xmlNodeAnsprechpartner.AppendChild(xmlDoc.CreateElement("Comany")).InnerText = xmlNodeAnsprechpartner.SelectSingleNode("Name1").InnerText + " " + xmlNodeAnsprechpartner.SelectSingleNode("Name2").InnerText;
            // Interessensnummer is filled from Projektdaten's element named Interessentennummer,
            // and ContactPersonName from Bearbeiter's Name1; each of these source elements must
            // exist or the step throws.
            xmlNodeAnsprechpartner.AppendChild(xmlDoc.CreateElement("Interessensnummer")).InnerText = xmlDoc.DocumentElement.SelectSingleNode("Model/Projektdaten/Interessentennummer").InnerText;
            xmlNodeAnsprechpartner.AppendChild(xmlDoc.CreateElement("Customernumber")).InnerText = "";
            xmlNodeAnsprechpartner.AppendChild(xmlDoc.CreateElement("ContactPersonName")).InnerText = xmlNodeBearbeiter.SelectSingleNode("Name1").InnerText;
            xmlNodeAnsprechpartner.AppendChild(xmlDoc.CreateElement("Imagename")).InnerText = "";

            XmlNode xmlNodeProjektdaten = xmlDoc.DocumentElement.SelectSingleNode("Model/Projektdaten");
            // Both flags start at 0.
            xmlNodeProjektdaten.AppendChild(xmlDoc.CreateElement("PlanerAlsoAnwenderdaten")).InnerText = "0";
            xmlNodeProjektdaten.AppendChild(xmlDoc.CreateElement("FachunternehmenAlsAnwenderdaten")).InnerText = "0";

            // Each of the three new blocks gets the same empty field set from NewAddresse.
            XmlNode xmlNodeAnlagenbetreiberEndkunde = xmlNodeProjektdaten.AppendChild(xmlDoc.CreateElement("AnlagenbetreiberEndkunde"));
            NewAddresse(xmlNodeAnlagenbetreiberEndkunde, xmlDoc);
            XmlNode xmlNodeFachunternehmen = xmlNodeProjektdaten.AppendChild(xmlDoc.CreateElement("Fachunternehmen"));
            NewAddresse(xmlNodeFachunternehmen, xmlDoc);
            XmlNode xmlNodeAnwenderdaten = xmlNodeProjektdaten.AppendChild(xmlDoc.CreateElement("Anwenderdaten"));
            NewAddresse(xmlNodeAnwenderdaten, xmlDoc);
        }

        /// <summary>
        /// Appends twelve empty text elements to the given node in a fixed order. It does not check
        /// for existing children, so calling it twice on one node duplicates them.
        /// </summary>
        private static void NewAddresse(XmlNode adresse, XmlDocument xmlDoc)
        {
            adresse.AppendChild(xmlDoc.CreateElement("Name1")).InnerText = "";
            adresse.AppendChild(xmlDoc.CreateElement("Name2")).InnerText = "";

            adresse.AppendChild(xmlDoc.CreateElement("Strasse")).InnerText = "";
            adresse.AppendChild(xmlDoc.CreateElement("PLZ")).InnerText = "";
            adresse.AppendChild(xmlDoc.CreateElement("Ort")).InnerText = "";

            adresse.AppendChild(xmlDoc.CreateElement("Telefon")).InnerText = "";
            adresse.AppendChild(xmlDoc.CreateElement("Email")).InnerText = "";

            adresse.AppendChild(xmlDoc.CreateElement("Comany")).InnerText = "";
            adresse.AppendChild(xmlDoc.CreateElement("Interessensnummer")).InnerText = "";
            adresse.AppendChild(xmlDoc.CreateElement("Customernumber")).InnerText = "";
            adresse.AppendChild(xmlDoc.CreateElement("ContactPersonName")).InnerText = "";
            adresse.AppendChild(xmlDoc.CreateElement("Imagename")).InnerText = "";
        }
    }

    /// <summary>
    /// Verwaltung der Konvertierungschritt von der ältesten noch unterstützen Version bis zur
    /// aktuellen Programmmodellversion
    /// </summary>
    internal class ProjectConverter
    {
        /// <summary>
        /// Name of the model entry expected at the root of a project zip, and written there before
        /// zipping.
        /// </summary>
        internal const string MODEL_FILENAME = "model.xml";
        internal const string PROJECTFILE_EXTENSION = ".diwa";
        internal const string OLD_PROJECTFILE_EXTENSION = ".mdb";

        /// <summary>
        /// Evaluated from the document rather than from the root element, so the root must be named
        /// DIWA.
        /// </summary>
        private const string XPATH_VERSION = "DIWA/Model/Projektdaten/Version";
        /// <summary>
        /// Version that the first registered step starts from: list index k converts version k+2 to
        /// k+3.
        /// </summary>
        private const int FIRST_NEW_VERSION = 2;

        /// <summary>
        /// Shared by all instances; list order must equal version order, because ConvertNewFormat
        /// picks steps by index.
        /// </summary>
        private static List<ConvertFunction> _convertFunctions = new List<ConvertFunction>();
        /// <summary>
        /// Every instance builds the same path under Preferences.ProgramTempFolder, and each
        /// Convert call deletes that folder at its start and end.
        /// </summary>
        private string _tempFolder;

        #region public

        internal static int CurrentVersion
        {
            // With the six steps that Init registers, this gives 6 + 2 = 8; before Init it is 2.
            get { return _convertFunctions.Count + FIRST_NEW_VERSION; }
        }

        /// <summary>
        /// Emptied at the start of Convert and set to the exception message when the conversion
        /// throws; otherwise it stays empty.
        /// </summary>
        internal string ErrorMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// Fügt alle Konvertierungsfunktionen an die Funktionsqueue an.
        /// </summary>
        internal static void Init()
        {
            // Must run once before Convert or CurrentVersion is used; every call appends again, so
            // a second call would double the list and raise CurrentVersion.
            _convertFunctions.Add(ProjectConversion_2_to_3.Convert);
            _convertFunctions.Add(ProjectConversion_3_to_4.Convert);
            _convertFunctions.Add(ProjectConversion_4_to_5.Convert);
            _convertFunctions.Add(ProjectConversion_5_to_6.Convert);
            _convertFunctions.Add(ProjectConversion_6_to_7.Convert);
            _convertFunctions.Add(ProjectConversion_7_to_8.Convert);
        }

        /// <summary>
        /// Import und Konvertierung eines DIWA-Projekts aus irgendeiner Version bis zur aktuellen.
        /// Erzeugt anschließend eine neue Zip-Datei mit den bisherigen Endung, das Original wird als
        /// zip-Datei mit dem Namenszusatz _old{n} gesichert.
        /// </summary>
        internal ProjectConversionResult Convert(string projectfileFullPath)
        {
            ErrorMessage = string.Empty;

            _tempFolder = System.IO.Path.Combine(Preferences.ProgramTempFolder, "Conversion");

            // Deleting before creating leaves an empty folder, because ExtractToDirectory throws
            // when a file already exists and CreateFromDirectory zips everything inside the
            // folder.
            if (System.IO.Directory.Exists(_tempFolder))
            {
                System.IO.Directory.Delete(_tempFolder, true);
            }

            System.IO.Directory.CreateDirectory(_tempFolder);

            // Starts as NoConversionNeeded with empty strings; the .diwa branch replaces it with
            // ConvertNewFormat's result or sets ModelCorrupt.
            ProjectConversionResult result = new ProjectConversionResult() { Marke = "", NewProjectFilenameFullpath = "", Status = ProjectConversionStatus.NoConversionNeeded };

            try
            {
                // The comparison ignores case, so ".DIWA" also counts as zipped; every other
                // extension goes to the old-format branch.
                if (System.IO.Path.GetExtension(projectfileFullPath).Equals(PROJECTFILE_EXTENSION, StringComparison.OrdinalIgnoreCase))
                {
                    System.IO.Compression.ZipFile.ExtractToDirectory(projectfileFullPath, _tempFolder);

                    // A zip without model.xml at its root is reported as ModelCorrupt and left
                    // untouched on disk.
                    if (System.IO.File.Exists(System.IO.Path.Combine(_tempFolder, MODEL_FILENAME)))
                    {
                        result = ConvertNewFormat();
                    }
                    else
                    {
                        result.Status = ProjectConversionStatus.ModelCorrupt;
                    }
                }
                else
                {

                    // ConvertOldFormat writes model.xml into the temp folder; the source file is
                    // not changed, and the result is zipped under a new name beside it.
                    result = ConvertOldFormat(projectfileFullPath);
                    projectfileFullPath = System.IO.Path.ChangeExtension(projectfileFullPath, PROJECTFILE_EXTENSION);

                    // CreateFromDirectory throws when the target exists, so a free name is
                    // searched: for X.mdb with X.diwa and X_1.diwa present, the new file is
                    // X_2.diwa.
                    if (System.IO.File.Exists(projectfileFullPath))
                    {
                        projectfileFullPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(projectfileFullPath), System.IO.Path.GetFileNameWithoutExtension(projectfileFullPath));
                        int index = 1;
                        while (System.IO.File.Exists(projectfileFullPath + "_" + index.ToString() + PROJECTFILE_EXTENSION))
                        {
                            index++;
                        }

                        projectfileFullPath = projectfileFullPath + "_" + index.ToString() + PROJECTFILE_EXTENSION;
                    }

                    // This branch's status is ConversionOldFormat, so the backup block below is
                    // skipped for it.
                    result.NewProjectFilenameFullpath = projectfileFullPath;
                    System.IO.Compression.ZipFile.CreateFromDirectory(_tempFolder, projectfileFullPath);
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a failed extraction, malformed XML or a null node inside
                // a step, ends as ModelCorrupt with its message kept.
                result.Status = ProjectConversionStatus.ModelCorrupt;
                ErrorMessage = e.Message;

            }

            // Only a zipped project that was actually upgraded is rewritten. The original is
            // copied to a free _oldN name and then replaced by a zip of the temp folder; for
            // example, X.diwa with X_old1.diwa present is backed up as X_old2.diwa.
            if (result.Status == ProjectConversionStatus.ConversionNewFormat)
            {
                string oldFilename = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(projectfileFullPath), System.IO.Path.GetFileNameWithoutExtension(projectfileFullPath));

                int index = 1;
                while (System.IO.File.Exists(oldFilename + "_old" + index.ToString() + PROJECTFILE_EXTENSION))
                {
                    index++;
                }

                oldFilename = oldFilename + "_old" + index.ToString() + PROJECTFILE_EXTENSION;

                // Copying before deleting keeps the original on disk until a backup exists; the
                // delete is needed because CreateFromDirectory does not overwrite.
                System.IO.File.Copy(projectfileFullPath, oldFilename);
                System.IO.File.Delete(projectfileFullPath);
                // The new zip holds every file from the extracted archive, with model.xml as saved
                // by ConvertNewFormat.
                System.IO.Compression.ZipFile.CreateFromDirectory(_tempFolder, projectfileFullPath);
            }

            // Runs after both branches and after a caught exception, so no temp data carries over
            // to the next call.
            System.IO.Directory.Delete(_tempFolder, true);

            return result;
        }

        #endregion public

        #region private

        /// <summary>
        /// Reads model.xml from the temp folder, checks the stored version and applies each missing
        /// step in sequence; only the ConversionNewFormat result leads Convert to rewrite the
        /// project.
        /// </summary>
        private ProjectConversionResult ConvertNewFormat()
        {
            ProjectConversionResult result = new ProjectConversionResult();

            string modelfile = System.IO.Path.Combine(_tempFolder, MODEL_FILENAME);

            XmlDocument xmlDoc = new XmlDocument();

            // Load throws on malformed XML, and Convert turns that into ModelCorrupt.
            xmlDoc.Load(modelfile);

            XmlNode xmlNodeVersion = xmlDoc.SelectSingleNode(XPATH_VERSION);

            if (xmlNodeVersion == null) { result.Status = ProjectConversionStatus.ModelCorrupt; return result; }

            int version;

            // An empty or non-integer version text, such as "7a", is treated like a missing
            // version node.
            if (int.TryParse(xmlNodeVersion.InnerText, out version) == false) { result.Status = ProjectConversionStatus.ModelCorrupt; return result; }

            if (version == CurrentVersion) { result.Status = ProjectConversionStatus.NoConversionNeeded; return result; }

            // A file saved by a program with more registered steps is left unchanged and reported
            // as ModelVersionTooNew.
            if (version > CurrentVersion) { result.Status = ProjectConversionStatus.ModelVersionTooNew; return result; }


            // Example: stored version 5 with CurrentVersion 8 runs i = 6, 7, 8, which are indices
            // 3, 4, 5, the steps 5 to 6, 6 to 7 and 7 to 8. A stored version below 2 gives a
            // negative index, which throws and is reported as ModelCorrupt.
            for (int i = version + 1; i <= CurrentVersion; i++)
            {
                _convertFunctions[i - FIRST_NEW_VERSION - 1].Invoke(xmlDoc);
            }

            // Stamped only after all steps succeed, through the node found before they ran.
            xmlNodeVersion.InnerText = CurrentVersion.ToString();

            // Overwrites model.xml in the temp folder, which Convert then zips as the new project.
            xmlDoc.Save(modelfile);

            result.Status = ProjectConversionStatus.ConversionNewFormat;
            result.Marke = "";

            return result;
        }

        /// <summary>
        /// Builds a model object from the old file with ProjectConverterOldModel, stamps it with
        /// CurrentVersion and the configured brand, and saves its XML as model.xml, so no XML step
        /// runs for old files.
        /// </summary>
        private ProjectConversionResult ConvertOldFormat(string oldProjectFile)
        {
            QuareTix.DiwaCalculations.Model model = new DiwaCalculations.Model(Preferences.ModelErrorLogger);

            ProjectConverterOldModel converter = new ProjectConverterOldModel(model);

            converter.Convert(oldProjectFile);

            // Because the version is set to CurrentVersion, opening the resulting .diwa file later
            // yields NoConversionNeeded.
            model.Projektdaten.Version = CurrentVersion;
            model.Projektdaten.Brand = Preferences.Configuration.PathCompanyName;

            string modelfile = System.IO.Path.Combine(_tempFolder, MODEL_FILENAME);

            // Written into the temp folder that Convert zips next.
            model.GetXmlDocukemt().Save(modelfile);

            ProjectConversionResult result = new ProjectConversionResult();

            result.Status = ProjectConversionStatus.ConversionOldFormat;
            result.Marke = "";

            return result;
        }

        #endregion private

    }
}

/*
 * Imports a project from an older database file, opened through OleDb with the Microsoft ACE
 * provider, into the given Model. Convert opens one connection, held in _connection, and runs the
 * Convert* steps in a fixed order: project data, calculation variant, demand, heating settings,
 * storage tanks. It then closes the connection in a finally block. Each step sends its own SQL
 * through CreateQuery or CreateAdapter on that shared connection. Settings come from name/value
 * rows via GetProjectOption, and demand data follows UUID links from zones to buildings or rooms,
 * then to devices, sanitary records and usage profiles. Values are converted to SI units as they
 * are stored.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using QuareTix.Common;
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
    /// <summary>
    /// Single-use converter: one instance writes into one Model, and each Convert call opens and
    /// closes its own connection.
    /// </summary>
    internal class ProjectConverterOldModel
    {
        /// <summary>
        /// Target of every Convert* step; it is filled in place and never replaced.
        /// </summary>
        private Model _model;
        /// <summary>
        /// Set by Convert before OpenDatabase reads it to build the connection string.
        /// </summary>
        private string _databaseFullPath;
        /// <summary>
        /// Non-null only between OpenDatabase and CloseDatabase; CreateQuery and CreateAdapter
        /// depend on it being open.
        /// </summary>
        private OleDbConnection _connection;

        /// <summary>
        /// Room type codes from the BmRoom table that ConvertBedarf_DIN4708 accepts; any other code
        /// makes that step throw.
        /// </summary>
        private const int RAUMTYP_GAESTEZIMMER = 7;
        private const int RAUMTYP_BADEZIMMER = 11;

        /// <summary>
        /// Indexed by the numeric SYSTEMTYPE project option. All three entries are Speichersystem,
        /// so indexes 0 to 2 give the same result, and any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly Systemtyp[] SYSTEM_TYPEN =
            new Systemtyp[]{
                                Systemtyp.Speichersystem,   // Zirkulation
                                Systemtyp.Speichersystem,   // Stichleitungen
                                Systemtyp.Speichersystem,   // SanitaerInstallationsvorwand
                            };

        /// <summary>
        /// Indexed by the device's BasisType value in each demand converter. The 12 entries cover
        /// indexes 0 to 11, and a code outside that range throws IndexOutOfRangeException. Several
        /// source types collapse to one target, for example all three hand basin sizes become
        /// Handwaschbecken_HT.
        /// </summary>
        private readonly ZapfstellenTyp[] ZAPFSTELLEN_TYPEN =
            new ZapfstellenTyp[]{
                                    ZapfstellenTyp.Handwaschbecken_HT,      // HandwaschbeckenKlein
                                    ZapfstellenTyp.Handwaschbecken_HT,      // HandwaschbeckenMittel
                                    ZapfstellenTyp.Handwaschbecken_HT,      // HandwaschbeckenGross
                                    ZapfstellenTyp.Waschtisch_WT,           // Waschtisch
                                    ZapfstellenTyp.Bidet_BD,                // Bidet
                                    ZapfstellenTyp.Badewanne140_NB1,        // Badewanne
                                    ZapfstellenTyp.DuscheNormalbrause_BRN,  // Brausebad
                                    ZapfstellenTyp.DuscheNormalbrause_BRN,  // Dusche
                                    ZapfstellenTyp.Ungenormt,               // Geschirrspuelmaschine
                                    ZapfstellenTyp.Ungenormt,               // Waschmaschine
                                    ZapfstellenTyp.Ungenormt,               // UrinalMitSpuelkasten
                                    ZapfstellenTyp.Ungenormt,               // UrinalMitSpuelventil
                                };

        /// <summary>
        /// Only stores the model; no database work happens until Convert is called.
        /// </summary>
        internal ProjectConverterOldModel(Model model)
        {
            _model = model;
        }

        /// <summary>
        /// Runs the whole import. There is no rollback, so an exception part way through leaves the
        /// model with whatever earlier steps already wrote.
        /// </summary>
        internal void Convert(string oldProjectFile)
        {
            _databaseFullPath = oldProjectFile;

            // OpenDatabase sits outside the try, so a failure while opening skips CloseDatabase.
            OpenDatabase();
            try
            {
                ConvertProjektdaten();

                // Must run before ConvertBedarf, which switches on the Berechnungsvariante stored
                // here.
                ConvertBerechnungsvariante();
                ConvertBedarf();
                ConvertHeizen();

                ConvertSpeicher();
            }
            finally
            {
                // Runs on success and on failure, so the database file is released even when a
                // step throws.
                CloseDatabase();
            }
        }

        /// <summary>
        /// For each row of TcBasis, either reuses the tank DataModule already knows by ShortDesc or
        /// builds a new DbSpeicher from the dimension, technical-data and performance-curve tables.
        /// Any exception while building a new tank drops that tank and moves on to the next row.
        /// </summary>
        private void ConvertSpeicher()
        {
            using (OleDbDataAdapter adapterTank = CreateAdapter("SELECT * FROM TcBasis"))
            {
                DataSet tcBasis = new DataSet();
                adapterTank.Fill(tcBasis);

                DataTable tableTank = tcBasis.Tables[0];
                
                for (int rowTank = 0; rowTank < tableTank.Rows.Count; rowTank++)
                {
                    string shortDesc = tableTank.Rows[rowTank]["ShortDesc"].ToString();
                    // A known tank is added to the model as returned here, without reading any
                    // further table.
                    DbSpeicher dbSpeicher = DataModule.GetSpeicher(shortDesc);

                    Guid guidDimension;
                    // Parsed outside the try below, so a malformed UId ends the whole conversion
                    // instead of skipping just this tank.
                    Guid storageUid = new Guid(tableTank.Rows[rowTank]["UId"].ToString());

                    if (dbSpeicher == null)
                    {
                        dbSpeicher = new DbSpeicher();
                        dbSpeicher.Baureihe = shortDesc;
                        // New tanks built from this database are always marked non-solar.
                        dbSpeicher.Solar = false;

                        try
                        {
                            // The net type is Frischwasserstation for SubType 2 and Trinkwasser
                            // otherwise. Any SubType other than 1 to 3 throws, and the catch below
                            // drops the tank.
                            int subType = int.Parse(tableTank.Rows[rowTank]["SubType"].ToString());
                            switch(subType)
                            {
                                case 1:
                                    dbSpeicher.Typ = SpeicherTyp.Trinkwasser;   // Bereitschaftsspeicher_1W
                                    break;
                                case 2:
                                    dbSpeicher.Typ = SpeicherTyp.Frischwasserstation;   // Frischwasserstation_2W
                                    break;
                                case 3:
                                    dbSpeicher.Typ = SpeicherTyp.Trinkwasser;   // Bereitschaftsspeicher_1W
                                    break;
                                default:
                                    throw new Exception("Error converting Storage Tank: " + shortDesc);
                            }
                            
                            int basisType = int.Parse(tableTank.Rows[rowTank]["BasisType"].ToString());
                            // Every accepted BasisType (1, 3 or 4) overwrites Typ with
                            // Trinkwasser. This switch still rejects other codes by throwing.
                            switch (basisType)
                            {
                                case 1:
                                    dbSpeicher.Typ = SpeicherTyp.Trinkwasser;   // Bereitschaftsspeicher_1W
                                    break;
                                case 3:
                                    dbSpeicher.Typ = SpeicherTyp.Trinkwasser;   // Bereitschaftsspeicher_2W
                                    break;
                                case 4:
                                    dbSpeicher.Typ = SpeicherTyp.Trinkwasser;   // Bereitschaftsspeicher_3W
                                    break;
                                default:
                                    throw new Exception("Error converting Storage Tank: " + shortDesc);
                            }
                            
                            // Reapplied after the BasisType switch, because that switch always
                            // writes Trinkwasser; without this step no new tank would keep
                            // Frischwasserstation.
                            if (subType == 2)
                            {
                                dbSpeicher.Typ = SpeicherTyp.Frischwasserstation;
                            }
                            int installationType = int.Parse(tableTank.Rows[rowTank]["InstallationType"].ToString());
                            // Codes 1 to 3 map to standing, lying or wall-hung placement; anything
                            // else drops the tank.
                            switch (installationType)
                            {
                                case 1:
                                    dbSpeicher.Aufstellart = SpeicherAufstellart.Stehend;
                                    break;
                                case 2:
                                    dbSpeicher.Aufstellart = SpeicherAufstellart.Liegend;
                                    break;
                                case 3:
                                    dbSpeicher.Aufstellart = SpeicherAufstellart.Wandhaengend;   // Unter
                                    break;
                                default:
                                    throw new Exception("Error converting Storage Tank: " + shortDesc);
                            }
                            
                            // Only the first matching dimension row is used. If none exists, Read
                            // returns false and the next GetFieldValue throws, which drops the
                            // tank.
                            using(OleDbDataReader query = this.CreateQuery("SELECT * FROM TcDimension WHERE BasisUId=" + storageUid.ToString("B")))
                            {
                                query.Read();
                                // This dimension UId links the technical-data and
                                // performance-curve queries below.
                                guidDimension = query.GetFieldValue<Guid>(query.GetOrdinal("UId"));
                                dbSpeicher.EinbringBreite.SIValue = query.GetFieldValue<double>(query.GetOrdinal("Width"));
                                dbSpeicher.EinbringHoehe.SIValue = query.GetFieldValue<double>(query.GetOrdinal("Height"));
                                dbSpeicher.EinbringTiefe.SIValue = query.GetFieldValue<double>(query.GetOrdinal("Thickness"));
                            }
                            
                            // Reads the first technical-data row for the dimension found above; a
                            // missing row again drops the tank.
                            using(OleDbDataReader query = this.CreateQuery("SELECT * FROM TcStorageTechData where DimensionUId=" + guidDimension.ToString("B")))
                            {
                                query.Read();
                                dbSpeicher.Volumen.SIValue = query.GetFieldValue<double>(query.GetOrdinal("StorageWaterVolume"));
                                dbSpeicher.HeizungsVolumen.SIValue = query.GetFieldValue<double>(query.GetOrdinal("HeatingWaterVolume"));
                                dbSpeicher.TrinkwasserVolumen.SIValue = query.GetFieldValue<double>(query.GetOrdinal("DrinkingWaterVolume"));
                                dbSpeicher.Bereitschaftsvolumen.SIValue = query.GetFieldValue<double>(query.GetOrdinal("StandbyVolume"));
                                // Scaled by 3,600,000, the same factor that turns kWh into joules;
                                // for example 1.5 becomes 5,400,000.
                                dbSpeicher.Bereitschaftsverluste.SIValue = query.GetFieldValue<double>(query.GetOrdinal("StandbyHeatLoss")) * 3600d * 1000d;
                            }
                            
                            // Every curve row for the dimension becomes one SpeicherLeistungsdaten
                            // entry; no rows leaves the list empty without error.
                            using (OleDbDataAdapter adapterPerformanceIndexCurve = CreateAdapter("SELECT * FROM TcStoragePerformanceIndexCurve WHERE DimensionUId=" + guidDimension.ToString("B")))
                            {
                                DataSet tcPerformanceIndexCurve = new DataSet();
                                adapterPerformanceIndexCurve.Fill(tcPerformanceIndexCurve);

                                DataTable tablePerformanceIndexCurve = tcPerformanceIndexCurve.Tables[0];

                                for (int rowPerformanceIndexCurve = 0; rowPerformanceIndexCurve < tablePerformanceIndexCurve.Rows.Count; rowPerformanceIndexCurve++)
                                {
                                    SpeicherLeistungsdaten dbSpeicherLeistungsdaten = new SpeicherLeistungsdaten(Preferences.ModelErrorLogger);
                                    // Added to the tank before its fields are set. If a later
                                    // parse fails, the whole tank is discarded by the catch, so no
                                    // half-filled entry reaches the model.
                                    dbSpeicher.Leistungsdaten.Add(dbSpeicherLeistungsdaten);
                                    
                                    int performanceType = int.Parse(tablePerformanceIndexCurve.Rows[rowPerformanceIndexCurve]["PerformanceType"].ToString());
                                    // Code 0 maps to Low, and codes 1 and 2 both map to High;
                                    // other codes drop the tank.
                                    switch (performanceType)
                                    {
                                        case 0:
                                            dbSpeicherLeistungsdaten.PerformanceTyp = SpeicherPerformanceTyp.Low;   // KleinerEqual45
                                            break;
                                        case 1:
                                            dbSpeicherLeistungsdaten.PerformanceTyp = SpeicherPerformanceTyp.High;   // GroesserEqual45
                                            break;
                                        case 2:
                                            dbSpeicherLeistungsdaten.PerformanceTyp = SpeicherPerformanceTyp.High;   // All
                                            break;
                                        default:
                                            throw new Exception("Error converting Storage Tank: " + shortDesc);
                                    }
                                    // Parsed with the invariant culture, so the decimal point is
                                    // read as '.' regardless of the machine's locale.
                                    dbSpeicherLeistungsdaten.Leistungskennzahl.SIValue = double.Parse(tablePerformanceIndexCurve.Rows[rowPerformanceIndexCurve]["PerformanceIndex"].ToString(), CultureInfo.InvariantCulture);
                                    dbSpeicherLeistungsdaten.Dauerleistung.SIValue = double.Parse(tablePerformanceIndexCurve.Rows[rowPerformanceIndexCurve]["ContinuousRating"].ToString(), CultureInfo.InvariantCulture);
                                    // Divided by 3600 to turn an hourly flow into a per-second
                                    // flow; for example 720 becomes 0.2.
                                    dbSpeicherLeistungsdaten.DauerleistungVolumenstrom.SIValue = double.Parse(tablePerformanceIndexCurve.Rows[rowPerformanceIndexCurve]["HotWaterVolumeFlow"].ToString(), CultureInfo.InvariantCulture) / 3600d;
                                    dbSpeicherLeistungsdaten.Heizwasservolumenstrom.SIValue = double.Parse(tablePerformanceIndexCurve.Rows[rowPerformanceIndexCurve]["HeatingCircuitWaterVolumeFlow"].ToString(), CultureInfo.InvariantCulture) / 3600d;
                                    // Celsius to Kelvin; for example a 70 degree feed becomes
                                    // 343.15.
                                    dbSpeicherLeistungsdaten.Heizwassertemperatur.SIValue = 273.15 + double.Parse(tablePerformanceIndexCurve.Rows[rowPerformanceIndexCurve]["HeatingCircuitWaterFeedTemperature"].ToString(), CultureInfo.InvariantCulture);
                                    dbSpeicherLeistungsdaten.Austrittstemperatur.SIValue = 273.15 + double.Parse(tablePerformanceIndexCurve.Rows[rowPerformanceIndexCurve]["HotWaterOutletTemperature"].ToString(), CultureInfo.InvariantCulture);
                                }
                            }
                        }
                        catch
                        { 
                            // Swallows every exception from building a new tank, so that one bad
                            // tank does not stop the import; the tank is then not added.
                            dbSpeicher = null;
                        }
                        
                    }
                    
                    if (dbSpeicher != null)
                    {
                        // Runs for tanks found by DataModule and for tanks built successfully
                        // above.
                        this._model.Speicher.Bereitschaft.Add(dbSpeicher);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the demand import that matches the calculation variant read earlier. A variant
        /// outside the four handled cases throws ArgumentOutOfRangeException and aborts Convert.
        /// </summary>
        private void ConvertBedarf()
        {
            switch (_model.Berechnungsvariante)
            {
                case Berechnungsvariante.Normalverteilung:
                    this.ConvertBedarf_DIN4708();
                    break;
                case Berechnungsvariante.NormalverteilungAbweichend:
                    this.ConvertBedarf_DIN4708abweichend();
                    break;
                case Berechnungsvariante.Komplex:
                    this.ConvertBedarf_Komplex();
                    break;
                case Berechnungsvariante.Seriell:
                    this.ConvertBedarf_Seriell();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Copies the heating and storage settings from the project options, then the cold-water
        /// and heating-water temperatures from the plant and heat-generator records. A missing
        /// option returns the not-found text, which makes the numeric parses throw FormatException
        /// and makes the == "1" flags false.
        /// </summary>
        private void ConvertHeizen()
        {
            // For example SYSTEMTYPE "1" picks index 1, which is Speichersystem.
            this._model.Heizen.Systemtyp = SYSTEM_TYPEN[int.Parse(this.GetProjectOption("SYSTEMTYPE"))];
            // Always Keine; no option is read for preheating.
            this._model.Heizen.VorwaermungTyp = VorwaermungTyp.Keine;   // Speicherladeprinzip
            this._model.Heizen.Bereitschaft.SpeicherTemperatur.SIValue = double.Parse(this.GetProjectOption("STORAGEWATERTEMPERATURE"), CultureInfo.InvariantCulture) + 273.15;
            // Percent to fraction; for example 80 becomes 0.8.
            this._model.Heizen.Bereitschaft.VerzoegerungSpeicher.SIValue = double.Parse(this.GetProjectOption("HEATSTARTLAG"), CultureInfo.InvariantCulture) / 100d;
            // Minutes to seconds; for example 15 becomes 900.
            this._model.Heizen.Bereitschaft.VerzoegerungWaermeerzeuger.SIValue = double.Parse(this.GetProjectOption("BOILER_LAG"), CultureInfo.InvariantCulture) * 60d;
            this._model.Heizen.LeistungFix = this.GetProjectOption("FIXPOWER") == "1";
            this._model.Heizen.VolumenFix = this.GetProjectOption("FIXVOLUME") == "1";
            // kW to W; for example 24 becomes 24000.
            this._model.Heizen.Bereitschaft.Leistung.SIValue = double.Parse(this.GetProjectOption("POWERFROM"), CultureInfo.InvariantCulture) * 1000d;
            // Litres to cubic metres; for example 300 becomes 0.3.
            this._model.Heizen.Bereitschaft.Volumen.SIValue = double.Parse(this.GetProjectOption("VOLUMEFROM"), CultureInfo.InvariantCulture) / 1000d;
            this._model.Heizen.Bereitschaft.AnfangsDurchgeladen = this.GetProjectOption("INITIALFULLYLOADED") == "1";
            this._model.Heizen.GesamtbevorratungMitLeistung = this.GetProjectOption("COMPLETESTORAGE") == "1";
            // Rounded through MathHelper.Round first and then multiplied by 60, so the minute
            // count becomes seconds.
            this._model.Heizen.GesamtbevorratungAufheizzeit.SIValue = MathHelper.Round(double.Parse(this.GetProjectOption("DESIREDRELOADTIME"), CultureInfo.InvariantCulture)) * 60;

            // Only the first PmPlant row is read. The column name is matched exactly as written
            // here.
            using (OleDbDataReader query = this.CreateQuery("SELECT * FROM PmPlant"))
            {
                query.Read();
                this._model.SetKaltwasserTemperatur(query.GetFieldValue<double>(query.GetOrdinal("ColdWaterTemperarure")) + 273.15);
            }

            // Reads the first device row whose LongDesc names the heating generator; with no such
            // row, GetFieldValue throws.
            using (OleDbDataReader query = this.CreateQuery("SELECT * FROM PmDevice WHERE LongDesc='TModelHeatingGenerator'"))
            {
                query.Read();
                this._model.Heizen.Bereitschaft.HeizwasserTemperatur.SIValue = query.GetFieldValue<double>(query.GetOrdinal("RatedFlowTemperature")) + 273.15;
            }
        }

        /// <summary>
        /// Serial variant: uses only the first zone and that zone's first building link. Every
        /// device linked to that building becomes one Zapfstelle in Bedarf_Seriell, with a single
        /// usage profile. An empty BmZone or BmZoneReference table throws on Rows[0].
        /// </summary>
        private void ConvertBedarf_Seriell()
        {
            using (OleDbDataAdapter adapterZone = CreateAdapter("SELECT * FROM BmZone"))
            {
                DataSet dataSetZone = new DataSet();
                adapterZone.Fill(dataSetZone);

                DataTable tableZone = dataSetZone.Tables[0];

                // The "B" format wraps the GUID in braces, which is how each lookup in this class
                // writes a GUID into its SQL text, except the room-to-device query in
                // ConvertBedarf_DIN4708.
                Guid guidZone = new Guid(tableZone.Rows[0]["UUID"].ToString());
                using (OleDbDataAdapter adapterZoneReference = CreateAdapter("SELECT * FROM BmZoneReference WHERE UUID=" + guidZone.ToString("B")))
                {
                    DataSet dataSetZoneReference = new DataSet();
                    adapterZoneReference.Fill(dataSetZoneReference);

                    DataTable tableZoneReference = dataSetZoneReference.Tables[0];

                    Guid guidBuilding = new Guid(tableZoneReference.Rows[0]["ReferenceToUUID"].ToString());
                    using (OleDbDataAdapter adapterBuildingReference = CreateAdapter("SELECT * FROM PmBuildingReference WHERE ReferenceToUUID=" + guidBuilding.ToString("B")))
                    {
                        DataSet dataSetBuildingReference = new DataSet();
                        adapterBuildingReference.Fill(dataSetBuildingReference);

                        DataTable tableBuildingReference = dataSetBuildingReference.Tables[0];

                        for (int row = 0; row < tableBuildingReference.Rows.Count; row++)
                        {
                            Guid guidDevice = new Guid(tableBuildingReference.Rows[row]["ReferenceFromUUID"].ToString());
                            Zapfstelle zapfstelle = new Zapfstelle(Preferences.ModelErrorLogger, true);
                            // Added before its fields are read, so an exception later leaves a
                            // partly filled entry in the model.
                            this._model.Bedarf_Seriell.Zapfstellen.Add(zapfstelle, 0);
                            using (OleDbDataReader queryDevice = this.CreateQuery("SELECT * FROM PmDevice WHERE UUID=" + guidDevice.ToString("B")))
                            {
                                queryDevice.Read();
                                // BasisType selects the target type through ZAPFSTELLEN_TYPEN; for
                                // example code 3 gives Waschtisch_WT.
                                zapfstelle.Typ = ZAPFSTELLEN_TYPEN[queryDevice.GetFieldValue<Int16>(queryDevice.GetOrdinal("BasisType"))];
                            }
                            using (OleDbDataReader querySanitary = this.CreateQuery("SELECT * FROM PmSanitary WHERE UUID=" + guidDevice.ToString("B")))
                            {
                                querySanitary.Read();
                                zapfstelle.Name = querySanitary.GetFieldValue<string>(querySanitary.GetOrdinal("LongDesc"));
                                zapfstelle.Anzahl.SIValue = MathHelper.Round(querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("WaterPlugCount")));
                                zapfstelle.Zapftemperatur.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("WarmWaterTemperature")) + 273.15;
                                // Litres per minute to cubic metres per second; for example 12
                                // becomes 0.0002.
                                zapfstelle.Bedarfsrate.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("DemandRate")) / 1000d / 60d;
                                // Minutes to seconds.
                                zapfstelle.Bedarfsdauer.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("DemandDuration")) * 60d;
                                zapfstelle.VerbrauchVolumen.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("BaseDemandLiter")) / 1000d;
                                // kWh to joules; for example 0.5 becomes 1,800,000.
                                zapfstelle.VerbrauchEnergie.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("BaseDemandkWh")) * 1000 * 3600d;
                            }

                            using (OleDbDataAdapter adapterProfile = CreateAdapter("SELECT * FROM PdProfileReference WHERE ReferenceToUUID=" + guidDevice.ToString("B")))
                            {
                                DataSet dataSetProfile = new DataSet();
                                adapterProfile.Fill(dataSetProfile);

                                DataTable tableProfile = dataSetProfile.Tables[0];

                                // Only the first profile link is read here, unlike
                                // ConvertBedarf_Komplex, which turns every link into its own
                                // Zapfprofil.
                                Guid guidProfile = new Guid(tableProfile.Rows[0]["UUID"].ToString());
                                using (OleDbDataReader queryProfile = this.CreateQuery("SELECT * FROM PdProfileUsage WHERE UUID=" + guidProfile.ToString("B")))
                                {
                                    queryProfile.Read();
                                    // Rounded minutes turned into seconds; for example 29.6
                                    // becomes 30, then 1800.
                                    zapfstelle.Pause.SIValue = MathHelper.Round(queryProfile.GetFieldValue<double>(queryProfile.GetOrdinal("TimeBreakBetweenUsage"))) * 60;
                                    zapfstelle.Nutzeranzahl.SIValue = MathHelper.Round(queryProfile.GetFieldValue<double>(queryProfile.GetOrdinal("UserCount")));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Complex variant: reads the time window from the DIWA_TAB options, then walks the same
        /// zone, building and device chain as the serial variant. Each device may carry several
        /// usage profiles, and every one becomes its own Zapfprofil with a start time and user
        /// count.
        /// </summary>
        private void ConvertBedarf_Komplex()
        {
            // Both window bounds are rounded minutes turned into seconds; for example 420 becomes
            // 25200.
            this._model.Bedarf_Komplex.ZeitraumVon.SIValue = MathHelper.Round(double.Parse(this.GetProjectOption("DIWA_TAB_FROM"), CultureInfo.InvariantCulture)) * 60;
            this._model.Bedarf_Komplex.ZeitraumBis.SIValue = MathHelper.Round(double.Parse(this.GetProjectOption("DIWA_TAB_TO"), CultureInfo.InvariantCulture)) * 60;

            using (OleDbDataAdapter adapterZone = CreateAdapter("SELECT * FROM BmZone"))
            {
                DataSet dataSetZone = new DataSet();
                adapterZone.Fill(dataSetZone);

                DataTable tableZone = dataSetZone.Tables[0];

                // As in the serial variant, only the first zone and its first building link are
                // followed.
                Guid guidZone = new Guid(tableZone.Rows[0]["UUID"].ToString());
                using (OleDbDataAdapter adapterZoneReference = CreateAdapter("SELECT * FROM BmZoneReference WHERE UUID=" + guidZone.ToString("B")))
                {
                    DataSet dataSetZoneReference = new DataSet();
                    adapterZoneReference.Fill(dataSetZoneReference);

                    DataTable tableZoneReference = dataSetZoneReference.Tables[0];

                    Guid guidBuilding = new Guid(tableZoneReference.Rows[0]["ReferenceToUUID"].ToString());
                    using (OleDbDataAdapter adapterBuildingReference = CreateAdapter("SELECT * FROM PmBuildingReference WHERE ReferenceToUUID=" + guidBuilding.ToString("B")))
                    {
                        DataSet dataSetBuildingReference = new DataSet();
                        adapterBuildingReference.Fill(dataSetBuildingReference);

                        DataTable tableBuildingReference = dataSetBuildingReference.Tables[0];

                        for (int row = 0; row < tableBuildingReference.Rows.Count; row++)
                        {
                            Guid guidDevice = new Guid(tableBuildingReference.Rows[row]["ReferenceFromUUID"].ToString());
                            Zapfstelle zapfstelle = new Zapfstelle(Preferences.ModelErrorLogger, true);
                            this._model.Bedarf_Komplex.Zapfstellen.Add(zapfstelle, 0);
                            using (OleDbDataReader queryDevice = this.CreateQuery("SELECT * FROM PmDevice WHERE UUID=" + guidDevice.ToString("B")))
                            {
                                queryDevice.Read();
                                zapfstelle.Typ = ZAPFSTELLEN_TYPEN[queryDevice.GetFieldValue<Int16>(queryDevice.GetOrdinal("BasisType"))];
                            }
                            using (OleDbDataReader querySanitary = this.CreateQuery("SELECT * FROM PmSanitary WHERE UUID=" + guidDevice.ToString("B")))
                            {
                                querySanitary.Read();
                                zapfstelle.Name = querySanitary.GetFieldValue<string>(querySanitary.GetOrdinal("LongDesc"));
                                zapfstelle.Anzahl.SIValue = MathHelper.Round(querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("WaterPlugCount")));
                                zapfstelle.Zapftemperatur.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("WarmWaterTemperature")) + 273.15;
                                zapfstelle.Bedarfsrate.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("DemandRate")) / 1000d / 60d;
                                zapfstelle.Bedarfsdauer.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("DemandDuration")) * 60d;
                                zapfstelle.VerbrauchVolumen.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("BaseDemandLiter")) / 1000d;
                                zapfstelle.VerbrauchEnergie.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("BaseDemandkWh")) * 1000 * 3600d;
                            }

                            using (OleDbDataAdapter adapterProfile = CreateAdapter("SELECT * FROM PdProfileReference WHERE ReferenceToUUID=" + guidDevice.ToString("B")))
                            {
                                DataSet dataSetProfile = new DataSet();
                                adapterProfile.Fill(dataSetProfile);

                                DataTable tableProfile = dataSetProfile.Tables[0];

                                // One Zapfprofil per profile link; a device with no links ends up
                                // with none.
                                for (int rowProfile = 0; rowProfile < tableProfile.Rows.Count; rowProfile++)
                                {
                                    Guid guidProfile = new Guid(tableProfile.Rows[rowProfile]["UUID"].ToString());
                                    Zapfprofil zapfprofil = zapfstelle.AddZapfprofil();
                                    using (OleDbDataReader queryProfile = this.CreateQuery("SELECT * FROM PdProfileUsage WHERE UUID=" + guidProfile.ToString("B")))
                                    {
                                        queryProfile.Read();
                                        // Start time in minutes turned into seconds after
                                        // rounding; for example 360 becomes 21600.
                                        zapfprofil.Startzeit.SIValue = MathHelper.Round(queryProfile.GetFieldValue<double>(queryProfile.GetOrdinal("PeriodOfOperationFrom"))) * 60;
                                        zapfprofil.Nutzeranzahl.SIValue = MathHelper.Round(queryProfile.GetFieldValue<double>(queryProfile.GetOrdinal("UserCount")));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DIN 4708 variant with custom demand units: every BmZone row becomes one Bedarfseinheit,
        /// filled from that zone's PropertySetDIN4708 row. The devices on the zone's first building
        /// link are attached to the unit.
        /// </summary>
        private void ConvertBedarf_DIN4708abweichend()
        {
            // The value is parsed as an integer, so a decimal option such as "10.5" throws
            // FormatException. For example "10" gives 600.
            this._model.Bedarf_NormalverteilungAbweichend.Periodendauer.SIValue = 60 * MathHelper.Round(int.Parse(this.GetProjectOption("PERIODDURABILITY")));

            using (OleDbDataAdapter adapterZone = CreateAdapter("SELECT * FROM BmZone"))
            {
                DataSet dataSetZone = new DataSet();
                adapterZone.Fill(dataSetZone);

                DataTable tableZone = dataSetZone.Tables[0];
                for(int rowZone=0; rowZone < tableZone.Rows.Count; rowZone++)
                {
                    Guid guidZone = new Guid(tableZone.Rows[rowZone]["UUID"].ToString());
                    Bedarfseinheit bedarfseinheit = this._model.Bedarf_NormalverteilungAbweichend.AddDemandUnit();
                    bedarfseinheit.Name = tableZone.Rows[rowZone]["LongDesc"].ToString();
                    using(OleDbDataReader query = this.CreateQuery("SELECT * FROM PropertySetDIN4708 WHERE ReferenceUUID=" + guidZone.ToString("B")))
                    {
                        // A zone without a PropertySetDIN4708 row makes the reads below throw.
                        query.Read();
                        bedarfseinheit.Anzahl.SIValue = query.GetFieldValue<Int16>(query.GetOrdinal("CommonDemandsCount"));
                        bedarfseinheit.Nutzeranzahl.SIValue = query.GetFieldValue<Int16>(query.GetOrdinal("UsersCount"));
                        // Percent to fraction; for example 75 becomes 0.75.
                        bedarfseinheit.Nutzungsanteil.SIValue = query.GetFieldValue<double>(query.GetOrdinal("PerCentUsed")) / 100d;
                    }

                    using (OleDbDataAdapter adapterZoneReference = CreateAdapter("SELECT * FROM BmZoneReference WHERE UUID=" + guidZone.ToString("B")))
                    {
                        DataSet dataSetZoneReference = new DataSet();
                        adapterZoneReference.Fill(dataSetZoneReference);

                        DataTable tableZoneReference = dataSetZoneReference.Tables[0];

                        // Only the first reference of each zone is followed, and an empty
                        // reference set throws.
                        Guid guidBuilding = new Guid(tableZoneReference.Rows[0]["ReferenceToUUID"].ToString());
                        using (OleDbDataAdapter adapterBuildingReference = CreateAdapter("SELECT * FROM PmBuildingReference WHERE ReferenceToUUID=" + guidBuilding.ToString("B")))
                        {
                            DataSet dataSetBuildingReference = new DataSet();
                            adapterBuildingReference.Fill(dataSetBuildingReference);

                            DataTable tableBuildingReference = dataSetBuildingReference.Tables[0];

                            for (int row = 0; row < tableBuildingReference.Rows.Count; row++)
                            {
                                Guid guidDevice = new Guid(tableBuildingReference.Rows[row]["ReferenceFromUUID"].ToString());
                                Zapfstelle zapfstelle = new Zapfstelle(Preferences.ModelErrorLogger, true);
                                bedarfseinheit.Zapfstellen.Add(zapfstelle, 0);
                                using (OleDbDataReader queryDevice = this.CreateQuery("SELECT * FROM PmDevice WHERE UUID=" + guidDevice.ToString("B")))
                                {
                                    queryDevice.Read();
                                    zapfstelle.Typ = ZAPFSTELLEN_TYPEN[queryDevice.GetFieldValue<Int16>(queryDevice.GetOrdinal("BasisType"))];
                                }
                                using (OleDbDataReader querySanitary = this.CreateQuery("SELECT * FROM PmSanitary WHERE UUID=" + guidDevice.ToString("B")))
                                {
                                    querySanitary.Read();
                                    zapfstelle.Name = querySanitary.GetFieldValue<string>(querySanitary.GetOrdinal("LongDesc"));
                                    // Here WaterPlugCount is stored as ParalleleVerbraucher, where
                                    // the other variants store it as Anzahl.
                                    zapfstelle.ParalleleVerbraucher.SIValue = MathHelper.Round(querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("WaterPlugCount")));
                                    zapfstelle.Zapftemperatur.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("WarmWaterTemperature")) + 273.15;
                                    zapfstelle.Bedarfsrate.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("DemandRate")) / 1000d / 60d;
                                    zapfstelle.Bedarfsdauer.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("DemandDuration")) * 60d;
                                    zapfstelle.VerbrauchVolumen.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("BaseDemandLiter")) / 1000d;
                                    zapfstelle.VerbrauchEnergie.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("BaseDemandkWh")) * 1000 * 3600d;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Standard DIN 4708 variant: every zone becomes a Wohnungsgruppe with apartment, room and
        /// occupancy figures. Every zone reference is read as a room, which must be a guest room or
        /// a bathroom. Each device linked to the room becomes a Zapfstelle of that Raum.
        /// </summary>
        private void ConvertBedarf_DIN4708()
        {
            // The integer is cast straight to GebaeudeTyp; an enum cast does not check range, so
            // an undefined number is stored as is.
            this._model.Bedarf_Normalverteilung.Gebaeudetyp = (GebaeudeTyp)int.Parse(this.GetProjectOption("BUILDING_TYPE"));
            // Only the exact text "1" sets the flag; a missing option gives false.
            this._model.Bedarf_Normalverteilung.KleineWohnungen = this.GetProjectOption("MANY_1_2_APPARTM").Equals("1");

            using (OleDbDataAdapter adapterZone = CreateAdapter("SELECT * FROM BmZone"))
            {
                DataSet dataSetZone = new DataSet();
                adapterZone.Fill(dataSetZone);

                DataTable tableZone = dataSetZone.Tables[0];
                for (int rowZone = 0; rowZone < tableZone.Rows.Count; rowZone++)
                {
                    Guid guidZone = new Guid(tableZone.Rows[rowZone]["UUID"].ToString());
                    Wohnungsgruppe wohnungsgruppe = this._model.Bedarf_Normalverteilung.AddWohnungsgruppe();
                    wohnungsgruppe.Name = tableZone.Rows[rowZone]["LongDesc"].ToString();
                    using (OleDbDataReader query = this.CreateQuery("SELECT * FROM PropertySetDIN4708 WHERE ReferenceUUID=" + guidZone.ToString("B")))
                    {
                        query.Read();
                        wohnungsgruppe.Wohnungsanzahl.SIValue = query.GetFieldValue<Int16>(query.GetOrdinal("AppartmentsCount"));
                        wohnungsgruppe.Raumzahl.SIValue = query.GetFieldValue<double>(query.GetOrdinal("RoomsValueR"));
                        wohnungsgruppe.Belegungszahl.SIValue = query.GetFieldValue<double>(query.GetOrdinal("OccupationValueP"));
                    }

                    using (OleDbDataAdapter adapterZoneReference = CreateAdapter("SELECT * FROM BmZoneReference WHERE UUID=" + guidZone.ToString("B")))
                    {
                        DataSet dataSetZoneReference = new DataSet();
                        adapterZoneReference.Fill(dataSetZoneReference);

                        DataTable tableZoneReference = dataSetZoneReference.Tables[0];
                        // Unlike the other variants, every reference row is processed here, one
                        // room each.
                        for (int rowZoneRef = 0; rowZoneRef < tableZoneReference.Rows.Count; rowZoneRef++)
                        {
                            Guid guidRoom = new Guid(tableZoneReference.Rows[rowZoneRef]["ReferenceToUUID"].ToString());
                            Raum raum;
                            using (OleDbDataReader query = this.CreateQuery("SELECT * FROM BmRoom WHERE UUID=" + guidRoom.ToString("B")))
                            {
                                query.Read();
                                short roomType = query.GetFieldValue<Int16>(query.GetOrdinal("RoomType"));
                                // Code 7 gives a guest room and code 11 a bathroom; any other code
                                // throws and aborts the conversion.
                                if (roomType == RAUMTYP_GAESTEZIMMER)
                                {
                                    raum = wohnungsgruppe.AddRaum(RaumTyp.Gaestezimmer);
                                }
                                else if (roomType == RAUMTYP_BADEZIMMER)
                                {
                                    raum = wohnungsgruppe.AddRaum(RaumTyp.Badezimmer);
                                }
                                else
                                {
                                    throw new Exception("convert raumtyp: unbekannter Typ");
                                }
                            }

                            // Guid.ToString() writes the id without braces, quoted as a text
                            // literal, so this lookup matches a differently written key than the
                            // brace-wrapped ones used elsewhere.
                            using (OleDbDataAdapter adapterBuildingReference = CreateAdapter("SELECT * FROM PmBuildingReference WHERE ReferenceToUUID='" + guidRoom.ToString() + "'"))
                            {
                                DataSet dataSetBuildingReference = new DataSet();
                                adapterBuildingReference.Fill(dataSetBuildingReference);

                                DataTable tableBuildingReference = dataSetBuildingReference.Tables[0];

                                for (int row = 0; row < tableBuildingReference.Rows.Count; row++)
                                {
                                    Guid guidDevice = new Guid(tableBuildingReference.Rows[row]["ReferenceFromUUID"].ToString());
                                    Zapfstelle zapfstelle = new Zapfstelle(Preferences.ModelErrorLogger, true);
                                    // Added to the room before its fields are read, as in the
                                    // other variants.
                                    raum.Zapfstellen.Add(zapfstelle, 0);

                                    using (OleDbDataReader queryDevice = this.CreateQuery("SELECT * FROM PmDevice WHERE UUID=" + guidDevice.ToString("B")))
                                    {
                                        queryDevice.Read();
                                        zapfstelle.Typ = ZAPFSTELLEN_TYPEN[queryDevice.GetFieldValue<Int16>(queryDevice.GetOrdinal("BasisType"))];
                                    }
                                    using (OleDbDataReader querySanitary = this.CreateQuery("SELECT * FROM PmSanitary WHERE UUID=" + guidDevice.ToString("B")))
                                    {
                                        querySanitary.Read();
                                        zapfstelle.Name = querySanitary.GetFieldValue<string>(querySanitary.GetOrdinal("LongDesc"));
                                        // WaterPlugCount is rounded before it is stored as the
                                        // count.
                                        zapfstelle.Anzahl.SIValue = MathHelper.Round(querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("WaterPlugCount")));
                                        zapfstelle.Zapftemperatur.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("WarmWaterTemperature")) + 273.15;
                                        zapfstelle.Bedarfsrate.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("DemandRate")) / 1000d / 60d;
                                        zapfstelle.Bedarfsdauer.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("DemandDuration")) * 60d;
                                        zapfstelle.VerbrauchVolumen.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("BaseDemandLiter")) / 1000d;
                                        zapfstelle.VerbrauchEnergie.SIValue = querySanitary.GetFieldValue<double>(querySanitary.GetOrdinal("BaseDemandkWh")) * 1000 * 3600d;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The integer option maps straight onto the enum. A value no case handles reaches the
        /// default branch of ConvertBedarf and throws there.
        /// </summary>
        private void ConvertBerechnungsvariante()
        {
            this._model.Berechnungsvariante = (Berechnungsvariante)int.Parse(this.GetProjectOption("PROJ_VARIANT"));
        }

        /// <summary>
        /// Looks up one project setting by its exact LongDesc key, compared case-sensitively, and
        /// returns ClassValue as text. The whole PrProjectOption table is loaded again on every
        /// call, and the first matching row wins when keys repeat.
        /// </summary>
        private string GetProjectOption(string option)
        {
            using (OleDbDataAdapter adapterProjectOption = CreateAdapter("SELECT * FROM PrProjectOption"))
            {
                DataSet projectOption = new DataSet();
                adapterProjectOption.Fill(projectOption);

                DataTable tableProjectOption = projectOption.Tables[0];
                DataColumn colPKey = tableProjectOption.Columns["LongDesc"];
                DataColumn colValue = tableProjectOption.Columns["ClassValue"];
                for (int row = 0; row < tableProjectOption.Rows.Count; row++)
                {
                    if (tableProjectOption.Rows[row][colPKey].ToString().Equals(option))
                    {
                        return tableProjectOption.Rows[row][colValue].ToString();
                    }
                }
            }
            // Sentinel text for a missing key. Callers that parse it get a FormatException, and
            // callers that compare it with "1" get false.
            return "--- option " + option + " not found ---";
        }

        /// <summary>
        /// Copies the title and number of the first PrProject row, then the contact of type 2 with
        /// its phone, email and address. The contact part is skipped unless exactly one such
        /// contact exists.
        /// </summary>
        private void ConvertProjektdaten()
        {
            using (OleDbDataReader query = this.CreateQuery("SELECT * FROM PrProject"))
            {
                query.Read();
                this._model.Projektdaten.Title = query.GetFieldValue<string>(query.GetOrdinal("LongDesc"));
                this._model.Projektdaten.ProjectNumber = query.GetFieldValue<string>(query.GetOrdinal("ShortDesc"));
            }

            using (OleDbDataAdapter adapterContact = CreateAdapter("SELECT * FROM CmContact WHERE ContactType=2"))
            {
                DataSet dsContact = new DataSet();
                adapterContact.Fill(dsContact);

                DataTable tableContact = dsContact.Tables[0];
                // Zero or duplicate contacts of this type leave the contact fields untouched
                // rather than picking one.
                if (tableContact.Rows.Count != 1)
                {
                    return;
                }

                Guid contactUid = new Guid(tableContact.Rows[0]["UUID"].ToString());
                // Joined with single spaces after trimming only the title; an empty title
                // therefore leaves a leading space in the name.
                this._model.Projektdaten.Projektdaten.Name1 = tableContact.Rows[0]["Title"].ToString().Trim() + " " +
                    tableContact.Rows[0]["FirstName"].ToString() + " " +
                    tableContact.Rows[0]["LastName"].ToString();
                
                using (OleDbDataAdapter adapterCmtConnect = CreateAdapter("SELECT * FROM CmConnect WHERE ContactUUID=" + contactUid.ToString("B")))
                {
                    DataSet dsCmtConnect = new DataSet();
                    adapterCmtConnect.Fill(dsCmtConnect);

                    DataTable tableCmtConnect = dsCmtConnect.Tables[0];
                    // Assumes at least one CmConnect row for the contact; with none, Rows[0]
                    // throws and aborts Convert.
                    this._model.Projektdaten.Projektdaten.Phone = tableCmtConnect.Rows[0]["Telephonenumber"].ToString().Trim();
                    this._model.Projektdaten.Projektdaten.Email = tableCmtConnect.Rows[0]["EmailAddress"].ToString().Trim();
                }

                using (OleDbDataAdapter adapterCmtAddress = CreateAdapter("SELECT * FROM CmAddress WHERE ContactUUID=" + contactUid.ToString("B")))
                {
                    DataSet dsCmtAddress = new DataSet();
                    adapterCmtAddress.Fill(dsCmtAddress);

                    DataTable tableCmtAddress = dsCmtAddress.Tables[0];
                    this._model.Projektdaten.Projektdaten.Street = tableCmtAddress.Rows[0]["Street"].ToString().Trim();
                    string country = tableCmtAddress.Rows[0]["Country"].ToString().Trim();
                    // A country code becomes a prefix; for example country "A" and postal code
                    // "1010" give "A-1010".
                    if (country != "")
                    {
                        this._model.Projektdaten.Projektdaten.PostalCode = (country + "-" + tableCmtAddress.Rows[0]["PostalCode"].ToString()).Trim();
                    }
                    else
                    {
                        this._model.Projektdaten.Projektdaten.PostalCode = tableCmtAddress.Rows[0]["PostalCode"].ToString().Trim();
                    }
                    this._model.Projektdaten.Projektdaten.City = tableCmtAddress.Rows[0]["City"].ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Runs the command on the shared open connection and returns a live reader; every caller
        /// disposes it with a using block.
        /// </summary>
        private OleDbDataReader CreateQuery(string commandText)
        {
            return new OleDbCommand(commandText, this._connection).ExecuteReader();
        }

        /// <summary>
        /// The adapter is only built here; its command runs when the caller calls Fill. The
        /// connection is already open, so Fill uses it and leaves it open.
        /// </summary>
        private OleDbDataAdapter CreateAdapter(string commandText)
        {
            return new OleDbDataAdapter(commandText, this._connection);
        }

        private void OpenDatabase()
        {
            // Mono has no OleDb: its OleDbConnection throws from the constructor and again from the
            // finalizer, which ends the process. Failing first gives the usual corrupt-file message.
            if (Type.GetType("Mono.Runtime") != null) throw new PlatformNotSupportedException("OleDb (Microsoft.ACE.OLEDB.12.0)");
            // The connection is assigned before Open, so it stays referenced even if opening
            // fails.
            this._connection = new OleDbConnection();
            // The path is used unquoted inside the connection string.
            String strConnectionString = "Data Source=" + this._databaseFullPath + ";Jet OLEDB:Database Password=\"DATABASE_PASSWORD_PLACEHOLDER\";Provider=Microsoft.ACE.OLEDB.12.0;";
            this._connection.ConnectionString = strConnectionString;
            // Throws if the file is missing, locked, not a database or the password does not
            // match, and Convert then stops before any model changes.
            this._connection.Open();
        }

        /// <summary>
        /// Must run only after OpenDatabase succeeded, since _connection is dereferenced directly.
        /// </summary>
        private void CloseDatabase()
        {
            this._connection.Close();
            // Cleared so that the next Convert call starts from a fresh connection.
            this._connection = null;
        }
    }
}

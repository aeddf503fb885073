/*
 * Produces a report from an AbstractReportData object and its template, either by opening the
 * report designer or by exporting a PDF. Both public methods first create a new ListLabel engine,
 * load the data's variables and register the Parameter table with the fields of every line.
 * StartDesigner then opens the layout. StartPreview asks for a target file, sets the PDF export
 * options and prints one table row per line. Dispose releases the engine, deletes bericht.ll from
 * the data's temp folder and disposes the data object, so the builder owns the data it was given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using evrilix.ListLabel19;
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa
{
    /// <summary>
    /// Baut einen Bericht aus Daten und einer Vorlage auf
    /// </summary>
    internal class ReportBuilder : IDisposable
    {
        //================================================================================================================
        // class members
        private const string LlFilename = "bericht.ll";
        private const string LizenceKey = "<LICENSE_KEY>";
        /// <summary>
        /// The same table name must be used in DefineLines for registration and in PrintInhalt for
        /// each printed row.
        /// </summary>
        private const string LlTabelle = "Parameter";

        //================================================================================================================
        // members
        private readonly AbstractReportData _data;
        /// <summary>
        /// InitLL replaces this at the start of each public method, and Dispose releases the
        /// current instance.
        /// </summary>
        private ListLabel _ll;

        //================================================================================================================
        // ctor
        internal ReportBuilder(AbstractReportData data)
        {
            // Dispose also disposes this object.
            _data = data;
        }

        //================================================================================================================
        // methods

        #region öffentlich

        internal void StartDesigner()
        {
            // Variables and table fields must be registered on the new engine before the layout is
            // opened.
            InitLL();
            DefineVariables();
            DefineLines();
            _ll.Core.LlDefineLayout(_data.ParentView.Handle, "Reportdesigner", LlProject.List, _data.TemplateFile);
        }

        internal void StartPreview()
        {
            InitLL();
            DefineVariables();
            DefineLines();
            var saveFileDialog = new SaveFileDialog
            {
                Filter = DiwaCalculations.Properties.Resources.rs_DateifilterFuerPDFDateien,
                InitialDirectory = _data.SaveAsFolder,
                FileName = _data.SaveAsFile,
                OverwritePrompt = true
            };
            // Cancelling the dialog ends the method before any export settings are made.
            var ret = saveFileDialog.ShowDialog();
            var path = Path.GetDirectoryName(saveFileDialog.FileName);
            var file = Path.GetFileName(saveFileDialog.FileName);
            if(ret != DialogResult.OK)
                return;
            // The chosen folder is kept as the starting folder for the next export.
            _data.SaveAsFolder = path;
            try
            {
                // The dialog has already chosen the target, so the file and the directory are
                // passed separately and Export.Quiet is set to 1 to skip a second prompt.
                _ll.Core.LlXSetParameter(LlExtensionType.Export, "PDF", "Export.File", file);
                _ll.Core.LlXSetParameter(LlExtensionType.Export, "PDF", "Export.Path", path);
                _ll.Core.LlXSetParameter(LlExtensionType.Export, "PDF", "Export.Quiet", "1");
                _ll.Core.LlXSetParameter(LlExtensionType.Export, "PDF", "Export.ShowResult", "1");
                _ll.Core.LlXSetParameter(LlExtensionType.Export, "PDF", "PDF.CompressStreamMethod", "0");
                _ll.Core.LlXSetParameter(LlExtensionType.Export, "PDF", "Export.ShowResultAvailable", "0");
                _ll.Core.LlPrintWithBoxStart(LlProject.List, _data.TemplateFile, LlPrintMode.Export, LlBoxType.None, _data.ParentView.Handle, "PDF");
                _ll.Core.LlPrintSetOptionString(LlPrintOptionString.Export, "PDF");
            }
            catch (Exception exception)
            {
                // If the export cannot be set up, the error is shown and no rows are printed.
                MessageBox.Show(exception.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A user abort ends silently, and any other error is shown in a message box.
            try
            {
                PrintInhalt();
                _ll.Core.LlGetOptionString(LlOptionString.ExportFileList);
            }
            catch (LL_User_Aborted_Exception) { }
            catch(Exception exception)
            {
                MessageBox.Show(exception.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region privat

        #region private methods

        private void InitLL()
        {
            // Each call builds a fresh engine with the license info set and debug output off.
            _ll = new ListLabel() { LicensingInfo = LizenceKey, Debug = LlDebug.Off};
        }

        private void PrintInhalt()
        {
            var anzeigetext = DiwaCalculations.Properties.Resources.rs_DatenAufbereiten;
            int aktRec = 0;
            // With zero lines the loop body never runs, so the percentage division below never
            // divides by zero.
            int AnzRecs = _data.Lines.Count;

            _ll.Core.LlPrintSetBoxText(DiwaCalculations.Properties.Resources.rs_DatenAufbereiten, 0);
            _ll.Core.LlPrint();

            foreach (var zeile in _data.Lines)
            {
                aktRec++;
                // Progress in percent, e.g. the 3rd of 8 lines gives 300 / 8 = 37.
                int p = (aktRec*100) / AnzRecs;
                _ll.Core.LlPrintSetBoxText(anzeigetext, p);

                // The current line's values are loaded into the table fields before the row is
                // printed.
                _ll.Fields.AddFromDictionary(LlTabelle, zeile.Felder);
                var lastError = (LlError)_ll.Core.LlPrintFields();
                // LL_WRN_REPEAT_DATA means the row did not fit, so LlPrint starts a new page and
                // the same row is printed again.
                while(lastError == LlError.LL_WRN_REPEAT_DATA)
                {
                    _ll.Core.LlPrint();
                    lastError = (LlError)_ll.Core.LlPrintFields();
                }
            }

            // Closing the table can also overflow the page, so it is repeated until no repeat
            // warning comes back, and then the job is ended.
            var dummy = (LlError) _ll.Core.LlPrintFieldsEnd();
            while (dummy == LlError.LL_WRN_REPEAT_DATA)
                dummy = (LlError)_ll.Core.LlPrintFieldsEnd();
            _ll.Core.LlPrintEnd();
        }

        private void DefineVariables()
        {
            // Clearing first stops variables from an earlier run from staying in the engine.
            _ll.Variables.Clear();
            _ll.Variables.AddFromDictionary(_data.Variables);
        }

        private void DefineLines()
        {
            // Every line's fields are added, so each field name that appears in any line is known
            // to the table.
            _ll.Core.LlDbAddTable(LlTabelle);
            foreach(var zeile in _data.Lines)
                _ll.Fields.AddFromDictionary(LlTabelle,zeile.Felder);
        }

        #endregion

        #endregion

        //======================================================================================================== dispose
        public void Dispose()
        {
            // The engine is released before its temporary file is deleted.
            _ll.Dispose();
            File.Delete(Path.Combine(_data.TempFolder, LlFilename));
            _data.Dispose();
        }
    }
}

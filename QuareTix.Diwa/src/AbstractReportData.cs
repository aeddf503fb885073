/*
 * Collects the data for a report in two parts: named variables in a dictionary, and an ordered
 * list of lines, each a set of named fields. Subclasses build lines through AddLine and ResetLine,
 * and callers set variables and call the page-break and blank-line helpers. The list keeps lines
 * in the order the calls are made. Dispose releases what both collections hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    internal abstract class AbstractReportData : IDisposable
    {
        protected const string LlTyp = "Typ";
        protected const string LlName = "Name";
        protected const string LlUmbruch = "Seitenumbruch";
        protected const string LlLeerzeile = "Leerzeile";

        #region Properties
        public IDictionary<string, object> Variables { get; set; }
        public IList<ReportLine> Lines { get; set; }
        public string TempFolder { get; set; }
        public string SaveAsFolder { get; set; }
        public string SaveAsFile { get; set; }
        public string TemplateFile { get; set; }
        public IWin32Window ParentView { get; set; }
        public string HelpFileFullPath { get; set; }
        public string HelpID { get; set; }
        public string Sprache { get; set; }
        #endregion

        #region Konstruktor
        protected AbstractReportData()
        {
            Variables = new Dictionary<string, object>();
            Lines = new List<ReportLine>();
            TempFolder = string.Empty;
            TemplateFile = string.Empty;
            ParentView = null;
        }
        #endregion

        #region Methoden
        internal void SetVariable(string name, object content)
        {
            // Inserts or overwrites, so setting the same name twice keeps only the last value.
            if (Variables.ContainsKey(name)) Variables[name] = content;
            else Variables.Add(name, content);
        }

        protected void ResetLine()
        {
            Lines.Add(new ReportLine(LlTyp, string.Empty));
        }

        protected void AddLine(params object[] items)
        {
            Lines.Add(new ReportLine(items));
        }

        internal void Seitenumbruch()
        {
            AddLine(LlTyp, LlUmbruch);
        }

        internal void Leerzeile()
        {
            AddLine(LlTyp, LlLeerzeile);
        }

        public void Dispose()
        {
            // Disposes every line, which in turn disposes its own disposable field values such as
            // images, then each variable value that is disposable.
            foreach (var line in Lines)
            {
                line.Dispose();
            }
            foreach (var obj in Variables.Where(obj => obj.Value is IDisposable))
            {
                ((IDisposable)obj.Value).Dispose();
            }
        }
        #endregion
    }
}

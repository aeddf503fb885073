// Stand-in for the DocConverter library (ValentinSoftware.Infrastructure.DocConverter), which no package
// registry serves. It holds only the two members that Projektbericht calls and does the work with
// LibreOffice: soffice --headless for the PDF, python3-uno for the fields. Each call runs its own
// office with a private profile, so a running office instance does not swallow the request.
// Debian packages: libreoffice-writer-nogui, python3-uno.
using System;
using System.Diagnostics;
using System.IO;

namespace ValentinSoftware.Infrastructure.DocConverter
{
    public static class DocConverter
    {
        private const int TIMEOUT_MS = 180000;

        // Loads the document hidden, updates all indexes (the table of contents) twice, since page
        // numbers shift once the table is filled, then the other fields, and stores it as docx again.
        private const string UPDATE_FIELDS_SCRIPT = @"
import os, subprocess, sys, time, uno
from com.sun.star.beans import PropertyValue

def prop(name, value):
    p = PropertyValue()
    p.Name = name
    p.Value = value
    return p

docx, profile = os.path.abspath(sys.argv[1]), sys.argv[2]
pipe = 'docconverter%d' % os.getpid()
office = subprocess.Popen(['soffice', '-env:UserInstallation=' + uno.systemPathToFileUrl(profile), '--headless',
                           '--invisible', '--norestore', '--nologo', '--accept=pipe,name=%s;urp;' % pipe],
                          stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
local = uno.getComponentContext()
resolver = local.ServiceManager.createInstanceWithContext('com.sun.star.bridge.UnoUrlResolver', local)
for i in range(1200):
    try:
        ctx = resolver.resolve('uno:pipe,name=%s;urp;StarOffice.ComponentContext' % pipe)
        break
    except Exception:
        if office.poll() is not None:
            sys.exit('soffice ended with %d' % office.returncode)
        time.sleep(0.1)
else:
    office.kill()
    sys.exit('no connection to soffice')
try:
    desktop = ctx.ServiceManager.createInstanceWithContext('com.sun.star.frame.Desktop', ctx)
    url = uno.systemPathToFileUrl(docx)
    doc = desktop.loadComponentFromURL(url, '_blank', 0, (prop('Hidden', True),))
    for i in range(2):
        doc.refresh()
        indexes = doc.getDocumentIndexes()
        for j in range(indexes.getCount()):
            indexes.getByIndex(j).update()
    doc.getTextFields().refresh()
    doc.storeToURL(url, (prop('FilterName', 'MS Word 2007 XML'), prop('Overwrite', True)))
    doc.close(True)
    try:
        desktop.terminate()
    except Exception:
        pass
    office.wait(60)
finally:
    if office.poll() is None:
        office.kill()
";

        /// <summary>
        /// Converts docxPath to PDF and writes it to pdfPath, overwriting it.
        /// </summary>
        public static void ConvertFile(string docxPath, string pdfPath)
        {
            string workFolder = Path.Combine(Path.GetTempPath(), "DocConverter-" + Guid.NewGuid().ToString("N"));
            try
            {
                string outFolder = Path.Combine(workFolder, "out");
                Directory.CreateDirectory(outFolder);
                Run("soffice", Quote("-env:UserInstallation=" + new Uri(Path.Combine(workFolder, "profile")).AbsoluteUri)
                    + " --headless --norestore --convert-to pdf --outdir " + Quote(outFolder) + " " + Quote(Path.GetFullPath(docxPath)));
                string pdf = Path.Combine(outFolder, Path.GetFileNameWithoutExtension(docxPath) + ".pdf");
                if (!File.Exists(pdf))
                    throw new IOException("PDF wurde nicht erzeugt: " + docxPath);
                File.Copy(pdf, pdfPath, true);
            }
            finally
            {
                Directory.Delete(workFolder, true);
            }
        }

        /// <summary>
        /// Updates the fields of docxPath in place, above all the table of contents.
        /// </summary>
        public static void UpdateFields(string docxPath)
        {
            string workFolder = Path.Combine(Path.GetTempPath(), "DocConverter-" + Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(workFolder);
                string script = Path.Combine(workFolder, "updatefields.py");
                File.WriteAllText(script, UPDATE_FIELDS_SCRIPT);
                // Debian's python3, which has the uno module of python3-uno.
                Run("/usr/bin/python3", Quote(script) + " " + Quote(Path.GetFullPath(docxPath)) + " " + Quote(Path.Combine(workFolder, "profile")));
            }
            finally
            {
                Directory.Delete(workFolder, true);
            }
        }

        private static void Run(string fileName, string arguments)
        {
            var startInfo = new ProcessStartInfo(fileName, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(startInfo))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(TIMEOUT_MS))
                {
                    process.Kill();
                    throw new TimeoutException(fileName + " antwortet nicht.");
                }
                if (process.ExitCode != 0)
                    throw new InvalidOperationException(fileName + " endete mit " + process.ExitCode + ": " + output.Result + error.Result);
            }
        }

        private static string Quote(string argument)
        {
            return "\"" + argument + "\"";
        }
    }
}

/*
 * Exports a grid to a file the server keeps. Each format method passes its extension and the
 * matching base writer to WriteToTempFile. That method makes the temp folder under the
 * application's base directory when needed, writes the export there and returns only the file's
 * name, not its path.
 */
using System;
using System.IO;
using DevExpress.Web.ASPxGridView.Export;
using DevExpress.Web.Mvc;

namespace Framework.Project.Web.Mvc
{
    /// <summary>
    /// Grid exporter whose Write...ToResponseTo methods write the export into the framework's temp
    /// folder and give back the file's name there; CFrameworkResourceModule serves that folder.
    /// </summary>
    public class CMVCxGridViewExporter : ASPxGridViewExporter
    {
        public CMVCxGridViewExporter(MVCxGridView GridView)
            : base(GridView)
        {
        }

        public string WritePdfToResponseTo(string FileName) { return WriteToTempFile(FileName, ".pdf", WritePdf); }
        public string WriteXlsToResponseTo(string FileName) { return WriteToTempFile(FileName, ".xls", WriteXls); }
        public string WriteXlsxToResponseTo(string FileName) { return WriteToTempFile(FileName, ".xlsx", WriteXlsx); }
        public string WriteRtfToResponseTo(string FileName) { return WriteToTempFile(FileName, ".rtf", WriteRtf); }
        public string WriteCsvToResponseTo(string FileName) { return WriteToTempFile(FileName, ".csv", WriteCsv); }

        protected string WriteToTempFile(string FileName, string Extension, Action<Stream> Write)
        {
            // Directory.CreateDirectory does nothing when the folder already exists, so every
            // export can call it.
            string TempDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CHttpApplication.FrameworkTempDirectoryName);
            Directory.CreateDirectory(TempDirectory);
            // For example, FileName "Orders" with ".xlsx" gives "Orders.xlsx"; File.Create
            // overwrites an existing file, so two exports with the same name and format replace
            // one another.
            string TempFileName = FileName + Extension;
            using (FileStream Stream = File.Create(Path.Combine(TempDirectory, TempFileName)))
                Write(Stream);
            // Only the name is returned, not the full path.
            return TempFileName;
        }
    }
}

/*
 * Helps with Crystal Reports: builds a PDF export path under a fixed folder, shows a report in a
 * ReportViewerForm, and prints a report.
 */
using VELVOVEX.Desktop.Reports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Windows.Forms;

namespace VELVOVEX.Desktop.Logics
{
    public static class ReportHelper
    {
        public static string CreatePDFPathForExport(string fileName) 
        {
            var outPutFolder = @"C:\PDFDocuments\";

            // Keeps only the text after the last dot, so "Reports.Sales" gives
            // C:\PDFDocuments\Sales.pdf.
            fileName = FileHelper.ExtractActualFileName(fileName);

            var outputFilePath = outPutFolder + fileName + ExtensionHelper.PDFExtension;

            return outputFilePath;
        }

        public static void ShowReport(ReportDocument reportDocument, Form form, bool showDialog = false)
        {
            ReportViewerForm viewer = new ReportViewerForm();
            viewer.ProductionReportViewer.ReportSource = reportDocument;
            viewer.ProductionReportViewer.Refresh();
            if (!showDialog)
            {
                // Non-dialog viewers join the caller's MDI parent, opening beside the caller
                // inside the same MDI container.
                viewer.MdiParent = form.MdiParent;
                viewer.Show();
            }
            else
            {
                viewer.ShowDialog();
            }
        }

        public static void PrintReport(ReportDocument reportDocument)
        {
            // Prints one uncollated copy; start and end page 0 print every page.
            reportDocument.PrintToPrinter(1, false, 0, 0);
        }

    }
}

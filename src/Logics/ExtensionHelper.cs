/*
 * Holds output file extensions, each with its leading dot, for appending to built file names.
 */
namespace VELVOVEX.Desktop.Logics
{
    public class ExtensionHelper
    {
        public const string PDFExtension = ".pdf";
        public const string ExcelExtension = ".xlsx";
        public const string WordExtension = ".docx";
    }
}

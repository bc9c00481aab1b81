/*
 * Downloads a spreadsheet format file over HTTP and saves it to a path the caller chooses, using
 * the DownloadUrl app setting when it is set and the built-in address otherwise.
 */
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace VELVOVEX.Desktop.Logics
{
    public static class FileDownloadMgr
    {
        public static async Task DownloadExcelDataFormatFileAsync(string savePath)
        {
            string link = ConfigurationManager.AppSettings["DownloadUrl"] ?? "http://203.0.113.10:9000/downloads/FBR_Sales_Data_Uploader_Format.XLSX";

            using (HttpClient client = new HttpClient())
            {
                byte[] fileBytes = await client.GetByteArrayAsync(link);
                // The whole response is held in memory, then written in one step, replacing any
                // existing file at savePath.
                File.WriteAllBytes(savePath, fileBytes);
            }
        }
    }
}

/*
 * Runs the product upload chain on a sample workbook copied next to the test binaries.
 * ReadExcelFile turns rows into product models, MainForm.UploadProducts stores them, and
 * FileDownloadMgr serves the format workbook. The download check compares bytes with the file kept
 * under the source tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using VELVOVEX.Desktop.DataAccess;
using VELVOVEX.Desktop.Logics;
using Xunit;

namespace VELVOVEX.Desktop.Tests
{
    public class UploadTests
    {
        public UploadTests() => Session.Start();

        /// <summary>
        /// Resolved from the test output folder, so the workbook must be copied there with the
        /// build.
        /// </summary>
        static readonly string Workbook = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testdata", "products.xlsx");

        [Fact]
        public void ReadExcelFile_GivesEachRowAsAProduct()
        {
            var list = UploadMgr.ReadExcelFile(Workbook);
            Assert.Equal(new[] { "STEEL WIRE 2MM", "COPPER CABLE" }, list.Select(p => p.ProductDesc).ToArray());
            Assert.Equal(new[] { 1250.5m, 300m }, list.Select(p => p.Price).ToArray());
            // Unit names in the sheet become UoM ids; GetUoMId gives -1 for a unit it does not
            // know.
            Assert.Equal(new[] { 13, 118 }, list.Select(p => p.UoMId).ToArray());
            Assert.Equal("8544.4990", list[1].HsCode);
            // Every row gets the same transaction type, 75, and the logged-in business's id,
            // whatever the sheet holds.
            Assert.All(list, p => Assert.Equal(75, p.TransTypeId));
            Assert.All(list, p => Assert.Equal(Program.ClientBusiness.ClientBusinessId, p.ClientBusinessId));
            Assert.Equal(-1, UploadMgr.GetUoMId("Litre"));
        }

        [Fact]
        public void UploadProducts_StoresTheWorkbooksProducts()
        {
            // Rows are counted before the upload so the check holds when earlier runs already
            // added the same product.
            int before = new ProductData().GetDataDt().Select("ProductCode = 'COPPER CABLE'").Length;
            using (var main = new MainForm())
                Assert.Equal(2, main.UploadProducts(Workbook));
            var rows = new ProductData().GetDataDt().Select("ProductCode = 'COPPER CABLE'");
            Assert.Equal(before + 1, rows.Length);
            Assert.Equal(300m, rows.Last()["Price"]);
            // The stored product shows the UoM description for the id mapped from the sheet.
            Assert.Equal("Meter", rows.Last()["UoMDesc"]);
        }

        [Fact]
        public async Task DownloadExcelDataFormatFile_SavesTheServedWorkbook()
        {
            var path = Path.GetTempFileName();
            await FileDownloadMgr.DownloadExcelDataFormatFileAsync(path);
            // Climbs five folders from the output folder to the source tree, so this depends on
            // the build's output layout.
            var served = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src/downloads/FBR_Sales_Data_Uploader_Format.XLSX");
            Assert.Equal(File.ReadAllBytes(served), File.ReadAllBytes(path));
            File.Delete(path);
        }
    }
}

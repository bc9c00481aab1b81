/*
 * Opens reports from MainForm and reads the grids the viewer shows. A database row set up by
 * DataAccessTests.StockOfTen_LessFour is found in those grids. Viewers are found through
 * Application.OpenForms, so each report call must open its viewer before returning.
 */
using System.Linq;
using System.Windows.Forms;
using VELVOVEX.Desktop.Reports;
using Xunit;

namespace VELVOVEX.Desktop.Tests
{
    public class ReportTests
    {
        public ReportTests() => Session.Start();

        /// <summary>
        /// Last picks the viewer opened most recently, in case earlier ones are still open.
        /// </summary>
        static ReportViewerForm OpenedViewer() => Application.OpenForms.OfType<ReportViewerForm>().Last();

        /// <summary>
        /// The grids are reversed so that index 0 is the invoice header grid and index 1 the items
        /// grid, as the invoice test reads them.
        /// </summary>
        static DataGridView[] Grids(ReportViewerForm viewer) => viewer.ProductionReportViewer.Controls.OfType<DataGridView>().Reverse().ToArray();

        static object Cell(DataGridView grid, int row, string column) => grid.Rows[row].Cells[column].Value;

        [Fact]
        public void StockReport_FromTheMenuShowsTheComputedQuantity()
        {
            int productId = DataAccessTests.StockOfTen_LessFour(out var code, out _);
            using (var main = new MainForm())
            {
                main.Show();
                main.ShowStockReport();
                using (var viewer = OpenedViewer())
                {
                    var grid = Grids(viewer).Single();
                    // Other products' rows are also in the report, so the row is picked by
                    // ProductId.
                    var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["ProductId"].Value == productId);
                    // The assertion compares boxed values, so the column must hold a decimal 6; an
                    // int 6 would not match.
                    Assert.Equal(6m, row.Cells["QuantityInStock"].Value);
                    Assert.Equal(code, row.Cells["ProductCode"].Value);
                }
            }
        }

        [Fact]
        public void SaleInvoiceReport_ShowsTheInvoiceCustomerAndItems()
        {
            DataAccessTests.StockOfTen_LessFour(out _, out int saleId);
            using (var main = new MainForm())
            {
                main.Show();
                main.ShowSaleInvoiceReport(saleId);
                using (var viewer = OpenedViewer())
                {
                    var grids = Grids(viewer);
                    Assert.Equal(2, grids.Length);
                    Assert.Equal(saleId, Cell(grids[0], 0, "InvoiceId"));
                    // StartsWith allows the stored customer name to carry more text after "BUYER".
                    Assert.StartsWith("BUYER", (string)Cell(grids[0], 0, "CustomerName"));
                    Assert.Equal("7654321", Cell(grids[0], 0, "CustomerNtn"));
                    // The total 472 and tax 72 match the one-item sale built for FBR submission:
                    // 400 plus 18% tax.
                    Assert.Equal(472m, Cell(grids[0], 0, "TotalAmount"));
                    Assert.Equal(1, grids[1].Rows.Count);
                    // Quantity is compared as a double while the money columns are decimals; each
                    // type must match the column's type.
                    Assert.Equal(4d, Cell(grids[1], 0, "Quantity"));
                    Assert.Equal(72m, Cell(grids[1], 0, "TaxAmt"));
                }
            }
        }
    }
}

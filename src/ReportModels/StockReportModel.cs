/*
 * Holds one flat stock report row: product identity, category, unit, HS code and quantity in
 * stock. Business and warehouse appear as names, not ids.
 */
namespace VELVOVEX.Desktop.ReportModels
{
    public class StockReportModel
    {
        public int ProductId { get; set; }
        public string ProductCode { get; set; } = string.Empty;
        public string ProductDesc { get; set; } = string.Empty;
        public string ProductCategory { get; set; } = string.Empty;
        public string UoMDesc { get; set; } = string.Empty;
        /// <summary>
        /// Decimal here, unlike the double Quantity on invoice items.
        /// </summary>
        public decimal QuantityInStock { get; set; }
        public string HsCode { get; set; } = string.Empty;
        public string BusinessName { get; set; } = string.Empty;
        public string WHName { get; set; } = string.Empty;
    }
}

/*
 * Holds one sale invoice: text fields for the invoice, seller and buyer, plus its line items in
 * Items. Every string starts as an empty string and Items starts as an empty list. A newly built
 * model therefore has no nulls to check before it is filled or read.
 */
using System.Collections.Generic;

namespace VELVOVEX.Desktop.FBRModels
{
    public class FBRSaleInvoiceHeaderModel
    {
        public string InvoiceType { get; set; } = string.Empty;
        public string InvoiceDate { get; set; } = string.Empty;
        public string SellerNTNCNIC { get; set; } = string.Empty;
        public string SellerBusinessName { get; set; } = string.Empty;
        public string SellerProvince { get; set; } = string.Empty;
        public string SellerAddress { get; set; } = string.Empty;
        public string BuyerNTNCNIC { get; set; } = string.Empty;
        public string BuyerBusinessName { get; set; } = string.Empty;
        public string BuyerProvince { get; set; } = string.Empty;
        public string BuyerAddress { get; set; } = string.Empty;
        public string BuyerRegistrationType { get; set; } = string.Empty;
        public string InvoiceRefNo { get; set; } = string.Empty;
        public string ScenarioId { get; set; } = string.Empty;
        /// <summary>
        /// Starts as an empty list rather than null, so lines can be added with Items.Add right
        /// after construction.
        /// </summary>
        public List<FBRSaleInvoiceItemModel> Items { get; set; } = new List<FBRSaleInvoiceItemModel>();
    }

    /// <summary>
    /// One invoice line. Amounts are decimal, so values such as 0.1 stay exact in sums. Rate, UoM,
    /// ExtraTax and the Sro fields are kept as text.
    /// </summary>
    public class FBRSaleInvoiceItemModel
    {
        public string HsCode { get; set; } = string.Empty;
        public string ProductDescription { get; set; } = string.Empty;
        public string Rate { get; set; } = string.Empty;
        public string UoM { get; set; } = string.Empty;
        /// <summary>
        /// Decimal properties with no initializer are zero until set, so an unset amount adds
        /// nothing to a total.
        /// </summary>
        public decimal Quantity { get; set; }
        public decimal TotalValues { get; set; }
        public decimal ValueSalesExcludingST { get; set; }
        public decimal FixedNotifiedValueOrRetailPrice { get; set; }
        public decimal SalesTaxApplicable { get; set; }
        public decimal SalesTaxWithheldAtSource { get; set; }
        public string ExtraTax { get; set; } = string.Empty;
        public decimal FurtherTax { get; set; }
        public string SroScheduleNo { get; set; } = string.Empty;
        public decimal FedPayable { get; set; }
        public decimal Discount { get; set; }
        public string SaleType { get; set; } = string.Empty;
        public string SroItemSerialNo { get; set; } = string.Empty;
    }
}

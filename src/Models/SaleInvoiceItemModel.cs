/*
 * Holds one line of a sale invoice, tied to its invoice by InvoiceId and to a product by
 * ProductId. It has no product text fields. Quantity is a double while the amounts are decimals.
 */
using System.ComponentModel;

namespace VELVOVEX.Desktop.Models
{
    public class SaleInvoiceItemModel
    {
        public int InvoiceItemId { get; set; }

        public int InvoiceId { get; set; }

        public int ProductId { get; set; }

        public double Quantity { get; set; } = 0;

        [DisplayName("Invoice Price")]
        public decimal InvPrice { get; set; } = 0;

        [DisplayName("Amount")]
        public decimal Amount { get; set; } = 0;

        /// <summary>
        /// Percentages are text. DiscPercent and FurTaxPercent default to empty.
        /// </summary>
        [DisplayName("Disc.%")]
        public string DiscPercent { get; set; } = string.Empty;

        [DisplayName("Disc. Amount")]
        public decimal DiscAmt { get; set; } = 0;

        [DisplayName("VEST Amount")]
        public decimal VESTAmt { get; set; } = 0;

        [DisplayName("Fix Notified Amt")]
        public decimal FixNotifiedAmt { get; set; } = 0;

        [DisplayName("Tax%")]
        public string TaxPercent { get; set; }

        [DisplayName("Tax Amount")]
        public decimal TaxAmt { get; set; } = 0;

        [DisplayName("VIST Amount")]
        public decimal VISTAmt { get; set; } = 0;

        [DisplayName("Fur. Tax%")]
        public string FurTaxPercent { get; set; } = string.Empty;

        [DisplayName("Fur. Tax Amt")]
        public decimal FurTaxAmt { get; set; } = 0;

        [DisplayName("Extra Amt")]
        public decimal ExtraAmt { get; set; } = 0;

        [DisplayName("FED Amt")]
        public decimal FEDAmt { get; set; } = 0;

        [DisplayName("Tax At Src Amt")]
        public decimal TaxAtSrcAmt { get; set; } = 0;

        [DisplayName("Net Sale Amt")]
        public decimal NetSaleAmt { get; set; } = 0;
    }
}

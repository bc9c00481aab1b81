/*
 * Holds one line of a purchase invoice, tied to its invoice by InvoiceId and to a product by
 * ProductId. Product code, description, HS code and unit are stored as display text. Quantity is a
 * double while amounts are decimals, so arithmetic between them needs an explicit cast.
 */
using System.ComponentModel;

namespace VELVOVEX.Desktop.Models
{
    public class PurchaseInvoiceItemModel
    {
        public int InvoiceItemId { get; set; }

        public int InvoiceId { get; set; }

        public int ProductId { get; set; }

        [DisplayName("Product Code")]
        public string ProductCode { get; set; }

        [DisplayName("Product Desc")]
        public string ProductDesc { get; set; }

        [DisplayName("HS Code")]
        public string HsCode { get; set; }

        [DisplayName("UoM")]
        public string UoMDesc { get; set; }

        public double Quantity { get; set; }

        [DisplayName("Invoice Price")]
        public decimal InvPrice { get; set; }

        [DisplayName("Amount")]
        public decimal Amount { get; set; }

        [DisplayName("VEST Amount")]
        public decimal VESTAmt { get; set; }

        /// <summary>
        /// Percentages are stored as text, separate from the decimal amounts.
        /// </summary>
        [DisplayName("Tax%")]
        public string TaxPercent { get; set; }

        [DisplayName("Tax Amount")]
        public decimal TaxAmt { get; set; }

        [DisplayName("VIST Amount")]
        public decimal VISTAmt { get; set; }

        [DisplayName("VAT Amount")]
        public decimal VATAmt { get; set; }

        [DisplayName("FED Amount")]
        public decimal FEDAmt { get; set; }

        [DisplayName("Net Amount")]
        public decimal NetAmt { get; set; }

        [DisplayName("VAT%")]
        public string VATPercent { get; set; } = string.Empty;
    }
}

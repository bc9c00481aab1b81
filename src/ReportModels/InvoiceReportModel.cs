/*
 * Holds one flat row for an invoice report. It combines the invoice header with customer and
 * seller details, so a report can bind to it without joins. It is internal, so only this assembly
 * can use it. Every string defaults to empty, so unset fields print blank rather than null.
 */
using System;

namespace VELVOVEX.Desktop.ReportModels
{
    internal class InvoiceReportModel
    {
        public int InvoiceId { get; set; }
        public string InvoiceNo { get; set; } = string.Empty;
        public DateTime InvoiceDate { get; set; }
        /// <summary>
        /// A separate number kept alongside InvoiceNo.
        /// </summary>
        public string FBRInvoiceNo { get; set; } = string.Empty;
        public decimal TotalAmount { get; set; }
        public string InvoiceType { get; set; } = string.Empty;
        public string PaymentMode { get; set; } = string.Empty;
        public string Remarks { get; set; } = string.Empty;
        /// <summary>
        /// Customer fields run from here to CustomerRegistrationType. Seller fields follow from
        /// SellerId, and each group has its own id, NTN and CNIC.
        /// </summary>
        public int CustomerId { get; set; }
        public string CustomerName { get; set; } = string.Empty;
        public string CustomerNtn { get; set; } = string.Empty;
        public string CustomerCnic { get; set; } = string.Empty;
        public string CustomerPhoneNo { get; set; } = string.Empty;
        public string CustomerAddress { get; set; } = string.Empty;
        public string CustomerRegistrationType { get; set; } = string.Empty;
        public int SellerId { get; set; }
        public string SellerName { get; set; } = string.Empty;
        public string SellerNtn { get; set; } = string.Empty;
        public string SellerCnic { get; set; } = string.Empty;
        public string SellerAddress { get; set; } = string.Empty;
        public string SellerProvince { get; set; } = string.Empty;
        public string SellerPhoneNo { get; set; } = string.Empty;
        public string SellerEmail { get; set; } = string.Empty;
    }
}

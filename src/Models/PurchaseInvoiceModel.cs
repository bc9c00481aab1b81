/*
 * Holds a purchase invoice header with audit stamps, linking supplier, warehouse and client
 * business by id. Both dates are non-nullable and are DateTime.MinValue until set.
 */
using System;

namespace VELVOVEX.Desktop.Models
{
    public class PurchaseInvoiceModel : AuditModel
    {
        public int InvoiceId { get; set; }

        public string SupplierInvoiceNo { get; set; } = string.Empty;
        
        public string GDNo { get; set; } = string.Empty;

        public DateTime GDDate { get; set; }

        public DateTime InvoiceDate { get; set; }

        public decimal TotalAmount { get; set; } = 0;

        public string PaymentMode { get; set; } = string.Empty;

        public string Remarks { get; set; } = string.Empty;

        public int SupplierId { get; set; }

        public int WarehouseId { get; set; }

        public int ClientBusinessId { get; set; }
    }
}

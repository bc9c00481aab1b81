/*
 * Models a validation reply as nested objects. Root holds the invoice number and date,
 * ValidationResponse the overall status and error, and each InvoiceStatus one item's status and
 * error.
 */
using System.Collections.Generic;

namespace VELVOVEX.Desktop.FBRModels
{
    public class Root
    {
        public string invoiceNumber { get; set; }
        public string dated { get; set; }
        /// <summary>
        /// Created up front, so reading validationResponse.invoiceStatuses on a new Root gives an
        /// empty list, not a null reference.
        /// </summary>
        public ValidationResponse validationResponse { get; set; } = new ValidationResponse();
    }

    public class ValidationResponse
    {
        public string statusCode { get; set; }
        public string status { get; set; }
        public string error { get; set; }
        public List<InvoiceStatus> invoiceStatuses { get; set; } = new List<InvoiceStatus>();
    }

    public class InvoiceStatus
    {
        public string itemSNo { get; set; }
        public string statusCode { get; set; }
        public string status { get; set; }
        public string invoiceNo { get; set; }
        public string errorCode { get; set; }
        public string error { get; set; }
    }
}

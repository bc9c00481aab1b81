/*
 * Deletes and reads sale invoice item rows by id through MainData on the VELVOVEX connection.
 * Unlike invoices, items are removed with a real DELETE, and the queries filter neither by client
 * nor by IsDeleted.
 */
using System.Collections.Generic;
using System.Data;
using VELVOVEX.Desktop.Logics;

namespace VELVOVEX.Desktop.DataAccess
{
    public class SaleInvoiceItemData
    {
        MainData _mainData = new MainData(ConnString.VELVOVEX);


        /// <summary>
        /// This is a hard delete that returns false when no row matched, so two calls with the same
        /// id give true and then false.
        /// </summary>
        public bool Delete(int invoiceItemId)
        {
            var rows = _mainData.ExecuteQuery(
                "delete from SaleInvoiceItems WHERE InvoiceItemId=@InvoiceItemId;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@InvoiceItemId", invoiceItemId),
                });
            return rows > 0;
        }
        public DataTable GetDataDt(int invoiceId)
        {
            var dt = _mainData.ExecuteQueryDt(
                "SELECT * FROM SaleInvoiceItems WHERE InvoiceId = @InvoiceId;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@InvoiceId", invoiceId),
                });
            return dt;
        }
        /// <summary>
        /// Runs the same query as GetDataDt, so both return the same rows for an invoice.
        /// </summary>
        public DataTable GetDataForInvoiceItemRepDt(int invoiceId)
        {
            var dt = _mainData.ExecuteQueryDt(
                "SELECT * from SaleInvoiceItems WHERE InvoiceId = @InvoiceId;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@InvoiceId", invoiceId),
                });
            return dt;
        }
    }
}

/*
 * Reads and updates sale invoices through MainData on the VELVOVEX connection. Report data comes
 * from a stored procedure, and the invoice list comes from SQL scoped to Program.ClientBusiness.
 * Deletion and the FBR number are written by direct UPDATE statements, each stamped with
 * Program.LoggedInUser and the local DateTime.Now.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VELVOVEX.Desktop.Logics;

namespace VELVOVEX.Desktop.DataAccess
{
    public class SaleInvoiceData
    {
        MainData _mainData = new MainData(ConnString.VELVOVEX);
        public DataTable GetDataForInvoiceRepDt(int invoiceId)
        {
            var dt = _mainData.ExecuteProcedureDt(
                "uspSaleInvoiceReportDataById",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair < string, object >("@InvoiceId", invoiceId),
                });
            return dt;
        }
        /// <summary>
        /// Invoices flagged IsDeleted are left out of the list.
        /// </summary>
        public DataTable GetDataDt()
        {
            var dt = _mainData.ExecuteQueryDt(
                "SELECT * FROM SaleInvoices where ClientBusinessId = @ClientBusinessId and IsDeleted=0;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair < string, object >("@ClientBusinessId", Program.ClientBusiness.ClientBusinessId),
                });
            return dt;
        }

        /// <summary>
        /// This is a soft delete: the row stays, and only IsDeleted and the audit columns change.
        /// The WHERE clause does not test IsDeleted, so running it again on a deleted invoice still
        /// returns true and overwrites DeletedBy and DeletedAt.
        /// </summary>
        public bool Delete(int invoiceId)
        {
            var rows = _mainData.ExecuteQuery(
                "update SaleInvoices set IsDeleted=1,DeletedBy=@DeletedBy,DeletedAt=@DeletedAt where InvoiceId=@InvoiceId;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@InvoiceId", invoiceId),
                    new KeyValuePair < string, object >("@DeletedBy", Program.LoggedInUser.UserId),
                    new KeyValuePair < string, object >( "@DeletedAt", DateTime.Now)});
            return rows > 0;
        }
        /// <summary>
        /// Stores fbrInvoiceNo on the invoice, replacing any earlier value, and returns false when
        /// no row has that InvoiceId.
        /// </summary>
        public bool AddFBRInvoiceNo(int invoiceId, string fbrInvoiceNo)
        {
            var rows = _mainData.ExecuteQuery(
                "update SaleInvoices set " +
                "FBRInvoiceNo=@FBRInvoiceNo,UpdatedBy=@UpdatedBy,UpdatedAt=@UpdatedAt " +
                "where InvoiceId=@InvoiceId;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@InvoiceId", invoiceId),
                    new KeyValuePair<string, object>("@FBRInvoiceNo", fbrInvoiceNo),
                    new KeyValuePair < string, object >("@UpdatedBy", Program.LoggedInUser.UserId),
                    new KeyValuePair < string, object >( "@UpdatedAt", DateTime.Now)});
            return rows > 0;
        }
    }
}

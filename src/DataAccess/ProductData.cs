/*
 * Stores and reads products in the Products table on ConnString.VELVOVEX, scoped to the business
 * held in Program.ClientBusiness. Insert, update and price changes go through stored procedures,
 * while deletion and reads use inline SQL. Price is sent only on insert and changes afterwards
 * through UpdatePrice, because Update does not pass it. Most parameter names are built with
 * nameof, so renaming a ProductModel property also renames the parameter that the procedure
 * receives.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VELVOVEX.Desktop.Logics;
using VELVOVEX.Desktop.Models;

namespace VELVOVEX.Desktop.DataAccess
{
    public class ProductData
    {
        MainData _mainData = new MainData(ConnString.VELVOVEX);


        /// <summary>
        /// Returns the scalar yielded by uspProductInsert, which callers receive as the product id.
        /// ClientBusinessId comes from Program.ClientBusiness rather than from the model, so a new
        /// product is always filed under the current business.
        /// </summary>
        public int Add(ProductModel model)
        {
            DataTrimmer.TrimAll(model);
            // @HsCode and @UoMDesc are written as literals, unlike the nameof-built names, so they
            // do not follow a rename of those model properties.
            var id = _mainData.ExecuteScalarProcedure(
                "uspProductInsert",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@"+nameof(model.ProductCode), model.ProductCode),
                    new KeyValuePair<string, object>("@"+nameof(model.ProductDesc), model.ProductDesc),
                    new KeyValuePair<string, object>("@"+nameof(model.Price), model.Price),
                    new KeyValuePair<string, object>("@"+nameof(model.TransType), model.TransType),
                    new KeyValuePair<string, object>("@"+nameof(model.TaxRateDesc), model.TaxRateDesc),
                    new KeyValuePair<string, object>("@"+nameof(model.TaxRateValue), model.TaxRateValue),
                    new KeyValuePair<string, object>("@"+nameof(model.SroSerNo), model.SroSerNo),
                    new KeyValuePair<string, object>("@"+nameof(model.SroDesc), model.SroDesc),
                    new KeyValuePair<string, object>("@HsCode", model.HsCode),
                    new KeyValuePair<string, object>("@UoMDesc", model.UoMDesc),
                    new KeyValuePair<string, object>("@"+nameof(model.SroItemDesc), model.SroItemDesc),
                    new KeyValuePair<string, object>("@"+nameof(model.IsProduct), model.IsProduct),
                    new KeyValuePair<string, object>("@"+nameof(model.ClientBusinessId), Program.ClientBusiness.ClientBusinessId),
                    new KeyValuePair<string, object>("@"+nameof(model.ProductCategoryId), model.ProductCategoryId),
                    new KeyValuePair<string, object>("@"+nameof(model.IsActive), model.IsActive),
                    new KeyValuePair <string, object>("@CreatedBy", Program.LoggedInUser.UserId)});
            return id;
        }

        /// <summary>
        /// Passes the procedure's DbResultModel straight back to the caller, and ProductId selects
        /// the row. ClientBusinessId is not sent, so the product keeps its business. Price is left
        /// out, so after insert only UpdatePrice changes it.
        /// </summary>
        public DbResultModel Update(ProductModel model)
        {
            DataTrimmer.TrimAll(model);
            var dbResult = _mainData.ExecuteUpdateProc(
                "usp_updateProduct",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@"+nameof(model.ProductId), model.ProductId),
                    new KeyValuePair<string, object>("@"+nameof(model.ProductCode), model.ProductCode),
                    new KeyValuePair<string, object>("@"+nameof(model.ProductDesc), model.ProductDesc),
                    new KeyValuePair<string, object>("@"+nameof(model.TransType), model.TransType),
                    new KeyValuePair<string, object>("@"+nameof(model.TaxRateDesc), model.TaxRateDesc),
                    new KeyValuePair<string, object>("@"+nameof(model.TaxRateValue), model.TaxRateValue),
                    new KeyValuePair<string, object>("@"+nameof(model.SroSerNo), model.SroSerNo),
                    new KeyValuePair<string, object>("@"+nameof(model.SroDesc), model.SroDesc),
                    new KeyValuePair<string, object>("@HsCode", model.HsCode),
                    new KeyValuePair<string, object>("@UoMDesc", model.UoMDesc),
                    new KeyValuePair<string, object>("@"+nameof(model.SroItemDesc), model.SroItemDesc),
                    new KeyValuePair<string, object>("@"+nameof(model.IsProduct), model.IsProduct),
                    new KeyValuePair<string, object>("@"+nameof(model.ProductCategoryId), model.ProductCategoryId),
                    new KeyValuePair<string, object>("@"+nameof(model.IsActive), model.IsActive),
                    new KeyValuePair < string, object >("@UpdatedBy", Program.LoggedInUser.UserId)});
            return dbResult;
        }

        /// <summary>
        /// Records a new price for ProductId, with EffectiveFrom set to the current local time.
        /// Success means the procedure's scalar result is exactly 0, so any other value, including
        /// a positive one, makes this return false.
        /// </summary>
        public bool UpdatePrice(ProductPriceModel model)
        {
            DataTrimmer.TrimAll(model);
            var result = _mainData.ExecuteScalarProcedure(
                "usp_setProductPrice",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair <string, object>("@ProductId", model.ProductId),
                    new KeyValuePair <string, object>("@ProductPrice", model.ProductPrice),
                    new KeyValuePair <string, object>("@CreatedBy", Program.LoggedInUser.UserId),
                    new KeyValuePair <string, object>("@EffectiveFrom", DateTime.Now),
                });
            return result == 0;
        }
        /// <summary>
        /// Soft delete that matches on ProductId alone; the current business is not part of the
        /// match. Flagged rows drop out of GetDataDt and GetSingleDt.
        /// </summary>
        public bool Delete(ProductModel model)
        {
            var rows = _mainData.ExecuteQuery(
                "update Products set IsDeleted=1,DeletedBy=@DeletedBy,DeletedAt=@DeletedAt where ProductId=@ProductId;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@ProductId", model.ProductId),
                    new KeyValuePair < string, object >("@DeletedBy", Program.LoggedInUser.UserId),
                    new KeyValuePair < string, object >( "@DeletedAt", DateTime.Now)});
            return rows > 0;
        }

        /// <summary>
        /// Lists the products of the current business that are not flagged as deleted.
        /// </summary>
        public DataTable GetDataDt()
        {
            var dt = _mainData.ExecuteQueryDt(
                "SELECT * FROM Products where ClientBusinessId = @ClientBusinessId and IsDeleted=0;",
                new List<KeyValuePair<string, object>>() {
                 new KeyValuePair < string, object >( "@ClientBusinessId", Program.ClientBusiness.ClientBusinessId),
                });
            return dt;
        }
        /// <summary>
        /// Returns an empty table when the id is unknown, belongs to another business or is flagged
        /// as deleted, so callers should check the row count before reading.
        /// </summary>
        public DataTable GetSingleDt(int productId)
        {
            var dt = _mainData.ExecuteQueryDt(
                "SELECT * FROM Products where ClientBusinessId = @ClientBusinessId and IsDeleted=0 and ProductId=@ProductId",
                new List<KeyValuePair<string, object>>() {
                 new KeyValuePair < string, object >( "@ClientBusinessId", Program.ClientBusiness.ClientBusinessId),
                 new KeyValuePair < string, object >( "@ProductId", productId),
                });
            return dt;
        }
    }
}

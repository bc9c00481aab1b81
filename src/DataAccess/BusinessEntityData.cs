/*
 * Reads and writes business entity rows through a private MainData bound to the VELVOVEX
 * connection, sending adds, updates and deletes to stored procedures and reads to parameterized
 * SQL. Add and Update first run DataTrimmer.TrimAll on the model, then upper-case the names and
 * address and lower-case the email and website before sending them. Every write stamps the acting
 * user from Program.LoggedInUser and the list read scopes rows by Program.ClientBusiness, so both
 * must be set before those calls. Each write turns the procedure's scalar result into a bool by
 * testing it against zero.
 */
using System.Collections.Generic;
using System.Data;
using VELVOVEX.Desktop.Logics;
using VELVOVEX.Desktop.Models;

namespace VELVOVEX.Desktop.DataAccess
{
    public class BusinessEntityData
    {
        /// <summary>
        /// Each instance builds its own MainData for the VELVOVEX connection key.
        /// </summary>
        MainData _mainData = new MainData(ConnString.VELVOVEX);


        /// <summary>
        /// Inserts a new entity; EntityType and ClientBusinessId are taken from the model, so the
        /// caller decides which client and kind the row belongs to.
        /// </summary>
        public bool Add(BusinessEntityModel model)
        {
            // Trimming happens before case-folding; FullName, BusinessName, Address, Email and
            // Website must be non-null by the time ToUpper or ToLower runs, or a
            // NullReferenceException is thrown.
            DataTrimmer.TrimAll(model);
            var id = _mainData.ExecuteScalarProcedure(
                "usp_BusinessEntities_Add",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@FullName", model.FullName.ToUpper()),
                    new KeyValuePair<string, object>("@BusinessName", model.BusinessName.ToUpper()),
                    new KeyValuePair<string, object>("@Ntn", model.Ntn),
                    new KeyValuePair<string, object>("@Cnic", model.Cnic),
                    new KeyValuePair<string, object>("@Province", model.Province),
                    new KeyValuePair<string, object>("@City", model.City),
                    new KeyValuePair<string, object>("@Address", model.Address.ToUpper()),
                    new KeyValuePair<string, object>("@RegistrationType", model.RegistrationType),
                    new KeyValuePair<string, object>("@BusinessType", model.BusinessType),
                    new KeyValuePair<string, object>("@EntityType", model.EntityType),
                    new KeyValuePair<string, object>("@PhoneNo", model.PhoneNo),
                    new KeyValuePair<string, object>("@MobileNo", model.MobileNo),
                    new KeyValuePair<string, object>("@Email", model.Email.ToLower()),
                    new KeyValuePair<string, object>("@Website", model.Website.ToLower()),
                    new KeyValuePair<string, object>("@ClientBusinessId", model.ClientBusinessId),
                    new KeyValuePair<string, object>("@IsActive", model.IsActive),
                    new KeyValuePair<string, object>("@CreatedBy", Program.LoggedInUser.UserId)});
            // Success means the scalar is positive: a result of 0 gives false, and a result of 15
            // gives true.
            return id > 0;
        }

        /// <summary>
        /// Uses the same trimming and case rules as Add and picks the row by BusinessEntityId;
        /// unlike Add, EntityType and ClientBusinessId are not sent.
        /// </summary>
        public bool Update(BusinessEntityModel model)
        {
            DataTrimmer.TrimAll(model);
            var rows = _mainData.ExecuteScalarProcedure(
                "uspUpdateBusinessEntities",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@BusinessEntityId", model.BusinessEntityId),
                    new KeyValuePair<string, object>("@FullName", model.FullName.ToUpper()),
                    new KeyValuePair<string, object>("@BusinessName", model.BusinessName.ToUpper()),
                    new KeyValuePair<string, object>("@Ntn", model.Ntn),
                    new KeyValuePair<string, object>("@Cnic", model.Cnic),
                    new KeyValuePair<string, object>("@Province", model.Province),
                    new KeyValuePair<string, object>("@City", model.City),
                    new KeyValuePair<string, object>("@Address", model.Address.ToUpper()),
                    new KeyValuePair<string, object>("@RegistrationType", model.RegistrationType),
                    new KeyValuePair<string, object>("@BusinessType", model.BusinessType),
                    new KeyValuePair<string, object>("@PhoneNo", model.PhoneNo),
                    new KeyValuePair<string, object>("@MobileNo", model.MobileNo),
                    new KeyValuePair<string, object>("@Email", model.Email.ToLower()),
                    new KeyValuePair<string, object>("@Website", model.Website.ToLower()),
                    new KeyValuePair<string, object>("@IsActive", model.IsActive),
                    new KeyValuePair<string, object>("@UpdatedBy", Program.LoggedInUser.UserId)});
            // Returns true only when the procedure's scalar result is above zero.
            return rows > 0;
        }

        /// <summary>
        /// Reads only BusinessEntityId from the model, so a model holding just the id is enough; no
        /// trimming is done here.
        /// </summary>
        public bool Delete(BusinessEntityModel model)
        {
            var rows = _mainData.ExecuteScalarProcedure(
                "uspDeleteBusinessEntities",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@BusinessEntityId", model.BusinessEntityId),
                    new KeyValuePair<string, object>("@DeletedBy", Program.LoggedInUser.UserId)});
            return rows > 0;
        }

        /// <summary>
        /// Lists non-deleted entities of one EntityType for the current client business; entityType
        /// is compared with the EntityType column exactly as given.
        /// </summary>
        public DataTable GetDataDt(string entityType)
        {
            var dt = _mainData.ExecuteQueryDt(
                "SELECT * FROM BusinessEntities where ClientBusinessId = @ClientBusinessId and EntityType = @EntityType and IsDeleted=0;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair < string, object >( "@EntityType", entityType),
                    new KeyValuePair < string, object >( "@ClientBusinessId", Program.ClientBusiness.ClientBusinessId),
                });
            return dt;
        }

        /// <summary>
        /// Filters only by id and IsDeleted=0, so a deleted or unknown id yields no rows.
        /// </summary>
        public DataTable GetCustomerByIdDt(int customerId)
        {
            var dt = _mainData.ExecuteQueryDt(
                "SELECT * FROM BusinessEntities where BusinessEntityId = @CustomerId and IsDeleted=0;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair < string, object >("@CustomerId", customerId),
                });
            return dt;
        }
    }
}

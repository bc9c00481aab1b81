/*
 * Persists client records in the Clients table on ConnString.Beldario. Each method builds a
 * parameter list for one SQL statement and runs it through the shared MainData instance. Add works
 * out the next ClientId itself from the current maximum, while Update and Delete act on an
 * existing ClientId. Delete only flags a row, and GetDataDt stops returning it because that query
 * filters on IsDeleted = 0. The audit columns are filled from Program.LoggedInUser, so a user must
 * be signed in before any write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VELVOVEX.Desktop.Logics;
using VELVOVEX.Desktop.Models;

namespace VELVOVEX.Desktop.DataAccess
{
    public class ClientData
    {
        MainData _mainData = new MainData(ConnString.Beldario);


        /// <summary>
        /// Returns true when the insert reports at least one affected row. IsActive is always
        /// stored as true here, whatever the model holds, and CreatedAt takes the current local
        /// time.
        /// </summary>
        public bool Add(ClientModel model)
        {
            DataTrimmer.TrimAll(model);
            var rows = _mainData.ExecuteQuery(
                "INSERT INTO Clients(ClientId,ClientName,MobileNo,Email,Province,City,Address,CreatedBy,CreatedAt,IsActive) " +
                "VALUES (@ClientId,@ClientName,@MobileNo,@Email,@Province,@City,@Address,@CreatedBy,@CreatedAt,@IsActive);",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@ClientId", GetNewId()),
                    new KeyValuePair<string, object>("@ClientName", model.ClientName),
                    new KeyValuePair<string, object>("@MobileNo", model.MobileNo),
                    new KeyValuePair<string, object>("@Email", model.Email),
                    new KeyValuePair<string, object>("@Province", model.Province),
                    new KeyValuePair<string, object>("@City", model.City),
                    new KeyValuePair<string, object>("@Address", model.Address),
                    new KeyValuePair<string, object>("@IsActive", true),
                    new KeyValuePair<string, object>("@CreatedBy", Program.LoggedInUser.UserId),
                    new KeyValuePair<string, object>("@CreatedAt", DateTime.Now)});
            return rows > 0;
        }

        /// <summary>
        /// Overwrites every editable column of the row matching model.ClientId, including IsActive
        /// taken from the model. Returns false when no row has that id.
        /// </summary>
        public bool Update(ClientModel model)
        {
            DataTrimmer.TrimAll(model);
            var rows = _mainData.ExecuteQuery(
                "UPDATE Clients SET ClientName=@ClientName,MobileNo=@MobileNo,Email=@Email,Province=@Province,City=@City,Address=@Address," +
                "UpdatedBy=@UpdatedBy,UpdatedAt=@UpdatedAt,IsActive=@IsActive WHERE ClientId=@ClientId;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@ClientId", model.ClientId),
                    new KeyValuePair<string, object>("@ClientName", model.ClientName),
                    new KeyValuePair<string, object>("@MobileNo", model.MobileNo),
                    new KeyValuePair<string, object>("@Email", model.Email),
                    new KeyValuePair<string, object>("@Province", model.Province),
                    new KeyValuePair<string, object>("@City", model.City),
                    new KeyValuePair<string, object>("@Address", model.Address),
                    new KeyValuePair<string, object>("@IsActive", model.IsActive),
                    new KeyValuePair<string, object>("@UpdatedBy", Program.LoggedInUser.UserId),
                    new KeyValuePair<string, object>("@UpdatedAt", DateTime.Now)});
            return rows > 0;
        }

        /// <summary>
        /// Soft delete: the row stays in Clients with IsDeleted set to 1. The WHERE clause does not
        /// check IsDeleted, so deleting a client that is already deleted still returns true and
        /// overwrites DeletedBy and DeletedAt.
        /// </summary>
        public bool Delete(ClientModel model)
        {
            var rows = _mainData.ExecuteQuery(
                "update Clients set IsDeleted=1,DeletedBy=@DeletedBy,DeletedAt=@DeletedAt where ClientId=@ClientId;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@"+nameof(model.ClientId), model.ClientId),
                    new KeyValuePair < string, object >("@DeletedBy", Program.LoggedInUser.UserId),
                    new KeyValuePair < string, object >( "@DeletedAt", DateTime.Now)});
            return rows > 0;
        }

        public DataTable GetDataDt()
        {
            var dt = _mainData.ExecuteQueryDt(
                "select * from Clients where IsDeleted = 0;",
                new List<KeyValuePair<string, object>>() {
                });
            return dt;
        }

        /// <summary>
        /// The next id is the highest existing ClientId plus one, so a maximum of 41 gives 42.
        /// ISNULL in GetMaxId turns an empty table into 0, so the first client gets 1. Flagged rows
        /// still count, because the query does not filter on IsDeleted.
        /// </summary>
        int GetNewId()
        {
            return GetMaxId() + 1;
        }
        int GetMaxId()
        {
            return _mainData.ExecuteScalar(
                "SELECT ISNULL(MAX(ClientId), 0) AS MaxClientId FROM Clients;",
                new List<KeyValuePair<string, object>>());
        }
    }
}

/*
 * Reads and writes rows of the ClientBusinesses table through one shared MainData instance. Each
 * write trims or stamps its values, binds them as named parameters and reports success as a
 * positive result from ExecuteQuery. Deletion only sets IsDeleted, and every read filters those
 * rows out. Two flag setters change a single column on a row that Add and Update otherwise leave
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VELVOVEX.Desktop.Logics;
using VELVOVEX.Desktop.Models;
using ParameterList = System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>>;

namespace VELVOVEX.Desktop.TALREVODataAccess
{
    /// <summary>
    /// Each instance makes its own MainData, so callers can create one per use without sharing
    /// state between instances.
    /// </summary>
    public  class ClientBusinessData
    {

        /// <summary>
        /// All methods go through this one object, built with ConnString.Beldario, so every query
        /// in the class hits the same database.
        /// </summary>
        MainData _mainData = new MainData(ConnString.Beldario);
        /// <summary>
        /// Inserts a new business and returns true when ExecuteQuery gives a count above zero.
        /// CreatedBy comes from Program.LoggedInUser.UserId, so a logged-in user must be set before
        /// calling. CreatedAt is the local clock, not a value from the model. No ClientBusinessId
        /// is supplied here, so the table has to assign it.
        /// </summary>
        public bool Add(ClientBusinessModel model)
        {
            // Runs the model through DataTrimmer.TrimAll before any value is read, so the trimmed
            // values are the ones stored.
            DataTrimmer.TrimAll(model);

            return _mainData.ExecuteQuery("INSERT INTO ClientBusinesses(" +
                "OwnerName,BusinessName,ShortName,Ntn,Cnic,PhoneNo,Province,City,Address,Email,Website," +
                "Type,SubDate,SubExpiryDate,SbxStr,PrdStr,ClientId," +
                "CreatedBy,CreatedAt,IsActive)" +
                " VALUES (" +
                "@OwnerName,@BusinessName,@ShortName,@Ntn,@Cnic,@PhoneNo,@Province,@City,@Address,@Email,@Website," +
                "@Type,@SubDate,@SubExpiryDate,@SbxStr,@PrdStr,@ClientId," +
                "@CreatedBy,@CreatedAt,@IsActive);",
                new ParameterList()
                {
                    new KeyValuePair<string, object>("@OwnerName",model.OwnerName),
                    new KeyValuePair<string, object>("@BusinessName",model.BusinessName),
                    new KeyValuePair<string, object>("@ShortName",model.ShortName),
                    new KeyValuePair<string, object>("@Ntn",model.Ntn),
                    new KeyValuePair<string, object>("@Cnic",model.Cnic),

                    new KeyValuePair<string, object>("@PhoneNo",model.PhoneNo),
                    new KeyValuePair<string, object>("@Province",model.Province),
                    new KeyValuePair<string, object>("@City",model.City),
                    new KeyValuePair<string, object>("@Address",model.Address),
                    new KeyValuePair<string, object>("@Email",model.Email),
                    new KeyValuePair<string, object>("@Website",model.Website),

                    new KeyValuePair<string, object>("@Type",model.Type),
                    new KeyValuePair<string, object>("@SubDate",model.SubDate),
                    new KeyValuePair<string, object>("@SubExpiryDate",model.SubExpiryDate),
                    new KeyValuePair<string, object>("@SbxStr",model.SbxStr),
                    new KeyValuePair<string, object>("@PrdStr",model.PrdStr),

                    new KeyValuePair<string, object>("@ClientId",model.ClientId),

                    new KeyValuePair<string, object>("@IsActive",model.IsActive),
                    new KeyValuePair<string, object>("@CreatedBy",Program.LoggedInUser.UserId),
                    new KeyValuePair<string, object>("@CreatedAt",DateTime.Now),


                }
                ) > 0;

        }
        /// <summary>
        /// Overwrites the editable columns of the row whose ClientBusinessId matches the model.
        /// SubDate, SubExpiryDate, the CreatedBy/CreatedAt stamps and the two flags set by the
        /// methods below are not in the SET list, so an update keeps them as they were. A row
        /// already marked IsDeleted still matches the WHERE clause and is updated.
        /// </summary>
        public bool Update(ClientBusinessModel model)
        {
            DataTrimmer.TrimAll(model);
            return _mainData.ExecuteQuery("UPDATE ClientBusinesses SET " +
                "OwnerName=@OwnerName,BusinessName=@BusinessName,ShortName=@ShortName,Ntn=@Ntn,Cnic=@Cnic," +
                "PhoneNo=@PhoneNo,Province=@Province,City=@City,Address=@Address,Email=@Email,Website=@Website," +
                "SbxStr=@SbxStr,PrdStr=@PrdStr,Type=@Type,"+
                "ClientId=@ClientId," +
                "UpdatedBy=@UpdatedBy,UpdatedAt=@UpdatedAt," +
                "IsActive=@IsActive" +
                " WHERE ClientBusinessId=@ClientBusinessId;",

                new ParameterList()
                {
                    new KeyValuePair<string, object>("@ClientBusinessId",model.ClientBusinessId),
                    new KeyValuePair<string, object>("@OwnerName",model.OwnerName),
                    new KeyValuePair<string, object>("@BusinessName",model.BusinessName),
                    new KeyValuePair<string, object>("@ShortName",model.ShortName),
                    new KeyValuePair<string, object>("@Ntn",model.Ntn),
                    new KeyValuePair<string, object>("@Cnic",model.Cnic),

                    new KeyValuePair<string, object>("@PhoneNo",model.PhoneNo),
                    new KeyValuePair<string, object>("@Province",model.Province),
                    new KeyValuePair<string, object>("@City",model.City),
                    new KeyValuePair<string, object>("@Address",model.Address),
                    new KeyValuePair<string, object>("@Email",model.Email),
                    new KeyValuePair<string, object>("@Website",model.Website),

                    new KeyValuePair<string, object>("@Type",model.Type),

                    new KeyValuePair<string, object>("@SbxStr",model.SbxStr),
                    new KeyValuePair<string, object>("@PrdStr",model.PrdStr),

                    new KeyValuePair<string, object>("@ClientId",model.ClientId),

                    new KeyValuePair<string, object>("@IsActive",model.IsActive),

                    new KeyValuePair<string, object>("@UpdatedBy",Program.LoggedInUser.UserId),
                    new KeyValuePair<string, object>("@UpdatedAt",DateTime.Now),

                }
                ) > 0;
        }
        /// <summary>
        /// Sets IsProductionReady to true and stamps UpdatedBy and UpdatedAt. The value is fixed to
        /// true, so nothing in this class can clear the flag again.
        /// </summary>
        public bool SetAsProductionReady(int clientBusinessId)
        {
            return _mainData.ExecuteQuery("UPDATE ClientBusinesses SET " +
                "IsProductionReady=@IsProductionReady," +
                "UpdatedBy=@UpdatedBy,UpdatedAt=@UpdatedAt" +
                " WHERE ClientBusinessId=@ClientBusinessId;",

                new ParameterList()
                {
                    new KeyValuePair<string, object>("@ClientBusinessId",clientBusinessId),
                    new KeyValuePair<string, object>("@IsProductionReady",true),
                    new KeyValuePair<string, object>("@UpdatedBy",Program.LoggedInUser.UserId),
                    new KeyValuePair<string, object>("@UpdatedAt",DateTime.Now),

                }
                ) > 0;
        }
        /// <summary>
        /// Like SetAsProductionReady, but for IsSubscriptionExpired. It touches only the flag and
        /// the update stamps, leaving SubExpiryDate unchanged.
        /// </summary>
        public bool SetSubscriptionAsExpired(int clientBusinessId)
        {
            return _mainData.ExecuteQuery("UPDATE ClientBusinesses SET " +
                "IsSubscriptionExpired=@IsSubscriptionExpired," +
                "UpdatedBy=@UpdatedBy,UpdatedAt=@UpdatedAt" +
                " WHERE ClientBusinessId=@ClientBusinessId;",

                new ParameterList()
                {
                    new KeyValuePair<string, object>("@ClientBusinessId",clientBusinessId),
                    new KeyValuePair<string, object>("@IsSubscriptionExpired",true),
                    new KeyValuePair<string, object>("@UpdatedBy",Program.LoggedInUser.UserId),
                    new KeyValuePair<string, object>("@UpdatedAt",DateTime.Now),

                }
                ) > 0;
        }
        public bool Delete(ClientBusinessModel model)
        {
            return _mainData.ExecuteQuery(
                "update ClientBusinesses set IsDeleted=1," +
                "DeletedBy=@DeletedBy,DeletedAt=@DeletedAt" +
                " where ClientBusinessId=@ClientBusinessId;",
                new ParameterList()
                {
                    new KeyValuePair<string, object>("@"+nameof(model.ClientBusinessId),model.ClientBusinessId),

                    new KeyValuePair<string, object>("@DeletedBy",Program.LoggedInUser.UserId),
                    new KeyValuePair<string, object>("@DeletedAt",DateTime.Now),

                }) > 0;
        }

       

        /// <summary>
        /// Returns every business not soft-deleted. An empty parameter list is passed because the
        /// query has no placeholders.
        /// </summary>
        public DataTable GetDataDt()
        {
            return _mainData.ExecuteQueryDt("SELECT * FROM ClientBusinesses where IsDeleted=0;", new List<KeyValuePair<string, object>>());
        }
        /// <summary>
        /// Same filter as above, narrowed to one client's businesses.
        /// </summary>
        public DataTable GetDataDt(int clientId)
        {
            return _mainData.ExecuteQueryDt("SELECT * FROM ClientBusinesses where ClientId=@ClientId and IsDeleted=0;", new ParameterList() { new KeyValuePair<string, object>("@ClientId", clientId) });
        }
        /// <summary>
        /// Looks a business up by its own id. A deleted row is filtered out just like a missing
        /// one, so callers can't tell the two cases apart from the result.
        /// </summary>
        public DataTable GetDataByClientBusinessDt(int clientBusinessId)
        {
            return _mainData.ExecuteQueryDt("SELECT * FROM ClientBusinesses where ClientBusinessId=@ClientBusinessId and IsDeleted=0;", new ParameterList() { new KeyValuePair<string, object>("@ClientBusinessId", clientBusinessId) });
        }       
        /// <summary>
        /// Next id is the current maximum plus one. For example, a highest id of 41 gives 42, and
        /// an empty table gives 0 + 1 = 1.
        /// </summary>
        private int GetNewId()
        {
            return GetMaxId() + 1;
        }
        /// <summary>
        /// ISNULL turns the NULL that MAX gives on an empty table into 0. IsDeleted isn't filtered,
        /// so ids of soft-deleted rows still count toward the maximum.
        /// </summary>
        private int GetMaxId()
        {
            return _mainData.ExecuteScalar("SELECT ISNULL(MAX(ClientBusinessId), 0) AS MaxClientId FROM ClientBusinesses;", new List<KeyValuePair<string, object>>());
        }
    }
}

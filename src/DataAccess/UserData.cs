/*
 * Manages user accounts in the Users table on ConnString.Beldario: login lookup, creation, edits,
 * password changes, soft deletion and lists. Login, insert, edit, password change and single
 * lookup run stored procedures, while deletion and the lists use inline SQL. Add, Update and
 * Delete stamp the acting user from Program.LoggedInUser, but ValidateUser does not read it.
 * Passwords are sent only to usp_Users_Add and usp_Users_ChangePassword, because Update does not
 * pass one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VELVOVEX.Desktop.Logics;
using VELVOVEX.Desktop.Models;

namespace VELVOVEX.Desktop.DataAccess
{
    public class UserData
    {
        MainData _mainData = new MainData(ConnString.Beldario);


        /// <summary>
        /// Returns null when usp_Users_Login yields no rows, so callers must check for null before
        /// use. Otherwise the table is handed to DataConverter.Convert to build the UserModel. The
        /// email and password are passed as given, without going through DataTrimmer.
        /// </summary>
        public UserModel ValidateUser(string email, string password)
        {
            var dt = _mainData.ExecuteProcedureDt(
                "usp_Users_Login",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair <string, object>("@email", email),
                    new KeyValuePair <string, object>("@password", password)});
            if (dt.Rows.Count>0){
                var converter = new DataConverter();
                var model = converter.Convert<UserModel>(dt);
                return model;
            }
            return null;
        }
        /// <summary>
        /// Treats a positive scalar from usp_Users_Add as success, so zero or a negative value
        /// gives false. No UserId is sent, so the procedure decides the new id.
        /// </summary>
        public bool Add(UserModel model)
        {
            DataTrimmer.TrimAll(model);
            var id = _mainData.ExecuteScalarProcedure(
                "usp_Users_Add",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair <string, object>("@FullName", model.FullName),
                    new KeyValuePair <string, object>("@Password", model.Password),
                    new KeyValuePair <string, object>("@MobileNo", model.MobileNo),
                    new KeyValuePair <string, object>("@Email", model.Email),
                    new KeyValuePair <string, object>("@UserTypeId", model.UserTypeId),
                    new KeyValuePair <string, object>("@ClientId", model.ClientId),
                    new KeyValuePair <string, object>("@CreatedBy", Program.LoggedInUser.UserId)});
            return id > 0;
        }

        /// <summary>
        /// Sends identity and status fields but no password, so the stored password is not among
        /// the values passed. The DbResultModel from the procedure is returned as is.
        /// </summary>
        public DbResultModel Update(UserModel model)
        {
            DataTrimmer.TrimAll(model);
            var dbResult = _mainData.ExecuteUpdateProc(
                "usp_Users_Update",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair <string, object>("@UserId", model.UserId),
                    new KeyValuePair <string, object>("@ClientId", model.ClientId),
                    new KeyValuePair <string, object>("@FullName", model.FullName),
                    new KeyValuePair <string, object>("@MobileNo", model.MobileNo),
                    new KeyValuePair <string, object>("@Email", model.Email),
                    new KeyValuePair <string, object>("@IsActive", model.IsActive),
                    new KeyValuePair <string, object>("@UserTypeId", model.UserTypeId),
                    new KeyValuePair <string, object>("@UpdatedBy", Program.LoggedInUser.UserId),
                });
            return dbResult;
        }
        /// <summary>
        /// The extra IsDeleted=0 condition means a second delete of the same user touches no rows
        /// and returns false. This leaves the first DeletedBy and DeletedAt in place.
        /// </summary>
        public bool Delete(UserModel model)
        {
            var rows = _mainData.ExecuteQuery(
                "update Users set IsDeleted=1,DeletedBy=@DeletedBy,DeletedAt=@DeletedAt where UserId=@UserId and IsDeleted=0;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@"+nameof(model.UserId), model.UserId),
                    new KeyValuePair < string, object >("@DeletedBy", Program.LoggedInUser.UserId),
                    new KeyValuePair < string, object >( "@DeletedAt", DateTime.Now)});
            return rows > 0;
        }
        /// <summary>
        /// Takes the id and password directly rather than a model, so the password does not pass
        /// through DataTrimmer.
        /// </summary>
        public DbResultModel UpdatePassword(int userId, string password)
        {
            var dbResult = _mainData.ExecuteUpdateProc(
                "usp_Users_ChangePassword",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@UserId", userId),
                    new KeyValuePair < string, object >("@Password", password),
                });
            return dbResult;
        }

        /// <summary>
        /// Returns the procedure's table without converting it, so callers read the row themselves.
        /// </summary>
        public DataTable GetSingle(int userId)
        {
            var dt = _mainData.ExecuteProcedureDt(
                "usp_Users_GetSingle",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair <string, object>("@UserId", userId),
                });
            return dt;
        }
        public DataTable GetDataDt()
        {
            var dt = _mainData.ExecuteQueryDt(
                "SELECT * FROM Users where IsDeleted=0;",
                new List<KeyValuePair<string, object>>() {
                });
            return dt;
        }
        public DataTable GetUserTypesDt()
        {
            var dt = _mainData.ExecuteQueryDt(
                "SELECT * FROM UserTypes;",
                new List<KeyValuePair<string, object>>() {
                });
            return dt;
        }
        /// <summary>
        /// Narrows the list to one client's users that are not flagged as deleted, while the
        /// parameterless overload returns them across all clients.
        /// </summary>
        public DataTable GetDataDt(int clientId)
        {
            var dt = _mainData.ExecuteQueryDt(
                "SELECT * FROM Users where ClientId=@ClientId and IsDeleted=0;",
                new List<KeyValuePair<string, object>>() {
                    new KeyValuePair<string, object>("@ClientId", clientId),
                });
            return dt;
        }

        /// <summary>
        /// Computes the highest UserId plus one, and ISNULL maps an empty table to 0, so the first
        /// id would be 1. Flagged rows count toward the maximum.
        /// </summary>
        int GetNewId()
        {
            return GetMaxId() + 1;
        }
        int GetMaxId()
        {
            return _mainData.ExecuteScalar(
                "SELECT ISNULL(MAX(UserId), 0) AS MaxUserId FROM Users;",
                new List<KeyValuePair<string, object>>());
        }
    }
}

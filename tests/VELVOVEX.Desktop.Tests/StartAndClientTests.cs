/*
 * Exercises start-up, the client form and the user and business data classes through the screens
 * and data access. Dialogs.Run answers each message box or modal form as it opens and returns the
 * texts it showed, so the asserted messages are in the order they appeared. Records created here
 * get GUID-based names or emails, so a rerun does not match rows left by an earlier run. Most
 * tests call Session.Start; the login test clears LoggedInUser first so the form does the real
 * login.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VELVOVEX.Desktop.DataAccess;
using VELVOVEX.Desktop.Forms;
using VELVOVEX.Desktop.Logics;
using VELVOVEX.Desktop.Models;
using VELVOVEX.Desktop.SetupForms;
using VELVOVEX.Desktop.TALREVODataAccess;
using Xunit;

namespace VELVOVEX.Desktop.Tests
{
    public class StartAndClientTests
    {
        /// <summary>
        /// The form stays open on a refusal, so its DialogResult remains None until a login
        /// succeeds.
        /// </summary>
        static DialogResult Login(LoginForm form, string email, string password, out List<string> messages)
        {
            form.Find<TextBox>("tbEmail").Text = email;
            form.Find<TextBox>("tbPassword").Text = password;
            messages = Dialogs.Run(() => form.Press("btnLogin"));
            return form.DialogResult;
        }

        [Fact]
        public void Login_AdministratorEntersAndTheSessionIsLoaded_WrongOrEmptyIsRefused()
        {
            // LoggedInUser is cleared so the session is loaded here by the form, not left over
            // from another test.
            Program.LoggedInUser = null;
            using (var form = new LoginForm())
            {
                form.Show();
                // An empty email is reported before the password is looked at.
                Assert.Equal(DialogResult.None, Login(form, "", "x", out var messages));
                Assert.Equal(new[] { "Email is required." }, messages);

                Assert.Equal(DialogResult.None, Login(form, Session.AdminEmail, "wrong", out messages));
                Assert.Equal(new[] { "Invalid email or password." }, messages);
                // A refused login leaves no user in the session.
                Assert.Null(Program.LoggedInUser);

                // A successful login opens no message box and closes the form with OK.
                Assert.Equal(DialogResult.OK, Login(form, Session.AdminEmail, Session.AdminPassword, out messages));
                Assert.Empty(messages);
            }
            // After login the session holds the user, the business with its sandbox token, and
            // provinces, cities and transaction types. The first province has id 0, and the
            // start-up path is set.
            Assert.Equal(Session.AdminEmail, Program.LoggedInUser.Email);
            Assert.Equal("VELVOVEX TRADERS", Program.ClientBusiness.BusinessName);
            Assert.Equal("sandbox-token-velvovex-0001", Program.ClientBusiness.SbxStr);
            Assert.Equal(0, Program.Provinces[0].ProvinceId);
            Assert.Contains(Program.Cities, c => c.CityName == "Lahore" && c.ProvinceId == 7);
            Assert.Contains(Program.TransTypes, t => t.TransactionTypeDesc == "Goods at standard rate (default)");
            Assert.False(string.IsNullOrEmpty(Program.StartUpPath));

            using (var main = new MainForm())
                Assert.True(main.IsMdiContainer);
        }

        /// <summary>
        /// Finds rows through a DataTable filter on the exact client name.
        /// </summary>
        static DataRow[] ClientRows(string name) => new ClientData().GetDataDt().Select("ClientName = '" + name + "'");

        /// <summary>
        /// btnNew is pressed first so the form leaves its current record before the find dialog
        /// opens. The dialog answer selects the grid row with the wanted name and presses
        /// btnSelect, which loads that client back into the form.
        /// </summary>
        static void FindClient(ClientForm form, string name)
        {
            form.Press("btnNew");
            Dialogs.Run(() => form.Press("btnFind"), f =>
            {
                var grid = f.Find<DataGridView>("dgvItems");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ClientName"].Value == name).Cells[0];
                f.Press("btnSelect");
            });
        }

        [Fact]
        public void ClientForm_SavesFindsUpdatesAndDeletesAClient()
        {
            Session.Start();
            var name = "CLIENT " + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var form = new ClientForm())
            {
                form.Show();
                form.Press("btnNew");
                form.Find<TextBox>("tbName").Text = name;
                form.Find<TextBox>("tbMobileNo").Text = "03001234567";
                form.Find<TextBox>("tbEmail").Text = "client@example.pk";
                // Setting the province refills the city combo with only that province's cities, in
                // the order asserted.
                form.Find<ComboBox>("cbProvince").SelectedValue = 8;
                Assert.Equal(new[] { "Hyderabad", "Karachi", "Sukkur" },
                    form.Find<ComboBox>("cbCity").Items.Cast<CityModel>().Select(c => c.CityName).ToArray());
                form.Find<ComboBox>("cbCity").Text = "Karachi";
                // Saving stores the province and city by name, as the row read back shows.
                Assert.Equal(new[] { "Client information was added successfully." }, Dialogs.Run(() => form.Press("btnSave")));
                var row = ClientRows(name).Single();
                Assert.Equal("Sindh", row["Province"]);
                Assert.Equal("Karachi", row["City"]);

                FindClient(form, name);
                // A found client fills tbId with its ClientId, so update and delete act on that
                // row.
                Assert.Equal(row["ClientId"].ToString(), form.Find<TextBox>("tbId").Text);
                Assert.Equal("Karachi", form.Find<ComboBox>("cbCity").Text);

                form.Find<TextBox>("tbAddress").Text = "NEW ADDRESS";
                form.Find<CheckBox>("checkActive").Checked = false;
                Assert.Equal(new[] { "Client information was updated successfully." }, Dialogs.Run(() => form.Press("btnUpdate")));
                // The client is read back through DataConverter to check the fields as stored, not
                // as the form still shows them.
                var updated = new DataConverter().ConvertToList<ClientModel>(new ClientData().GetDataDt()).Single(c => c.ClientName == name);
                Assert.Equal("NEW ADDRESS", updated.Address);
                Assert.False(updated.IsActive);
                // The read-back model also carries UpdatedBy and UpdatedAt, and updating with it
                // must still succeed.
                Assert.True(new ClientData().Update(updated)); // read back, it holds UpdatedBy and UpdatedAt

                FindClient(form, name);
                // Answers are used in the order the dialogs open: Yes confirms the delete, then Ok
                // closes the success message.
                Assert.Equal(new[] { "Are you sure you want to delete this?", "Client was deleted successfully." },
                    Dialogs.Run(() => form.Press("btnDelete"), Dialogs.Yes, Dialogs.Ok));
                Assert.Empty(ClientRows(name));
            }
        }

        [Fact]
        public void ClientForm_RefusesMissingOrInvalidFields()
        {
            Session.Start();
            using (var form = new ClientForm())
            {
                form.Show();
                form.Press("btnNew");
                // Fields are checked one at a time in this order: name, mobile, email, province.
                // Each press reports only the first failure.
                Assert.Equal(new[] { "Client Name is required." }, Dialogs.Run(() => form.Press("btnSave")));
                form.Find<TextBox>("tbName").Text = "NO PROVINCE";
                form.Find<TextBox>("tbMobileNo").Text = "123";
                Assert.Equal(new[] { "Invalid Mobile number." }, Dialogs.Run(() => form.Press("btnSave")));
                form.Find<TextBox>("tbMobileNo").Text = "03001234567";
                form.Find<TextBox>("tbEmail").Text = "bad@";
                Assert.Equal(new[] { "Invalid email address." }, Dialogs.Run(() => form.Press("btnSave")));
                // An empty email passes the email check, so the next failure reported is the
                // missing province.
                form.Find<TextBox>("tbEmail").Text = "";
                Assert.Equal(new[] { "Province is required." }, Dialogs.Run(() => form.Press("btnSave")));
                // No refused save wrote a row.
                Assert.Empty(ClientRows("NO PROVINCE"));
            }
        }

        [Fact]
        public void PurchaseTypeSelection_GoClosesWithTheChosenType()
        {
            using (var form = new PurchaseTypeSelectionForm())
            {
                // The Shown handler makes the choice and presses Go, so ShowDialog returns without
                // anyone clicking.
                form.Shown += (s, e) => { form.Find<RadioButton>("rbLocal").Checked = true; form.Press("btnGo"); };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(Enums.PurchaseType.Local, form.PurchaseType);
            }
        }

        [Fact]
        public void UserData_AddsUpdatesChangesPasswordAndDeletes()
        {
            Session.Start();
            var data = new UserData();
            var email = Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.pk";
            // The spaces around FullName are trimmed on add, as the name read back shows.
            Assert.True(data.Add(new UserModel { FullName = " CLERK ", Password = "First@1", MobileNo = "03001112223", Email = email, UserTypeId = 2, ClientId = 1 }));
            var user = data.ValidateUser(email, "First@1");
            Assert.Equal("CLERK", user.FullName);
            Assert.Contains(data.GetDataDt(1).Rows.Cast<DataRow>(), r => (string)r["Email"] == email);
            Assert.Contains(data.GetUserTypesDt().Rows.Cast<DataRow>(), r => (string)r["UserType"] == "Administrator");

            user.FullName = "CHIEF CLERK";
            var result = data.Update(user);
            Assert.True(result.IsSuccess, result.ResultMessage);
            Assert.Equal("CHIEF CLERK", data.GetSingle(user.UserId).Rows[0]["FullName"]);
            // Updating a UserId that has no row gives ResultCode 0 instead of throwing.
            Assert.Equal(0, data.Update(new UserModel { UserId = -1 }).ResultCode);

            // After a password change the old password no longer validates and the new one does.
            Assert.True(data.UpdatePassword(user.UserId, "Second@2").IsSuccess);
            Assert.Null(data.ValidateUser(email, "First@1"));
            Assert.NotNull(data.ValidateUser(email, "Second@2"));

            // A deleted user can no longer log in and no longer appears in the user list.
            Assert.True(data.Delete(user));
            Assert.Null(data.ValidateUser(email, "Second@2"));
            Assert.DoesNotContain(data.GetDataDt().Rows.Cast<DataRow>(), r => (string)r["Email"] == email);
        }

        [Fact]
        public void ExecuteUpdateProc_GivesErrorCodesWhenTheCallFails()
        {
            // ExecuteUpdateProc reports failures as result codes: -500 when the procedure does not
            // exist.
            var db = new MainData(ConnString.Beldario);
            var noSuchProcedure = db.ExecuteUpdateProc("usp_Users_NoSuchProcedure", new List<KeyValuePair<string, object>>());
            Assert.Equal(-500, noSuchProcedure.ResultCode);

            // -501 when the procedure runs but returns no result code, as the single-user read
            // does.
            var noResultCode = db.ExecuteUpdateProc("usp_Users_GetSingle", new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("@UserId", 1) });
            Assert.Equal(-501, noResultCode.ResultCode);
        }

        [Fact]
        public void ClientBusinessData_AddsUpdatesFlagsAndDeletes()
        {
            Session.Start();
            var data = new ClientBusinessData();
            var name = "BUSINESS " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The model is read back from the table so its generated ClientBusinessId can be used
            // by the calls that follow.
            Assert.True(data.Add(new ClientBusinessModel { BusinessName = name, Ntn = "7654321", Type = "Company", SubDate = DateTime.Today, SubExpiryDate = DateTime.Today.AddYears(1), ClientId = 1 }));
            var model = new DataConverter().ConvertToList<ClientBusinessModel>(data.GetDataDt(1)).Single(b => b.BusinessName == name);

            model.ShortName = "SHORT";
            Assert.True(data.Update(model));
            // The production-ready and expired flags are stored, and are read back as boolean
            // true.
            Assert.True(data.SetAsProductionReady(model.ClientBusinessId));
            Assert.True(data.SetSubscriptionAsExpired(model.ClientBusinessId));
            var row = data.GetDataByClientBusinessDt(model.ClientBusinessId).Rows[0];
            Assert.Equal("SHORT", row["ShortName"]);
            Assert.Equal(true, row["IsProductionReady"]);
            Assert.Equal(true, row["IsSubscriptionExpired"]);

            Assert.True(data.Delete(model));
            // After delete, neither the single-business query nor the full list returns the row.
            Assert.Empty(data.GetDataByClientBusinessDt(model.ClientBusinessId).Rows);
            Assert.DoesNotContain(data.GetDataDt().Rows.Cast<DataRow>(), r => (string)r["BusinessName"] == name);
        }
    }
}

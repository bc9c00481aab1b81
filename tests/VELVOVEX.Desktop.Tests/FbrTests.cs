/*
 * Checks FBRApiMgr's gateway lookups, registration queries and invoice submission against the data
 * the gateway returns. xUnit builds a new instance for each test, so the constructor logs in once
 * per process and gives every test its own empty StartUpPath. That keeps the log files SubmitData
 * writes countable per test. Invoice builds a one-item header, NewSaleInvoice adds the
 * SaleInvoices row it is submitted for, and StoredNumber reads back the FBRInvoiceNo that a
 * successful submission writes. Program.ClientBusiness is shared process state, so tests that
 * change it put the old values back in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FBRDigitalSaleInvoice.Logics;
using VELVOVEX.Desktop.DataAccess;
using VELVOVEX.Desktop.FBRModels;
using VELVOVEX.Desktop.Logics;
using Xunit;

namespace VELVOVEX.Desktop.Tests
{
    public class FbrTests
    {
        /// <summary>
        /// Recreated for every test along with the class instance, so no manager state carries
        /// between tests.
        /// </summary>
        readonly FBRApiMgr _mgr = new FBRApiMgr();

        public FbrTests()
        {
            // Session.Start only logs in while Program.LoggedInUser is null, so later tests reuse
            // the first test's session.
            Session.Start();
            // A fresh GUID folder per test means the Directory.GetFiles counts below see only the
            // logs this test wrote.
            Program.StartUpPath = Path.Combine(Path.GetTempPath(), "velvovex-tests", Guid.NewGuid().ToString());
        }

        [Fact]
        public async Task Lookups_ReturnWhatTheGatewayHoldsForTheIdAsked()
        {
            // Tax rates for id 75 come back as exactly two entries in this order; the indexing on
            // the next line depends on that order.
            Assert.Equal(new[] { 728, 734 }, (await _mgr.GetTaxRates(75)).Select(r => r.ratE_ID).ToArray());
            Assert.Equal(18m, (await _mgr.GetTaxRates(75))[1].ratE_VALUE);
            // An id the gateway does not know gives an empty list, not null or an exception; the
            // other lookups below behave the same.
            Assert.Empty(await _mgr.GetTaxRates(999));
            Assert.Equal("Ninth Schedule", (await _mgr.GetSroSchedules(734)).Single().srO_DESC);
            Assert.Empty(await _mgr.GetSroSchedules(1));
            // UoM lookup is keyed by HS code text, and its results keep the gateway's order.
            Assert.Equal(new[] { "Meter", "KG" }, (await _mgr.GetUoM("8544.4990")).Select(u => u.description).ToArray());
            Assert.Empty(await _mgr.GetUoM("0000.0000"));
            Assert.Equal(new[] { 724, 725 }, (await _mgr.GetSroItems(7)).Select(i => i.srO_ITEM_ID).ToArray());
            Assert.Empty(await _mgr.GetSroItems(1));
        }

        [Fact]
        public async Task Registration_TypeAndStatusOfRegisteredAndUnregisteredNumbers()
        {
            var type = await _mgr.GetRegistrationType();
            Assert.Equal("00", type.statuscode);
            Assert.Equal("Registered", type.REGISTRATION_TYPE);
            Assert.Equal("Active", (await _mgr.GetRegistrationStatus()).status);

            // Keep the logged-in business's NTN and Type so finally can restore them for tests
            // that run later.
            var ntn = Program.ClientBusiness.Ntn;
            var businessType = Program.ClientBusiness.Type;
            try
            {
                // With this NTN the gateway reports the unregistered type, with status code "01"
                // instead of "00".
                Program.ClientBusiness.Ntn = "1000001";
                type = await _mgr.GetRegistrationType();
                Assert.Equal("01", type.statuscode);
                Assert.Equal("unregistered", type.REGISTRATION_TYPE);
                Assert.Equal("In-Active", (await _mgr.GetRegistrationStatus()).status);

                // Same unregistered NTN, but with Type set to Individual the status comes back
                // Active, so the status query depends on the business Type as well as the NTN.
                Program.ClientBusiness.Type = Const.Individual;
                Assert.Equal("Active", (await _mgr.GetRegistrationStatus()).status);
            }
            finally
            {
                Program.ClientBusiness.Ntn = ntn;
                Program.ClientBusiness.Type = businessType;
            }
        }

        /// <summary>
        /// Amounts agree with the 18% rate: 400 excluding tax × 0.18 = 72 tax, and 400 + 72 = 472
        /// total. The date uses the yyyy-MM-dd form that the submission accepts.
        /// </summary>
        static FBRSaleInvoiceHeaderModel Invoice(string refNo) => new FBRSaleInvoiceHeaderModel
        {
            InvoiceType = "Sale Invoice", InvoiceDate = DateTime.Today.ToString("yyyy-MM-dd"), InvoiceRefNo = refNo, ScenarioId = "SN001",
            SellerNTNCNIC = Program.ClientBusiness.Ntn, SellerBusinessName = Program.ClientBusiness.BusinessName,
            SellerProvince = "Punjab", SellerAddress = Program.ClientBusiness.Address,
            BuyerNTNCNIC = "7654321", BuyerBusinessName = "BUYER", BuyerProvince = "Sindh", BuyerAddress = "KARACHI", BuyerRegistrationType = "Registered",
            Items =
            {
                new FBRSaleInvoiceItemModel { HsCode = "7217.1010", ProductDescription = "STEEL WIRE", Rate = "18%", UoM = "KG", Quantity = 4,
                    ValueSalesExcludingST = 400, SalesTaxApplicable = 72, TotalValues = 472, SaleType = "Goods at standard rate (default)" }
            }
        };

        /// <summary>
        /// Session.Insert appends LAST_INSERT_ID, so the new InvoiceId comes back for SubmitData to
        /// update.
        /// </summary>
        static int NewSaleInvoice() => Session.Insert($"INSERT INTO SaleInvoices (InvoiceNo, InvoiceDate, CustomerId, ClientBusinessId) VALUES ('SI-F', NOW(), 0, {Program.ClientBusiness.ClientBusinessId});");

        /// <summary>
        /// Single throws unless exactly one row has this id. The value is DBNull while no FBR
        /// number has been stored.
        /// </summary>
        static object StoredNumber(int invoiceId) => new SaleInvoiceData().GetDataDt().Select("InvoiceId = " + invoiceId).Single()["FBRInvoiceNo"];

        [Fact]
        public async Task SubmitData_PostsAValidInvoiceStoresItsNumberAndWritesTheLogs()
        {
            int invoiceId = NewSaleInvoice();
            var refNo = "REF" + invoiceId;
            var number = await _mgr.SubmitData(invoiceId, Invoice(refNo));

            // An accepted invoice number begins with the seller's NTN followed by "DI".
            Assert.StartsWith(Program.ClientBusiness.Ntn + "DI", number);
            Assert.Equal(number, StoredNumber(invoiceId));
            // Each accepted submission leaves one file named after InvoiceRefNo in both the
            // validations and the posts log folders.
            foreach (var log in new[] { "validations", "posts" })
                Assert.Single(Directory.GetFiles(Path.Combine(Program.StartUpPath, "logs", log), refNo + "_*.txt"));

            invoiceId = NewSaleInvoice();
            // A reference containing "/" still posts; the assertion two lines down shows the slash
            // becomes "_" in the log file name.
            number = await _mgr.SubmitData(invoiceId, Invoice("SI/" + invoiceId));
            Assert.Equal(number, StoredNumber(invoiceId));
            Assert.Single(Directory.GetFiles(Path.Combine(Program.StartUpPath, "logs", "posts"), "SI_" + invoiceId + "_*.txt"));
        }

        [Fact]
        public async Task SubmitData_RefusedInvoiceGivesNullAndStoresNothing()
        {
            int invoiceId = NewSaleInvoice();
            var noItems = Invoice("REF" + invoiceId);
            noItems.Items.Clear();
            // An invoice with no items is refused, and SubmitData gives null instead of throwing.
            Assert.Null(await _mgr.SubmitData(invoiceId, noItems));

            var badQuantity = Invoice("REF" + invoiceId);
            // Quantity 0 is also refused. Both refusals reuse the same invoice id, and
            // FBRInvoiceNo stays DBNull.
            badQuantity.Items[0].Quantity = 0;
            Assert.Null(await _mgr.SubmitData(invoiceId, badQuantity));
            Assert.Equal(DBNull.Value, StoredNumber(invoiceId));
        }

        [Fact]
        public async Task SubmitData_UsesProductionPathsAndTokenOnceProductionReady()
        {
            int invoiceId = NewSaleInvoice();
            try
            {
                Program.ClientBusiness.IsProductionReady = true;
                // Once IsProductionReady is set, submission without a production token gives null.
                Assert.Null(await _mgr.SubmitData(invoiceId, Invoice("PRD" + invoiceId)));

                // With a production token set, the same invoice goes through and its number is
                // stored.
                Program.ClientBusiness.PrdStr = "production-token-velvovex-0001";
                var number = await _mgr.SubmitData(invoiceId, Invoice("PRD" + invoiceId));
                Assert.Equal(number, StoredNumber(invoiceId));
            }
            finally
            {
                // Only IsProductionReady is reset; PrdStr keeps the value set above.
                Program.ClientBusiness.IsProductionReady = false;
            }
        }
    }
}

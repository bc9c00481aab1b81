/*
 * Runs xUnit integration tests of the data-access classes against the database. xUnit creates a
 * new instance per test, so the constructor starts a session before each one, and the tests read
 * Program.ClientBusiness and Program.LoggedInUser from it. Helpers add a customer or product under
 * a unique name and return its id, and Session.Insert seeds invoice and warehouse rows with raw
 * SQL. Each test checks only rows it created, found by id or unique code, so rows left by other
 * tests do not affect its asserts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELVOVEX.Desktop.DataAccess;
using VELVOVEX.Desktop.Logics;
using VELVOVEX.Desktop.Models;
using Xunit;

namespace VELVOVEX.Desktop.Tests
{
    public class DataAccessTests
    {
        public DataAccessTests() => Session.Start();

        /// <summary>
        /// Appends the first eight hex digits of a new GUID, upper-cased, so names differ between
        /// runs. For prefix P, a result looks like P 3F2A9C1B.
        /// </summary>
        static string Unique(string prefix) => prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();

        /// <summary>
        /// Finds the new id by taking the single customer row with this name. Single throws if the
        /// name is missing or repeated, which the unique names from callers prevent.
        /// </summary>
        public static int AddCustomer(string name)
        {
            var data = new BusinessEntityData();
            Assert.True(data.Add(new BusinessEntityModel { FullName = "owner", BusinessName = name, Ntn = "7654321", Address = "shop 1, karachi",
                Province = "Sindh", RegistrationType = Const.Registered, EntityType = EntityType.Customer.ToString(),
                Email = "Buyer@Example.PK", ClientBusinessId = Program.ClientBusiness.ClientBusinessId }));
            return new DataConverter().ConvertToList<BusinessEntityModel>(data.GetDataDt(EntityType.Customer.ToString())).Single(b => b.BusinessName == name).BusinessEntityId;
        }

        /// <summary>
        /// Returns whatever ProductData.Add returns, which the tests use as the new ProductId.
        /// </summary>
        public static int AddProduct(string code) =>
            new ProductData().Add(new ProductModel { ProductCode = code, ProductDesc = code + " DESC", Price = 100m, HsCode = "7217.1010", UoMDesc = "KG", IsProduct = true });

        [Fact]
        public void BusinessEntityData_AddsUpdatesListsFindsAndDeletes()
        {
            var data = new BusinessEntityData();
            var name = Unique("BUYER");
            int id = AddCustomer(name);
            var customer = new DataConverter().Convert<BusinessEntityModel>(data.GetCustomerByIdDt(id));
            // The address went in lower case and the email in mixed case, so these asserts check
            // that storing upper-cases one and lower-cases the other.
            Assert.Equal("SHOP 1, KARACHI", customer.Address);
            Assert.Equal("buyer@example.pk", customer.Email);
            Assert.Equal(Program.LoggedInUser.UserId, customer.CreatedBy);
            // A customer must not appear in the supplier list; DataTable.Select filters that table
            // by the new id.
            Assert.Empty(data.GetDataDt(EntityType.Supplier.ToString()).Select("BusinessEntityId = " + id));

            customer.PhoneNo = "02134567890";
            Assert.True(data.Update(customer));
            Assert.Equal("02134567890", data.GetCustomerByIdDt(id).Rows[0]["PhoneNo"]);

            // The second Delete must return false once no row matches.
            Assert.True(data.Delete(customer));
            Assert.Empty(data.GetCustomerByIdDt(id).Rows);
            Assert.False(data.Delete(customer));
        }

        [Fact]
        public void ProductData_AddsUpdatesPricesListsAndDeletes()
        {
            var data = new ProductData();
            var code = Unique("P");
            int id = AddProduct(code);
            Assert.True(id > 0);
            var product = new DataConverter().Convert<ProductModel>(data.GetSingleDt(id));
            Assert.Equal(code + " DESC", product.ProductDesc);

            product.ProductDesc = "RENAMED";
            Assert.True(data.Update(product).IsSuccess);
            // Update returns a result object: an id of -1 gives ResultCode 0 rather than an
            // exception.
            Assert.Equal(0, data.Update(new ProductModel { ProductId = -1 }).ResultCode);
            Assert.True(data.UpdatePrice(new ProductPriceModel { ProductId = id, ProductPrice = 125.5m }));
            Assert.False(data.UpdatePrice(new ProductPriceModel { ProductId = -1, ProductPrice = 1m }));
            var row = data.GetDataDt().Select("ProductId = " + id).Single();
            Assert.Equal("RENAMED", row["ProductDesc"]);
            Assert.Equal(125.5m, row["Price"]);

            Assert.True(data.Delete(product));
            Assert.Empty(data.GetSingleDt(id).Rows);
        }

        [Fact]
        public void InvoiceData_ListsReportsStoresTheFbrNumberAndDeletes()
        {
            int customerId = AddCustomer(Unique("BUYER"));
            int productId = AddProduct(Unique("P"));
            int cb = Program.ClientBusiness.ClientBusinessId;
            // Seeded rows carry worked numbers: 2 at 100 gives Amount 200, 18% tax gives TaxAmt
            // 36, and TotalAmount 236 is their sum.
            int saleId = Session.Insert($"INSERT INTO SaleInvoices (InvoiceNo, InvoiceDate, TotalAmount, CustomerId, ClientBusinessId) VALUES ('SI-1', NOW(), 236, {customerId}, {cb});");
            int saleItemId = Session.Insert($"INSERT INTO SaleInvoiceItems (InvoiceId, ProductId, Quantity, InvPrice, Amount, TaxPercent, TaxAmt) VALUES ({saleId}, {productId}, 2, 100, 200, '18%', 36);");
            // The purchase uses the customer id as SupplierId and warehouse 0. Its item sets no
            // UoM, while AddProduct gave the product UoMDesc KG, which the purchase item row below
            // must show.
            int purchaseId = Session.Insert($"INSERT INTO PurchaseInvoices (InvoiceDate, SupplierId, WarehouseId, ClientBusinessId) VALUES (NOW(), {customerId}, 0, {cb});");
            int purchaseItemId = Session.Insert($"INSERT INTO PurchaseInvoiceItems (InvoiceId, ProductId, Quantity, InvPrice) VALUES ({purchaseId}, {productId}, 5, 80);");

            var sales = new SaleInvoiceData();
            Assert.Single(sales.GetDataDt().Select("InvoiceId = " + saleId));
            Assert.True(sales.AddFBRInvoiceNo(saleId, "1234567DI1"));
            var header = sales.GetDataForInvoiceRepDt(saleId).Rows[0];
            Assert.Equal("1234567DI1", header["FBRInvoiceNo"]);
            Assert.Equal(customerId, header["CustomerId"]);
            Assert.Equal("VELVOVEX TRADERS", header["SellerName"]);

            var saleItems = new SaleInvoiceItemData();
            // Quantity comes back as a double and TaxAmt as a decimal. Assert.Equal compares these
            // as objects, so a value of the wrong numeric type would fail, which is why the d and
            // m suffixes matter.
            Assert.Equal(2d, saleItems.GetDataDt(saleId).Rows[0]["Quantity"]);
            Assert.Equal(36m, saleItems.GetDataForInvoiceItemRepDt(saleId).Rows[0]["TaxAmt"]);
            var purchaseItems = new PurchaseInvoiceItemData();
            var purchaseRow = purchaseItems.GetDataDt(purchaseId).Rows[0];
            Assert.Equal("KG", purchaseRow["UoMDesc"]);
            Assert.Equal(5d, purchaseItems.GetDataForInvoiceItemRepDt(purchaseId).Rows[0]["Quantity"]);

            Assert.True(saleItems.Delete(saleItemId));
            Assert.Empty(saleItems.GetDataDt(saleId).Rows);
            Assert.True(purchaseItems.Delete(purchaseItemId));
            Assert.Empty(purchaseItems.GetDataDt(purchaseId).Rows);
            Assert.True(sales.Delete(saleId));
            Assert.Empty(sales.GetDataDt().Select("InvoiceId = " + saleId));
        }

        // A purchase of 10 and a sale of 4 leave 6 in the warehouse.
        public static int StockOfTen_LessFour(out string code, out int saleId)
        {
            // Seeds its own product, warehouse and a purchase with SupplierId 0. The sale is 4 at
            // 100, giving Amount 400, 18% tax 72, and NetSaleAmt and TotalAmount 472. Callers get
            // code and saleId through out parameters; the stock test discards both.
            code = Unique("P");
            int productId = AddProduct(code);
            int customerId = AddCustomer(Unique("BUYER"));
            int cb = Program.ClientBusiness.ClientBusinessId;
            int warehouseId = Session.Insert("INSERT INTO Warehouses (WHCode, WHName) VALUES ('W1', 'MAIN STORE');");
            int purchaseId = Session.Insert($"INSERT INTO PurchaseInvoices (InvoiceDate, SupplierId, WarehouseId, ClientBusinessId) VALUES (NOW(), 0, {warehouseId}, {cb});");
            Session.Insert($"INSERT INTO PurchaseInvoiceItems (InvoiceId, ProductId, Quantity) VALUES ({purchaseId}, {productId}, 10);");
            saleId = Session.Insert($"INSERT INTO SaleInvoices (InvoiceNo, InvoiceDate, TotalAmount, CustomerId, WarehouseId, ClientBusinessId) VALUES ('SI-2', NOW(), 472, {customerId}, {warehouseId}, {cb});");
            Session.Insert($"INSERT INTO SaleInvoiceItems (InvoiceId, ProductId, Quantity, InvPrice, Amount, TaxPercent, TaxAmt, NetSaleAmt) VALUES ({saleId}, {productId}, 4, 100, 400, '18%', 72, 472);");
            return productId;
        }

        [Fact]
        public void StockDataAccess_GivesPurchasedLessSold()
        {
            int productId = StockOfTen_LessFour(out _, out _);
            // Single expects exactly one stock row for this product, carrying the warehouse and
            // business names alongside the quantity.
            var stock = new DataConverter().ConvertToList<ReportModels.StockReportModel>(new StockDataAccess().GetStockReportDataDt()).Single(s => s.ProductId == productId);
            Assert.Equal(6m, stock.QuantityInStock);
            Assert.Equal("MAIN STORE", stock.WHName);
            Assert.Equal("VELVOVEX TRADERS", stock.BusinessName);
        }

        [Fact]
        public void MainData_BulkInsertWritesEveryRow()
        {
            var code = Unique("BULK");
            var list = new List<ProductModel>
            {
                new ProductModel { ProductCode = code, ProductDesc = "ONE", Price = 1.5m, ClientBusinessId = Program.ClientBusiness.ClientBusinessId },
                new ProductModel { ProductCode = code, ProductDesc = "TWO", Price = 2.5m, ClientBusinessId = Program.ClientBusiness.ClientBusinessId }
            };
            // For two rows, BulkInsert's return value is expected to be 1. The read below
            // separately checks that both rows were written.
            Assert.Equal(1, new MainData(ConnString.VELVOVEX).BulkInsert(list, "Products"));
            // Both rows share one code and Select sorts them by ProductDesc, so ONE comes before
            // TWO and rows[1] holds the 2.5 price.
            var rows = new ProductData().GetDataDt().Select("ProductCode = '" + code + "'", "ProductDesc");
            Assert.Equal(new[] { "ONE", "TWO" }, rows.Select(r => (string)r["ProductDesc"]).ToArray());
            Assert.Equal(2.5m, rows[1]["Price"]);
        }

        [Fact]
        public void MainData_JoinsTheJsonTheServerSplitsAcrossRows()
        {
            // The query yields two one-column rows, '[{"Id":' and '1}]'. ExecuteQueryJson must
            // join them in order into one JSON string.
            var json = new MainData(ConnString.VELVOVEX).ExecuteQueryJson("SELECT '[{\"Id\":' UNION ALL SELECT '1}]';", new List<KeyValuePair<string, object>>());
            Assert.Equal("[{\"Id\":1}]", json);
        }
    }
}

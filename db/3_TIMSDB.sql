-- The business's own data: customers and suppliers, products and prices, warehouses, invoices.
USE TIMSDB;

CREATE TABLE BusinessEntities (
    BusinessEntityId INT AUTO_INCREMENT PRIMARY KEY,
    FullName VARCHAR(100) NOT NULL DEFAULT '',
    BusinessName VARCHAR(150) NOT NULL DEFAULT '',
    Ntn VARCHAR(20) NOT NULL DEFAULT '',
    Cnic VARCHAR(20) NOT NULL DEFAULT '',
    Province VARCHAR(50) NOT NULL DEFAULT '',
    City VARCHAR(50) NOT NULL DEFAULT '',
    Address VARCHAR(250) NOT NULL DEFAULT '',
    RegistrationType VARCHAR(20) NOT NULL DEFAULT '',
    BusinessType VARCHAR(50) NOT NULL DEFAULT '',
    EntityType VARCHAR(20) NOT NULL,
    PhoneNo VARCHAR(20) NOT NULL DEFAULT '',
    MobileNo VARCHAR(20) NOT NULL DEFAULT '',
    Email VARCHAR(100) NOT NULL DEFAULT '',
    Website VARCHAR(100) NOT NULL DEFAULT '',
    ClientBusinessId INT NOT NULL,
    CreatedBy INT NOT NULL DEFAULT 0,
    CreatedAt DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy INT NULL,
    UpdatedAt DATETIME NULL,
    DeletedBy INT NULL,
    DeletedAt DATETIME NULL,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    IsActive BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE ProductCategories (
    ProductCategoryId INT AUTO_INCREMENT PRIMARY KEY,
    ProductCategory VARCHAR(100) NOT NULL
);

CREATE TABLE Products (
    ProductId INT AUTO_INCREMENT PRIMARY KEY,
    ProductCode VARCHAR(100) NOT NULL DEFAULT '',
    ProductDesc VARCHAR(250) NOT NULL DEFAULT '',
    Price DECIMAL(18,2) NOT NULL DEFAULT 0,
    TransType VARCHAR(150) NOT NULL DEFAULT '',
    TransTypeId INT NOT NULL DEFAULT 0,
    TaxRateDesc VARCHAR(100) NOT NULL DEFAULT '',
    TaxRateValue VARCHAR(20) NOT NULL DEFAULT '',
    TaxRateId INT NOT NULL DEFAULT 0,
    SroSerNo VARCHAR(50) NOT NULL DEFAULT '',
    SroDesc VARCHAR(250) NOT NULL DEFAULT '',
    SroId INT NOT NULL DEFAULT 0,
    HsCode VARCHAR(20) NOT NULL DEFAULT '',
    UoMDesc VARCHAR(100) NOT NULL DEFAULT '',
    UoMId INT NOT NULL DEFAULT 0,
    SroItemDesc VARCHAR(250) NOT NULL DEFAULT '-',
    SroItemId INT NOT NULL DEFAULT 0,
    IsProduct BOOLEAN NOT NULL DEFAULT 1,
    ClientBusinessId INT NOT NULL,
    ProductCategoryId INT NOT NULL DEFAULT 0,
    CreatedBy INT NOT NULL DEFAULT 0,
    CreatedAt DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy INT NULL,
    UpdatedAt DATETIME NULL,
    DeletedBy INT NULL,
    DeletedAt DATETIME NULL,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    IsActive BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE ProductPrices (
    PriceId INT AUTO_INCREMENT PRIMARY KEY,
    ProductId INT NOT NULL,
    ProductPrice DECIMAL(18,2) NOT NULL,
    EffectiveFrom DATETIME NOT NULL,
    CreatedBy INT NOT NULL DEFAULT 0,
    CreatedAt DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE Warehouses (
    WarehouseId INT AUTO_INCREMENT PRIMARY KEY,
    WHCode VARCHAR(20) NOT NULL DEFAULT '',
    WHName VARCHAR(100) NOT NULL DEFAULT '',
    Location VARCHAR(250) NOT NULL DEFAULT '',
    CreatedBy INT NOT NULL DEFAULT 0,
    CreatedAt DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy INT NULL,
    UpdatedAt DATETIME NULL,
    DeletedBy INT NULL,
    DeletedAt DATETIME NULL,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    IsActive BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE PurchaseInvoices (
    InvoiceId INT AUTO_INCREMENT PRIMARY KEY,
    SupplierInvoiceNo VARCHAR(50) NOT NULL DEFAULT '',
    GDNo VARCHAR(50) NOT NULL DEFAULT '',
    GDDate DATETIME NULL,
    InvoiceDate DATETIME NOT NULL,
    TotalAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    PaymentMode VARCHAR(50) NOT NULL DEFAULT '',
    Remarks VARCHAR(250) NOT NULL DEFAULT '',
    SupplierId INT NOT NULL,
    WarehouseId INT NOT NULL,
    ClientBusinessId INT NOT NULL,
    CreatedBy INT NOT NULL DEFAULT 0,
    CreatedAt DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy INT NULL,
    UpdatedAt DATETIME NULL,
    DeletedBy INT NULL,
    DeletedAt DATETIME NULL,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    IsActive BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE PurchaseInvoiceItems (
    InvoiceItemId INT AUTO_INCREMENT PRIMARY KEY,
    InvoiceId INT NOT NULL,
    ProductId INT NOT NULL,
    Quantity DOUBLE NOT NULL DEFAULT 0,
    InvPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    Amount DECIMAL(18,2) NOT NULL DEFAULT 0,
    VESTAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    TaxPercent VARCHAR(20) NOT NULL DEFAULT '',
    TaxAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    VISTAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    VATAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    FEDAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    NetAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    VATPercent VARCHAR(20) NOT NULL DEFAULT ''
);

CREATE TABLE SaleInvoices (
    InvoiceId INT AUTO_INCREMENT PRIMARY KEY,
    InvoiceNo VARCHAR(50) NOT NULL,
    InvoiceDate DATETIME NOT NULL,
    FBRInvoiceNo VARCHAR(100) NULL,
    TotalAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    InvoiceType VARCHAR(50) NOT NULL DEFAULT 'Sale Invoice',
    PaymentMode VARCHAR(50) NOT NULL DEFAULT '',
    Remarks VARCHAR(250) NOT NULL DEFAULT '',
    CustomerId INT NOT NULL,
    WarehouseId INT NOT NULL DEFAULT 0,
    ClientBusinessId INT NOT NULL,
    CreatedBy INT NOT NULL DEFAULT 0,
    CreatedAt DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy INT NULL,
    UpdatedAt DATETIME NULL,
    DeletedBy INT NULL,
    DeletedAt DATETIME NULL,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    IsActive BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE SaleInvoiceItems (
    InvoiceItemId INT AUTO_INCREMENT PRIMARY KEY,
    InvoiceId INT NOT NULL,
    ProductId INT NOT NULL,
    Quantity DOUBLE NOT NULL DEFAULT 0,
    InvPrice DECIMAL(18,2) NOT NULL DEFAULT 0,
    Amount DECIMAL(18,2) NOT NULL DEFAULT 0,
    DiscPercent VARCHAR(20) NOT NULL DEFAULT '',
    DiscAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    VESTAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    FixNotifiedAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    TaxPercent VARCHAR(20) NOT NULL DEFAULT '',
    TaxAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    VISTAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    FurTaxPercent VARCHAR(20) NOT NULL DEFAULT '',
    FurTaxAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    ExtraAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    FEDAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    TaxAtSrcAmt DECIMAL(18,2) NOT NULL DEFAULT 0,
    NetSaleAmt DECIMAL(18,2) NOT NULL DEFAULT 0
);

DELIMITER $$

CREATE PROCEDURE usp_BusinessEntities_Add(IN FullName VARCHAR(100), IN BusinessName VARCHAR(150), IN Ntn VARCHAR(20),
    IN Cnic VARCHAR(20), IN Province VARCHAR(50), IN City VARCHAR(50), IN Address VARCHAR(250),
    IN RegistrationType VARCHAR(20), IN BusinessType VARCHAR(50), IN EntityType VARCHAR(20), IN PhoneNo VARCHAR(20),
    IN MobileNo VARCHAR(20), IN Email VARCHAR(100), IN Website VARCHAR(100), IN ClientBusinessId INT,
    IN IsActive BOOLEAN, IN CreatedBy INT)
BEGIN
    INSERT INTO BusinessEntities (FullName, BusinessName, Ntn, Cnic, Province, City, Address, RegistrationType,
        BusinessType, EntityType, PhoneNo, MobileNo, Email, Website, ClientBusinessId, IsActive, CreatedBy, CreatedAt)
    VALUES (FullName, BusinessName, Ntn, Cnic, Province, City, Address, RegistrationType,
        BusinessType, EntityType, PhoneNo, MobileNo, Email, Website, ClientBusinessId, IsActive, CreatedBy, NOW());
    SELECT LAST_INSERT_ID();
END$$

CREATE PROCEDURE uspUpdateBusinessEntities(IN BusinessEntityId INT, IN FullName VARCHAR(100), IN BusinessName VARCHAR(150),
    IN Ntn VARCHAR(20), IN Cnic VARCHAR(20), IN Province VARCHAR(50), IN City VARCHAR(50), IN Address VARCHAR(250),
    IN RegistrationType VARCHAR(20), IN BusinessType VARCHAR(50), IN PhoneNo VARCHAR(20), IN MobileNo VARCHAR(20),
    IN Email VARCHAR(100), IN Website VARCHAR(100), IN IsActive BOOLEAN, IN UpdatedBy INT)
BEGIN
    UPDATE BusinessEntities b SET b.FullName = FullName, b.BusinessName = BusinessName, b.Ntn = Ntn, b.Cnic = Cnic,
        b.Province = Province, b.City = City, b.Address = Address, b.RegistrationType = RegistrationType,
        b.BusinessType = BusinessType, b.PhoneNo = PhoneNo, b.MobileNo = MobileNo, b.Email = Email, b.Website = Website,
        b.IsActive = IsActive, b.UpdatedBy = UpdatedBy, b.UpdatedAt = NOW()
    WHERE b.BusinessEntityId = BusinessEntityId AND b.IsDeleted = 0;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE uspDeleteBusinessEntities(IN BusinessEntityId INT, IN DeletedBy INT)
BEGIN
    UPDATE BusinessEntities b SET b.IsDeleted = 1, b.DeletedBy = DeletedBy, b.DeletedAt = NOW()
    WHERE b.BusinessEntityId = BusinessEntityId AND b.IsDeleted = 0;
    SELECT ROW_COUNT();
END$$

CREATE PROCEDURE uspProductInsert(IN ProductCode VARCHAR(100), IN ProductDesc VARCHAR(250), IN Price DECIMAL(18,2),
    IN TransType VARCHAR(150), IN TaxRateDesc VARCHAR(100), IN TaxRateValue VARCHAR(20), IN SroSerNo VARCHAR(50),
    IN SroDesc VARCHAR(250), IN HsCode VARCHAR(20), IN UoMDesc VARCHAR(100), IN SroItemDesc VARCHAR(250),
    IN IsProduct BOOLEAN, IN ClientBusinessId INT, IN ProductCategoryId INT, IN IsActive BOOLEAN, IN CreatedBy INT)
BEGIN
    INSERT INTO Products (ProductCode, ProductDesc, Price, TransType, TaxRateDesc, TaxRateValue, SroSerNo, SroDesc,
        HsCode, UoMDesc, SroItemDesc, IsProduct, ClientBusinessId, ProductCategoryId, IsActive, CreatedBy, CreatedAt)
    VALUES (ProductCode, ProductDesc, Price, TransType, TaxRateDesc, TaxRateValue, SroSerNo, SroDesc,
        HsCode, UoMDesc, SroItemDesc, IsProduct, ClientBusinessId, ProductCategoryId, IsActive, CreatedBy, NOW());
    SELECT LAST_INSERT_ID();
END$$

CREATE PROCEDURE usp_updateProduct(IN ProductId INT, IN ProductCode VARCHAR(100), IN ProductDesc VARCHAR(250),
    IN TransType VARCHAR(150), IN TaxRateDesc VARCHAR(100), IN TaxRateValue VARCHAR(20), IN SroSerNo VARCHAR(50),
    IN SroDesc VARCHAR(250), IN HsCode VARCHAR(20), IN UoMDesc VARCHAR(100), IN SroItemDesc VARCHAR(250),
    IN IsProduct BOOLEAN, IN ProductCategoryId INT, IN IsActive BOOLEAN, IN UpdatedBy INT,
    OUT ResultCode INT, OUT ResultMessage VARCHAR(200))
BEGIN
    IF EXISTS (SELECT 1 FROM Products p WHERE p.ProductId = ProductId AND p.IsDeleted = 0) THEN
        UPDATE Products p SET p.ProductCode = ProductCode, p.ProductDesc = ProductDesc, p.TransType = TransType,
            p.TaxRateDesc = TaxRateDesc, p.TaxRateValue = TaxRateValue, p.SroSerNo = SroSerNo, p.SroDesc = SroDesc,
            p.HsCode = HsCode, p.UoMDesc = UoMDesc, p.SroItemDesc = SroItemDesc, p.IsProduct = IsProduct,
            p.ProductCategoryId = ProductCategoryId, p.IsActive = IsActive, p.UpdatedBy = UpdatedBy, p.UpdatedAt = NOW()
        WHERE p.ProductId = ProductId;
        SET ResultCode = 1, ResultMessage = 'Product was updated.';
    ELSE
        SET ResultCode = 0, ResultMessage = 'Product was not found.';
    END IF;
END$$

-- 0 when the price is recorded, 1 when there is no such product.
CREATE PROCEDURE usp_setProductPrice(IN ProductId INT, IN ProductPrice DECIMAL(18,2), IN CreatedBy INT, IN EffectiveFrom DATETIME)
BEGIN
    IF EXISTS (SELECT 1 FROM Products p WHERE p.ProductId = ProductId AND p.IsDeleted = 0) THEN
        INSERT INTO ProductPrices (ProductId, ProductPrice, EffectiveFrom, CreatedBy, CreatedAt)
        VALUES (ProductId, ProductPrice, EffectiveFrom, CreatedBy, NOW());
        UPDATE Products p SET p.Price = ProductPrice WHERE p.ProductId = ProductId;
        SELECT 0;
    ELSE
        SELECT 1;
    END IF;
END$$

-- Quantity in stock: purchased less sold, per product and warehouse.
CREATE PROCEDURE uspGetStockReport(IN ClientBusinessId INT)
BEGIN
    SELECT p.ProductId, p.ProductCode, p.ProductDesc, IFNULL(pc.ProductCategory, '') AS ProductCategory, p.UoMDesc,
        CAST(SUM(m.Qty) AS DECIMAL(18,2)) AS QuantityInStock, p.HsCode, cb.BusinessName, IFNULL(w.WHName, '') AS WHName
    FROM (
        SELECT pii.ProductId, pi.WarehouseId, pii.Quantity AS Qty
        FROM PurchaseInvoiceItems pii INNER JOIN PurchaseInvoices pi ON pi.InvoiceId = pii.InvoiceId
        WHERE pi.ClientBusinessId = ClientBusinessId AND pi.IsDeleted = 0
        UNION ALL
        SELECT sii.ProductId, si.WarehouseId, -sii.Quantity
        FROM SaleInvoiceItems sii INNER JOIN SaleInvoices si ON si.InvoiceId = sii.InvoiceId
        WHERE si.ClientBusinessId = ClientBusinessId AND si.IsDeleted = 0
    ) m
    INNER JOIN Products p ON p.ProductId = m.ProductId
    LEFT JOIN ProductCategories pc ON pc.ProductCategoryId = p.ProductCategoryId
    LEFT JOIN Warehouses w ON w.WarehouseId = m.WarehouseId
    LEFT JOIN BeldarioDB.ClientBusinesses cb ON cb.ClientBusinessId = p.ClientBusinessId
    GROUP BY p.ProductId, p.ProductCode, p.ProductDesc, pc.ProductCategory, p.UoMDesc, p.HsCode, cb.BusinessName,
        m.WarehouseId, w.WHName
    ORDER BY p.ProductDesc, w.WHName;
END$$

CREATE PROCEDURE uspSaleInvoiceReportDataById(IN InvoiceId INT)
BEGIN
    SELECT si.InvoiceId, si.InvoiceNo, si.InvoiceDate, IFNULL(si.FBRInvoiceNo, '') AS FBRInvoiceNo, si.TotalAmount,
        si.InvoiceType, si.PaymentMode, si.Remarks, si.CustomerId,
        IF(be.BusinessName = '', be.FullName, be.BusinessName) AS CustomerName, be.Ntn AS CustomerNtn,
        be.Cnic AS CustomerCnic, be.PhoneNo AS CustomerPhoneNo, be.Address AS CustomerAddress,
        be.RegistrationType AS CustomerRegistrationType,
        cb.ClientBusinessId AS SellerId, cb.BusinessName AS SellerName, cb.Ntn AS SellerNtn, cb.Cnic AS SellerCnic,
        cb.Address AS SellerAddress, cb.Province AS SellerProvince, cb.PhoneNo AS SellerPhoneNo, cb.Email AS SellerEmail
    FROM SaleInvoices si
    LEFT JOIN BusinessEntities be ON be.BusinessEntityId = si.CustomerId
    LEFT JOIN BeldarioDB.ClientBusinesses cb ON cb.ClientBusinessId = si.ClientBusinessId
    WHERE si.InvoiceId = InvoiceId;
END$$

DELIMITER ;

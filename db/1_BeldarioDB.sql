-- Clients, users and client businesses.
USE BeldarioDB;

CREATE TABLE UserTypes (
    UserTypeId INT PRIMARY KEY,
    UserType VARCHAR(50) NOT NULL
);

CREATE TABLE Users (
    UserId INT AUTO_INCREMENT PRIMARY KEY,
    FullName VARCHAR(100) NOT NULL DEFAULT '',
    Password VARCHAR(64) NOT NULL,
    MobileNo VARCHAR(20) NOT NULL DEFAULT '',
    Email VARCHAR(100) NOT NULL,
    UserTypeId INT NOT NULL,
    ClientId INT NOT NULL,
    CreatedBy INT NOT NULL DEFAULT 0,
    CreatedAt DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy INT NULL,
    UpdatedAt DATETIME NULL,
    DeletedBy INT NULL,
    DeletedAt DATETIME NULL,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    IsActive BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE Clients (
    ClientId INT PRIMARY KEY,
    ClientName VARCHAR(100) NOT NULL,
    MobileNo VARCHAR(20) NOT NULL DEFAULT '',
    Email VARCHAR(100) NOT NULL DEFAULT '',
    Province VARCHAR(50) NOT NULL DEFAULT '',
    City VARCHAR(50) NOT NULL DEFAULT '',
    Address VARCHAR(250) NOT NULL DEFAULT '',
    CreatedBy INT NOT NULL DEFAULT 0,
    CreatedAt DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy INT NULL,
    UpdatedAt DATETIME NULL,
    DeletedBy INT NULL,
    DeletedAt DATETIME NULL,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    IsActive BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE ClientBusinesses (
    ClientBusinessId INT AUTO_INCREMENT PRIMARY KEY,
    OwnerName VARCHAR(100) NOT NULL DEFAULT '',
    BusinessName VARCHAR(150) NOT NULL,
    ShortName VARCHAR(50) NOT NULL DEFAULT '',
    Ntn VARCHAR(20) NOT NULL DEFAULT '',
    Cnic VARCHAR(20) NOT NULL DEFAULT '',
    PhoneNo VARCHAR(20) NOT NULL DEFAULT '',
    Province VARCHAR(50) NOT NULL DEFAULT '',
    City VARCHAR(50) NOT NULL DEFAULT '',
    Address VARCHAR(250) NOT NULL DEFAULT '',
    Email VARCHAR(100) NOT NULL DEFAULT '',
    Website VARCHAR(100) NOT NULL DEFAULT '',
    Type VARCHAR(50) NOT NULL DEFAULT '',
    SubDate DATETIME NULL,
    SubExpiryDate DATETIME NULL,
    SbxStr VARCHAR(500) NOT NULL DEFAULT '',
    PrdStr VARCHAR(500) NOT NULL DEFAULT '',
    ClientId INT NOT NULL,
    IsProductionReady BOOLEAN NOT NULL DEFAULT 0,
    IsSubscriptionExpired BOOLEAN NOT NULL DEFAULT 0,
    CreatedBy INT NOT NULL DEFAULT 0,
    CreatedAt DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    UpdatedBy INT NULL,
    UpdatedAt DATETIME NULL,
    DeletedBy INT NULL,
    DeletedAt DATETIME NULL,
    IsDeleted BOOLEAN NOT NULL DEFAULT 0,
    IsActive BOOLEAN NOT NULL DEFAULT 1
);

DELIMITER $$

CREATE PROCEDURE usp_Users_Login(IN email VARCHAR(100), IN password VARCHAR(100))
BEGIN
    SELECT u.UserId, u.FullName, u.MobileNo, u.Email, u.UserTypeId, u.ClientId, u.CreatedBy, u.CreatedAt, u.IsActive
    FROM Users u
    WHERE u.Email = email AND u.Password = SHA2(password, 256) AND u.IsActive = 1 AND u.IsDeleted = 0;
END$$

CREATE PROCEDURE usp_Users_Add(IN FullName VARCHAR(100), IN Password VARCHAR(100), IN MobileNo VARCHAR(20),
    IN Email VARCHAR(100), IN UserTypeId INT, IN ClientId INT, IN CreatedBy INT)
BEGIN
    INSERT INTO Users (FullName, Password, MobileNo, Email, UserTypeId, ClientId, CreatedBy, CreatedAt)
    VALUES (FullName, SHA2(Password, 256), MobileNo, Email, UserTypeId, ClientId, CreatedBy, NOW());
    SELECT LAST_INSERT_ID();
END$$

CREATE PROCEDURE usp_Users_Update(IN UserId INT, IN ClientId INT, IN FullName VARCHAR(100), IN MobileNo VARCHAR(20),
    IN Email VARCHAR(100), IN IsActive BOOLEAN, IN UserTypeId INT, IN UpdatedBy INT,
    OUT ResultCode INT, OUT ResultMessage VARCHAR(200))
BEGIN
    IF EXISTS (SELECT 1 FROM Users u WHERE u.UserId = UserId AND u.IsDeleted = 0) THEN
        UPDATE Users u SET u.ClientId = ClientId, u.FullName = FullName, u.MobileNo = MobileNo, u.Email = Email,
            u.IsActive = IsActive, u.UserTypeId = UserTypeId, u.UpdatedBy = UpdatedBy, u.UpdatedAt = NOW()
        WHERE u.UserId = UserId;
        SET ResultCode = 1, ResultMessage = 'User was updated.';
    ELSE
        SET ResultCode = 0, ResultMessage = 'User was not found.';
    END IF;
END$$

CREATE PROCEDURE usp_Users_ChangePassword(IN UserId INT, IN Password VARCHAR(100),
    OUT ResultCode INT, OUT ResultMessage VARCHAR(200))
BEGIN
    IF EXISTS (SELECT 1 FROM Users u WHERE u.UserId = UserId AND u.IsDeleted = 0) THEN
        UPDATE Users u SET u.Password = SHA2(Password, 256), u.UpdatedAt = NOW() WHERE u.UserId = UserId;
        SET ResultCode = 1, ResultMessage = 'Password was changed.';
    ELSE
        SET ResultCode = 0, ResultMessage = 'User was not found.';
    END IF;
END$$

CREATE PROCEDURE usp_Users_GetSingle(IN UserId INT)
BEGIN
    SELECT u.UserId, u.FullName, u.MobileNo, u.Email, u.UserTypeId, u.ClientId, u.CreatedBy, u.CreatedAt,
        u.UpdatedBy, u.UpdatedAt, u.IsActive
    FROM Users u
    WHERE u.UserId = UserId AND u.IsDeleted = 0;
END$$

DELIMITER ;

-- Seed: user types, the administrator, his client and its business (FBR sandbox token in SbxStr).
INSERT INTO UserTypes (UserTypeId, UserType) VALUES (1, 'Administrator'), (2, 'User');
INSERT INTO Clients (ClientId, ClientName, MobileNo, Email, Province, City, Address)
VALUES (1, 'VELVOVEX TRADERS', '03001234567', 'info@velvovex.pk', 'Punjab', 'Lahore', '12 MALL ROAD, LAHORE');
INSERT INTO ClientBusinesses (OwnerName, BusinessName, ShortName, Ntn, Cnic, PhoneNo, Province, City, Address, Email,
    Type, SubDate, SubExpiryDate, SbxStr, ClientId)
VALUES ('ADMINISTRATOR', 'VELVOVEX TRADERS', 'VELVOVEX', '1234567', '3520212345671', '04235761234', 'Punjab', 'Lahore',
    '12 MALL ROAD, LAHORE', 'info@velvovex.pk', 'Company', NOW(), DATE_ADD(NOW(), INTERVAL 1 YEAR),
    'sandbox-token-velvovex-0001', 1);
INSERT INTO Users (FullName, Password, MobileNo, Email, UserTypeId, ClientId)
VALUES ('ADMINISTRATOR', SHA2('Admin@123', 256), '03001234567', 'admin@velvovex.pk', 1, 1);

-- FBR lookups: provinces (id 0 is the "select" row), cities, transaction types.
USE FBRDB;

CREATE TABLE Provinces (
    ProvinceId INT PRIMARY KEY,
    ProvinceDesc VARCHAR(50) NOT NULL
);

CREATE TABLE Cities (
    CityId INT AUTO_INCREMENT PRIMARY KEY,
    ProvinceId INT NOT NULL,
    CityName VARCHAR(50) NOT NULL
);

CREATE TABLE TransTypes (
    TransactionTypeId INT PRIMARY KEY,
    TransactionTypeDesc VARCHAR(150) NOT NULL
);

INSERT INTO Provinces (ProvinceId, ProvinceDesc) VALUES
    (0, '--Select--'), (2, 'Balochistan'), (4, 'Azad Jammu and Kashmir'), (5, 'Capital Territory'),
    (6, 'Khyber Pakhtunkhwa'), (7, 'Punjab'), (8, 'Sindh'), (9, 'Gilgit Baltistan');

INSERT INTO Cities (ProvinceId, CityName) VALUES
    (2, 'Quetta'), (2, 'Gwadar'), (4, 'Muzaffarabad'), (4, 'Mirpur'), (5, 'Islamabad'),
    (6, 'Peshawar'), (6, 'Abbottabad'), (7, 'Lahore'), (7, 'Faisalabad'), (7, 'Rawalpindi'), (7, 'Multan'),
    (8, 'Karachi'), (8, 'Hyderabad'), (8, 'Sukkur'), (9, 'Gilgit'), (9, 'Skardu');

INSERT INTO TransTypes (TransactionTypeId, TransactionTypeDesc) VALUES
    (75, 'Goods at standard rate (default)'), (24, 'Goods at Reduced Rate'), (80, 'Goods at zero-rate'),
    (81, 'Exempt goods');

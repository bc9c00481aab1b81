-- The three databases of GlobalConfig and the user its connection strings name (MariaDB stands in for SQL Server).
CREATE DATABASE IF NOT EXISTS BeldarioDB;
CREATE DATABASE IF NOT EXISTS FBRDB;
CREATE DATABASE IF NOT EXISTS TIMSDB;
CREATE USER IF NOT EXISTS 'apiuser'@'localhost' IDENTIFIED BY '<password>';
CREATE USER IF NOT EXISTS 'apiuser'@'127.0.0.1' IDENTIFIED BY '<password>';
GRANT ALL PRIVILEGES ON BeldarioDB.* TO 'apiuser'@'localhost', 'apiuser'@'127.0.0.1';
GRANT ALL PRIVILEGES ON FBRDB.* TO 'apiuser'@'localhost', 'apiuser'@'127.0.0.1';
GRANT ALL PRIVILEGES ON TIMSDB.* TO 'apiuser'@'localhost', 'apiuser'@'127.0.0.1';
GRANT SELECT ON mysql.proc TO 'apiuser'@'localhost', 'apiuser'@'127.0.0.1';
FLUSH PRIVILEGES;

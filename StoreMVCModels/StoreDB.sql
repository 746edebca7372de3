CREATE TABLE Products (
    Id DECIMAL(18,0) NOT NULL PRIMARY KEY,
    Name NVARCHAR(50) NOT NULL,
    Price DECIMAL(18,2) NOT NULL
);

CREATE TABLE Orders (
    Id DECIMAL(18,0) NOT NULL PRIMARY KEY,
    ProductId DECIMAL(18,0) NOT NULL REFERENCES Products (Id),
    Date DATETIME NOT NULL
);

-- FK_Orders_Products: Mono.Data.Sqlite opens its connections without PRAGMA foreign_keys.
CREATE TRIGGER FK_Orders_Products_Insert BEFORE INSERT ON Orders
WHEN NOT EXISTS (SELECT * FROM Products WHERE Id = NEW.ProductId)
BEGIN SELECT RAISE(ABORT, 'FK_Orders_Products'); END;

CREATE TRIGGER FK_Orders_Products_Update BEFORE UPDATE OF ProductId ON Orders
WHEN NOT EXISTS (SELECT * FROM Products WHERE Id = NEW.ProductId)
BEGIN SELECT RAISE(ABORT, 'FK_Orders_Products'); END;

CREATE TRIGGER FK_Orders_Products_Delete BEFORE DELETE ON Products
WHEN EXISTS (SELECT * FROM Orders WHERE ProductId = OLD.Id)
BEGIN SELECT RAISE(ABORT, 'FK_Orders_Products'); END;

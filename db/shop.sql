-- The shop: categories, products, orders and their lines, and the three ways an order is paid: cash
-- taken by the shop, a bank transfer (swift) the user reports, and an online payment
-- (PRIVOMEX.DAL.SqlClient.SqlShopProvider).
-- Deleting an order takes its lines and payments with it through the foreign keys, so each delete
-- procedure's own row count stays that of the rows it deletes. A product still named by an order line,
-- or a category still holding products, is not deleted (the procedure reports no row).
-- Enums (PayType, SendType, Status) arrive as their numbers. Counts go through an INT variable: the
-- callers unbox an int, and COUNT(*) is a bigint. Parameters hide the columns of the same name: columns
-- are qualified.

CREATE TABLE IF NOT EXISTS Shop_Category (
    CategoryId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CategoryName VARCHAR(255) NOT NULL,
    Priority INT NOT NULL DEFAULT 0,
    CategoryImage LONGBLOB NULL
);

CREATE TABLE IF NOT EXISTS Shop_Products (
    ProductId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ProductName VARCHAR(50) NOT NULL,
    CategoryId INT NOT NULL,
    Price DECIMAL(19,4) NOT NULL,
    Discount TINYINT UNSIGNED NOT NULL DEFAULT 0,
    ProductImageTumb LONGBLOB NULL,
    ProductImage LONGBLOB NULL,
    CreatedDate DATETIME NOT NULL,
    Description LONGTEXT NULL,
    IsActive BOOLEAN NOT NULL DEFAULT 1,
    FOREIGN KEY (CategoryId) REFERENCES Shop_Category (CategoryId)
);

-- SendDate stays NULL until the order is sent.
CREATE TABLE IF NOT EXISTS Shop_Orders (
    OrderId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    OrderDate DATETIME NOT NULL,
    SendDate DATETIME NULL,
    PayType TINYINT UNSIGNED NOT NULL,
    Address VARCHAR(255) NULL,
    City VARCHAR(50) NULL,
    PostalCode VARCHAR(10) NULL,
    Mobile VARCHAR(11) NULL,
    Telphone VARCHAR(11) NULL,
    Description LONGTEXT NULL,
    TotalPrice DECIMAL(19,4) NOT NULL,
    SendType TINYINT UNSIGNED NOT NULL,
    SendPrice DECIMAL(19,4) NOT NULL,
    Status TINYINT UNSIGNED NOT NULL,
    UserName VARCHAR(256) NULL,
    KEY (UserName)
);

CREATE TABLE IF NOT EXISTS Shop_OrderLine (
    OrderLineId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    OrderId INT NOT NULL,
    ProductId INT NOT NULL,
    Quantity INT NOT NULL,
    Price DECIMAL(19,4) NOT NULL,
    FOREIGN KEY (OrderId) REFERENCES Shop_Orders (OrderId) ON DELETE CASCADE,
    FOREIGN KEY (ProductId) REFERENCES Shop_Products (ProductId)
);

CREATE TABLE IF NOT EXISTS Shop_Cash (
    CashId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    OrderId INT NOT NULL,
    UserName VARCHAR(256) NULL,
    CreatedDate DATETIME NOT NULL,
    KEY (UserName),
    FOREIGN KEY (OrderId) REFERENCES Shop_Orders (OrderId) ON DELETE CASCADE
);

CREATE TABLE IF NOT EXISTS Shop_PaySwift (
    SwiftId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    CreatedDate DATETIME NOT NULL,
    UserName VARCHAR(256) NULL,
    AccountId VARCHAR(100) NULL,
    Price DECIMAL(19,4) NOT NULL,
    SwiftNumber VARCHAR(100) NULL,
    OrderId INT NOT NULL,
    KEY (UserName),
    FOREIGN KEY (OrderId) REFERENCES Shop_Orders (OrderId) ON DELETE CASCADE
);

-- Status: 0 Error, 1 Confirm (PayOnlineStatus).
CREATE TABLE IF NOT EXISTS Shop_PayOnline (
    PayOnlineId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    OrderId INT NOT NULL,
    CreatedDate DATETIME NOT NULL,
    Status TINYINT UNSIGNED NOT NULL,
    BankGateway VARCHAR(255) NULL,
    UserName VARCHAR(256) NULL,
    KEY (UserName),
    FOREIGN KEY (OrderId) REFERENCES Shop_Orders (OrderId) ON DELETE CASCADE
);

-- The columns the product and order readers map, without the images: the category's name, the
-- quantity sold (NULL for a product never ordered) and the number of lines of each order.
CREATE OR REPLACE VIEW Shop_ProductList AS
    SELECT p.ProductId, p.ProductName, p.CategoryId, c.CategoryName, p.Price, p.Discount, p.CreatedDate,
           p.Description, p.IsActive,
           (SELECT SUM(l.Quantity) FROM Shop_OrderLine l WHERE l.ProductId = p.ProductId) AS SalesCount
    FROM Shop_Products p JOIN Shop_Category c ON c.CategoryId = p.CategoryId;

CREATE OR REPLACE VIEW Shop_OrderList AS
    SELECT o.OrderId, o.OrderDate, o.SendDate, o.PayType, o.Address, o.City, o.PostalCode, o.Mobile,
           o.Telphone, o.Description, o.TotalPrice, o.SendType, o.SendPrice, o.Status, o.UserName,
           (SELECT COUNT(*) FROM Shop_OrderLine l WHERE l.OrderId = o.OrderId) AS OrderLineCount
    FROM Shop_Orders o;

DELIMITER //

-- ---------------------------------------------------------------------------------------------- Cash

DROP PROCEDURE IF EXISTS Shop_Cash_Delete //
CREATE PROCEDURE Shop_Cash_Delete(CashId INT)
BEGIN
    DELETE FROM Shop_Cash WHERE Shop_Cash.CashId = CashId;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_DeleteByOrderId //
CREATE PROCEDURE Shop_Cash_DeleteByOrderId(OrderId INT)
BEGIN
    DELETE FROM Shop_Cash WHERE Shop_Cash.OrderId = OrderId;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_DeleteByUserName //
CREATE PROCEDURE Shop_Cash_DeleteByUserName(UserName VARCHAR(256))
BEGIN
    DELETE FROM Shop_Cash WHERE Shop_Cash.UserName = UserName;
END //

-- Date ranges take whole days, both ends included.
DROP PROCEDURE IF EXISTS Shop_Cash_GetCashByBetweenDate //
CREATE PROCEDURE Shop_Cash_GetCashByBetweenDate(StartDate DATETIME, EndDate DATETIME)
BEGIN
    SELECT c.CashId, c.OrderId, c.UserName, c.CreatedDate FROM Shop_Cash c
    WHERE DATE(c.CreatedDate) BETWEEN DATE(StartDate) AND DATE(EndDate) ORDER BY c.CreatedDate DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_GetCashById //
CREATE PROCEDURE Shop_Cash_GetCashById(CashId INT)
BEGIN
    SELECT c.CashId, c.OrderId, c.UserName, c.CreatedDate FROM Shop_Cash c WHERE c.CashId = CashId;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_GetCashByOrderId //
CREATE PROCEDURE Shop_Cash_GetCashByOrderId(OrderId INT)
BEGIN
    SELECT c.CashId, c.OrderId, c.UserName, c.CreatedDate FROM Shop_Cash c
    WHERE c.OrderId = OrderId ORDER BY c.CreatedDate DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_GetCashByTodayDate //
CREATE PROCEDURE Shop_Cash_GetCashByTodayDate(TodayDate DATETIME)
BEGIN
    SELECT c.CashId, c.OrderId, c.UserName, c.CreatedDate FROM Shop_Cash c
    WHERE DATE(c.CreatedDate) = DATE(TodayDate) ORDER BY c.CreatedDate DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_GetCashByUserName //
CREATE PROCEDURE Shop_Cash_GetCashByUserName(UserName VARCHAR(256))
BEGIN
    SELECT c.CashId, c.OrderId, c.UserName, c.CreatedDate FROM Shop_Cash c
    WHERE c.UserName = UserName ORDER BY c.CreatedDate DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_GetCashCount //
CREATE PROCEDURE Shop_Cash_GetCashCount()
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Cash;
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_GetCashCountBetween //
CREATE PROCEDURE Shop_Cash_GetCashCountBetween(StartDate DATETIME, EndDate DATETIME)
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Cash c
    WHERE DATE(c.CreatedDate) BETWEEN DATE(StartDate) AND DATE(EndDate);
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_GetCashCountByUserName //
CREATE PROCEDURE Shop_Cash_GetCashCountByUserName(UserName VARCHAR(256))
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Cash c WHERE c.UserName = UserName;
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_GetCashCountToday //
CREATE PROCEDURE Shop_Cash_GetCashCountToday(TodayDate DATETIME)
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Cash c WHERE DATE(c.CreatedDate) = DATE(TodayDate);
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_GetCashs //
CREATE PROCEDURE Shop_Cash_GetCashs()
BEGIN
    SELECT c.CashId, c.OrderId, c.UserName, c.CreatedDate FROM Shop_Cash c ORDER BY c.CreatedDate DESC;
END //

-- CashId = -1 when the order already has a cash payment.
DROP PROCEDURE IF EXISTS Shop_Cash_Insert //
CREATE PROCEDURE Shop_Cash_Insert(OUT CashId INT, OrderId INT, UserName VARCHAR(256), CreatedDate DATETIME)
BEGIN
    IF EXISTS (SELECT 1 FROM Shop_Cash c WHERE c.OrderId = OrderId) THEN
        SET CashId = -1;
    ELSE
        INSERT INTO Shop_Cash (OrderId, UserName, CreatedDate) VALUES (OrderId, UserName, CreatedDate);
        SET CashId = LAST_INSERT_ID();
    END IF;
END //

DROP PROCEDURE IF EXISTS Shop_Cash_Update //
CREATE PROCEDURE Shop_Cash_Update(CashId INT, OrderId INT, UserName VARCHAR(256))
BEGIN
    UPDATE Shop_Cash c SET c.OrderId = OrderId, c.UserName = UserName WHERE c.CashId = CashId;
END //

-- ------------------------------------------------------------------------------------------ Category

-- A category still holding products stays.
DROP PROCEDURE IF EXISTS Shop_Category_Delete //
CREATE PROCEDURE Shop_Category_Delete(CategoryId INT)
BEGIN
    DELETE FROM Shop_Category WHERE Shop_Category.CategoryId = CategoryId
        AND NOT EXISTS (SELECT 1 FROM Shop_Products p WHERE p.CategoryId = CategoryId);
END //

DROP PROCEDURE IF EXISTS Shop_Category_GetImageStream //
CREATE PROCEDURE Shop_Category_GetImageStream(CategoryId INT)
BEGIN
    SELECT c.CategoryImage FROM Shop_Category c WHERE c.CategoryId = CategoryId;
END //

DROP PROCEDURE IF EXISTS Shop_Category_GetCategories //
CREATE PROCEDURE Shop_Category_GetCategories()
BEGIN
    SELECT c.CategoryId, c.CategoryName, c.Priority,
           (SELECT COUNT(*) FROM Shop_Products p WHERE p.CategoryId = c.CategoryId) AS ProductCount
    FROM Shop_Category c ORDER BY c.Priority, c.CategoryName;
END //

DROP PROCEDURE IF EXISTS Shop_Category_GetCategoriesCount //
CREATE PROCEDURE Shop_Category_GetCategoriesCount()
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Category;
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Category_GetCategoryById //
CREATE PROCEDURE Shop_Category_GetCategoryById(CategoryId INT)
BEGIN
    SELECT c.CategoryId, c.CategoryName, c.Priority,
           (SELECT COUNT(*) FROM Shop_Products p WHERE p.CategoryId = c.CategoryId) AS ProductCount
    FROM Shop_Category c WHERE c.CategoryId = CategoryId;
END //

-- CategoryId = -1 when a category of that name exists.
DROP PROCEDURE IF EXISTS Shop_Category_Insert //
CREATE PROCEDURE Shop_Category_Insert(OUT CategoryId INT, CategoryName VARCHAR(255), Priority INT,
    CategoryImage LONGBLOB)
BEGIN
    IF EXISTS (SELECT 1 FROM Shop_Category c WHERE c.CategoryName = CategoryName) THEN
        SET CategoryId = -1;
    ELSE
        INSERT INTO Shop_Category (CategoryName, Priority, CategoryImage)
        VALUES (CategoryName, COALESCE(Priority, 0), CategoryImage);
        SET CategoryId = LAST_INSERT_ID();
    END IF;
END //

-- Without an image (NULL) the stored one stays.
DROP PROCEDURE IF EXISTS Shop_Category_Update //
CREATE PROCEDURE Shop_Category_Update(CategoryId INT, CategoryName VARCHAR(255), Priority INT,
    CategoryImage LONGBLOB)
BEGIN
    UPDATE Shop_Category c SET c.CategoryName = CategoryName, c.Priority = COALESCE(Priority, c.Priority),
        c.CategoryImage = COALESCE(CategoryImage, c.CategoryImage)
    WHERE c.CategoryId = CategoryId;
END //

-- -------------------------------------------------------------------------------------------- Orders

DROP PROCEDURE IF EXISTS Shop_Orders_Delete //
CREATE PROCEDURE Shop_Orders_Delete(OrderId INT)
BEGIN
    DELETE FROM Shop_Orders WHERE Shop_Orders.OrderId = OrderId;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_DeleteByStatus //
CREATE PROCEDURE Shop_Orders_DeleteByStatus(Status TINYINT UNSIGNED)
BEGIN
    DELETE FROM Shop_Orders WHERE Shop_Orders.Status = Status;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_DeleteByUser //
CREATE PROCEDURE Shop_Orders_DeleteByUser(UserName VARCHAR(256))
BEGIN
    DELETE FROM Shop_Orders WHERE Shop_Orders.UserName = UserName;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrderById //
CREATE PROCEDURE Shop_Orders_GetOrderById(OrderId INT)
BEGIN
    SELECT * FROM Shop_OrderList o WHERE o.OrderId = OrderId;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrderByUserName //
CREATE PROCEDURE Shop_Orders_GetOrderByUserName(UserName VARCHAR(256))
BEGIN
    SELECT * FROM Shop_OrderList o WHERE o.UserName = UserName ORDER BY o.OrderDate DESC, o.OrderId DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrders //
CREATE PROCEDURE Shop_Orders_GetOrders()
BEGIN
    SELECT * FROM Shop_OrderList o ORDER BY o.OrderDate DESC, o.OrderId DESC;
END //

-- The orders not paid yet: no cash payment, no bank transfer and no confirmed online payment.
DROP PROCEDURE IF EXISTS Shop_Orders_GetOrdersExceptPay //
CREATE PROCEDURE Shop_Orders_GetOrdersExceptPay()
BEGIN
    SELECT * FROM Shop_OrderList o
    WHERE NOT EXISTS (SELECT 1 FROM Shop_Cash c WHERE c.OrderId = o.OrderId)
      AND NOT EXISTS (SELECT 1 FROM Shop_PaySwift s WHERE s.OrderId = o.OrderId)
      AND NOT EXISTS (SELECT 1 FROM Shop_PayOnline po WHERE po.OrderId = o.OrderId AND po.Status = 1)
    ORDER BY o.OrderDate DESC, o.OrderId DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrdersByBetweenDate //
CREATE PROCEDURE Shop_Orders_GetOrdersByBetweenDate(StartDate DATETIME, EndDate DATETIME)
BEGIN
    SELECT * FROM Shop_OrderList o WHERE DATE(o.OrderDate) BETWEEN DATE(StartDate) AND DATE(EndDate)
    ORDER BY o.OrderDate DESC, o.OrderId DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrderByPayType //
CREATE PROCEDURE Shop_Orders_GetOrderByPayType(PayType TINYINT UNSIGNED)
BEGIN
    SELECT * FROM Shop_OrderList o WHERE o.PayType = PayType
    ORDER BY o.OrderDate DESC, o.OrderId DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrderBySendType //
CREATE PROCEDURE Shop_Orders_GetOrderBySendType(SendType TINYINT UNSIGNED)
BEGIN
    SELECT * FROM Shop_OrderList o WHERE o.SendType = SendType
    ORDER BY o.OrderDate DESC, o.OrderId DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrderByState //
CREATE PROCEDURE Shop_Orders_GetOrderByState(Status TINYINT UNSIGNED)
BEGIN
    SELECT * FROM Shop_OrderList o WHERE o.Status = Status ORDER BY o.OrderDate DESC, o.OrderId DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrdersCount //
CREATE PROCEDURE Shop_Orders_GetOrdersCount()
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Orders;
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrdersCountByBetweenDate //
CREATE PROCEDURE Shop_Orders_GetOrdersCountByBetweenDate(StartDate DATETIME, EndDate DATETIME)
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Orders o
    WHERE DATE(o.OrderDate) BETWEEN DATE(StartDate) AND DATE(EndDate);
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrdersCountByPayType //
CREATE PROCEDURE Shop_Orders_GetOrdersCountByPayType(PayType TINYINT UNSIGNED)
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Orders o WHERE o.PayType = PayType;
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrdersCountBySendType //
CREATE PROCEDURE Shop_Orders_GetOrdersCountBySendType(SendType TINYINT UNSIGNED)
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Orders o WHERE o.SendType = SendType;
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrdersCountByState //
CREATE PROCEDURE Shop_Orders_GetOrdersCountByState(Status TINYINT UNSIGNED)
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Orders o WHERE o.Status = Status;
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetOrdersCountByUserName //
CREATE PROCEDURE Shop_Orders_GetOrdersCountByUserName(UserName VARCHAR(256))
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Orders o WHERE o.UserName = UserName;
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetTodayOrdersCount //
CREATE PROCEDURE Shop_Orders_GetTodayOrdersCount(TodayDate DATETIME)
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Orders o WHERE DATE(o.OrderDate) = DATE(TodayDate);
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_GetTodayOrders //
CREATE PROCEDURE Shop_Orders_GetTodayOrders(TodayDate DATETIME)
BEGIN
    SELECT * FROM Shop_OrderList o WHERE DATE(o.OrderDate) = DATE(TodayDate)
    ORDER BY o.OrderDate DESC, o.OrderId DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_Insert //
CREATE PROCEDURE Shop_Orders_Insert(OUT OrderId INT, OrderDate DATETIME, PayType TINYINT UNSIGNED,
    City VARCHAR(50), Address VARCHAR(255), PostalCode VARCHAR(10), Mobile VARCHAR(11), Telphone VARCHAR(11),
    Description LONGTEXT, TotalPrice DECIMAL(19,4), SendType TINYINT UNSIGNED, SendPrice DECIMAL(19,4),
    Status TINYINT UNSIGNED, UserName VARCHAR(256))
BEGIN
    INSERT INTO Shop_Orders (OrderDate, PayType, City, Address, PostalCode, Mobile, Telphone, Description,
        TotalPrice, SendType, SendPrice, Status, UserName)
    VALUES (OrderDate, PayType, City, Address, PostalCode, Mobile, Telphone, Description,
        TotalPrice, SendType, SendPrice, Status, UserName);
    SET OrderId = LAST_INSERT_ID();
END //

DROP PROCEDURE IF EXISTS Shop_Orders_Update //
CREATE PROCEDURE Shop_Orders_Update(OrderId INT, City VARCHAR(50), Address VARCHAR(255),
    PostalCode VARCHAR(10), Mobile VARCHAR(11), Telphone VARCHAR(11))
BEGIN
    UPDATE Shop_Orders o SET o.City = City, o.Address = Address, o.PostalCode = PostalCode,
        o.Mobile = Mobile, o.Telphone = Telphone
    WHERE o.OrderId = OrderId;
END //

-- SendDate arrives as the text of a DateTime: month/day/year with a 12- or 24-hour time, or year-month-day.
DROP PROCEDURE IF EXISTS Shop_Orders_UpdateSendDate //
CREATE PROCEDURE Shop_Orders_UpdateSendDate(OrderId INT, SendDate VARCHAR(256))
BEGIN
    DECLARE Sent DATETIME;
    SET Sent = STR_TO_DATE(SendDate, CASE WHEN SendDate LIKE '%M' THEN '%m/%d/%Y %h:%i:%s %p'
        WHEN SendDate LIKE '%/%' THEN '%m/%d/%Y %H:%i:%s' ELSE '%Y-%m-%d %H:%i:%s' END);
    UPDATE Shop_Orders o SET o.SendDate = Sent WHERE o.OrderId = OrderId;
END //

DROP PROCEDURE IF EXISTS Shop_Orders_UpdateStatus //
CREATE PROCEDURE Shop_Orders_UpdateStatus(OrderId INT, Status TINYINT UNSIGNED)
BEGIN
    UPDATE Shop_Orders o SET o.Status = Status WHERE o.OrderId = OrderId;
END //

-- ------------------------------------------------------------------------------------------ OrderLine

DROP PROCEDURE IF EXISTS Shop_OrderLine_Insert //
CREATE PROCEDURE Shop_OrderLine_Insert(OUT OrderLineId INT, OrderId INT, ProductId INT, Quantity INT,
    Price DECIMAL(19,4))
BEGIN
    INSERT INTO Shop_OrderLine (OrderId, ProductId, Quantity, Price) VALUES (OrderId, ProductId, Quantity, Price);
    SET OrderLineId = LAST_INSERT_ID();
END //

DROP PROCEDURE IF EXISTS Shop_OrderLine_GetOrderLinesByOrderId //
CREATE PROCEDURE Shop_OrderLine_GetOrderLinesByOrderId(OrderId INT)
BEGIN
    SELECT l.OrderLineId, l.OrderId, l.ProductId, p.ProductName, l.Quantity, l.Price
    FROM Shop_OrderLine l JOIN Shop_Products p ON p.ProductId = l.ProductId
    WHERE l.OrderId = OrderId ORDER BY l.OrderLineId;
END //

DROP PROCEDURE IF EXISTS Shop_OrderLine_Delete //
CREATE PROCEDURE Shop_OrderLine_Delete(OrderLineId INT)
BEGIN
    DELETE FROM Shop_OrderLine WHERE Shop_OrderLine.OrderLineId = OrderLineId;
END //

-- ------------------------------------------------------------------------------------------- Product

-- A product still named by an order line stays (Shop_Product_DeActiveProduct takes it off sale).
DROP PROCEDURE IF EXISTS Shop_Product_Delete //
CREATE PROCEDURE Shop_Product_Delete(ProductId INT)
BEGIN
    DELETE FROM Shop_Products WHERE Shop_Products.ProductId = ProductId
        AND NOT EXISTS (SELECT 1 FROM Shop_OrderLine l WHERE l.ProductId = ProductId);
END //

DROP PROCEDURE IF EXISTS Shop_Product_GetNewProducts //
CREATE PROCEDURE Shop_Product_GetNewProducts()
BEGIN
    SELECT * FROM Shop_ProductList p WHERE p.IsActive = 1
    ORDER BY p.CreatedDate DESC, p.ProductId DESC LIMIT 10;
END //

-- Without ShowAll only the products on sale.
DROP PROCEDURE IF EXISTS Shop_Product_GetProductsByCategoryId //
CREATE PROCEDURE Shop_Product_GetProductsByCategoryId(CategoryId INT, ShowAll BOOLEAN)
BEGIN
    SELECT * FROM Shop_ProductList p WHERE p.CategoryId = CategoryId AND (ShowAll = 1 OR p.IsActive = 1)
    ORDER BY p.CreatedDate DESC, p.ProductId DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Product_GetProductById //
CREATE PROCEDURE Shop_Product_GetProductById(ProductId INT)
BEGIN
    SELECT * FROM Shop_ProductList p WHERE p.ProductId = ProductId;
END //

-- Size 0 (small) gives the thumbnail, 1 (large) the image as uploaded.
DROP PROCEDURE IF EXISTS Shop_Product_GetImageStream //
CREATE PROCEDURE Shop_Product_GetImageStream(ProductId INT, Size BOOLEAN)
BEGIN
    SELECT IF(Size = 1, p.ProductImage, p.ProductImageTumb) FROM Shop_Products p WHERE p.ProductId = ProductId;
END //

DROP PROCEDURE IF EXISTS Shop_Product_GetProducts //
CREATE PROCEDURE Shop_Product_GetProducts(ShowAll BOOLEAN)
BEGIN
    SELECT * FROM Shop_ProductList p WHERE ShowAll = 1 OR p.IsActive = 1
    ORDER BY p.CreatedDate DESC, p.ProductId DESC;
END //

DROP PROCEDURE IF EXISTS Shop_Product_GetProductsCount //
CREATE PROCEDURE Shop_Product_GetProductsCount()
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_Products;
    SELECT Total;
END //

-- The products on sale that sold the most (by quantity ordered).
DROP PROCEDURE IF EXISTS Shop_Product_GetTopSalesProducts //
CREATE PROCEDURE Shop_Product_GetTopSalesProducts()
BEGIN
    SELECT * FROM Shop_ProductList p WHERE p.IsActive = 1 AND p.SalesCount > 0
    ORDER BY p.SalesCount DESC, p.ProductId DESC LIMIT 10;
END //

-- ProductId = -1 when a product of that name exists.
DROP PROCEDURE IF EXISTS Shop_Product_Insert //
CREATE PROCEDURE Shop_Product_Insert(OUT ProductId INT, ProductName VARCHAR(50), CategoryId INT,
    Price DECIMAL(19,4), Discount TINYINT UNSIGNED, ProductImageTumb LONGBLOB, ProductImage LONGBLOB,
    CreatedDate DATETIME, Description LONGTEXT, IsActive BOOLEAN)
BEGIN
    IF EXISTS (SELECT 1 FROM Shop_Products p WHERE p.ProductName = ProductName) THEN
        SET ProductId = -1;
    ELSE
        INSERT INTO Shop_Products (ProductName, CategoryId, Price, Discount, ProductImageTumb, ProductImage,
            CreatedDate, Description, IsActive)
        VALUES (ProductName, CategoryId, Price, COALESCE(Discount, 0), ProductImageTumb, ProductImage,
            CreatedDate, Description, COALESCE(IsActive, 1));
        SET ProductId = LAST_INSERT_ID();
    END IF;
END //

DROP PROCEDURE IF EXISTS Shop_Product_DeActiveProduct //
CREATE PROCEDURE Shop_Product_DeActiveProduct(ProductId INT)
BEGIN
    UPDATE Shop_Products p SET p.IsActive = 0 WHERE p.ProductId = ProductId;
END //

-- Images left NULL keep the stored ones; the created date never changes.
DROP PROCEDURE IF EXISTS Shop_Product_Update //
CREATE PROCEDURE Shop_Product_Update(ProductId INT, ProductName VARCHAR(50), CategoryId INT,
    Price DECIMAL(19,4), Discount TINYINT UNSIGNED, ProductImageTumb LONGBLOB, ProductImage LONGBLOB,
    Description LONGTEXT, IsActive BOOLEAN)
BEGIN
    UPDATE Shop_Products p SET p.ProductName = ProductName, p.CategoryId = CategoryId, p.Price = Price,
        p.Discount = COALESCE(Discount, p.Discount),
        p.ProductImageTumb = COALESCE(ProductImageTumb, p.ProductImageTumb),
        p.ProductImage = COALESCE(ProductImage, p.ProductImage),
        p.Description = Description, p.IsActive = COALESCE(IsActive, p.IsActive)
    WHERE p.ProductId = ProductId;
END //

-- ----------------------------------------------------------------------------------------- PayOnline

DROP PROCEDURE IF EXISTS Shop_PayOnline_GetPayOnlineByTodayDate //
CREATE PROCEDURE Shop_PayOnline_GetPayOnlineByTodayDate(TodayDate DATETIME)
BEGIN
    SELECT po.PayOnlineId, po.OrderId, po.CreatedDate, po.Status, po.BankGateway, po.UserName
    FROM Shop_PayOnline po WHERE DATE(po.CreatedDate) = DATE(TodayDate) ORDER BY po.CreatedDate DESC;
END //

DROP PROCEDURE IF EXISTS Shop_PayOnline_GetPayOnlines //
CREATE PROCEDURE Shop_PayOnline_GetPayOnlines()
BEGIN
    SELECT po.PayOnlineId, po.OrderId, po.CreatedDate, po.Status, po.BankGateway, po.UserName
    FROM Shop_PayOnline po ORDER BY po.CreatedDate DESC;
END //

DROP PROCEDURE IF EXISTS Shop_PayOnline_GetPayOnlineByUserName //
CREATE PROCEDURE Shop_PayOnline_GetPayOnlineByUserName(UserName VARCHAR(256))
BEGIN
    SELECT po.PayOnlineId, po.OrderId, po.CreatedDate, po.Status, po.BankGateway, po.UserName
    FROM Shop_PayOnline po WHERE po.UserName = UserName ORDER BY po.CreatedDate DESC;
END //

DROP PROCEDURE IF EXISTS Shop_PayOnline_Delete //
CREATE PROCEDURE Shop_PayOnline_Delete(PayOnlineId INT)
BEGIN
    DELETE FROM Shop_PayOnline WHERE Shop_PayOnline.PayOnlineId = PayOnlineId;
END //

DROP PROCEDURE IF EXISTS Shop_PayOnline_Insert //
CREATE PROCEDURE Shop_PayOnline_Insert(OUT PayOnlineId INT, OrderId INT, CreatedDate DATETIME,
    Status TINYINT UNSIGNED, BankGateway VARCHAR(255), UserName VARCHAR(256))
BEGIN
    INSERT INTO Shop_PayOnline (OrderId, CreatedDate, Status, BankGateway, UserName)
    VALUES (OrderId, CreatedDate, Status, BankGateway, UserName);
    SET PayOnlineId = LAST_INSERT_ID();
END //

-- -------------------------------------------------------------------------------------- PaySwift

DROP PROCEDURE IF EXISTS Shop_PaySwift_Delete //
CREATE PROCEDURE Shop_PaySwift_Delete(SwiftId INT)
BEGIN
    DELETE FROM Shop_PaySwift WHERE Shop_PaySwift.SwiftId = SwiftId;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_DeleteByOrderId //
CREATE PROCEDURE Shop_PaySwift_DeleteByOrderId(OrderId INT)
BEGIN
    DELETE FROM Shop_PaySwift WHERE Shop_PaySwift.OrderId = OrderId;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_DeleteByUserName //
CREATE PROCEDURE Shop_PaySwift_DeleteByUserName(UserName VARCHAR(256))
BEGIN
    DELETE FROM Shop_PaySwift WHERE Shop_PaySwift.UserName = UserName;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_GetSwifteByBetweenDate //
CREATE PROCEDURE Shop_PaySwift_GetSwifteByBetweenDate(StartDate DATETIME, EndDate DATETIME)
BEGIN
    SELECT s.SwiftId, s.CreatedDate, s.UserName, s.AccountId, s.Price, s.SwiftNumber, s.OrderId
    FROM Shop_PaySwift s WHERE DATE(s.CreatedDate) BETWEEN DATE(StartDate) AND DATE(EndDate)
    ORDER BY s.CreatedDate DESC;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_GetSwiftById //
CREATE PROCEDURE Shop_PaySwift_GetSwiftById(SwiftId INT)
BEGIN
    SELECT s.SwiftId, s.CreatedDate, s.UserName, s.AccountId, s.Price, s.SwiftNumber, s.OrderId
    FROM Shop_PaySwift s WHERE s.SwiftId = SwiftId;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_GetSwiftsByOrderId //
CREATE PROCEDURE Shop_PaySwift_GetSwiftsByOrderId(OrderId INT)
BEGIN
    SELECT s.SwiftId, s.CreatedDate, s.UserName, s.AccountId, s.Price, s.SwiftNumber, s.OrderId
    FROM Shop_PaySwift s WHERE s.OrderId = OrderId ORDER BY s.CreatedDate DESC;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_GetSwiftsByTodayDate //
CREATE PROCEDURE Shop_PaySwift_GetSwiftsByTodayDate(TodayDate DATETIME)
BEGIN
    SELECT s.SwiftId, s.CreatedDate, s.UserName, s.AccountId, s.Price, s.SwiftNumber, s.OrderId
    FROM Shop_PaySwift s WHERE DATE(s.CreatedDate) = DATE(TodayDate) ORDER BY s.CreatedDate DESC;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_GetSwiftsByUserName //
CREATE PROCEDURE Shop_PaySwift_GetSwiftsByUserName(UserName VARCHAR(256))
BEGIN
    SELECT s.SwiftId, s.CreatedDate, s.UserName, s.AccountId, s.Price, s.SwiftNumber, s.OrderId
    FROM Shop_PaySwift s WHERE s.UserName = UserName ORDER BY s.CreatedDate DESC;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_GetSwiftsCount //
CREATE PROCEDURE Shop_PaySwift_GetSwiftsCount()
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_PaySwift;
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_GetSwiftsCountBetween //
CREATE PROCEDURE Shop_PaySwift_GetSwiftsCountBetween(StartDate DATETIME, EndDate DATETIME)
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_PaySwift s
    WHERE DATE(s.CreatedDate) BETWEEN DATE(StartDate) AND DATE(EndDate);
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_GetSwiftsCountByUserName //
CREATE PROCEDURE Shop_PaySwift_GetSwiftsCountByUserName(UserName VARCHAR(256))
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_PaySwift s WHERE s.UserName = UserName;
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_GetSwiftsCountToday //
CREATE PROCEDURE Shop_PaySwift_GetSwiftsCountToday(TodayDate DATETIME)
BEGIN
    DECLARE Total INT;
    SELECT COUNT(*) INTO Total FROM Shop_PaySwift s WHERE DATE(s.CreatedDate) = DATE(TodayDate);
    SELECT Total;
END //

DROP PROCEDURE IF EXISTS Shop_PaySwift_GetSwifts //
CREATE PROCEDURE Shop_PaySwift_GetSwifts()
BEGIN
    SELECT s.SwiftId, s.CreatedDate, s.UserName, s.AccountId, s.Price, s.SwiftNumber, s.OrderId
    FROM Shop_PaySwift s ORDER BY s.CreatedDate DESC;
END //

-- UserName left NULL (the static Swifts.Update sends none) keeps the stored one.
DROP PROCEDURE IF EXISTS Shop_PaySwift_Update //
CREATE PROCEDURE Shop_PaySwift_Update(SwiftId INT, UserName VARCHAR(256), AccountId VARCHAR(100),
    Price DECIMAL(19,4), SwiftNumber VARCHAR(100), OrderId INT)
BEGIN
    UPDATE Shop_PaySwift s SET s.UserName = COALESCE(UserName, s.UserName), s.AccountId = AccountId,
        s.Price = Price, s.SwiftNumber = SwiftNumber, s.OrderId = OrderId
    WHERE s.SwiftId = SwiftId;
END //

-- SwiftId = -1 when the same transfer (number and account) is already recorded.
DROP PROCEDURE IF EXISTS Shop_PaySwift_Insert //
CREATE PROCEDURE Shop_PaySwift_Insert(OUT SwiftId INT, UserName VARCHAR(256), AccountId VARCHAR(100),
    Price DECIMAL(19,4), SwiftNumber VARCHAR(100), OrderId INT, CreatedDate DATETIME)
BEGIN
    IF EXISTS (SELECT 1 FROM Shop_PaySwift s WHERE s.SwiftNumber = SwiftNumber AND s.AccountId <=> AccountId) THEN
        SET SwiftId = -1;
    ELSE
        INSERT INTO Shop_PaySwift (CreatedDate, UserName, AccountId, Price, SwiftNumber, OrderId)
        VALUES (CreatedDate, UserName, AccountId, Price, SwiftNumber, OrderId);
        SET SwiftId = LAST_INSERT_ID();
    END IF;
END //

DELIMITER ;

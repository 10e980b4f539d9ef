-- Notices: the table and the procedures SqlNoticProvider (002_PRIVOMEX/src/DAL/SqlClient) calls.
-- The reader casts NoticId and ViewCount to int, CreatedDate to DateTime and IsArchived to bool,
-- so those columns are NOT NULL (a BOOLEAN goes out as bit through the SQL Server stand-in).
-- Inside the procedures a parameter hides the column of the same name: columns are qualified.
CREATE TABLE IF NOT EXISTS Notics (
    NoticId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Title VARCHAR(255) NOT NULL,
    Body MEDIUMTEXT NULL,
    CreatedDate DATETIME(3) NOT NULL,
    IsArchived BOOLEAN NOT NULL DEFAULT 0,
    ViewCount INT NOT NULL DEFAULT 0
);

DELIMITER //

DROP PROCEDURE IF EXISTS Notics_Delete //
CREATE PROCEDURE Notics_Delete(NoticId INT)
BEGIN
    DELETE FROM Notics WHERE Notics.NoticId = NoticId;
END //

-- The notices not archived, newest first.
DROP PROCEDURE IF EXISTS Notics_GetActiveNotics //
CREATE PROCEDURE Notics_GetActiveNotics()
BEGIN
    SELECT n.NoticId, n.Title, n.Body, n.CreatedDate, n.IsArchived, n.ViewCount
    FROM Notics n WHERE n.IsArchived = 0 ORDER BY n.CreatedDate DESC, n.NoticId DESC;
END //

DROP PROCEDURE IF EXISTS Notics_GetNoticById //
CREATE PROCEDURE Notics_GetNoticById(NoticId INT)
BEGIN
    SELECT n.NoticId, n.Title, n.Body, n.CreatedDate, n.IsArchived, n.ViewCount
    FROM Notics n WHERE n.NoticId = NoticId;
END //

DROP PROCEDURE IF EXISTS Notics_GetNotics //
CREATE PROCEDURE Notics_GetNotics()
BEGIN
    SELECT n.NoticId, n.Title, n.Body, n.CreatedDate, n.IsArchived, n.ViewCount
    FROM Notics n ORDER BY n.CreatedDate DESC, n.NoticId DESC;
END //

-- The count goes through an INT variable: the caller unboxes an int, and COUNT(*) is a bigint.
DROP PROCEDURE IF EXISTS Notics_GetNoticsCount //
CREATE PROCEDURE Notics_GetNoticsCount()
BEGIN
    DECLARE total INT;
    SELECT COUNT(*) INTO total FROM Notics;
    SELECT total AS NoticsCount;
END //

-- The new id, or -1 (and no insert) when a notice of that title exists.
DROP PROCEDURE IF EXISTS Notics_Insert //
CREATE PROCEDURE Notics_Insert(OUT NoticId INT, Title VARCHAR(255), Body MEDIUMTEXT, CreatedDate DATETIME(3), IsArchived BOOLEAN)
BEGIN
    IF EXISTS (SELECT 1 FROM Notics n WHERE n.Title = Title) THEN
        SET NoticId = -1;
    ELSE
        INSERT INTO Notics (Title, Body, CreatedDate, IsArchived, ViewCount)
        VALUES (Title, Body, CreatedDate, IsArchived, 0);
        SET NoticId = LAST_INSERT_ID();
    END IF;
END //

DROP PROCEDURE IF EXISTS Notics_SetArchive //
CREATE PROCEDURE Notics_SetArchive(NoticId INT)
BEGIN
    UPDATE Notics n SET n.IsArchived = 1 WHERE n.NoticId = NoticId;
END //

DROP PROCEDURE IF EXISTS Notics_SetViewCount //
CREATE PROCEDURE Notics_SetViewCount(NoticId INT)
BEGIN
    UPDATE Notics n SET n.ViewCount = n.ViewCount + 1 WHERE n.NoticId = NoticId;
END //

-- CreatedDate and ViewCount are kept.
DROP PROCEDURE IF EXISTS Notics_Update //
CREATE PROCEDURE Notics_Update(NoticId INT, Title VARCHAR(255), Body MEDIUMTEXT, IsArchived BOOLEAN)
BEGIN
    UPDATE Notics n SET n.Title = Title, n.Body = Body, n.IsArchived = IsArchived WHERE n.NoticId = NoticId;
END //

DELIMITER ;

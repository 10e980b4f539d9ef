-- Useful links (PRIVOMEX.DAL.SqlClient.SqlLinksProvider).

CREATE TABLE IF NOT EXISTS Links (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    LinkName VARCHAR(256) NOT NULL,
    LinkAddress VARCHAR(512) NOT NULL,
    Priority INT NOT NULL DEFAULT 0,
    IsActive BOOLEAN NOT NULL DEFAULT 0
) ENGINE=InnoDB;

DELIMITER //

DROP PROCEDURE IF EXISTS Links_Delete //
CREATE PROCEDURE Links_Delete(Id INT)
BEGIN
    DELETE FROM Links WHERE Links.Id = Id;
END //

DROP PROCEDURE IF EXISTS Links_GetActiveLinks //
CREATE PROCEDURE Links_GetActiveLinks()
BEGIN
    SELECT l.* FROM Links l WHERE l.IsActive = 1 ORDER BY l.Priority, l.Id;
END //

DROP PROCEDURE IF EXISTS Links_GetLinkById //
CREATE PROCEDURE Links_GetLinkById(Id INT)
BEGIN
    SELECT l.* FROM Links l WHERE l.Id = Id;
END //

DROP PROCEDURE IF EXISTS Links_GetLinks //
CREATE PROCEDURE Links_GetLinks()
BEGIN
    SELECT l.* FROM Links l ORDER BY l.Priority, l.Id;
END //

-- Id = -1 when a link to this address exists.
DROP PROCEDURE IF EXISTS Links_Insert //
CREATE PROCEDURE Links_Insert(LinkName VARCHAR(256), LinkAddress VARCHAR(512), Priority INT, IsActive BOOLEAN, OUT Id INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Links l WHERE l.LinkAddress = LinkAddress) THEN
        SET Id = -1;
    ELSE
        INSERT INTO Links (LinkName, LinkAddress, Priority, IsActive) VALUES (LinkName, LinkAddress, Priority, IsActive);
        SET Id = LAST_INSERT_ID();
    END IF;
END //

DROP PROCEDURE IF EXISTS Links_Update //
CREATE PROCEDURE Links_Update(Id INT, LinkName VARCHAR(256), LinkAddress VARCHAR(512), Priority INT, IsActive BOOLEAN)
BEGIN
    UPDATE Links l SET l.LinkName = LinkName, l.LinkAddress = LinkAddress, l.Priority = Priority, l.IsActive = IsActive
    WHERE l.Id = Id;
END //

DELIMITER ;

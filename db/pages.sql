-- Content pages and the menu tree they form (PRIVOMEX.DAL.SqlClient.SqlPagesProvider). ParentId 0
-- marks a root page; PagePosition holds the menus' flags (1 top, 2 right). HasChild is worked out
-- from the tree whenever pages are read (the view PageTree), so no insert, move or delete has to
-- write it: MariaDB would add such writes to the one row count the caller compares.

CREATE TABLE IF NOT EXISTS Pages (
    PageId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PageName VARCHAR(256) NOT NULL,
    PageTitle VARCHAR(256) NOT NULL,
    PageContent LONGTEXT NULL,
    PageKeyword VARCHAR(1000) NULL,
    Priority INT NOT NULL DEFAULT 0,
    IsListed BOOLEAN NOT NULL DEFAULT 0,
    ParentId INT NOT NULL DEFAULT 0,
    PagePosition TINYINT UNSIGNED NOT NULL DEFAULT 0,
    ViewCount INT NOT NULL DEFAULT 0,
    UNIQUE KEY (PageName),
    KEY (ParentId)
) ENGINE=InnoDB;

CREATE OR REPLACE VIEW PageTree AS
    SELECT p.*, EXISTS (SELECT 1 FROM Pages c WHERE c.ParentId = p.PageId) AS HasChild FROM Pages p;

DELIMITER //

-- A page that still has children is kept: they would be left without a parent.
DROP PROCEDURE IF EXISTS Pages_Delete //
CREATE PROCEDURE Pages_Delete(PageId INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Pages c WHERE c.ParentId = PageId) THEN
        DELETE FROM Pages WHERE Pages.PageId = PageId;
    END IF;
END //

-- Without ShowUnlisted only the listed (content) pages.
DROP PROCEDURE IF EXISTS Pages_GetChildPages //
CREATE PROCEDURE Pages_GetChildPages(ParentId INT, ShowUnlisted BOOLEAN)
BEGIN
    SELECT p.* FROM PageTree p WHERE p.ParentId = ParentId AND (ShowUnlisted OR p.IsListed)
    ORDER BY p.Priority, p.PageId;
END //

DROP PROCEDURE IF EXISTS Pages_GetPageById //
CREATE PROCEDURE Pages_GetPageById(PageId INT)
BEGIN
    SELECT p.* FROM PageTree p WHERE p.PageId = PageId;
END //

DROP PROCEDURE IF EXISTS Pages_GetPageByName //
CREATE PROCEDURE Pages_GetPageByName(PageName VARCHAR(256))
BEGIN
    SELECT p.* FROM PageTree p WHERE p.PageName = PageName;
END //

DROP PROCEDURE IF EXISTS Pages_GetPages //
CREATE PROCEDURE Pages_GetPages(ShowUnlisted BOOLEAN)
BEGIN
    SELECT p.* FROM PageTree p WHERE ShowUnlisted OR p.IsListed ORDER BY p.Priority, p.PageId;
END //

-- The root pages whose PagePosition holds every flag asked for; 0 gives them all.
DROP PROCEDURE IF EXISTS Pages_GetRootPages //
CREATE PROCEDURE Pages_GetRootPages(PagePosition TINYINT UNSIGNED)
BEGIN
    SELECT p.* FROM PageTree p WHERE p.ParentId = 0 AND (p.PagePosition & PagePosition) = PagePosition
    ORDER BY p.Priority, p.PageId;
END //

-- PageId = -1 when a page of this name exists.
DROP PROCEDURE IF EXISTS Pages_Insert //
CREATE PROCEDURE Pages_Insert(PageName VARCHAR(256), PageTitle VARCHAR(256), PageContent LONGTEXT,
    PageKeyword VARCHAR(1000), Priority INT, IsListed BOOLEAN, ParentId INT, PagePosition TINYINT UNSIGNED, OUT PageId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Pages p WHERE p.PageName = PageName) THEN
        SET PageId = -1;
    ELSE
        INSERT INTO Pages (PageName, PageTitle, PageContent, PageKeyword, Priority, IsListed, ParentId, PagePosition)
        VALUES (PageName, PageTitle, PageContent, PageKeyword, Priority, IsListed, ParentId, PagePosition);
        SET PageId = LAST_INSERT_ID();
    END IF;
END //

DROP PROCEDURE IF EXISTS Pages_SetViewCount //
CREATE PROCEDURE Pages_SetViewCount(PageId INT)
BEGIN
    UPDATE Pages p SET p.ViewCount = p.ViewCount + 1 WHERE p.PageId = PageId;
END //

-- Nothing is written when another page has the name; ViewCount stays.
DROP PROCEDURE IF EXISTS Pages_Update //
CREATE PROCEDURE Pages_Update(PageId INT, PageName VARCHAR(256), PageTitle VARCHAR(256), PageContent LONGTEXT,
    PageKeyword VARCHAR(1000), Priority INT, IsListed BOOLEAN, ParentId INT, PagePosition TINYINT UNSIGNED)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Pages p WHERE p.PageName = PageName AND p.PageId <> PageId) THEN
        UPDATE Pages p SET p.PageName = PageName, p.PageTitle = PageTitle, p.PageContent = PageContent,
            p.PageKeyword = PageKeyword, p.Priority = Priority, p.IsListed = IsListed, p.ParentId = ParentId,
            p.PagePosition = PagePosition
        WHERE p.PageId = PageId;
    END IF;
END //

DELIMITER ;

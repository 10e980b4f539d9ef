-- Members (profiles of Engineers accounts), the title lists of one shape (Kind 'Groups', 'Degrees',
-- 'Designations'), boards (ManagingCouncil) and their seats. Called by PRIVOMEX.DAL.SqlClient.SqlMembersProvider.
-- GroupId and DegreeId are stored as NULL for "none" and read back as 0.

-- One table a list, each with its own ids: the board-seat page reads designation ids as bytes.
CREATE TABLE IF NOT EXISTS Members_Groups (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Title VARCHAR(255) NOT NULL UNIQUE
) ENGINE=InnoDB;
CREATE TABLE IF NOT EXISTS Members_Degrees LIKE Members_Groups;
CREATE TABLE IF NOT EXISTS Members_Designations LIKE Members_Groups;

-- The view's Kind literals take the database's collation, as the procedures' parameters do.
SET collation_connection = @@collation_database;
CREATE OR REPLACE VIEW Members_Titles AS
    SELECT 'Groups' AS Kind, g.Id, g.Title FROM Members_Groups g
    UNION ALL SELECT 'Degrees', d.Id, d.Title FROM Members_Degrees d
    UNION ALL SELECT 'Designations', p.Id, p.Title FROM Members_Designations p;

CREATE TABLE IF NOT EXISTS Members (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    MemberName VARCHAR(256) NOT NULL,
    FirstName VARCHAR(255) NULL,
    LastName VARCHAR(255) NULL,
    GroupId INT NULL,
    DegreeId INT NULL,
    OrderId VARCHAR(255) NULL,
    LicenceId VARCHAR(255) NULL,
    Grade TINYINT UNSIGNED NOT NULL DEFAULT 0,
    Quota FLOAT NOT NULL DEFAULT 0,
    QuotaUsed FLOAT NOT NULL DEFAULT 0,
    Address TEXT NULL,
    Tel VARCHAR(255) NULL,
    WebSite VARCHAR(255) NULL,
    Email VARCHAR(256) NULL,
    Description LONGTEXT NULL,
    StudyingPlace VARCHAR(255) NULL,
    IsConfirmed BOOLEAN NOT NULL DEFAULT 0,
    ViewCount INT NOT NULL DEFAULT 0,
    PersonalImage LONGBLOB NULL,
    UNIQUE KEY UX_Members_MemberName (MemberName),
    FOREIGN KEY (GroupId) REFERENCES Members_Groups (Id) ON DELETE SET NULL,
    FOREIGN KEY (DegreeId) REFERENCES Members_Degrees (Id) ON DELETE SET NULL
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Members_ManagingCouncil (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    StartYear INT NOT NULL,
    EndYear INT NOT NULL,
    Description LONGTEXT NULL,
    IsCurrent BOOLEAN NOT NULL DEFAULT 0,
    UNIQUE KEY UX_Members_ManagingCouncil (StartYear, EndYear)
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS Members_ManagingCouncilCollections (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ManagingCouncilId INT NOT NULL,
    MemberId INT NOT NULL,
    DesignationId INT NOT NULL,
    UNIQUE KEY UX_Members_ManagingCouncilCollections (ManagingCouncilId, MemberId),
    FOREIGN KEY (ManagingCouncilId) REFERENCES Members_ManagingCouncil (Id) ON DELETE CASCADE,
    FOREIGN KEY (MemberId) REFERENCES Members (Id) ON DELETE CASCADE,
    FOREIGN KEY (DesignationId) REFERENCES Members_Designations (Id) ON DELETE CASCADE
) ENGINE=InnoDB;

-- The columns every member reader maps (the photo is read apart).
CREATE OR REPLACE VIEW Members_List AS
    SELECT m.Id, m.MemberName, m.FirstName, m.LastName, IFNULL(m.GroupId, 0) AS GroupId, g.Title AS GroupName,
           IFNULL(m.DegreeId, 0) AS DegreeId, m.OrderId, m.LicenceId, m.Grade, m.Quota, m.QuotaUsed, m.Address,
           m.Tel, m.WebSite, m.Email, m.Description, m.StudyingPlace, m.IsConfirmed, m.ViewCount
    FROM Members m LEFT JOIN Members_Groups g ON g.Id = m.GroupId;

DELIMITER //

-- Members

DROP PROCEDURE IF EXISTS Members_Insert //
CREATE PROCEDURE Members_Insert(IN MemberName VARCHAR(256), IN FirstName VARCHAR(255), IN LastName VARCHAR(255),
    IN GroupId INT, IN DegreeId INT, IN OrderId VARCHAR(255), IN LicenceId VARCHAR(255), IN Grade TINYINT UNSIGNED,
    IN Quota FLOAT, IN QuotaUsed FLOAT, IN Address TEXT, IN Tel VARCHAR(255), IN WebSite VARCHAR(255),
    IN Email VARCHAR(256), IN Description LONGTEXT, IN StudyingPlace VARCHAR(255), IN IsConfirmed BOOLEAN,
    IN PersonalImage LONGBLOB, OUT Id INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Members m WHERE m.MemberName = MemberName) THEN
        SET Id = -1;
    ELSE
        INSERT INTO Members (MemberName, FirstName, LastName, GroupId, DegreeId, OrderId, LicenceId, Grade, Quota,
                             QuotaUsed, Address, Tel, WebSite, Email, Description, StudyingPlace, IsConfirmed, PersonalImage)
        VALUES (MemberName, FirstName, LastName, NULLIF(GroupId, 0), NULLIF(DegreeId, 0), OrderId, LicenceId, Grade, Quota,
                QuotaUsed, Address, Tel, WebSite, Email, Description, StudyingPlace, IsConfirmed, PersonalImage);
        SET Id = LAST_INSERT_ID();
    END IF;
END //

-- The profile keeps its MemberName (the account it belongs to).
DROP PROCEDURE IF EXISTS Members_Update //
CREATE PROCEDURE Members_Update(IN Id INT, IN MemberName VARCHAR(256), IN FirstName VARCHAR(255), IN LastName VARCHAR(255),
    IN GroupId INT, IN DegreeId INT, IN OrderId VARCHAR(255), IN LicenceId VARCHAR(255), IN Grade TINYINT UNSIGNED,
    IN Quota FLOAT, IN QuotaUsed FLOAT, IN Address TEXT, IN Tel VARCHAR(255), IN WebSite VARCHAR(255),
    IN Email VARCHAR(256), IN Description LONGTEXT, IN StudyingPlace VARCHAR(255), IN IsConfirmed BOOLEAN,
    IN PersonalImage LONGBLOB)
BEGIN
    UPDATE Members m
    SET m.FirstName = FirstName, m.LastName = LastName, m.GroupId = NULLIF(GroupId, 0), m.DegreeId = NULLIF(DegreeId, 0),
        m.OrderId = OrderId, m.LicenceId = LicenceId, m.Grade = Grade, m.Quota = Quota, m.QuotaUsed = QuotaUsed,
        m.Address = Address, m.Tel = Tel, m.WebSite = WebSite, m.Email = Email, m.Description = Description,
        m.StudyingPlace = StudyingPlace, m.IsConfirmed = IsConfirmed, m.PersonalImage = PersonalImage
    WHERE m.Id = Id;
END //

-- The member's seats go with it.
DROP PROCEDURE IF EXISTS Members_Delete //
CREATE PROCEDURE Members_Delete(IN Id INT)
BEGIN
    DELETE FROM Members WHERE Members.Id = Id;
END //

DROP PROCEDURE IF EXISTS Members_GetMemberById //
CREATE PROCEDURE Members_GetMemberById(IN Id INT)
BEGIN
    SELECT * FROM Members_List v WHERE v.Id = Id;
END //

DROP PROCEDURE IF EXISTS Members_GetMemberByName //
CREATE PROCEDURE Members_GetMemberByName(IN MemberName VARCHAR(256))
BEGIN
    SELECT * FROM Members_List v WHERE v.MemberName = MemberName;
END //

DROP PROCEDURE IF EXISTS Members_GetMembers //
CREATE PROCEDURE Members_GetMembers()
BEGIN
    SELECT * FROM Members_List v ORDER BY v.LastName, v.FirstName;
END //

-- Confirmed members matching every filter given (0 or empty: any); text filters match a part.
-- Quota and QuotaUsed are the least and the greatest quota; MemberName, Description, IsConfirmed
-- and PersonalImage are not filters.
DROP PROCEDURE IF EXISTS Members_FindMembers //
CREATE PROCEDURE Members_FindMembers(IN MemberName VARCHAR(256), IN FirstName VARCHAR(255), IN LastName VARCHAR(255),
    IN GroupId INT, IN DegreeId INT, IN OrderId VARCHAR(255), IN LicenceId VARCHAR(255), IN Grade TINYINT UNSIGNED,
    IN Quota FLOAT, IN QuotaUsed FLOAT, IN Address TEXT, IN Tel VARCHAR(255), IN WebSite VARCHAR(255),
    IN Email VARCHAR(256), IN Description LONGTEXT, IN StudyingPlace VARCHAR(255), IN IsConfirmed BOOLEAN,
    IN PersonalImage LONGBLOB)
BEGIN
    SELECT * FROM Members_List v
    WHERE v.IsConfirmed = 1
      AND (IFNULL(FirstName, '') = '' OR v.FirstName LIKE CONCAT('%', FirstName, '%'))
      AND (IFNULL(LastName, '') = '' OR v.LastName LIKE CONCAT('%', LastName, '%'))
      AND (IFNULL(OrderId, '') = '' OR v.OrderId LIKE CONCAT('%', OrderId, '%'))
      AND (IFNULL(LicenceId, '') = '' OR v.LicenceId LIKE CONCAT('%', LicenceId, '%'))
      AND (IFNULL(Address, '') = '' OR v.Address LIKE CONCAT('%', Address, '%'))
      AND (IFNULL(Tel, '') = '' OR v.Tel LIKE CONCAT('%', Tel, '%'))
      AND (IFNULL(WebSite, '') = '' OR v.WebSite LIKE CONCAT('%', WebSite, '%'))
      AND (IFNULL(Email, '') = '' OR v.Email LIKE CONCAT('%', Email, '%'))
      AND (IFNULL(StudyingPlace, '') = '' OR v.StudyingPlace LIKE CONCAT('%', StudyingPlace, '%'))
      AND (GroupId = 0 OR v.GroupId = GroupId)
      AND (DegreeId = 0 OR v.DegreeId = DegreeId)
      AND (Grade = 0 OR v.Grade = Grade)
      AND (Quota = 0 OR v.Quota >= Quota)
      AND (QuotaUsed = 0 OR v.Quota <= QuotaUsed)
    ORDER BY v.LastName, v.FirstName;
END //

-- Id and name (as Title) of up to Count confirmed members, the most viewed first.
DROP PROCEDURE IF EXISTS Members_GetMemberOnlyNames //
CREATE PROCEDURE Members_GetMemberOnlyNames(IN Count INT)
BEGIN
    SELECT m.Id, CONCAT_WS(' ', m.FirstName, m.LastName) AS Title
    FROM Members m WHERE m.IsConfirmed = 1 ORDER BY m.ViewCount DESC, m.Id LIMIT Count;
END //

DROP PROCEDURE IF EXISTS Members_GetMemberOnlyNameByName //
CREATE PROCEDURE Members_GetMemberOnlyNameByName(IN MemberName VARCHAR(256))
BEGIN
    SELECT m.Id, CONCAT_WS(' ', m.FirstName, m.LastName) AS Title FROM Members m WHERE m.MemberName = MemberName;
END //

DROP PROCEDURE IF EXISTS Members_GetImage //
CREATE PROCEDURE Members_GetImage(IN Id INT)
BEGIN
    SELECT m.PersonalImage FROM Members m WHERE m.Id = Id;
END //

DROP PROCEDURE IF EXISTS Members_SetConfirmed //
CREATE PROCEDURE Members_SetConfirmed(IN Id INT, IN IsConfirmed BOOLEAN)
BEGIN
    UPDATE Members m SET m.IsConfirmed = IsConfirmed WHERE m.Id = Id;
END //

DROP PROCEDURE IF EXISTS Members_SetViewCount //
CREATE PROCEDURE Members_SetViewCount(IN Id INT)
BEGIN
    UPDATE Members m SET m.ViewCount = m.ViewCount + 1 WHERE m.Id = Id;
END //

-- Adds Step to QuotaUsed only while it stays within 0 and Quota.
DROP PROCEDURE IF EXISTS Members_ChangeQuotaUsed //
CREATE PROCEDURE Members_ChangeQuotaUsed(IN Id INT, IN Step INT)
BEGIN
    UPDATE Members m SET m.QuotaUsed = m.QuotaUsed + Step
    WHERE m.Id = Id AND m.QuotaUsed + Step BETWEEN 0 AND m.Quota;
END //

-- Title lists: Kind is 'Groups', 'Degrees' or 'Designations'; a title is unique in its kind.

DROP PROCEDURE IF EXISTS Members_Titles_Insert //
CREATE PROCEDURE Members_Titles_Insert(IN Kind VARCHAR(20), IN Title VARCHAR(255), OUT Id INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Members_Titles t WHERE t.Kind = Kind AND t.Title = Title) THEN
        SET Id = -1;
    ELSE
        CASE Kind
            WHEN 'Groups' THEN INSERT INTO Members_Groups (Title) VALUES (Title);
            WHEN 'Degrees' THEN INSERT INTO Members_Degrees (Title) VALUES (Title);
            ELSE INSERT INTO Members_Designations (Title) VALUES (Title);
        END CASE;
        SET Id = LAST_INSERT_ID();
    END IF;
END //

-- Updates (like the other updates here) match no row when another row already holds the values.
DROP PROCEDURE IF EXISTS Members_Titles_Update //
CREATE PROCEDURE Members_Titles_Update(IN Kind VARCHAR(20), IN Id INT, IN Title VARCHAR(255))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM Members_Titles o WHERE o.Kind = Kind AND o.Title = Title AND o.Id <> Id) THEN
        CASE Kind
            WHEN 'Groups' THEN UPDATE Members_Groups t SET t.Title = Title WHERE t.Id = Id;
            WHEN 'Degrees' THEN UPDATE Members_Degrees t SET t.Title = Title WHERE t.Id = Id;
            ELSE UPDATE Members_Designations t SET t.Title = Title WHERE t.Id = Id;
        END CASE;
    END IF;
END //

-- Members lose a deleted group or degree (back to none); seats with a deleted designation go.
DROP PROCEDURE IF EXISTS Members_Titles_Delete //
CREATE PROCEDURE Members_Titles_Delete(IN Kind VARCHAR(20), IN Id INT)
BEGIN
    CASE Kind
        WHEN 'Groups' THEN DELETE FROM Members_Groups WHERE Members_Groups.Id = Id;
        WHEN 'Degrees' THEN DELETE FROM Members_Degrees WHERE Members_Degrees.Id = Id;
        ELSE DELETE FROM Members_Designations WHERE Members_Designations.Id = Id;
    END CASE;
END //

DROP PROCEDURE IF EXISTS Members_Titles_GetById //
CREATE PROCEDURE Members_Titles_GetById(IN Kind VARCHAR(20), IN Id INT)
BEGIN
    SELECT t.Id, t.Title FROM Members_Titles t WHERE t.Id = Id AND t.Kind = Kind;
END //

DROP PROCEDURE IF EXISTS Members_Titles_GetTitles //
CREATE PROCEDURE Members_Titles_GetTitles(IN Kind VARCHAR(20))
BEGIN
    SELECT t.Id, t.Title FROM Members_Titles t WHERE t.Kind = Kind ORDER BY t.Title;
END //

-- Boards: one board a pair of years.

DROP PROCEDURE IF EXISTS Members_ManagingCouncil_Insert //
CREATE PROCEDURE Members_ManagingCouncil_Insert(IN StartYear INT, IN EndYear INT, IN Description LONGTEXT,
    IN IsCurrent BOOLEAN, OUT Id INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Members_ManagingCouncil c WHERE c.StartYear = StartYear AND c.EndYear = EndYear) THEN
        SET Id = -1;
    ELSE
        INSERT INTO Members_ManagingCouncil (StartYear, EndYear, Description, IsCurrent)
        VALUES (StartYear, EndYear, Description, IsCurrent);
        SET Id = LAST_INSERT_ID();
    END IF;
END //

DROP PROCEDURE IF EXISTS Members_ManagingCouncil_Update //
CREATE PROCEDURE Members_ManagingCouncil_Update(IN Id INT, IN StartYear INT, IN EndYear INT, IN Description LONGTEXT,
    IN IsCurrent BOOLEAN)
BEGIN
    UPDATE Members_ManagingCouncil c
    SET c.StartYear = StartYear, c.EndYear = EndYear, c.Description = Description, c.IsCurrent = IsCurrent
    WHERE c.Id = Id
      AND NOT EXISTS (SELECT 1 FROM Members_ManagingCouncil o WHERE o.StartYear = StartYear AND o.EndYear = EndYear AND o.Id <> Id);
END //

-- The board's seats go with it.
DROP PROCEDURE IF EXISTS Members_ManagingCouncil_Delete //
CREATE PROCEDURE Members_ManagingCouncil_Delete(IN Id INT)
BEGIN
    DELETE FROM Members_ManagingCouncil WHERE Members_ManagingCouncil.Id = Id;
END //

DROP PROCEDURE IF EXISTS Members_ManagingCouncil_GetById //
CREATE PROCEDURE Members_ManagingCouncil_GetById(IN Id INT)
BEGIN
    SELECT c.Id, c.StartYear, c.EndYear, c.Description, c.IsCurrent FROM Members_ManagingCouncil c WHERE c.Id = Id;
END //

DROP PROCEDURE IF EXISTS Members_ManagingCouncil_GetManagingCouncils //
CREATE PROCEDURE Members_ManagingCouncil_GetManagingCouncils()
BEGIN
    SELECT c.Id, c.StartYear, c.EndYear, c.Description, c.IsCurrent FROM Members_ManagingCouncil c
    ORDER BY c.StartYear DESC, c.EndYear DESC;
END //

-- Seats: a member sits once on a board.

DROP PROCEDURE IF EXISTS Members_ManagingCouncilCollections_Insert //
CREATE PROCEDURE Members_ManagingCouncilCollections_Insert(IN ManagingCouncilId INT, IN MemberId INT,
    IN DesignationId INT, OUT Id INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Members_ManagingCouncilCollections s
               WHERE s.ManagingCouncilId = ManagingCouncilId AND s.MemberId = MemberId) THEN
        SET Id = -1;
    ELSE
        INSERT INTO Members_ManagingCouncilCollections (ManagingCouncilId, MemberId, DesignationId)
        VALUES (ManagingCouncilId, MemberId, DesignationId);
        SET Id = LAST_INSERT_ID();
    END IF;
END //

DROP PROCEDURE IF EXISTS Members_ManagingCouncilCollections_Update //
CREATE PROCEDURE Members_ManagingCouncilCollections_Update(IN Id INT, IN ManagingCouncilId INT, IN MemberId INT,
    IN DesignationId INT)
BEGIN
    UPDATE Members_ManagingCouncilCollections s
    SET s.ManagingCouncilId = ManagingCouncilId, s.MemberId = MemberId, s.DesignationId = DesignationId
    WHERE s.Id = Id
      AND NOT EXISTS (SELECT 1 FROM Members_ManagingCouncilCollections o
                      WHERE o.ManagingCouncilId = ManagingCouncilId AND o.MemberId = MemberId AND o.Id <> Id);
END //

DROP PROCEDURE IF EXISTS Members_ManagingCouncilCollections_Delete //
CREATE PROCEDURE Members_ManagingCouncilCollections_Delete(IN Id INT)
BEGIN
    DELETE FROM Members_ManagingCouncilCollections WHERE Members_ManagingCouncilCollections.Id = Id;
END //

DROP PROCEDURE IF EXISTS Members_ManagingCouncilCollections_GetByCouncil //
CREATE PROCEDURE Members_ManagingCouncilCollections_GetByCouncil(IN ManagingCouncilId INT)
BEGIN
    SELECT s.Id, s.ManagingCouncilId, s.MemberId, s.DesignationId, m.FirstName, m.LastName, d.Title AS DesignationTitle
    FROM Members_ManagingCouncilCollections s
         JOIN Members m ON m.Id = s.MemberId
         JOIN Members_Designations d ON d.Id = s.DesignationId
    WHERE s.ManagingCouncilId = ManagingCouncilId
    ORDER BY s.DesignationId, s.Id;
END //

DELIMITER ;

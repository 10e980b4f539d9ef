-- The shop's profile: the tables and procedures System.Web's SqlProfileProvider calls (through the SQL
-- Server stand-in): aspnet_CheckSchemaVersion before its first call, then aspnet_Profile_GetProperties,
-- aspnet_Profile_SetProperties and aspnet_Profile_DeleteProfiles. One row per user (or anonymous visitor) of an application; the
-- provider reads PropertyNames and PropertyValuesString as strings and PropertyValuesBinary as bytes,
-- so none of them is NULL. Inside the procedures a parameter hides the column of the same name.
CREATE TABLE IF NOT EXISTS aspnet_SchemaVersions (
    Feature VARCHAR(128) NOT NULL,
    CompatibleSchemaVersion VARCHAR(128) NOT NULL,
    PRIMARY KEY (Feature, CompatibleSchemaVersion)
);
INSERT IGNORE INTO aspnet_SchemaVersions (Feature, CompatibleSchemaVersion) VALUES ('profile', '1');

CREATE TABLE IF NOT EXISTS aspnet_Profile (
    ApplicationName VARCHAR(256) NOT NULL,
    UserName VARCHAR(256) NOT NULL,
    IsAnonymous BOOLEAN NOT NULL,
    PropertyNames MEDIUMTEXT NOT NULL,
    PropertyValuesString MEDIUMTEXT NOT NULL,
    PropertyValuesBinary MEDIUMBLOB NOT NULL,
    LastUpdatedDate DATETIME(3) NOT NULL,
    PRIMARY KEY (ApplicationName, UserName)
);

DELIMITER //

-- Succeeds when the feature's schema version is installed; otherwise an error, which the provider
-- reports as a missing schema.
DROP PROCEDURE IF EXISTS aspnet_CheckSchemaVersion //
CREATE PROCEDURE aspnet_CheckSchemaVersion(Feature VARCHAR(128), CompatibleSchemaVersion VARCHAR(128))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM aspnet_SchemaVersions v
                   WHERE v.Feature = Feature AND v.CompatibleSchemaVersion = CompatibleSchemaVersion) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The ASP.NET schema version of this feature is not installed';
    END IF;
END //

-- The user's stored properties: no row when nothing was saved yet.
DROP PROCEDURE IF EXISTS aspnet_Profile_GetProperties //
CREATE PROCEDURE aspnet_Profile_GetProperties(ApplicationName VARCHAR(256), UserName VARCHAR(256), CurrentTimeUtc DATETIME(3))
BEGIN
    SELECT p.PropertyNames, p.PropertyValuesString, p.PropertyValuesBinary
    FROM aspnet_Profile p WHERE p.ApplicationName = ApplicationName AND p.UserName = UserName;
END //

-- Stores the user's properties, replacing what was stored. Mono's provider writes a property that still
-- holds its default object (the shop's cart) as null (length -1), and a null read back would replace
-- that default: such entries are left out, so the property takes its default again.
DROP PROCEDURE IF EXISTS aspnet_Profile_SetProperties //
CREATE PROCEDURE aspnet_Profile_SetProperties(ApplicationName VARCHAR(256), PropertyNames MEDIUMTEXT,
    PropertyValuesString MEDIUMTEXT, PropertyValuesBinary MEDIUMBLOB, UserName VARCHAR(256),
    IsUserAnonymous BOOLEAN, CurrentTimeUtc DATETIME(3))
BEGIN
    INSERT INTO aspnet_Profile (ApplicationName, UserName, IsAnonymous, PropertyNames, PropertyValuesString,
        PropertyValuesBinary, LastUpdatedDate)
    VALUES (ApplicationName, UserName, IsUserAnonymous, REGEXP_REPLACE(IFNULL(PropertyNames, ''), '[^:]+:[SB]:[0-9]+:-1:', ''),
        IFNULL(PropertyValuesString, ''), IFNULL(PropertyValuesBinary, ''), CurrentTimeUtc)
    ON DUPLICATE KEY UPDATE IsAnonymous = VALUES(IsAnonymous), PropertyNames = VALUES(PropertyNames),
        PropertyValuesString = VALUES(PropertyValuesString), PropertyValuesBinary = VALUES(PropertyValuesBinary),
        LastUpdatedDate = VALUES(LastUpdatedDate);
END //

-- Deletes the named users' profiles (UserNames: their names joined by commas).
DROP PROCEDURE IF EXISTS aspnet_Profile_DeleteProfiles //
CREATE PROCEDURE aspnet_Profile_DeleteProfiles(ApplicationName VARCHAR(256), UserNames MEDIUMTEXT)
BEGIN
    DELETE FROM aspnet_Profile WHERE aspnet_Profile.ApplicationName = ApplicationName AND FIND_IN_SET(aspnet_Profile.UserName, UserNames);
END //

DELIMITER ;

-- The tables of Mono's SQLite membership and role providers (System.Web.Security.SqliteMembershipProvider,
-- SqliteRoleProvider), to which Mono maps the sites' SqlMembershipProvider/SqlRoleProvider entries.
-- Loaded by scripts/start-site into <web root>/App_Data/aspnetdb.sqlite when that file is new. As in
-- ASP.NET's SQL membership, user and role names compare without case, and a deleted user's roles go with it.
CREATE TABLE Users (
    pId GUID NOT NULL PRIMARY KEY,
    Username VARCHAR(255) NOT NULL COLLATE NOCASE,
    ApplicationName VARCHAR(255) NOT NULL,
    Email VARCHAR(128),
    Comment VARCHAR(128),
    Password VARCHAR(255) NOT NULL,
    PasswordQuestion VARCHAR(255),
    PasswordAnswer VARCHAR(255),
    IsApproved BOOLEAN,
    LastActivityDate DATETIME,
    LastLoginDate DATETIME,
    LastPasswordChangedDate DATETIME,
    CreationDate DATETIME,
    IsOnLine BOOLEAN,
    IsLockedOut BOOLEAN,
    LastLockedOutDate DATETIME,
    FailedPasswordAttemptCount INTEGER,
    FailedPasswordAttemptWindowStart DATETIME,
    FailedPasswordAnswerAttemptCount INTEGER,
    FailedPasswordAnswerAttemptWindowStart DATETIME,
    UNIQUE (Username, ApplicationName)
);
CREATE TABLE Roles (
    Rolename VARCHAR(255) NOT NULL COLLATE NOCASE,
    ApplicationName VARCHAR(255) NOT NULL,
    PRIMARY KEY (Rolename, ApplicationName)
);
CREATE TABLE UsersInRoles (
    Username VARCHAR(255) NOT NULL COLLATE NOCASE,
    Rolename VARCHAR(255) NOT NULL COLLATE NOCASE,
    ApplicationName VARCHAR(255) NOT NULL,
    PRIMARY KEY (Username, Rolename, ApplicationName)
);
CREATE TRIGGER Users_Deleted AFTER DELETE ON Users BEGIN
    DELETE FROM UsersInRoles WHERE Username = OLD.Username AND ApplicationName = OLD.ApplicationName;
END;

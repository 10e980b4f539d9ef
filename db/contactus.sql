-- Messages sent through the contact-us form (PRIVOMEX.DAL.SqlClient.SqlContactUsProvider).

CREATE TABLE IF NOT EXISTS ContactUs (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserName VARCHAR(256) NOT NULL,
    Email VARCHAR(256) NOT NULL,
    Subject VARCHAR(256) NOT NULL,
    Body TEXT NOT NULL,
    CreatedDate DATETIME NOT NULL,
    IsRead BOOLEAN NOT NULL DEFAULT 0
) ENGINE=InnoDB;

DELIMITER //

DROP PROCEDURE IF EXISTS ContactUs_Delete //
CREATE PROCEDURE ContactUs_Delete(Id INT)
BEGIN
    DELETE FROM ContactUs WHERE ContactUs.Id = Id;
END //

DROP PROCEDURE IF EXISTS ContactUs_GetMessageById //
CREATE PROCEDURE ContactUs_GetMessageById(Id INT)
BEGIN
    SELECT m.* FROM ContactUs m WHERE m.Id = Id;
END //

DROP PROCEDURE IF EXISTS ContactUs_GetMessages //
CREATE PROCEDURE ContactUs_GetMessages()
BEGIN
    SELECT m.* FROM ContactUs m ORDER BY m.CreatedDate DESC, m.Id DESC;
END //

DROP PROCEDURE IF EXISTS ContactUs_Insert //
CREATE PROCEDURE ContactUs_Insert(UserName VARCHAR(256), Email VARCHAR(256), Subject VARCHAR(256), Body TEXT,
    CreatedDate DATETIME, OUT Id INT)
BEGIN
    INSERT INTO ContactUs (UserName, Email, Subject, Body, CreatedDate) VALUES (UserName, Email, Subject, Body, CreatedDate);
    SET Id = LAST_INSERT_ID();
END //

DROP PROCEDURE IF EXISTS ContactUs_SetRead //
CREATE PROCEDURE ContactUs_SetRead(Id INT)
BEGIN
    UPDATE ContactUs m SET m.IsRead = 1 WHERE m.Id = Id;
END //

DELIMITER ;

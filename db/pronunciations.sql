-- Sayings: the table and the procedures SqlPronunciationsProvider (002_PRIVOMEX/src/DAL/SqlClient)
-- calls. The reader casts PronunciationId to int and IsActive to bool, so both are NOT NULL (a
-- BOOLEAN goes out as bit through the SQL Server stand-in). Inside the procedures a parameter hides
-- the column of the same name: columns are qualified.
CREATE TABLE IF NOT EXISTS PRIVOMEX_Pronunciations (
    PronunciationId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Pronunciation VARCHAR(1000) NOT NULL,
    IsActive BOOLEAN NOT NULL DEFAULT 1
);

DELIMITER //

DROP PROCEDURE IF EXISTS PRIVOMEX_Pronunciation_Delete //
CREATE PROCEDURE PRIVOMEX_Pronunciation_Delete(PronunciationId INT)
BEGIN
    DELETE FROM PRIVOMEX_Pronunciations WHERE PRIVOMEX_Pronunciations.PronunciationId = PronunciationId;
END //

DROP PROCEDURE IF EXISTS PRIVOMEX_Pronunciation_EnabledORDisabledAllPronunciation //
CREATE PROCEDURE PRIVOMEX_Pronunciation_EnabledORDisabledAllPronunciation(IsActive BOOLEAN)
BEGIN
    UPDATE PRIVOMEX_Pronunciations p SET p.IsActive = IsActive;
END //

DROP PROCEDURE IF EXISTS PRIVOMEX_Pronunciation_EnabledORDisabledPronunciation //
CREATE PROCEDURE PRIVOMEX_Pronunciation_EnabledORDisabledPronunciation(PronunciationId INT, IsActive BOOLEAN)
BEGIN
    UPDATE PRIVOMEX_Pronunciations p SET p.IsActive = IsActive WHERE p.PronunciationId = PronunciationId;
END //

DROP PROCEDURE IF EXISTS PRIVOMEX_Pronunciation_GetPronunciationById //
CREATE PROCEDURE PRIVOMEX_Pronunciation_GetPronunciationById(PronunciationId INT)
BEGIN
    SELECT p.PronunciationId, p.Pronunciation, p.IsActive
    FROM PRIVOMEX_Pronunciations p WHERE p.PronunciationId = PronunciationId;
END //

-- A page of sayings; PageIndex counts from 0, and the offset is a BIGINT so that the callers'
-- PageSize of int.MaxValue does not overflow it.
DROP PROCEDURE IF EXISTS PRIVOMEX_Pronunciation_GetPronunciations //
CREATE PROCEDURE PRIVOMEX_Pronunciation_GetPronunciations(PageIndex INT, PageSize INT, ActiveOnly BOOLEAN)
BEGIN
    DECLARE skipped BIGINT DEFAULT PageIndex * PageSize;
    SELECT p.PronunciationId, p.Pronunciation, p.IsActive
    FROM PRIVOMEX_Pronunciations p WHERE ActiveOnly = 0 OR p.IsActive = 1
    ORDER BY p.PronunciationId LIMIT skipped, PageSize;
END //

-- The count goes through an INT variable: the caller unboxes an int, and COUNT(*) is a bigint.
DROP PROCEDURE IF EXISTS PRIVOMEX_Pronunciation_GetPronunciationsCount //
CREATE PROCEDURE PRIVOMEX_Pronunciation_GetPronunciationsCount()
BEGIN
    DECLARE total INT;
    SELECT COUNT(*) INTO total FROM PRIVOMEX_Pronunciations;
    SELECT total AS PronunciationsCount;
END //

DROP PROCEDURE IF EXISTS PRIVOMEX_Pronunciation_GetRandomPronunciation //
CREATE PROCEDURE PRIVOMEX_Pronunciation_GetRandomPronunciation()
BEGIN
    SELECT p.PronunciationId, p.Pronunciation, p.IsActive
    FROM PRIVOMEX_Pronunciations p WHERE p.IsActive = 1 ORDER BY RAND() LIMIT 1;
END //

-- The new id, or -1 (and no insert) when the same saying exists.
DROP PROCEDURE IF EXISTS PRIVOMEX_Pronunciation_Insert //
CREATE PROCEDURE PRIVOMEX_Pronunciation_Insert(OUT PronunciationId INT, Pronunciation VARCHAR(1000), IsActive BOOLEAN)
BEGIN
    IF EXISTS (SELECT 1 FROM PRIVOMEX_Pronunciations p WHERE p.Pronunciation = Pronunciation) THEN
        SET PronunciationId = -1;
    ELSE
        INSERT INTO PRIVOMEX_Pronunciations (Pronunciation, IsActive) VALUES (Pronunciation, IsActive);
        SET PronunciationId = LAST_INSERT_ID();
    END IF;
END //

DROP PROCEDURE IF EXISTS PRIVOMEX_Pronunciation_Update //
CREATE PROCEDURE PRIVOMEX_Pronunciation_Update(PronunciationId INT, Pronunciation VARCHAR(1000), IsActive BOOLEAN)
BEGIN
    UPDATE PRIVOMEX_Pronunciations p SET p.Pronunciation = Pronunciation, p.IsActive = IsActive
    WHERE p.PronunciationId = PronunciationId;
END //

DELIMITER ;

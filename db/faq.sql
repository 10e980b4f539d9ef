-- Frequently asked questions (PRIVOMEX.DAL.SqlClient.SqlFAQsProvider); an empty Answer marks a
-- question not answered yet.

CREATE TABLE IF NOT EXISTS FAQs (
    Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Question TEXT NOT NULL,
    Answer TEXT NULL
) ENGINE=InnoDB;

DELIMITER //

DROP PROCEDURE IF EXISTS FAQs_Delete //
CREATE PROCEDURE FAQs_Delete(Id INT)
BEGIN
    DELETE FROM FAQs WHERE FAQs.Id = Id;
END //

DROP PROCEDURE IF EXISTS FAQs_GetFAQById //
CREATE PROCEDURE FAQs_GetFAQById(Id INT)
BEGIN
    SELECT f.* FROM FAQs f WHERE f.Id = Id;
END //

DROP PROCEDURE IF EXISTS FAQs_GetFAQs //
CREATE PROCEDURE FAQs_GetFAQs()
BEGIN
    SELECT f.* FROM FAQs f ORDER BY f.Id DESC;
END //

-- NoReply: the questions not answered yet; else the answered ones.
DROP PROCEDURE IF EXISTS FAQs_GetFAQsByReply //
CREATE PROCEDURE FAQs_GetFAQsByReply(NoReply BOOLEAN)
BEGIN
    SELECT f.* FROM FAQs f WHERE (COALESCE(TRIM(f.Answer), '') = '') = NoReply ORDER BY f.Id DESC;
END //

-- Id = -1 when the question is already asked.
DROP PROCEDURE IF EXISTS FAQs_Insert //
CREATE PROCEDURE FAQs_Insert(Question TEXT, Answer TEXT, OUT Id INT)
BEGIN
    IF EXISTS (SELECT 1 FROM FAQs f WHERE f.Question = Question) THEN
        SET Id = -1;
    ELSE
        INSERT INTO FAQs (Question, Answer) VALUES (Question, Answer);
        SET Id = LAST_INSERT_ID();
    END IF;
END //

DROP PROCEDURE IF EXISTS FAQs_Update //
CREATE PROCEDURE FAQs_Update(Id INT, Question TEXT, Answer TEXT)
BEGIN
    UPDATE FAQs f SET f.Question = Question, f.Answer = Answer WHERE f.Id = Id;
END //

DELIMITER ;

-- Polls, their options and the votes cast in them (PRIVOMEX.DAL.SqlClient.SqlPollsProvider).
-- Deleting a poll or an option takes its options and votes with it through the foreign keys, so the
-- procedures' own row counts stay those of the one row they delete.

CREATE TABLE IF NOT EXISTS Polls (
    PollId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    QuestionText VARCHAR(500) NOT NULL,
    IsCurrent BOOLEAN NOT NULL DEFAULT 0,
    IsArchived BOOLEAN NOT NULL DEFAULT 0
) ENGINE=InnoDB;

CREATE TABLE IF NOT EXISTS PollOptions (
    OptionId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PollId INT NOT NULL,
    OptionText VARCHAR(255) NOT NULL,
    FOREIGN KEY (PollId) REFERENCES Polls (PollId) ON DELETE CASCADE
) ENGINE=InnoDB;

-- One vote per user and poll; user names compare without regard to case (the database collation).
CREATE TABLE IF NOT EXISTS PollVotes (
    VoteId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PollId INT NOT NULL,
    OptionId INT NOT NULL,
    UserName VARCHAR(256) NOT NULL,
    UNIQUE KEY (PollId, UserName),
    KEY (UserName),
    FOREIGN KEY (PollId) REFERENCES Polls (PollId) ON DELETE CASCADE,
    FOREIGN KEY (OptionId) REFERENCES PollOptions (OptionId) ON DELETE CASCADE
) ENGINE=InnoDB;

DELIMITER //

DROP PROCEDURE IF EXISTS Polls_Delete //
CREATE PROCEDURE Polls_Delete(PollId INT)
BEGIN
    DELETE FROM Polls WHERE Polls.PollId = PollId;
END //

DROP PROCEDURE IF EXISTS Polls_GetCurrentPoll //
CREATE PROCEDURE Polls_GetCurrentPoll()
BEGIN
    SELECT p.PollId, p.QuestionText, p.IsCurrent, p.IsArchived FROM Polls p
    WHERE p.IsCurrent = 1 ORDER BY p.PollId DESC LIMIT 1;
END //

DROP PROCEDURE IF EXISTS Polls_GetPollById //
CREATE PROCEDURE Polls_GetPollById(PollId INT)
BEGIN
    SELECT p.PollId, p.QuestionText, p.IsCurrent, p.IsArchived FROM Polls p WHERE p.PollId = PollId;
END //

-- PageIndex counts from 0; PageSize may be the largest int ("all rows").
DROP PROCEDURE IF EXISTS Polls_GetPolls //
CREATE PROCEDURE Polls_GetPolls(PageIndex INT, PageSize INT, ActiveOnly BOOLEAN)
BEGIN
    DECLARE RowsToSkip BIGINT DEFAULT PageIndex * PageSize;
    SELECT p.PollId, p.QuestionText, p.IsCurrent, p.IsArchived FROM Polls p
    WHERE ActiveOnly = 0 OR p.IsArchived = 0
    ORDER BY p.PollId DESC LIMIT RowsToSkip, PageSize;
END //

-- A current poll takes the flag from the others. PollId = -1 when the question is already asked.
DROP PROCEDURE IF EXISTS Polls_Insert //
CREATE PROCEDURE Polls_Insert(QuestionText VARCHAR(500), IsCurrent BOOLEAN, IsArchived BOOLEAN, OUT PollId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM Polls p WHERE p.QuestionText = QuestionText) THEN
        SET PollId = -1;
    ELSE
        IF IsCurrent THEN
            UPDATE Polls p SET p.IsCurrent = 0 WHERE p.IsCurrent = 1;
        END IF;
        INSERT INTO Polls (QuestionText, IsCurrent, IsArchived) VALUES (QuestionText, IsCurrent, IsArchived);
        SET PollId = LAST_INSERT_ID();
    END IF;
END //

-- A current poll takes the flag from the others, only when it exists: the caller reads any
-- affected row as success.
DROP PROCEDURE IF EXISTS Polls_Update //
CREATE PROCEDURE Polls_Update(PollId INT, QuestionText VARCHAR(500), IsCurrent BOOLEAN, IsArchived BOOLEAN)
BEGIN
    IF IsCurrent AND EXISTS (SELECT 1 FROM Polls p WHERE p.PollId = PollId) THEN
        UPDATE Polls p SET p.IsCurrent = 0 WHERE p.IsCurrent = 1 AND p.PollId <> PollId;
    END IF;
    UPDATE Polls p SET p.QuestionText = QuestionText, p.IsCurrent = IsCurrent, p.IsArchived = IsArchived
    WHERE p.PollId = PollId;
END //

DROP PROCEDURE IF EXISTS Polls_DeleteOption //
CREATE PROCEDURE Polls_DeleteOption(OptionId INT)
BEGIN
    DELETE FROM PollOptions WHERE PollOptions.OptionId = OptionId;
END //

DROP PROCEDURE IF EXISTS Polls_GetOptionById //
CREATE PROCEDURE Polls_GetOptionById(OptionId INT)
BEGIN
    SELECT o.OptionId, o.PollId, o.OptionText,
           (SELECT COUNT(*) FROM PollVotes v WHERE v.OptionId = o.OptionId) AS TotalVotes
    FROM PollOptions o WHERE o.OptionId = OptionId;
END //

DROP PROCEDURE IF EXISTS Polls_GetOptions //
CREATE PROCEDURE Polls_GetOptions(PollId INT)
BEGIN
    SELECT o.OptionId, o.PollId, o.OptionText,
           (SELECT COUNT(*) FROM PollVotes v WHERE v.OptionId = o.OptionId) AS TotalVotes
    FROM PollOptions o WHERE o.PollId = PollId ORDER BY o.OptionId;
END //

-- OptionId = -1 when the poll already has an option with this text.
DROP PROCEDURE IF EXISTS Polls_InsertOption //
CREATE PROCEDURE Polls_InsertOption(PollId INT, OptionText VARCHAR(255), OUT OptionId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM PollOptions o WHERE o.PollId = PollId AND o.OptionText = OptionText) THEN
        SET OptionId = -1;
    ELSE
        INSERT INTO PollOptions (PollId, OptionText) VALUES (PollId, OptionText);
        SET OptionId = LAST_INSERT_ID();
    END IF;
END //

DROP PROCEDURE IF EXISTS Polls_UpdateOption //
CREATE PROCEDURE Polls_UpdateOption(OptionId INT, PollId INT, OptionText VARCHAR(255))
BEGIN
    UPDATE PollOptions o SET o.PollId = PollId, o.OptionText = OptionText WHERE o.OptionId = OptionId;
END //

DROP PROCEDURE IF EXISTS Polls_GetVote //
CREATE PROCEDURE Polls_GetVote(PollId INT, UserName VARCHAR(256))
BEGIN
    SELECT v.VoteId, v.PollId, v.OptionId, v.UserName FROM PollVotes v
    WHERE v.PollId = PollId AND v.UserName = UserName;
END //

DROP PROCEDURE IF EXISTS Polls_GetVotesByUserName //
CREATE PROCEDURE Polls_GetVotesByUserName(UserName VARCHAR(256))
BEGIN
    SELECT v.VoteId, v.PollId, v.OptionId, v.UserName FROM PollVotes v
    WHERE v.UserName = UserName ORDER BY v.VoteId DESC;
END //

DROP PROCEDURE IF EXISTS Polls_GetVotesByPollId //
CREATE PROCEDURE Polls_GetVotesByPollId(PollId INT)
BEGIN
    SELECT v.VoteId, v.PollId, v.OptionId, v.UserName FROM PollVotes v
    WHERE v.PollId = PollId ORDER BY v.VoteId DESC;
END //

-- VoteId = -1 when the user has already voted in the poll.
DROP PROCEDURE IF EXISTS Polls_InsertVote //
CREATE PROCEDURE Polls_InsertVote(PollId INT, OptionId INT, UserName VARCHAR(256), OUT VoteId INT)
BEGIN
    IF EXISTS (SELECT 1 FROM PollVotes v WHERE v.PollId = PollId AND v.UserName = UserName) THEN
        SET VoteId = -1;
    ELSE
        INSERT INTO PollVotes (PollId, OptionId, UserName) VALUES (PollId, OptionId, UserName);
        SET VoteId = LAST_INSERT_ID();
    END IF;
END //

DELIMITER ;

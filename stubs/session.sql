-- Stand-in for the BBj database: terminal sessions and printers.
-- Procedures reached through ODBCClass.getRecord return one row with an errorMessage column.
DELIMITER //

CREATE SEQUENCE SESSION_SEQ //
CREATE TABLE MBEP (ID VARCHAR(10) PRIMARY KEY, DESCR VARCHAR(40) NOT NULL DEFAULT '') //
-- The site's printers, for the start page.
INSERT INTO MBEP (ID, DESCR) VALUES ('P1', 'Line 1 label printer'), ('P2', 'Shipping label printer') //

-- Each call takes the next number of the sequence, so no id is handed out twice.
CREATE PROCEDURE PC_ASSIGN_SESSION()
BEGIN
  SELECT CAST(NEXT VALUE FOR SESSION_SEQ AS CHAR) AS sessionId, '' AS errorMessage;
END //

CREATE PROCEDURE PC_GET_MBEP()
BEGIN
  SELECT ID AS id, DESCR AS `desc` FROM MBEP ORDER BY ID;
END //

DELIMITER ;

-- Stand-in for the BBj database: lots scanned by an employee at a terminal for an item (MBEL), and
-- the lots that exist for each item (MBLT).
DELIMITER //

CREATE TABLE MBEL (EMPLOYEE_ID VARCHAR(6), TERMINAL VARCHAR(6), ITEM VARCHAR(20), LOT_NUM VARCHAR(16),
  SCAN_DATE VARCHAR(10) NOT NULL DEFAULT '', SCAN_TIME VARCHAR(6) NOT NULL DEFAULT '', ROLL VARCHAR(10) NOT NULL DEFAULT '',
  SCANCOUNT DECIMAL(12,2) NOT NULL DEFAULT 0, EXTRA VARCHAR(100) NOT NULL DEFAULT '',
  PRIMARY KEY (EMPLOYEE_ID, TERMINAL, ITEM, LOT_NUM)) //
CREATE TABLE MBLT (ITEM VARCHAR(20), LOT_NUM VARCHAR(16), LOCA VARCHAR(6) NOT NULL DEFAULT '', PRIMARY KEY (ITEM, LOT_NUM, LOCA)) //

-- A lot already recorded gets the lowest number not yet used as a LOT_NUM for the employee, terminal and item.
CREATE PROCEDURE PC_CHECK_MBEL_DUP(p_emp VARCHAR(100), p_term VARCHAR(100), p_item VARCHAR(100), p_lot VARCHAR(100))
BEGIN
  DECLARE n INT DEFAULT 0;
  IF EXISTS (SELECT 1 FROM MBEL WHERE EMPLOYEE_ID = p_emp AND TERMINAL = p_term AND ITEM = p_item AND LOT_NUM = p_lot) THEN
    REPEAT
      SET n = n + 1;
    UNTIL NOT EXISTS (SELECT 1 FROM MBEL WHERE EMPLOYEE_ID = p_emp AND TERMINAL = p_term AND ITEM = p_item AND LOT_NUM = CAST(n AS CHAR)) END REPEAT;
  END IF;
  SELECT IF(n = 0, '', CAST(n AS CHAR)) AS pref, '' AS errorMessage;
END //

CREATE PROCEDURE PC_WRITE_MBEL(p_emp VARCHAR(100), p_term VARCHAR(100), p_item VARCHAR(100), p_lot VARCHAR(100), p_scanDate VARCHAR(100),
  p_scanTime VARCHAR(100), p_roll VARCHAR(100), p_scanCount VARCHAR(100), p_extra VARCHAR(100))
BEGIN
  DECLARE msg VARCHAR(60) DEFAULT IF(EXISTS (SELECT 1 FROM MBEL WHERE EMPLOYEE_ID = p_emp AND TERMINAL = p_term AND ITEM = p_item
    AND LOT_NUM = p_lot), 'Lot already recorded', '');
  INSERT INTO MBEL (EMPLOYEE_ID, TERMINAL, ITEM, LOT_NUM, SCAN_DATE, SCAN_TIME, ROLL, SCANCOUNT, EXTRA)
    SELECT p_emp, p_term, p_item, p_lot, p_scanDate, p_scanTime, p_roll, p_scanCount, p_extra FROM DUAL WHERE msg = '';
  SELECT msg AS errorMessage;
END //

-- An empty location matches the lot at any location.
CREATE PROCEDURE PC_VALIDATE_LOT(p_item VARCHAR(100), p_lot VARCHAR(100), p_location VARCHAR(100))
BEGIN
  SELECT IF(EXISTS (SELECT 1 FROM MBLT WHERE ITEM = p_item AND LOT_NUM = p_lot AND (p_location = '' OR LOCA = p_location)),
    '', 'Lot not found for this item') AS errorMessage;
END //

CREATE PROCEDURE PC_GET_MBEL_RECS(p_emp VARCHAR(100), p_term VARCHAR(100), p_item VARCHAR(100))
BEGIN
  SELECT * FROM MBEL WHERE EMPLOYEE_ID = p_emp AND TERMINAL = p_term AND ITEM = p_item ORDER BY LOT_NUM;
END //

CREATE PROCEDURE PC_GET_CURRENT_LOT(p_emp VARCHAR(100), p_term VARCHAR(100), p_item VARCHAR(100), p_lot VARCHAR(100))
BEGIN
  SELECT m.EMPLOYEE_ID, m.TERMINAL, m.ITEM, m.LOT_NUM, m.SCAN_DATE, m.SCAN_TIME, m.ROLL, IFNULL(m.SCANCOUNT, 0) AS SCANCOUNT,
    m.EXTRA, IF(m.LOT_NUM IS NULL, 'Lot not recorded', '') AS errorMessage
  FROM (SELECT 1) one LEFT JOIN MBEL m ON m.EMPLOYEE_ID = p_emp AND m.TERMINAL = p_term AND m.ITEM = p_item AND m.LOT_NUM = p_lot;
END //

CREATE PROCEDURE PC_REMOVE_LOT(p_emp VARCHAR(100), p_term VARCHAR(100), p_item VARCHAR(100), p_lot VARCHAR(100))
BEGIN
  DELETE FROM MBEL WHERE EMPLOYEE_ID = p_emp AND TERMINAL = p_term AND ITEM = p_item AND LOT_NUM = p_lot;
  SELECT IF(ROW_COUNT() = 0, 'Lot not recorded', '') AS errorMessage;
END //

CREATE PROCEDURE PC_REMOVE_MBEL(p_term VARCHAR(100))
BEGIN
  DELETE FROM MBEL WHERE TERMINAL = p_term;
  SELECT '' AS errorMessage;
END //

DELIMITER ;

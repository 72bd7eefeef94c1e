-- Stand-in for the BBj database: employees (MBEM), employees signed onto terminals (MBSTE), their
-- piecework (MBPW), time-clock punches (MBTM) and the departments' punch rules (MBTS).
DELIMITER //

CREATE TABLE MBEM (EMPLOYEE_ID VARCHAR(6) PRIMARY KEY, EMP_NAME VARCHAR(40) NOT NULL DEFAULT '') //
-- SEQ keeps the order in which employees signed on.
CREATE TABLE MBSTE (SEQ INT AUTO_INCREMENT PRIMARY KEY, TERMINAL VARCHAR(6) NOT NULL, EMPLOYEE_ID VARCHAR(6) NOT NULL,
  UNIQUE (TERMINAL, EMPLOYEE_ID)) //
-- One row per employee on the terminal for each piece; PAY is the employee's share of the rate.
CREATE TABLE MBPW (TERMINAL VARCHAR(6) NOT NULL, EMPLOYEE_ID VARCHAR(6) NOT NULL, SDATE VARCHAR(10) NOT NULL,
  OPCODE VARCHAR(6) NOT NULL, SERNUM VARCHAR(20) NOT NULL, ITEM VARCHAR(20) NOT NULL, PAY DECIMAL(12,4) NOT NULL, STIME VARCHAR(6) NOT NULL) //
CREATE TABLE MBTM (EMPLOYEE_ID VARCHAR(6), CLOCKDATE DATE, SEQU INT, CLOCKTIME VARCHAR(6) NOT NULL, IN_OUT CHAR(1) NOT NULL,
  REASON VARCHAR(20) NOT NULL DEFAULT '', ALLOWEDTIM VARCHAR(6) NOT NULL DEFAULT '', ALLOWANCE INT NOT NULL DEFAULT 0,
  AUTO CHAR(1) NOT NULL DEFAULT '', PRIMARY KEY (EMPLOYEE_ID, CLOCKDATE, SEQU)) //
-- The department's window for its CTR-th punch of type IN_OUT (I or O), CTR counting the day's punches before it.
CREATE TABLE MBTS (DEPT VARCHAR(6), IN_OUT CHAR(1), CTR INT, FROM_TIME VARCHAR(6) NOT NULL, TO_TIME VARCHAR(6) NOT NULL,
  ALLOWED_TIM VARCHAR(6) NOT NULL DEFAULT '', ALLOWANCE INT NOT NULL DEFAULT 0, PRIMARY KEY (DEPT, IN_OUT, CTR)) //

CREATE PROCEDURE PC_WRITE_MBSTE(p_term VARCHAR(100), p_empl VARCHAR(100))
BEGIN
  DECLARE msg VARCHAR(60) DEFAULT IF(EXISTS (SELECT 1 FROM MBSTE WHERE TERMINAL = p_term AND EMPLOYEE_ID = p_empl), 'Employee already on this terminal', '');
  INSERT INTO MBSTE (TERMINAL, EMPLOYEE_ID) SELECT p_term, p_empl FROM DUAL WHERE msg = '';
  SELECT msg AS errorMessage;
END //

CREATE PROCEDURE PC_REMOVE_MBSTE(p_term VARCHAR(100), p_empl VARCHAR(100))
BEGIN
  DELETE FROM MBSTE WHERE TERMINAL = p_term AND EMPLOYEE_ID = p_empl;
  SELECT IF(ROW_COUNT() = 0, 'Employee not on this terminal', '') AS errorMessage;
END //

CREATE PROCEDURE PC_COUNT_MBSTE(p_term VARCHAR(100))
BEGIN
  SELECT COUNT(*) AS totEmployees, '' AS errorMessage FROM MBSTE WHERE TERMINAL = p_term;
END //

-- The terminal's day: the employees with piecework at the terminal on that date.
CREATE PROCEDURE PC_GET_EMPLOYEES(p_term VARCHAR(100), p_scanDate VARCHAR(100))
BEGIN
  SELECT p.EMPLOYEE_ID, e.EMP_NAME, COUNT(*) AS PIECES, ROUND(SUM(p.PAY), 2) AS PAY
  FROM MBPW p LEFT JOIN MBEM e ON e.EMPLOYEE_ID = p.EMPLOYEE_ID
  WHERE p.TERMINAL = p_term AND p.SDATE = p_scanDate GROUP BY p.EMPLOYEE_ID, e.EMP_NAME ORDER BY p.EMPLOYEE_ID;
END //

-- Sign-ons are current, so the date does not narrow them.
CREATE PROCEDURE PC_GET_EMPLOYEES_TERM(p_term VARCHAR(100), p_scanDate VARCHAR(100))
BEGIN
  SELECT s.EMPLOYEE_ID, e.EMP_NAME FROM MBSTE s LEFT JOIN MBEM e ON e.EMPLOYEE_ID = s.EMPLOYEE_ID
  WHERE s.TERMINAL = p_term ORDER BY s.SEQ;
END //

CREATE PROCEDURE PC_VALIDATE_MBSTE(p_term VARCHAR(100), p_empl VARCHAR(100))
BEGIN
  SELECT CASE
    WHEN NOT EXISTS (SELECT 1 FROM MBEM WHERE EMPLOYEE_ID = p_empl) THEN 'Unknown employee'
    WHEN EXISTS (SELECT 1 FROM MBSTE WHERE EMPLOYEE_ID = p_empl AND TERMINAL <> p_term) THEN 'Employee is on another terminal'
    ELSE '' END AS errorMessage;
END //

CREATE PROCEDURE PC_GET_FIRST_EMPLOYEE(p_term VARCHAR(100))
BEGIN
  SELECT e.EMP_NAME AS empName, IF(s.EMPLOYEE_ID IS NULL, 'No employees on this terminal', '') AS errorMessage
  FROM (SELECT 1) one LEFT JOIN (SELECT EMPLOYEE_ID FROM MBSTE WHERE TERMINAL = p_term ORDER BY SEQ LIMIT 1) s ON TRUE
  LEFT JOIN MBEM e ON e.EMPLOYEE_ID = s.EMPLOYEE_ID;
END //

-- Each employee on the terminal gets rate / totEmployees for the piece.
CREATE PROCEDURE PC_WRITE_MBPW(p_term VARCHAR(100), p_sDate VARCHAR(100), p_opCode VARCHAR(100), p_serNum VARCHAR(100),
  p_item VARCHAR(100), p_rate VARCHAR(100), p_sTime VARCHAR(100), p_totEmployees VARCHAR(100))
BEGIN
  DECLARE msg VARCHAR(60) DEFAULT IF(EXISTS (SELECT 1 FROM MBSTE WHERE TERMINAL = p_term), '', 'No employees on this terminal');
  INSERT INTO MBPW (TERMINAL, EMPLOYEE_ID, SDATE, OPCODE, SERNUM, ITEM, PAY, STIME)
    SELECT p_term, EMPLOYEE_ID, p_sDate, p_opCode, p_serNum, p_item, CAST(TRIM(p_rate) AS DECIMAL(12,4)) / CAST(TRIM(p_totEmployees) AS SIGNED), p_sTime
    FROM MBSTE WHERE TERMINAL = p_term;
  SELECT msg AS errorMessage;
END //

-- A piece is one operation on one serial.
CREATE PROCEDURE PC_GET_MBPW(p_term VARCHAR(100), p_sDate VARCHAR(100))
BEGIN
  SELECT IFNULL(ROUND(SUM(PAY), 2), 0) AS totPay, COUNT(DISTINCT SERNUM, OPCODE) AS totPieces, '' AS errorMessage
  FROM MBPW WHERE TERMINAL = p_term AND SDATE = p_sDate;
END //

CREATE PROCEDURE PC_WRITE_MBTM(p_empl VARCHAR(100), p_sequ VARCHAR(100), p_clocktime VARCHAR(100), p_inout VARCHAR(100),
  p_reason VARCHAR(100), p_allowedtim VARCHAR(100), p_allowance VARCHAR(100), p_auto VARCHAR(100))
BEGIN
  DECLARE msg VARCHAR(60) DEFAULT IF(EXISTS (SELECT 1 FROM MBTM WHERE EMPLOYEE_ID = p_empl AND CLOCKDATE = CURDATE() AND SEQU = p_sequ),
    'Punch already recorded', '');
  INSERT INTO MBTM (EMPLOYEE_ID, CLOCKDATE, SEQU, CLOCKTIME, IN_OUT, REASON, ALLOWEDTIM, ALLOWANCE, AUTO)
    SELECT p_empl, CURDATE(), p_sequ, p_clocktime, p_inout, p_reason, p_allowedtim, p_allowance, p_auto FROM DUAL WHERE msg = '';
  SELECT msg AS errorMessage;
END //

CREATE PROCEDURE MB_GET_TIMECLOCK_ENTRIES(p_empl VARCHAR(100), p_clockdate VARCHAR(100))
BEGIN
  SELECT * FROM MBTM WHERE EMPLOYEE_ID = p_empl AND CLOCKDATE = p_clockdate ORDER BY SEQU;
END //

-- The next punch is the opposite of the day's last one; the day's first is an in (I).
CREATE PROCEDURE MB_GET_CLOCK_TYPE(p_empl VARCHAR(100), p_clockdate VARCHAR(100))
BEGIN
  SELECT IF((SELECT IN_OUT FROM MBTM WHERE EMPLOYEE_ID = p_empl AND CLOCKDATE = p_clockdate ORDER BY SEQU DESC LIMIT 1) = 'I', 'O', 'I') AS clockType,
    COUNT(*) AS clockCtr, IFNULL(MAX(SEQU), 0) + 1 AS nextSeq, '' AS errorMessage
  FROM MBTM WHERE EMPLOYEE_ID = p_empl AND CLOCKDATE = p_clockdate;
END //

-- Clocked in: the employee's latest punch is an in.
CREATE PROCEDURE PC_CHECK_CLOCKIN(p_empl VARCHAR(100))
BEGIN
  SELECT IF((SELECT IN_OUT FROM MBTM WHERE EMPLOYEE_ID = p_empl ORDER BY CLOCKDATE DESC, SEQU DESC LIMIT 1) = 'I', '', 'Not clocked in') AS errorMessage;
END //

-- The rule depends on the department and the punch; the employee and date do not change it.
CREATE PROCEDURE MB_CHECK_RULES(p_dept VARCHAR(100), p_employeeId VARCHAR(100), p_scanDate VARCHAR(100), p_currentCtr VARCHAR(100),
  p_currentTime VARCHAR(100), p_mbtmType VARCHAR(100))
BEGIN
  SELECT r.ALLOWED_TIM AS allowedTim,
    CASE WHEN r.DEPT IS NULL THEN 'No rule for this punch'
      WHEN p_currentTime BETWEEN r.FROM_TIME AND r.TO_TIME THEN 'Last Scan Successful'
      ELSE CONCAT('Allowed from ', r.FROM_TIME, ' to ', r.TO_TIME) END AS currentMessage,
    IF(p_currentTime BETWEEN r.FROM_TIME AND r.TO_TIME, 'Y', 'N') AS valid, IFNULL(r.ALLOWANCE, 0) AS allowance, '' AS errorMessage
  FROM (SELECT 1) one LEFT JOIN MBTS r ON r.DEPT = p_dept AND r.IN_OUT = p_mbtmType AND r.CTR = p_currentCtr;
END //

DELIMITER ;

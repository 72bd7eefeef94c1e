/*
 * Checks time-scan rules for one employee scan by sending department, employee, date, counter,
 * time and type to a stored procedure. It reads back an allowed time, a message, a Y/N validity
 * flag and an allowance. The ten clockIn and clockOut pairs are plain holders that getMBTSRules
 * neither reads nor writes. Callers set the inputs, call getMBTSRules, then read allowedTim,
 * currentMessage, Valid, Allowance and errorMessage.
 */
using System;

public class MBTSClass
{
    string sql, _dept, _employeeId, _scanDate, _clockIn1, _clockIn2, _clockIn3, _clockIn4, _clockIn5, _clockIn6, _clockIn7, _clockIn8, _clockIn9, _clockIn10;
    string _clockOut1, _clockOut2, _clockOut3, _clockOut4, _clockOut5, _clockOut6, _clockOut7, _clockOut8, _clockOut9, _clockOut10, _currentTime, _currentMessage;
    string _allowedTim, _mbtmType, _errorMessage;
    /// <summary>
    /// Allowance and currentCtr are ints, unlike the string-typed time and message fields.
    /// </summary>
    int _allowance, _currentCtr;
    bool _valid;

    public string Dept { get { return _dept; } set { _dept = value; } }
    public string employeeId { get { return _employeeId; } set { _employeeId = value; } }
    public string scanDate { get { return _scanDate; } set { _scanDate = value; } }
    public string clockIn1 { get { return _clockIn1; } set { _clockIn1 = value; } }
    public string clockIn2 { get { return _clockIn2; } set { _clockIn2 = value; } }
    public string clockIn3 { get { return _clockIn3; } set { _clockIn3 = value; } }
    public string clockIn4 { get { return _clockIn4; } set { _clockIn4 = value; } }
    public string clockIn5 { get { return _clockIn5; } set { _clockIn5 = value; } }
    public string clockIn6 { get { return _clockIn6; } set { _clockIn6 = value; } }
    public string clockIn7 { get { return _clockIn7; } set { _clockIn7 = value; } }
    public string clockIn8 { get { return _clockIn8; } set { _clockIn8 = value; } }
    public string clockIn9 { get { return _clockIn9; } set { _clockIn9 = value; } }
    public string clockIn10 { get { return _clockIn10; } set { _clockIn10 = value; } }
    public string clockOut1 { get { return _clockOut1; } set { _clockOut1 = value; } }
    public string clockOut2 { get { return _clockOut2; } set { _clockOut2 = value; } }
    public string clockOut3 { get { return _clockOut3; } set { _clockOut3 = value; } }
    public string clockOut4 { get { return _clockOut4; } set { _clockOut4 = value; } }
    public string clockOut5 { get { return _clockOut5; } set { _clockOut5 = value; } }
    public string clockOut6 { get { return _clockOut6; } set { _clockOut6 = value; } }
    public string clockOut7 { get { return _clockOut7; } set { _clockOut7 = value; } }
    public string clockOut8 { get { return _clockOut8; } set { _clockOut8 = value; } }
    public string clockOut9 { get { return _clockOut9; } set { _clockOut9 = value; } }
    public string clockOut10 { get { return _clockOut10; } set { _clockOut10 = value; } }
    public int Allowance { get { return _allowance; } set { _allowance = value; } }
    public int currentCtr { get { return _currentCtr; } set { _currentCtr = value; } }
    public string currentTime { get { return _currentTime; } set { _currentTime = value; } }
    public string currentMessage { get { return _currentMessage; } set { _currentMessage = value; } }
    public string allowedTim { get { return _allowedTim; } set { _allowedTim = value; } }
    public bool Valid { get { return _valid; } set { _valid = value; } }
    public string mbtmType { get { return _mbtmType; } set { _mbtmType = value; } }
    public string errorMessage { get { return _errorMessage; } set { _errorMessage = value; } }

	public void getMBTSRules()
	{
        // These defaults last only if the call throws before results are copied. On a normal
        // return, allowedTim, currentMessage and Valid are all overwritten from the result slots.
        allowedTim = "";
        Valid = true;
        currentMessage = "Last Scan Successful";

        // currentCtr is an int written as its plain digits inside quotes, so 3 becomes '3'. The
        // string inputs pass through SqlText.Escape.
        sql = "CALL MB_CHECK_RULES('" + SqlText.Escape(Dept) + "','" + SqlText.Escape(employeeId) + "','" + SqlText.Escape(scanDate) + "','" + currentCtr + "','" +
        SqlText.Escape(currentTime) + "','" + SqlText.Escape(mbtmType) + "')";
        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        ODBCA.param[0] = "allowedTim";
        ODBCA.param[1] = "currentMessage";
        ODBCA.param[2] = "valid";
        ODBCA.param[3] = "allowance";
        ODBCA.getRecord();
        allowedTim = ODBCA.paramVal[0];
        currentMessage = ODBCA.paramVal[1];
        // Only an exact uppercase Y marks the scan valid. Lowercase y, blank or any other text
        // sets Valid to false.
        if (ODBCA.paramVal[2] == "Y")
        {
            Valid = true;
        }
        else
        {
            Valid = false;
        }
        // Convert.ToInt32 turns "15" into 15 and returns 0 for a null string. It throws
        // FormatException for non-numeric text, and in that case errorMessage is not updated.
        Allowance = Convert.ToInt32(ODBCA.paramVal[3]);
        errorMessage = ODBCA.errorMessage;
    }
}

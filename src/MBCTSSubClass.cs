/// <summary>
/// Holds a sub-serial scan record and runs two stored-procedure checks on its subSerial value. Both
/// check methods build a CALL statement with subSerial escaped into a quoted literal and pass it to
/// odbcCall. odbcCall runs the statement on a new ODBCClass, then copies back one named result,
/// mbctsScanned, and the error message. Only subSerial feeds the calls; the other properties are
/// plain storage.
/// </summary>
public class MBCTSSubClass
{
    #region - local variables -
    #endregion

    #region - column values -
    /// <summary>
    /// Holds the last statement built by a check method; each call overwrites it.
    /// </summary>
    private string sql;
    private string _sequ;
    private string _serial;
    private string _program;
    private string _action;
    private int _status;
    private string _term;
    private string _subSerial;
    private string _scanDate;
    private string _scanTime;
    private string _data2;
    private string _errorMessage;
    private string _mbctsScanned;

    public string sequ
    {
        get { return _sequ; }
        set { _sequ = value; }
    }
    public string serial
    {
        get { return _serial; }
        set { _serial = value; }
    }
    public string program
    {
        get { return _program; }
        set { _program = value; }
    }
    public string action
    {
        get { return _action; }
        set { _action = value; }
    }
    public int status
    {
        get { return _status; }
        set { _status = value; }
    }
    public string term
    {
        get { return _term; }
        set { _term = value; }
    }
    public string subSerial
    {
        get { return _subSerial; }
        set { _subSerial = value; }
    }
    public string scanDate
    {
        get { return _scanDate; }
        set { _scanDate = value; }
    }
    public string scanTime
    {
        get { return _scanTime; }
        set { _scanTime = value; }
    }
    public string data2
    {
        get { return _data2; }
        set { _data2 = value; }
    }
    public string errorMessage
    {
        get { return _errorMessage; }
        set { _errorMessage = value; }
    }
    public string mbctsScanned
    {
        get { return _mbctsScanned; }
        set { _mbctsScanned = value; }
    }
    #endregion
    #region - methods -

    public void checkMBCTSSub()
    {
        // A null subSerial concatenates as empty text, giving CALL PC_CHECK_MBCTS_SUB('').
        sql = "CALL PC_CHECK_MBCTS_SUB('" + SqlText.Escape(subSerial) + "')";
        odbcCall(sql);
    }
    public void checkMBCTScomp()
    {
        sql = "CALL PC_CHECK_MBCTS_COMP('" + SqlText.Escape(subSerial) + "')";
        odbcCall(sql);
    }
    /// <summary>
    /// Runner shared by both checks: paramVal[0] is read after getRecord as the value for the name
    /// set at param[0].
    /// </summary>
    void odbcCall(string sql)
    {
        ODBCClass check = new ODBCClass();
        check.sql = sql;
        check.param[0] = "mbctsScanned";
        check.getRecord();

        // Both properties are overwritten on every call, so results from an earlier check do not
        // survive.
        mbctsScanned = check.paramVal[0];
        errorMessage = check.errorMessage;
    }
    #endregion
}

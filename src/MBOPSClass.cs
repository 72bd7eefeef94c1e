/// <summary>
/// Works on a serial's operation-step record through three stored procedures and one direct UPDATE
/// of the MBOPS table. Callers set serial and the other fields each method reads, call the method,
/// then check errorMessage. Every method overwrites errorMessage from its own fresh ODBCClass. Only
/// serial, opCode, opSeq, team, terminal, scanDate, scanTime, bagOp and shipOp feed the statements.
/// </summary>
public class MBOPSClass
{
    #region - local variables -
    #endregion

    #region - column values -
    private string sql;
    private string _serial;
    private string _opSeq;
    private string _opCode;
    private string _team;
    private string _terminal;
    private string _scanDate;
    private string _scanTime;
    private string _rate;
    private string _indLab;
    private string _extra;
    private string _bagOp;
    private string _shipOp;
    private string _errorMessage;

    public string serial
    {
        get { return _serial; }
        set { _serial = value; }
    }
    public string opSeq
    {
        get { return _opSeq; }
        set { _opSeq = value; }
    }
    public string opCode
    {
        get { return _opCode; }
        set { _opCode = value; }
    }
    public string team
    {
        get { return _team; }
        set { _team = value; }
    }
    public string terminal
    {
        get { return _terminal; }
        set { _terminal = value; }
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
    public string rate
    {
        get { return _rate; }
        set { _rate = value; }
    }
    public string indLab
    {
        get { return _indLab; }
        set { _indLab = value; }
    }
    public string extra
    {
        get { return _extra; }
        set { _extra = value; }
    }
    public string bagOp
    {
        get { return _bagOp; }
        set { _bagOp = value; }
    }
    public string shipOp
    {
        get { return _shipOp; }
        set { _shipOp = value; }
    }
    public string errorMessage
    {
        get { return _errorMessage; }
        set { _errorMessage = value; }
    }
    #endregion
    #region - methods -
    /// <summary>
    /// Sends serial and opCode to PC_CHECK_SERIAL; no named results are requested, so errorMessage
    /// is the only outcome kept.
    /// </summary>
    public void getMBOPS()
    {
        sql = "CALL PC_CHECK_SERIAL('" + SqlText.Escape(serial) + "','" + SqlText.Escape(opCode) + "')";
        ODBCClass getMBOPS = new ODBCClass();
        getMBOPS.sql = sql;
        getMBOPS.getRecord();
        errorMessage = getMBOPS.errorMessage;
    }
    /// <summary>
    /// Passes the arguments positionally in the order serial, bagOp, shipOp; that order must match
    /// the procedure's parameter order.
    /// </summary>
    public void checkSubSerial()
    {
        sql = "CALL PC_CHECK_SUB_SERIAL('" + SqlText.Escape(serial) + "','" + SqlText.Escape(bagOp) + "','" + SqlText.Escape(shipOp) + "')";
        ODBCClass checkSubSerial = new ODBCClass();
        checkSubSerial.sql = sql;
        checkSubSerial.getRecord();
        errorMessage = checkSubSerial.errorMessage;
    }
    public void updateMBOPS()
    {
        // Builds a plain UPDATE rather than a procedure call. team is written to EMPLOYEE_ID, and
        // the WHERE clause keys on both SERIAL and OPSEQ, so both must be set before the call.
        sql = "Update MBOPS set EMPLOYEE_ID = '" + SqlText.Escape(team) +
            "',TERMINAL = '" + SqlText.Escape(terminal) +
            "',SCAN_DATE='" + SqlText.Escape(scanDate) +
            "',SCAN_TIME='" + SqlText.Escape(scanTime) +
            "' where SERIAL = '" + SqlText.Escape(serial) +
            "' and OPSEQ = '" + SqlText.Escape(opSeq) + "'";
        ODBCClass updateMBOPS = new ODBCClass();
        updateMBOPS.sql = this.sql;
        // Runs through sqlCmd, unlike the procedure calls in this class, which use getRecord.
        updateMBOPS.sqlCmd();
        errorMessage = updateMBOPS.errorMessage;
    }
    public void removeShipOp()
    {
        // Only serial and shipOp are sent, and errorMessage is the only result kept.
        sql = "CALL PC_REMOVE_SHIP_OP('" + SqlText.Escape(serial) + "','" + SqlText.Escape(shipOp) + "')";
        ODBCClass removeShipOp = new ODBCClass();
        removeShipOp.sql = sql;
        removeShipOp.getRecord();
        errorMessage = removeShipOp.errorMessage;
    }
    #endregion
}

/*
 * Records and reads time-clock entries for one employee through stored procedures. getMBTMType
 * fills Inout, Ctr and Sequ from three named results for Empl and Clockdate. insertMBTM sends
 * Inout and Sequ with the other fields, so calling the lookup first supplies those values. Each
 * method builds its statement in the shared sql field and runs it on a new ODBCClass. Every method
 * except getTimeClockEntries, which returns a DataTable, overwrites errorMessage.
 */
using System;
using System.Data;

public class MBTMClass
{
    #region - local variables -
    #endregion

    #region - column values -
    private string sql;
    private string _empl;
    private string _clockdate;
    private string _sequ;
    private string _clocktime;
    private string _inout;
    private string _reason;
    private string _allowedtim;
    private int _allowance;
    private string _auto;
    private string _errorMessage;
    private int _ctr;

    public string Empl
    {
        get { return _empl; }
        set { _empl = value; }
    }
    public string Clockdate
    {
        get { return _clockdate; }
        set { _clockdate = value; }
    }
    public string Sequ
    {
        get { return _sequ; }
        set { _sequ = value; }
    }
    public string Clocktime
    {
        get { return _clocktime; }
        set { _clocktime = value; }
    }
    public string Inout
    {
        get { return _inout; }
        set { _inout = value; }
    }
    public string Reason
    {
        get { return _reason; }
        set { _reason = value; }
    }
    public string Allowedtim
    {
        get { return _allowedtim; }
        set { _allowedtim = value; }
    }
    public int Allowance
    {
        get { return _allowance; }
        set { _allowance = value; }
    }
    public string Auto
    {
        get { return _auto; }
        set { _auto = value; }
    }
    public string errorMessage
    {
        get { return _errorMessage; }
        set { _errorMessage = value; }
    }
    public int Ctr
    {
        get { return _ctr; }
        set { _ctr = value; }
    }
    #endregion

    #region - methods -
    public void insertMBTM()
    {
        // Sends eight quoted arguments in fixed order: Empl, Sequ, Clocktime, Inout, Reason,
        // Allowedtim, Allowance, Auto. Allowance is an int, so it is written as digits without
        // escaping; for example, 15 becomes '15'. The other seven are escaped strings, and null
        // ones become ''.
        sql = "CALL PC_WRITE_MBTM('" +
            SqlText.Escape(Empl) + "','" +
            SqlText.Escape(Sequ) + "','" +
            SqlText.Escape(Clocktime) + "','" +
            SqlText.Escape(Inout) + "','" +
            SqlText.Escape(Reason) + "','" +
            SqlText.Escape(Allowedtim) + "','" +
            Allowance + "','" +
            SqlText.Escape(Auto) + "')";
        ODBCClass myODBC = new ODBCClass();
        myODBC.sql = sql;
        myODBC.getRecord();
        errorMessage = myODBC.errorMessage;
    }

    public DataTable getTimeClockEntries()
    {
        sql = "CALL MB_GET_TIMECLOCK_ENTRIES('" + SqlText.Escape(Empl) + "','" + SqlText.Escape(Clockdate) + "')";
        ODBCClass myODBC = new ODBCClass();
        myODBC.sql = sql;
        return myODBC.getDataTable();
    }
    public void getMBTMType()
    {
        sql = "CALL MB_GET_CLOCK_TYPE('" + SqlText.Escape(Empl) + "','" + SqlText.Escape(Clockdate) + "')";
        ODBCClass check = new ODBCClass();
        check.sql = sql;
        // Names at indexes 0 to 2 are read back from paramVal at the same indexes below.
        check.param[0] = "clockType";
        check.param[1] = "clockCtr";
        check.param[2] = "nextSeq";
        check.getRecord();

        Inout = check.paramVal[0];
        // Convert.ToInt32 returns 0 for a null result but throws FormatException on non-numeric
        // text, so a bad clockCtr stops the method before Sequ and errorMessage are set.
        Ctr = Convert.ToInt32(check.paramVal[1]);
        Sequ = check.paramVal[2];
        errorMessage = check.errorMessage;
    }
    public void pcCheckClockin()
    {
        // Only Empl is sent, and the outcome is reported only through errorMessage.
        sql = "CALL PC_CHECK_CLOCKIN('" + SqlText.Escape(Empl) + "')";
        ODBCClass check = new ODBCClass();
        check.sql = sql;
        check.getRecord();
        errorMessage = check.errorMessage;
    }
    #endregion
}

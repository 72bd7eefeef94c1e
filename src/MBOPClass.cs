/// <summary>
/// Looks up one operation code through PC_GET_OPCODE and fills the object's fields from five named
/// results. Set opCode, call getMBOP, then read opType, Desc, Dept, Extra and errorMessage.
/// </summary>
public class MBOPClass
{
    #region - local variables -
    #endregion

    #region - column values -
    private string sql;
    private string _opCode;
    private string _opType;
    private string _desc;
    private string _dept;
    private string _extra;
    private string _errorMessage;

    public string opCode
    {
        get { return _opCode; }
        set { _opCode = value; }
    }
    public string opType
    {
        get { return _opType; }
        set { _opType = value; }
    }
    public string Desc
    {
        get { return _desc; }
        set { _desc = value; }
    }
    public string Dept
    {
        get { return _dept; }
        set { _dept = value; }
    }
    public string Extra
    {
        get { return _extra; }
        set { _extra = value; }
    }
    public string errorMessage
    {
        get { return _errorMessage; }
        set { _errorMessage = value; }
    }
    #endregion
    #region - methods -

    public void getMBOP()
    {
        // opCode is escaped into the quoted argument, so AB'1 is sent as 'AB''1'.
        sql = "CALL PC_GET_OPCODE('" + SqlText.Escape(opCode) + "')";
        ODBCClass getDBA = new ODBCClass();
        getDBA.sql = sql;
        // Result names sit at param indexes 0 to 4 and are read back from paramVal at the same
        // indexes below, so the two lists must stay in step.
        getDBA.param[0] = "OPCODE";
        getDBA.param[1] = "OPTYPE";
        getDBA.param[2] = "DESCR";
        getDBA.param[3] = "DEPT";
        getDBA.param[4] = "EXTRA";
        getDBA.getRecord();

        // opCode itself is replaced by the returned value, so the code the caller supplied does
        // not survive the call.
        opCode = getDBA.paramVal[0];
        opType = getDBA.paramVal[1];
        Desc = getDBA.paramVal[2];
        Dept = getDBA.paramVal[3];
        Extra = getDBA.paramVal[4];
        // A null or empty description is replaced with a fixed message text, so Desc is never
        // empty after the call.
        if (string.IsNullOrEmpty(Desc))
        {
            Desc = "Invalid Operation Code Entered";
        }
        errorMessage = getDBA.errorMessage;
    }

    #endregion
}

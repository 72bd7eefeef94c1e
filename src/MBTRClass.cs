/*
 * Lists trailers as a DataTable and checks one trailerId through stored procedures, reporting the
 * check only through errorMessage.
 */
using System.Data;

public class MBTRClass
{
    #region - local variables -
    #endregion

    #region - column values -
    string sql;
    string _trailerId;
    string _errorMessage;

    public string trailerId
    {
        get { return _trailerId; }
        set { _trailerId = value; }
    }
    public string errorMessage
    {
        get { return _errorMessage; }
        set { _errorMessage = value; }
    }
    #endregion
    #region - methods -

    public DataTable getTrailers()
    {
        sql = "CALL PC_GET_MBTR";
        ODBCClass select = new ODBCClass();
        select.sql = sql;
        return select.getDataTable();
    }
    public void validateMBTR()
    {
        // Escapes trailerId into the quoted argument; a null id is sent as '' and no named results
        // are read.
        sql = "CALL PC_VALIDATE_MBTR('" + SqlText.Escape(trailerId) + "')";
        ODBCClass validate = new ODBCClass();
        validate.sql = sql;
        validate.getRecord();

        errorMessage = validate.errorMessage;
    }
    #endregion
}

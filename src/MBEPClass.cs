/*
 * Returns printer rows from the PC_GET_MBEP procedure as a DataTable; id, desc and errorMessage
 * are plain storage that the query does not use.
 */
using System.Data;

public class MBEPClass
{
    #region - local variables -
    #endregion

    #region - column values -
    private string sql;
    private string _id;
    private string _desc;
    private string _errorMessage;

    public string id
    {
        get { return _id; }
        set { _id = value; }
    }
    public string desc
    {
        get { return _desc; }
        set { _desc = value; }
    }
    public string errorMessage
    {
        get { return _errorMessage; }
        set { _errorMessage = value; }
    }

    #endregion

    #region - methods -
    /// <summary>
    /// Takes no input and returns the getDataTable result of a fresh ODBCClass directly, leaving
    /// errorMessage untouched.
    /// </summary>
    public DataTable getPrinters()
    {
        sql = "CALL PC_GET_MBEP";
        ODBCClass getPrinters = new ODBCClass();
        getPrinters.sql = sql;
        return getPrinters.getDataTable();
    }
    #endregion
}

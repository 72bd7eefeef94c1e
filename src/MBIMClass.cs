/*
 * Looks up the model for an item by stored procedure: set item, call getMBIM, then read model and
 * errorMessage, both replaced by the call's results.
 */
using System;

public class MBIMClass
{
    string sql, _item, _model, _errorMessage;

    public string item { get { return _item; } set { _item = value; } }
    public string model { get { return _model; } set { _model = value; } }
    public string errorMessage { get { return _errorMessage; } set { _errorMessage = value; } }

    public void getMBIM()
    {
        sql = "CALL PC_GET_MBIM('" + SqlText.Escape(item) + "')";

        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        ODBCA.param[0] = "model";
        ODBCA.getRecord();
        model = ODBCA.paramVal[0];
        errorMessage = ODBCA.errorMessage;
    }
}

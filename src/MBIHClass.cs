/*
 * Fetches an item's description, unit and a related item code for an item and location through one
 * stored procedure, copying three output values into properties by the position named in param.
 */
using System;

public class MBIHClass
{
    string sql, _errorMessage, _item, _desc, _iUnit, _fgItem, _loca; 
    
    public string errorMessage { get { return _errorMessage; } set { _errorMessage = value; } } 
    public string item { get { return _item; } set { _item = value; } }
    public string desc { get { return _desc; } set { _desc = value; } }
    public string iUnit { get { return _iUnit; } set { _iUnit = value; } }
    public string fgItem { get { return _fgItem; } set { _fgItem = value; } }
    public string loca { get { return _loca; } set { _loca = value; } }

    /// <summary>
    /// Needs item and loca set first. desc, iUnit and fgItem are overwritten from result slots 0 to
    /// 2.
    /// </summary>
    public void getMBIH()
    {
        sql = "CALL PC_GET_MBIH('" + SqlText.Escape(item) + "','" + SqlText.Escape(loca) + "')";

        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        ODBCA.param[0] = "desc";
        ODBCA.param[1] = "iUnit";
        ODBCA.param[2] = "fgItem";
        ODBCA.getRecord();
        desc = ODBCA.paramVal[0];
        iUnit = ODBCA.paramVal[1];
        fgItem = ODBCA.paramVal[2];
        errorMessage = ODBCA.errorMessage;
    }
}

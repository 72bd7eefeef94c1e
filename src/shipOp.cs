/// <summary>
/// Validates a serial against a shipping order, then adjusts that order's quantity for the item
/// found. validateShipSerial sends order, serial and printerId and stores the returned item. The
/// three quantity methods each send order and item, so item must be set first, for example by the
/// validation. Every method uses a fresh ODBCClass and overwrites errorMessage.
/// </summary>
public class shipOp
{
    #region - local variables -
    #endregion

    #region - column values -
    private string sql;
    private string _order;
    private string _serial;
    private string _item;
    private string _printerId;
    private string _errorMessage;

    public string order
    {
        get { return _order; }
        set { _order = value; }
    }
    public string serial
    {
        get { return _serial; }
        set { _serial = value; }
    }
    public string item
    {
        get { return _item; }
        set { _item = value; }
    }
    public string printerId
    {
        get { return _printerId; }
        set { _printerId = value; }
    }
    public string errorMessage
    {
        get { return _errorMessage; }
        set { _errorMessage = value; }
    }

    #endregion
    #region - methods -
    public void validateShipSerial()
    {
        sql = "CALL PC_VALIDATE_SHIP_SERIAL('" + SqlText.Escape(order) + "','" + SqlText.Escape(serial) + "','" + SqlText.Escape(printerId) + "')";
        ODBCClass validate = new ODBCClass();
        validate.sql = sql;
        // The single named result is read back from paramVal[0] into item, replacing any earlier
        // value.
        validate.param[0] = "item";
        validate.getRecord();
        item = validate.paramVal[0];
        errorMessage = validate.errorMessage;
    }
    public void updateShipQty()
    {
        // updateShipQty, decreaseShipQty and adjustShipQty differ only in the procedure called;
        // each takes order and item and keeps only errorMessage.
        sql = "CALL PC_UPDATE_SHIP_MBSI('" + SqlText.Escape(order) + "','" + SqlText.Escape(item) + "')";
        ODBCClass update = new ODBCClass();
        update.sql = sql;
        update.getRecord();
        errorMessage = update.errorMessage;
    }
    public void decreaseShipQty()
    {
        sql = "CALL PC_DECREASE_SHIP_MBSI('" + SqlText.Escape(order) + "','" + SqlText.Escape(item) + "')";
        ODBCClass update = new ODBCClass();
        update.sql = sql;
        update.getRecord();
        errorMessage = update.errorMessage;
    }
    public void adjustShipQty()
    {
        sql = "CALL PC_ADJUST_SHIP_MBSI('" + SqlText.Escape(order) + "','" + SqlText.Escape(item) + "')";
        ODBCClass update = new ODBCClass();
        update.sql = sql;
        update.getRecord();
        errorMessage = update.errorMessage;
    }

    #endregion
}

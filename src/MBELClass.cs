/*
 * Stores and reads scan records keyed by employee, terminal, item and lot, building
 * stored-procedure or SQL text from the object's properties and running it through a new ODBCClass
 * per call. Most setters right-pad to a fixed width, so values that are sent and read back carry
 * trailing spaces. Single-row calls copy returned columns into properties by the index named in
 * param, while getCurrentLots returns a whole DataTable. errorMessage holds the latest call's
 * error text, except after getCurrentLots, which leaves it unchanged.
 */
using System;
using System.Data;

public class MBELClass
{
    string emp, term, item, lot, scandate, scantime, roll, extra, location, pref;
    decimal scancount;
    string sql;
    string _errorMessage;

    /// <summary>
    /// PadRight only lengthens: for Item, "AB" becomes AB plus 18 spaces, but a 25-character value
    /// stays 25 long. Location and scanCount are stored unchanged, and setting any padded property
    /// to null throws from PadRight.
    /// </summary>
    public string Emp { get { return emp; } set { emp = value.PadRight(6,' '); } }
    public string Term { get { return term; } set { term =value.PadRight(6,' '); } }
    public string Item { get { return item; } set { item = value.PadRight(20,' '); } }
    public string Lot { get { return lot; } set { lot = value.PadRight(16,' '); } }
    public string scanDate { get { return scandate; } set { scandate = value.PadRight(7,' '); } }
    public string scanTime { get { return scantime; } set { scantime = value.PadRight(4,' '); } }
    public string Roll { get { return roll; } set { roll = value.PadRight(10,' '); } }
    public decimal scanCount { get { return scancount; } set { scancount = value; } }
    public string Extra { get { return extra; } set { extra = value.PadRight(100,' '); } }
    public string Location { get { return location; } set { location = value; } }
    public string errorMessage { get { return _errorMessage; } set { _errorMessage = value; } }

	/// <summary>
	/// Runs the duplicate check before the write on one ODBCClass instance, so errorMessage ends
	/// holding the write's result rather than the check's.
	/// </summary>
	public void insertMBEL()
	{
        sql = "CALL PC_CHECK_MBEL_DUP('" + SqlText.Escape(Emp) + "','" + SqlText.Escape(Term) + "','" + SqlText.Escape(item) + "','" + SqlText.Escape(lot) + "')";
        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        ODBCA.param[0] = "pref";
        ODBCA.getRecord();
        pref = ODBCA.paramVal[0];
        errorMessage = ODBCA.errorMessage;
        // A non-empty pref swaps the lot: the current 16-wide Lot moves into Extra, padded to 100,
        // and pref becomes Lot, so the write stores pref as the lot and the scanned lot as extra.
        // Extra must be set before Lot is overwritten, or the scanned lot would be lost.
        if (pref != "")
        {
            Extra = Lot;
            Lot = pref;
        }
        sql = "CALL PC_WRITE_MBEL('" + SqlText.Escape(Emp) + "','" + SqlText.Escape(Term) + "','" + SqlText.Escape(item) + "','" + SqlText.Escape(lot) + "','" + SqlText.Escape(scanDate) + "','" +
        SqlText.Escape(scanTime) + "','" + SqlText.Escape(Roll) + "','" + scanCount + "','" + SqlText.Escape(extra) + "')";
        ODBCA.sql = sql;
        ODBCA.getRecord();
        errorMessage = ODBCA.errorMessage;
    }

    public void updateMBEL()
    {
        // Updates through a plain statement run by sqlCmd rather than a procedure. The four key
        // columns in the where clause come from the padded Emp, Term, Item and Lot.
        sql = "update MBEL set SCAN_DATE='" + SqlText.Escape(scanDate) + "',SCAN_TIME='" + SqlText.Escape(scanTime) + "',ROLL='" + SqlText.Escape(Roll) + "',SCANCOUNT='" + scanCount +
        "',EXTRA='" + SqlText.Escape(Extra) + "' where EMPLOYEE_ID='" + SqlText.Escape(Emp) + "' and TERMINAL='" + SqlText.Escape(Term) + "' and ITEM='" + SqlText.Escape(Item) + "' and LOT_NUM='" + SqlText.Escape(Lot) +"'";
        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        ODBCA.sqlCmd();
        errorMessage = ODBCA.errorMessage;
    }

    public void validateLots()
    {
        sql = "CALL PC_VALIDATE_LOT('" + SqlText.Escape(Item) + "','" + SqlText.Escape(Lot) + "','" + SqlText.Escape(location) + "')";
        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        ODBCA.getRecord();
        errorMessage = ODBCA.errorMessage;
    }

    public DataTable getCurrentLots()
    {
        sql = "CALL PC_GET_MBEL_RECS('" + SqlText.Escape(Emp) + "','" + SqlText.Escape(Term) + "','" + SqlText.Escape(Item) + "')";
        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        return ODBCA.getDataTable();
    }

    /// <summary>
    /// Reads nine columns by position and passes each through its padding setter, so loaded values
    /// are padded again. Convert.ToDecimal gives 0 for a null string and throws FormatException for
    /// non-numeric text.
    /// </summary>
    public void getCurrentLot()
    {
        sql = "CALL PC_GET_CURRENT_LOT('" + SqlText.Escape(Emp) + "','" + SqlText.Escape(Term) + "','" + SqlText.Escape(Item) + "','" + SqlText.Escape(Lot) + "')";
        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        ODBCA.param[0] = "EMPLOYEE_ID";
        ODBCA.param[1] = "TERMINAL";
        ODBCA.param[2] = "ITEM";
        ODBCA.param[3] = "LOT_NUM";
        ODBCA.param[4] = "SCAN_DATE";
        ODBCA.param[5] = "SCAN_TIME";
        ODBCA.param[6] = "ROLL";
        ODBCA.param[7] = "SCANCOUNT";
        ODBCA.param[8] = "EXTRA";
        ODBCA.getRecord();
        Emp = ODBCA.paramVal[0];
        Term = ODBCA.paramVal[1];
        Item = ODBCA.paramVal[2];
        Lot = ODBCA.paramVal[3];
        scanDate = ODBCA.paramVal[4];
        scanTime = ODBCA.paramVal[5];
        Roll = ODBCA.paramVal[6];
        scanCount = Convert.ToDecimal(ODBCA.paramVal[7]);
        Extra = ODBCA.paramVal[8];
        errorMessage = ODBCA.errorMessage;
    }

    public void removeLot()
    {
        sql = "CALL PC_REMOVE_LOT('" + SqlText.Escape(Emp) + "','" + SqlText.Escape(Term) + "','" + SqlText.Escape(Item) + "','" + SqlText.Escape(Lot) + "')";
        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        ODBCA.getRecord();
        errorMessage = ODBCA.errorMessage;
    }

    /// <summary>
    /// Only Term is sent, unlike removeLot, which also needs employee, item and lot.
    /// </summary>
    public void removeMBEL()
    {
        sql = "CALL PC_REMOVE_MBEL('" + SqlText.Escape(Term) + "')";
        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        ODBCA.getRecord();
        errorMessage = ODBCA.errorMessage;
    }

}

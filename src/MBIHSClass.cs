/*
 * Wraps three stored procedures keyed by a serial number: PC_GET_MBIHS, PC_UPDATE_MBIHS and
 * PC_UNASSIGN_MBIHS. The serial goes in as input, and the returned item fields and error text come
 * back as public properties. Set serial first. Each method builds a fresh ODBCClass, passes serial
 * as its single positional argument, names the result columns to read in param by index, runs
 * getRecord and copies paramVal back from the same indices. Callers check errorMessage after each
 * call to learn whether the database reported a problem.
 */
using System;
using System.Data.Odbc;
using System.Web.UI.WebControls;
using System.Web;


public class MBIHSClass
{
    /// <summary>
    /// Holds the statement text of the latest call; each method overwrites it before building its
    /// ODBCClass.
    /// </summary>
    private string sql;

    private string serialValue;

    public string serial
    {
        get
        {
            return serialValue;
        }
        set
        {
            serialValue = value;
        }
    }

    private string itemValue;

    public string item
    {
        get
        {
            return itemValue;
        }
        set
        {
            itemValue = value;
        }
    }

    private string descValue;

    public string desc
    {
        get
        {
            return descValue;
        }
        set
        {
            descValue = value;
        }
    }

    private int numScansValue;

    public int numScans
    {
        get
        {
            return numScansValue;
        }
        set
        {
            numScansValue = value;
        }
    }

    private string shipDateValue;

    public string shipDate
    {
        get
        {
            return shipDateValue;
        }
        set
        {
            shipDateValue = value;
        }
    }

    private string shipTimeValue;

    public string shipTime
    {
        get
        {
            return shipTimeValue;
        }
        set
        {
            shipTimeValue = value;
        }
    }

    private string bagDateValue;

    public string bagDate
    {
        get
        {
            return bagDateValue;
        }
        set
        {
            bagDateValue = value;
        }
    }

    private int maxScansValue;

    public int maxScans
    {
        get
        {
            return maxScansValue;
        }
        set
        {
            maxScansValue = value;
        }
    }

    private string errorMessageValue;

    public string errorMessage
    {
        get
        {
            return errorMessageValue;
        }
        set
        {
            errorMessageValue = value;
        }
    }

    public void getMBIHS()
    {
        sql = "CALL PC_GET_MBIHS(?)";
        ODBCClass records = new ODBCClass();
        records.sql = sql;
        // Serial is the only argument; addParam sends a null serial as an empty string.
        records.addParam(serial);
        // These indices pair with paramVal below, so the column named in param[i] comes back in
        // paramVal[i].
        records.param[0] = "item";
        records.param[1] = "desc";
        records.param[2] = "numScans";
        records.param[3] = "maxScans";
        records.getRecord();
        item = records.paramVal[0];
        desc = records.paramVal[1];
        // If no row came back, paramVal[2] is still null, and Convert.ToInt32 turns null into 0.
        numScans = Convert.ToInt32(records.paramVal[2]);
        maxScans = Convert.ToInt32(records.paramVal[3]);
        errorMessage = records.errorMessage;
    }

    public void checkMBIHS()
    {
        // Calls the same procedure as getMBIHS but reads the ship and bag columns instead of
        // maxScans, so maxScans keeps its earlier value.
        sql = "CALL PC_GET_MBIHS(?)";
        ODBCClass records = new ODBCClass();
        records.sql = sql;
        records.addParam(serial);
        records.param[0] = "item";
        records.param[1] = "desc";
        records.param[2] = "numScans";
        records.param[3] = "shipDate";
        records.param[4] = "shipTime";
        records.param[5] = "bagDate";

        records.getRecord();
        item = records.paramVal[0];
        desc = records.paramVal[1];
        numScans = Convert.ToInt32(records.paramVal[2]);
        shipDate = records.paramVal[3];
        shipTime = records.paramVal[4];
        bagDate = records.paramVal[5];
        errorMessage = records.errorMessage;
        // The shipped and bagged checks run only when the procedure returned no error text, so a
        // database error is never replaced by them.
        if (errorMessage.Trim() == "")
        {
            if (shipDate.Trim() != "")
            {
                errorMessage = "Already shipped on " + shipDate + " - " + shipTime;
            }
            // This is checked after the ship date, so the bag message wins when both are set: a
            // shipDate of "A" and a bagDate of "B" end as "Already bagged on B".
            if (bagDate.Trim() != "")
            {
                errorMessage = "Already bagged on " + bagDate;
            }
        }
    }

    public void updateMBIHS()
    {
        sql = "CALL PC_UPDATE_MBIHS(?)";
        ODBCClass records = new ODBCClass();
        records.sql = sql;
        records.addParam(serial);
        // No columns are named here, so getRecord only sets errorMessage; item, desc and the
        // counts keep whatever they held before.
        records.getRecord();
        errorMessage = records.errorMessage;
    }

    public void unassignMBIHS()
    {
        sql = "CALL PC_UNASSIGN_MBIHS(?)";
        ODBCClass records = new ODBCClass();
        records.sql = sql;
        records.addParam(serial);
        records.getRecord();
        errorMessage = records.errorMessage;
    }
}

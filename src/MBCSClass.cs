/*
 * Resolves an item to its serial and a serial to its item by calling a stored procedure, reading
 * one named output value back from ODBCClass and storing it, with any error text, on the object.
 */
using System;

public class MBCSClass
{
   string sql, _serial, _item, _scanDate, _scanTime, _extra, _errorMessage;

   public string serial { get { return _serial; } set { _serial = value; } }
   public string item { get { return _item; } set { _item = value; } }
   public string scanDate { get { return _scanDate; } set { _scanDate = value; } }
   public string scanTime { get { return _scanTime; } set { _scanTime = value; } }
   public string extra { get { return _extra; } set { _extra = value; } }
   public string errorMessage { get { return _errorMessage; } set { _errorMessage = value; } }

   /// <summary>
   /// Reads item and replaces serial with the looked-up value. checkSerialMBCS is the reverse: it
   /// reads serial and replaces item.
   /// </summary>
   public void checkMBCS()
   {
       sql = "CALL PC_CHECK_MBCS('" + SqlText.Escape(item) + "')";

       ODBCClass ODBCA = new ODBCClass();
       ODBCA.sql = sql;
       ODBCA.param[0] = "serial";
       ODBCA.getRecord();
       serial = ODBCA.paramVal[0];
       errorMessage=ODBCA.errorMessage;
   }

   public void checkSerialMBCS()
   {
       sql = "CALL PC_CHECK_MBCS_SERIAL('" + SqlText.Escape(serial) + "')";

       ODBCClass ODBCA = new ODBCClass();
       ODBCA.sql = sql;
       ODBCA.param[0] = "item";
       ODBCA.getRecord();
       item = ODBCA.paramVal[0];
       errorMessage=ODBCA.errorMessage;
   }
}

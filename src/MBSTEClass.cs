/*
 * Manages which employees are signed on to a terminal through stored procedures keyed on the
 * padded Term and Empl. Insert, delete and validate report only through errorMessage. countMBSTE
 * and getFirstEmployee each copy one output value into totEmployees or empName. The two list calls
 * return a DataTable for Term and scanDate without touching errorMessage.
 */
using System;
using System.Data;

public class MBSTEClass
{
   string term, empl, sql, _totEmployees, _scanDate, _empName, _errorMessage;

   /// <summary>
   /// Both keys pad to six characters. scanDate, empName and totEmployees are kept exactly as set.
   /// </summary>
   public string Term { get { return term; } set { term=value.PadRight(6,' '); } }
   public string Empl { get { return empl; } set { empl = value.PadRight(6,' '); } }
   public string totEmployees { get { return _totEmployees; } set { _totEmployees = value; } }
   public string scanDate { get { return _scanDate; } set { _scanDate = value; } }
   public string empName { get { return _empName; } set { _empName = value; } }
   public string errorMessage { get { return _errorMessage; } set { _errorMessage = value; } }

   public void insertMBSTE()
   {
       sql = "CALL PC_WRITE_MBSTE('" + SqlText.Escape(Term) + "','" + SqlText.Escape(Empl) + "')";
       ODBCClass ODBCA = new ODBCClass();
       ODBCA.sql = sql;
       ODBCA.getRecord();
       errorMessage = ODBCA.errorMessage;
   }

   public void deleteMBSTE()
   {
       sql = "CALL PC_REMOVE_MBSTE('" + SqlText.Escape(Term) + "','" + SqlText.Escape(Empl) + "')";
       ODBCClass ODBCA = new ODBCClass();
       ODBCA.sql = sql;
       ODBCA.getRecord();
       errorMessage = ODBCA.errorMessage;
   }

   /// <summary>
   /// totEmployees arrives as text from result slot 0 and is not parsed, so callers must convert it
   /// if they need a number.
   /// </summary>
   public void countMBSTE()
   {
       sql = "CALL PC_COUNT_MBSTE('" + SqlText.Escape(Term) + "')";

       ODBCClass ODBCA = new ODBCClass();
       ODBCA.sql = sql;
       ODBCA.param[0] = "totEmployees";
       ODBCA.getRecord();
       totEmployees = ODBCA.paramVal[0];
       errorMessage = ODBCA.errorMessage;
   }

   public DataTable getEmployees()
   {
       sql = "CALL PC_GET_EMPLOYEES('" + SqlText.Escape(Term) + "','" + SqlText.Escape(scanDate) + "')";
       ODBCClass ODBCA = new ODBCClass();
       ODBCA.sql = sql;
       return ODBCA.getDataTable();
   }

   public DataTable getEmployeesTerm()
   {
       sql = "CALL PC_GET_EMPLOYEES_TERM('" + SqlText.Escape(Term) + "','" + SqlText.Escape(scanDate) + "')";
       ODBCClass ODBCA = new ODBCClass();
       ODBCA.sql = sql;
       return ODBCA.getDataTable();
   }

   /// <summary>
   /// Sends nothing back but errorMessage, so a caller learns the outcome from that text alone.
   /// </summary>
   public void validateEmployee()
   {
       sql = "CALL PC_VALIDATE_MBSTE('" + SqlText.Escape(Term) + "','" + SqlText.Escape(Empl) + "')";
       ODBCClass ODBCA = new ODBCClass();
       ODBCA.sql = sql;
       ODBCA.getRecord();
       errorMessage = ODBCA.errorMessage;
   }

   /// <summary>
   /// Uses Term alone and sets empName from the first result slot.
   /// </summary>
   public void getFirstEmployee()
   {
       sql = "CALL PC_GET_FIRST_EMPLOYEE('" + SqlText.Escape(Term) + "')";
       ODBCClass ODBCA = new ODBCClass();
       ODBCA.sql = sql;
       ODBCA.param[0]="empName";
       ODBCA.getRecord();
       empName = ODBCA.paramVal[0];
       errorMessage = ODBCA.errorMessage;
   }
}

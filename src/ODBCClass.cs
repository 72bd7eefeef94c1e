/*
 * Runs SQL over ODBC, using a connection string fetched from sessionValues on every call, and
 * hands results back through public members. A caller sets sql, adds positional arguments with
 * addParam and lists result column names in param from index 0. getRecord then fills paramVal at
 * matching indices and sets errorMessage. getDataTable returns a whole result set, and sqlCmd runs
 * a statement with no result; neither binds the addParam values. Errors from opening the
 * connection or running the statement are caught and reported through errorMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Web.UI.WebControls;
using System.Web;
using System.Threading;

public class ODBCClass
{
    string ConnectionString = null;

    private string sqlText, errorText;
    public string sql
    {
        get { return sqlText; }
        set { sqlText = value; }
    }

    public string errorMessage
    {
        get { return errorText; }
        set { errorText = value; }
    }

    /// <summary>
    /// Column names for getRecord, with 40 slots. Reading stops at the first null or empty slot, so
    /// names must be packed from index 0 without gaps.
    /// </summary>
    private string[] Param = new string[40];
    public string[] param
    {
        get
        {
            return Param;
        }
        set
        {
            Param = value;
        }
    }

    /// <summary>
    /// getRecord writes here at the same index as the name in Param. A slot that is never read
    /// keeps its earlier value, which is null on a new instance.
    /// </summary>
    private string[] ParamVal = new string[40];
    public string[] paramVal
    {
        get
        {
            return ParamVal;
        }
        set
        {
            ParamVal = value;
        }
    }

    private List<string> SqlParams = new List<string>();
    public void addParam(string value)
    {
        // A null argument becomes an empty string, so it still fills its ? position.
        SqlParams.Add(value ?? "");
    }

    public DataTable getDataTable()
    {
        sessionValues sv = new sessionValues();
        sv.setSessionConnectionString();
        ConnectionString = sv.siteConnectionString;

        DataTable dt = new DataTable();

        int maxRetries = 10;
        int retriesSoFar = 0;
        bool opened = false;
        // An OdbcException while opening the connection is treated as the connection being
        // unavailable and is retried up to 10 times, one second apart. Any other exception, one from
        // the statement included, stops the loop at once.
        while (retriesSoFar < maxRetries)
        {
            errorMessage = null;
            try
            {
                using (OdbcConnection myConnection = new OdbcConnection(ConnectionString))
                {
                    myConnection.Open();
                    opened = true;

                    // The sql text runs as given, with no addParam arguments bound.
                    using (OdbcDataAdapter odbcDA = new OdbcDataAdapter(sql, myConnection))
                    {
                        odbcDA.Fill(dt);
                    }
                }
            }
            catch (OdbcException) when (!opened)
            {
                errorMessage = "ODBC Connection Unavailable, retried " + Convert.ToString(retriesSoFar) + " times";
                Thread.Sleep(1000);
                retriesSoFar++;
                continue;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            break;
        }
        return dt;
    }

    public void getRecord()
    {

        sessionValues sv = new sessionValues();
        sv.setSessionConnectionString();
        ConnectionString = sv.siteConnectionString;

        int maxRetries = 10;
        int retriesSoFar = 0;
        bool opened = false;
        // Uses the same retry rule as getDataTable. After the tenth failed open, errorMessage
        // reads "retried 9 times", because the message is built before the counter goes up.
        while (retriesSoFar < maxRetries)
        {
            errorMessage = null;
            try
            {
                using (OdbcConnection myConnection = new OdbcConnection(ConnectionString))
                {
                    myConnection.Open();
                    opened = true;

                    using (OdbcCommand odbcCmd = new OdbcCommand(sql, myConnection))
                    {
                        foreach (string sqlParam in SqlParams)
                        {
                            // ODBC binds ? markers by position, so the order of addParam calls
                            // must match the order of markers in sql.
                            odbcCmd.Parameters.AddWithValue("?", sqlParam);
                        }
                        odbcCmd.Prepare();
                        using (OdbcDataReader odbcDR = odbcCmd.ExecuteReader())
                        {
                            // Each row overwrites ParamVal and errorMessage, so with several rows
                            // the last one wins. With no rows nothing is written, and errorMessage
                            // stays null.
                            while (odbcDR.Read())
                            {
                                for (int i = 0; i < Param.Length; i++)
                                {
                                    if (!String.IsNullOrEmpty(Param[i]))
                                    {
                                        try
                                        {
                                            ParamVal[i] = Convert.ToString(odbcDR[Param[i]]);
                                        }
                                        catch (IndexOutOfRangeException)
                                        {
                                            // A named column that is missing from the result gives
                                            // an empty string instead of failing the whole read.
                                            ParamVal[i] = "";
                                        }
                                    }
                                    else
                                    {
                                        i = Param.Length;
                                    }
                                }

                                try
                                {
                                    errorMessage = Convert.ToString(odbcDR["errorMessage"]);
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    // With no errorMessage column, the null set at the top of the
                                    // attempt becomes an empty string, meaning a row was read with
                                    // no error text.
                                    if (String.IsNullOrEmpty(errorMessage))
                                    {
                                        errorMessage = "";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (OdbcException) when (!opened)
            {
                errorMessage = "ODBC Connection Unavailable, retried " + Convert.ToString(retriesSoFar) + " times";
                Thread.Sleep(1000);
                retriesSoFar++;
                continue;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            break;
        }

    }

    /// <summary>
    /// Runs sql once, with no retry and no bound arguments. errorMessage is written only on
    /// failure, so text from an earlier call on this instance stays after a success.
    /// </summary>
    public void sqlCmd()
    {

        sessionValues sv = new sessionValues();
        sv.setSessionConnectionString();
        ConnectionString = sv.siteConnectionString;

        try
        {
            using (OdbcConnection myConnection = new OdbcConnection(ConnectionString))
            {

                myConnection.Open();

                using (OdbcCommand odbcCmd = new OdbcCommand(sql, myConnection))
                {
                    odbcCmd.Prepare();
                    odbcCmd.ExecuteNonQuery();
                }
            }
        }
        catch (Exception ex)
        {
            errorMessage = ex.Message;

        }
    }
}

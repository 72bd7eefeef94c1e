/*
 * Tests ODBCClass's record, table and command calls, plus the printer list and session id
 * assignment. ODBCClass is driven by setting sql, binding values with addParam and naming wanted
 * columns in param; getRecord then fills paramVal at the same indexes, and errorMessage on
 * failure.
 */
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

// One test here refuses the terminal's connections for a while, so these run apart from all others.
[CollectionDefinition("OdbcTests", DisableParallelization = true)]
[Collection("OdbcTests")]
public class OdbcTests
{
    /// <summary>
    /// Runs the helper procedure on a connection that is already open, so the password changes
    /// without a new login.
    /// </summary>
    static void SetPassword(OdbcConnection connection, string password)
    {
        using (OdbcCommand command = new OdbcCommand("CALL TEST_SET_PASSWORD(?)", connection))
        {
            command.Parameters.AddWithValue("?", password);
            command.ExecuteNonQuery();
        }
    }

    [Fact]
    public void GetRecordKeepsNoErrorOfAFailedConnectionOnceARetrySucceeds()
    {
        globalDefaults settings = new globalDefaults();
        settings.getDefaults();
        // SET PASSWORD takes no placeholder, so the password reaches it through a procedure.
        Db.Exec("CREATE PROCEDURE TEST_SET_PASSWORD(p VARCHAR(100)) BEGIN SET @s = CONCAT('SET PASSWORD = PASSWORD(', QUOTE(p), ')'); " +
            "PREPARE s FROM @s; EXECUTE s; END");
        using (OdbcConnection connection = Db.Open())
        {
            // New connections are refused until this open one sets the password back.
            SetPassword(connection, "changed");
            // After 1.5 seconds the still-open connection sets the configured password back, so
            // getRecord's connection attempts fail until then and can only succeed on a later try.
            Task restore = Task.Delay(1500).ContinueWith(delay => SetPassword(connection, settings.bbjPassword));
            ODBCClass odbc = new ODBCClass();
            odbc.sql = "SELECT 'up' AS state";
            odbc.param[0] = "state";
            odbc.getRecord();
            // Waiting makes sure the password is restored before the connection is disposed and
            // before later tests open connections.
            restore.Wait();
            Assert.Equal(new[] { "up", "" }, new[] { odbc.paramVal[0], odbc.errorMessage });
        }
    }

    [Fact]
    public void GetRecordAndGetDataTableReportAFailingStatementAtOnce()
    {
        ODBCClass record = new ODBCClass();
        record.sql = "CALL NO_SUCH_PROC()";
        record.getRecord();
        // Contains needs only the procedure name in the message, so any driver text around it does
        // not matter.
        Assert.Contains("NO_SUCH_PROC", record.errorMessage);
        ODBCClass table = new ODBCClass();
        table.sql = "CALL NO_SUCH_PROC()";
        table.getDataTable();
        Assert.Contains("NO_SUCH_PROC", table.errorMessage);
    }

    [Fact]
    public void GetRecordReadsNamedColumnsWithParametersBoundInOrder()
    {
        ODBCClass odbc = new ODBCClass();
        odbc.sql = "SELECT ? AS first, ? AS second";
        odbc.addParam("A");
        odbc.addParam("B");
        // Columns are picked by name, not position: second gives B, a name not in the result gives
        // an empty string, first gives A.
        odbc.param[0] = "second";
        odbc.param[1] = "missing";
        odbc.param[2] = "first";
        odbc.getRecord();
        Assert.Equal(new[] { "B", "", "A" }, odbc.paramVal.Take(3));
        Assert.Equal("", odbc.errorMessage);
    }

    [Fact]
    public void GetPrintersReturnsTheRows()
    {
        Db.Exec("INSERT INTO MBEP (ID, DESCR) VALUES (?, ?)", "TP1", "Test printer");
        DataTable printers = new MBEPClass().getPrinters();
        // Single throws unless exactly one row has id TP1.
        DataRow row = printers.Select("id = 'TP1'").Single();
        Assert.Equal("Test printer", row["desc"]);
    }

    [Fact]
    public void SqlCmdReportsAFailingStatement()
    {
        ODBCClass odbc = new ODBCClass();
        odbc.sql = "update NO_SUCH_TABLE set X = 1";
        odbc.sqlCmd();
        Assert.Contains("NO_SUCH_TABLE", odbc.errorMessage);
    }

    [Fact]
    public void AssignSessionGivesANewIdEachCall()
    {
        sessionValues first = new sessionValues();
        sessionValues second = new sessionValues();
        first.assignSession();
        second.assignSession();
        Assert.Equal("", first.errorMessage);
        // Two fresh instances must each get an id, and the ids must differ.
        Assert.NotEqual("", first.sessionId);
        Assert.NotEqual(first.sessionId, second.sessionId);
    }
}

using System.Data;
using System.Linq;
using Xunit;

public class OdbcTests
{
    [Fact]
    public void GetRecordReadsNamedColumnsWithParametersBoundInOrder()
    {
        ODBCClass odbc = new ODBCClass();
        odbc.sql = "SELECT ? AS first, ? AS second";
        odbc.addParam("A");
        odbc.addParam("B");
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
        Assert.NotEqual("", first.sessionId);
        Assert.NotEqual(first.sessionId, second.sessionId);
    }
}

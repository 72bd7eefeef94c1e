/*
 * Checks employee sign-on, piecework, time-clock and time-rule classes against a live database.
 * Each test seeds rows through Db, sets the class's key properties, calls its methods and reads
 * back the properties they fill, with an empty errorMessage meaning success.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

public class EmployeeTests
{
    /// <summary>
    /// All instances share one fixed scan date, so the rows a test writes and the rows it reads
    /// back fall on the same day.
    /// </summary>
    static MBSTEClass OnTerminal(string term, string empl)
    {
        return new MBSTEClass { Term = term, Empl = empl, scanDate = "2026-12-14" };
    }

    /// <summary>
    /// Trims each value so that whitespace around the column text doesn't affect the comparisons;
    /// rows keep the table's order.
    /// </summary>
    static string[] Column(DataTable table, string column)
    {
        return table.Rows.Cast<DataRow>().Select(row => row[column].ToString().Trim()).ToArray();
    }

    [Fact]
    public void SigningOnAndOffChangesTheTerminalsEmployees()
    {
        Db.Exec("INSERT INTO MBEM (EMPLOYEE_ID, EMP_NAME) VALUES (?, ?), (?, ?)", "E10", "Ann", "E11", "Bob");
        OnTerminal("T10", "E10").insertMBSTE();
        OnTerminal("T10", "E11").insertMBSTE();
        MBSTEClass terminal = OnTerminal("T10", "E10");
        // With E10 and E11 signed on to T10, the test expects a count of 2 and Ann, E10's name, as
        // the first employee.
        terminal.countMBSTE();
        terminal.getFirstEmployee();
        Assert.Equal(new[] { "2", "Ann" }, new[] { terminal.totEmployees, terminal.empName });
        Assert.Equal(new[] { "E10", "E11" }, Column(terminal.getEmployeesTerm(), "EMPLOYEE_ID"));
        // The instance is keyed by T10 and E10, so only Ann is signed off, leaving one row whose
        // first employee is Bob.
        terminal.deleteMBSTE();
        Assert.Equal("", terminal.errorMessage);
        terminal.countMBSTE();
        terminal.getFirstEmployee();
        Assert.Equal(new[] { "1", "Bob" }, new[] { terminal.totEmployees, terminal.empName });
    }

    [Fact]
    public void ValidateEmployeeRefusesUnknownEmployeesAndThoseOnAnotherTerminal()
    {
        Db.Exec("INSERT INTO MBEM (EMPLOYEE_ID, EMP_NAME) VALUES (?, ?)", "E12", "Cy");
        OnTerminal("T11", "E12").insertMBSTE();
        MBSTEClass check = OnTerminal("T11", "E12");
        // Three cases: a known employee asked about on its own terminal passes, the same employee
        // asked about on T12 is on another terminal, and an id with no MBEM row is unknown, a
        // result expected even while the terminal differs.
        check.validateEmployee();
        Assert.Equal("", check.errorMessage);
        check.Term = "T12";
        check.validateEmployee();
        Assert.Equal("Employee is on another terminal", check.errorMessage);
        check.Empl = "E99";
        check.validateEmployee();
        Assert.Equal("Unknown employee", check.errorMessage);
    }

    [Fact]
    public void PieceworkTotalsFollowWhatWasRecorded()
    {
        OnTerminal("T13", "E13").insertMBSTE();
        OnTerminal("T13", "E14").insertMBSTE();
        foreach (string serial in new[] { "S1", "S2" })
        {
            MBPWClass piece = new MBPWClass { Term = "T13", sDate = "2026-12-14", opCode = "ASM", serNum = serial, Item = "ITEM1", Rate = "1.50", sTime = "0800", totEmployees = "2" };
            piece.insertMBPW();
            Assert.Equal("", piece.errorMessage);
        }
        MBPWClass day = new MBPWClass { Term = "T13", sDate = "2026-12-14" };
        day.getMBPW();
        // Two pieces at 1.50 give 3.00 pay and 2 pieces; with two employees signed on, each is
        // expected to be credited 1.50.
        Assert.Equal(new[] { "3.00", "2" }, new[] { day.totPay, day.totPieces });
        DataTable employees = OnTerminal("T13", "").getEmployees();
        Assert.Equal(new[] { "E13", "E14" }, Column(employees, "EMPLOYEE_ID"));
        Assert.Equal(new[] { "1.50", "1.50" }, Column(employees, "PAY"));
    }

    [Fact]
    public void TheClockTypeAlternatesWithThePunches()
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        MBTMClass clock = new MBTMClass { Empl = "E15", Clockdate = today, Clocktime = "0800" };
        foreach (string expected in new[] { "I", "O" })
        {
            clock.getMBTMType();
            Assert.Equal(expected, clock.Inout);
            clock.insertMBTM();
            Assert.Equal("", clock.errorMessage);
            clock.pcCheckClockin();
            Assert.Equal(expected == "I" ? "" : "Not clocked in", clock.errorMessage);
        }
        clock.getMBTMType();
        Assert.Equal(new object[] { "I", 2, "3" }, new object[] { clock.Inout, clock.Ctr, clock.Sequ });
        Assert.Equal(new[] { "I", "O" }, Column(clock.getTimeClockEntries(), "IN_OUT"));
    }

    [Fact]
    public void GetMBTSRulesIsValidOnlyInsideTheDepartmentsRule()
    {
        Db.Exec("INSERT INTO MBTS (DEPT, IN_OUT, CTR, FROM_TIME, TO_TIME, ALLOWED_TIM, ALLOWANCE) VALUES (?, ?, ?, ?, ?, ?, ?)", "D1", "I", 0, "0700", "0800", "0700", 5);
        MBTSClass rules = new MBTSClass { Dept = "D1", employeeId = "E16", scanDate = "2026-12-14", currentCtr = 0, mbtmType = "I", currentTime = "0730" };
        rules.getMBTSRules();
        Assert.Equal(new object[] { true, "0700", 5, "Last Scan Successful" }, new object[] { rules.Valid, rules.allowedTim, rules.Allowance, rules.currentMessage });
        // 0730 lies inside the rule's 0700 to 0800 window, so its values are copied out; 0900 lies
        // outside, and Valid turns false.
        rules.currentTime = "0900";
        rules.getMBTSRules();
        Assert.False(rules.Valid);
    }
}

/*
 * Checks the operation, serial, item and component lookup classes against seeded rows. Each test
 * sets key properties, calls a get, check, update or remove method and reads the properties it
 * fills, with errorMessage empty on success and a fixed text when a key or state is refused. The
 * last test collects the message each class gives for a key that has no row.
 */
using Xunit;

public class OperationTests
{
    [Fact]
    public void GetMBOPGivesTheOperationCode()
    {
        // Every seeded column is asserted back, and the empty errorMessage confirms the row was
        // found.
        Db.Exec("INSERT INTO MBOP (OPCODE, OPTYPE, DESCR, DEPT, EXTRA) VALUES (?, ?, ?, ?, ?)", "ASM", "P", "Assemble", "D1", "X");
        MBOPClass op = new MBOPClass { opCode = "ASM" };
        op.getMBOP();
        Assert.Equal(new[] { "ASM", "P", "Assemble", "D1", "X", "" }, new[] { op.opCode, op.opType, op.Desc, op.Dept, op.Extra, op.errorMessage });
    }

    [Fact]
    public void AScannedOperationIsRefusedUntilItsShipScanIsRemoved()
    {
        // Serial S100 has two operations, ASM at sequence 10 and SHP at 20.
        Db.Exec("INSERT INTO MBOPS (SERIAL, OPSEQ, OPCODE) VALUES (?, ?, ?), (?, ?, ?)", "S100", "10", "ASM", "S100", "20", "SHP");
        MBOPSClass ops = new MBOPSClass { serial = "S100", opCode = "SHP", shipOp = "SHP" };
        ops.getMBOPS();
        Assert.Equal("", ops.errorMessage);
        ops.opSeq = "20";
        ops.team = "E1";
        ops.terminal = "T1";
        ops.scanDate = "2026-12-14";
        ops.scanTime = "0800";
        // Records a scan against sequence 20 using the team, terminal, date and time set above;
        // afterwards the same check reports Already scanned, and removeShipOp undoes the scan so
        // it passes again.
        ops.updateMBOPS();
        ops.getMBOPS();
        Assert.Equal("Already scanned", ops.errorMessage);
        ops.removeShipOp();
        ops.getMBOPS();
        Assert.Equal("", ops.errorMessage);
    }

    [Fact]
    public void CheckSubSerialRefusesASerialOnceBagged()
    {
        Db.Exec("INSERT INTO MBOPS (SERIAL, OPSEQ, OPCODE) VALUES (?, ?, ?), (?, ?, ?)", "S200", "10", "BAG", "S200", "20", "SHP");
        // Once sequence 10, the BAG step, has a scan date, checkSubSerial treats the serial as
        // bagged.
        MBOPSClass ops = new MBOPSClass { serial = "S200", bagOp = "BAG", shipOp = "SHP" };
        ops.checkSubSerial();
        Assert.Equal("", ops.errorMessage);
        ops.opSeq = "10";
        ops.scanDate = "2026-12-14";
        ops.updateMBOPS();
        ops.checkSubSerial();
        Assert.Equal("Already bagged", ops.errorMessage);
    }

    [Fact]
    public void UpdateMBIHSCountsScansUpToMaxScansAndUnassignTakesThemBack()
    {
        Db.Exec("INSERT INTO MBIM (ITEM, MODEL, DESCR) VALUES (?, ?, ?)", "ITEM3", "M3", "Widget");
        // MAX_SCANS of 2 caps updateMBIHS: two calls succeed, the third is refused and leaves the
        // count at 2.
        Db.Exec("INSERT INTO MBIHS (SERIAL, ITEM, MAX_SCANS) VALUES (?, ?, ?)", "S300", "ITEM3", 2);
        MBIHSClass serial = new MBIHSClass { serial = "S300" };
        serial.updateMBIHS();
        serial.updateMBIHS();
        Assert.Equal("", serial.errorMessage);
        serial.updateMBIHS();
        Assert.Equal("Maximum scans reached", serial.errorMessage);
        serial.getMBIHS();
        // The description comes from the MBIM row, since the MBIHS row has none; numScans and
        // maxScans are read as ints.
        Assert.Equal(new object[] { "ITEM3", "Widget", 2, 2, "" }, new object[] { serial.item, serial.desc, serial.numScans, serial.maxScans, serial.errorMessage });
        // unassignMBIHS is expected to reset the scan count to 0.
        serial.unassignMBIHS();
        serial.getMBIHS();
        Assert.Equal(0, serial.numScans);
    }

    [Fact]
    public void CheckMBIHSReportsShippedAndBaggedSerials()
    {
        // Three serials: neither shipped nor bagged, shipped only, and both shipped and bagged.
        Db.Exec("INSERT INTO MBIHS (SERIAL, ITEM, SHIP_DATE, SHIP_TIME, BAG_DATE) VALUES (?, ?, ?, ?, ?), (?, ?, ?, ?, ?), (?, ?, ?, ?, ?)",
            "S400", "ITEM4", "", "", "", "S401", "ITEM4", "2026-12-01", "1015", "", "S402", "ITEM4", "2026-12-01", "1015", "2026-11-30");
        Assert.Equal("", CheckMBIHS("S400"));
        Assert.Equal("Already shipped on 2026-12-01 - 1015", CheckMBIHS("S401"));
        // S402 has a ship date too, yet the bag message is expected, so the bag check is reported
        // ahead of the ship check.
        Assert.Equal("Already bagged on 2026-11-30", CheckMBIHS("S402"));
    }

    /// <summary>
    /// A fresh instance per serial keeps a message from an earlier call from carrying over.
    /// </summary>
    static string CheckMBIHS(string serial)
    {
        MBIHSClass check = new MBIHSClass { serial = serial };
        check.checkMBIHS();
        return check.errorMessage;
    }

    [Fact]
    public void GetMBIHGivesTheItemAtTheLocation()
    {
        Db.Exec("INSERT INTO MBIH (ITEM, LOCA, DESCR, IUNIT, FG_ITEM) VALUES (?, ?, ?, ?, ?), (?, ?, ?, ?, ?)",
            "ITEM5", "L1", "Frame", "EA", "FG5", "ITEM5", "L2", "Frame at L2", "BX", "FG6");
        // ITEM5 exists at two locations; loca selects which row's fields come back.
        MBIHClass item = new MBIHClass { item = "ITEM5", loca = "L2" };
        item.getMBIH();
        Assert.Equal(new[] { "Frame at L2", "BX", "FG6", "" }, new[] { item.desc, item.iUnit, item.fgItem, item.errorMessage });
    }

    [Fact]
    public void GetMBIMGivesTheModel()
    {
        Db.Exec("INSERT INTO MBIM (ITEM, MODEL) VALUES (?, ?)", "ITEM6", "M6");
        MBIMClass item = new MBIMClass { item = "ITEM6" };
        item.getMBIM();
        Assert.Equal("M6", item.model);
    }

    [Fact]
    public void CheckMBCSGivesTheSerialOfAnItemAndTheItemOfASerial()
    {
        Db.Exec("INSERT INTO MBCS (SERIAL, ITEM) VALUES (?, ?)", "S700", "ITEM7");
        MBCSClass bySerial = new MBCSClass { serial = "S700" };
        // checkSerialMBCS goes from serial to item, and checkMBCS goes the other way, from item to
        // serial.
        bySerial.checkSerialMBCS();
        Assert.Equal(new[] { "S700", "ITEM7", "" }, new[] { bySerial.serial, bySerial.item, bySerial.errorMessage });
        MBCSClass byItem = new MBCSClass { item = "ITEM7" };
        byItem.checkMBCS();
        Assert.Equal("S700", byItem.serial);
    }

    [Fact]
    public void CheckMBCTSTellsSubAssemblyAndComponentScansApart()
    {
        Db.Exec("INSERT INTO MBCTS (SUB_SERIAL, PROGRAM) VALUES (?, ?)", "S800", "SUB");
        MBCTSSubClass scan = new MBCTSSubClass { subSerial = "S800" };
        // S800 has only a SUB program row, so the sub-assembly check answers Y and the component
        // check N.
        scan.checkMBCTSSub();
        Assert.Equal("Y", scan.mbctsScanned);
        scan.checkMBCTScomp();
        Assert.Equal("N", scan.mbctsScanned);
    }

    [Fact]
    public void UnknownKeysGiveTheStandInsError()
    {
        MBOPClass op = new MBOPClass { opCode = "NONE" };
        op.getMBOP();
        // An unknown code also puts a message into Desc, alongside errorMessage.
        Assert.Equal(new[] { "Invalid Operation Code Entered", "Unknown operation code" }, new[] { op.Desc, op.errorMessage });
        MBOPSClass ops = new MBOPSClass { serial = "NONE", opCode = "ASM" };
        ops.getMBOPS();
        Assert.Equal("Unknown serial", ops.errorMessage);
        MBIHSClass serial = new MBIHSClass { serial = "NONE" };
        serial.getMBIHS();
        Assert.Equal("Unknown serial", serial.errorMessage);
        // updateMBIHS refuses an unknown serial before any counting.
        serial.updateMBIHS();
        Assert.Equal("Unknown serial", serial.errorMessage);
        MBIHClass item = new MBIHClass { item = "NONE", loca = "L1" };
        item.getMBIH();
        Assert.Equal("Unknown item at this location", item.errorMessage);
        MBIMClass model = new MBIMClass { item = "NONE" };
        model.getMBIM();
        Assert.Equal("Unknown item", model.errorMessage);
        MBCSClass component = new MBCSClass { item = "NONE" };
        component.checkMBCS();
        Assert.Equal("No serial recorded for this item", component.errorMessage);
    }
}

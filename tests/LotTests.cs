/*
 * Exercises the lot-scan class against the database: tests insert rows through the class or Db,
 * then read them back through getCurrentLot, getCurrentLots or validateLots. The Lot helper fills
 * every field with fixed values, so each test changes only the fields it checks.
 */
using System.Data;
using System.Linq;
using Xunit;

public class LotTests
{
    static MBELClass Lot(string term, string lot)
    {
        return new MBELClass { Emp = "E1", Term = term, Item = "ITEM1", Lot = lot, scanDate = "2026-12-14", scanTime = "0800", Roll = "R1", scanCount = 5 };
    }

    /// <summary>
    /// Lists a terminal's current lots as trimmed LOT_NUM/EXTRA pairs, showing both the key each
    /// lot was stored under and what its extra field holds.
    /// </summary>
    static string[] Lots(string term)
    {
        return Lot(term, "").getCurrentLots().Rows.Cast<DataRow>().Select(row => row["LOT_NUM"].ToString().Trim() + "/" + row["EXTRA"].ToString().Trim()).ToArray();
    }

    [Fact]
    public void InsertMBELRecordsTheLotThatGetCurrentLotReads()
    {
        Lot("T1", "LOT-A").insertMBEL();
        MBELClass read = Lot("T1", "LOT-A");
        // Roll and scanCount are cleared before the read, so the asserted values can only come
        // from the stored row; scanCount reads back as a decimal, hence 5m.
        read.Roll = "";
        read.scanCount = 0;
        read.getCurrentLot();
        Assert.Equal(new object[] { "E1", "T1", "ITEM1", "LOT-A", "2026-12-14", "0800", "R1", 5m }, new object[] { read.Emp.Trim(), read.Term.Trim(),
            read.Item.Trim(), read.Lot.Trim(), read.scanDate.Trim(), read.scanTime.Trim(), read.Roll.Trim(), read.scanCount });
    }

    [Fact]
    public void UpdateMBELChangesTheRecordedLot()
    {
        Lot("T2", "LOT-B").insertMBEL();
        MBELClass lot = Lot("T2", "LOT-B");
        lot.Roll = "R2";
        lot.scanCount = 7;
        lot.Extra = "note";
        lot.updateMBEL();
        Assert.Null(lot.errorMessage);
        MBELClass read = Lot("T2", "LOT-B");
        read.getCurrentLot();
        Assert.Equal(new object[] { "R2", 7m, "note" }, new object[] { read.Roll.Trim(), read.scanCount, read.Extra.Trim() });
    }

    [Fact]
    public void ASecondInsertOfTheSameLotIsWrittenUnderANewKeyWithTheLotInExtra()
    {
        // A second insert of LOT-C on T3 is expected to succeed and leave two rows: the new one
        // under lot number 1 with LOT-C in EXTRA, the first unchanged with EXTRA empty.
        Lot("T3", "LOT-C").insertMBEL();
        MBELClass again = Lot("T3", "LOT-C");
        again.insertMBEL();
        Assert.Equal("", again.errorMessage);
        Assert.Equal(new[] { "1/LOT-C", "LOT-C/" }, Lots("T3"));
    }

    [Fact]
    public void ValidateLotsAcceptsOnlyALotOfTheItem()
    {
        Db.Exec("INSERT INTO MBLT (ITEM, LOT_NUM, LOCA) VALUES (?, ?, ?)", "ITEM1", "LOT-D", "L1");
        MBELClass lot = Lot("T4", "LOT-D");
        // The first call has no Location set and passes on item and lot alone; once Location is
        // set it must match as well, so L2 fails and L1 passes.
        lot.validateLots();
        Assert.Equal("", lot.errorMessage);
        lot.Lot = "LOT-NONE";
        lot.validateLots();
        Assert.Equal("Lot not found for this item", lot.errorMessage);
        lot.Lot = "LOT-D";
        lot.Location = "L2";
        lot.validateLots();
        Assert.Equal("Lot not found for this item", lot.errorMessage);
        lot.Location = "L1";
        lot.validateLots();
        Assert.Equal("", lot.errorMessage);
    }

    [Fact]
    public void RemoveLotAndRemoveMBELRemoveOnlyTheirRows()
    {
        Lot("T5", "LOT-E").insertMBEL();
        Lot("T5", "LOT-F").insertMBEL();
        Lot("T6", "LOT-E").insertMBEL();
        // removeLot deletes only T5's LOT-F row; removeMBEL with an empty lot then clears every
        // remaining T5 row while T6's LOT-E stays.
        Lot("T5", "LOT-F").removeLot();
        Assert.Equal(new[] { "LOT-E/" }, Lots("T5"));
        Lot("T5", "").removeMBEL();
        Assert.Empty(Lots("T5"));
        Assert.Equal(new[] { "LOT-E/" }, Lots("T6"));
    }
}

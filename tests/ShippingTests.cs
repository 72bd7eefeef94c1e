/*
 * Tests the shipping classes: validating a scanned serial against an order, moving an order line's
 * shipped quantity, listing an order's serials and trailers, and reading an order's customer and
 * ship-to fields. Rows are seeded with Db, and results are read from class properties or straight
 * from the database.
 */
using System.Data;
using System.Linq;
using Xunit;

public class ShippingTests
{
    /// <summary>
    /// Joins item and errorMessage with a bar, so one comparison checks both the item found for the
    /// serial and the verdict.
    /// </summary>
    static string Validate(string order, string serial)
    {
        shipOp ship = new shipOp { order = order, serial = serial, printerId = "P1" };
        ship.validateShipSerial();
        return ship.item + "|" + ship.errorMessage;
    }

    [Fact]
    public void ValidateShipSerialRefusesASerialOfAnotherOrderOrItem()
    {
        Db.Exec("INSERT INTO MBSI (ORDER_NUM, ITEM) VALUES (?, ?), (?, ?)", "O1", "IT1", "O2", "IT1");
        Db.Exec("INSERT INTO MBILS (SERIAL, ORDER_NUM, ITEM) VALUES (?, ?, ?), (?, ?, ?), (?, ?, ?)", "S1", "O1", "IT1", "S2", "O2", "IT1", "S3", "O1", "IT2");
        Assert.Equal("IT1|", Validate("O1", "S1"));
        // S2 belongs to O2, so scanning it against O1 names the owning order; S3 is on O1, but its
        // item IT2 has no MBSI line for O1.
        Assert.Equal("IT1|Serial belongs to order O2", Validate("O1", "S2"));
        Assert.Equal("IT2|Item not on this order", Validate("O1", "S3"));
    }

    [Fact]
    public void TheShippedQuantityGoesUpDownAndBackToWhatIsRecorded()
    {
        Db.Exec("INSERT INTO MBSI (ORDER_NUM, ITEM) VALUES (?, ?)", "O3", "IT3");
        Db.Exec("INSERT INTO MBILS (SERIAL, ORDER_NUM, ITEM) VALUES (?, ?, ?)", "S4", "O3", "IT3");
        shipOp ship = new shipOp { order = "O3", item = "IT3" };
        // Each updateShipQty adds one: three calls give 3, and decreaseShipQty takes one off to
        // give 2.
        ship.updateShipQty();
        ship.updateShipQty();
        ship.updateShipQty();
        Assert.Equal("3", ShipQty());
        ship.decreaseShipQty();
        Assert.Equal("2", ShipQty());
        // adjustShipQty sets SHIP_QTY back to the serials recorded in MBILS for the line, here
        // only S4, so 1.
        ship.adjustShipQty();
        Assert.Equal(new[] { "1", "" }, new[] { ShipQty(), ship.errorMessage });
    }

    static string ShipQty()
    {
        // Reads SHIP_QTY as text straight from the table, without going through shipOp.
        return Db.Scalar("SELECT SHIP_QTY FROM MBSI WHERE ORDER_NUM = ? AND ITEM = ?", "O3", "IT3");
    }

    [Fact]
    public void MBILSGivesASerialsOrderAndTheSerialsOfAnItemOnAnOrder()
    {
        Db.Exec("INSERT INTO MBILS (SERIAL, ORDER_NUM, ITEM) VALUES (?, ?, ?), (?, ?, ?), (?, ?, ?)", "S5", "O5", "IT5", "S6", "O5", "IT5", "S7", "O5", "IT6");
        MBILSClass serials = new MBILSClass { serial = "S6", item = "IT5" };
        // getMBILS fills order from the serial; getMBSIserials then lists that order's serials for
        // IT5, leaving out S7, which is IT6.
        serials.getMBILS();
        Assert.Equal("O5", serials.order);
        Assert.Equal(new[] { "S5", "S6" }, serials.getMBSIserials().Rows.Cast<DataRow>().Select(row => row["SERIAL"].ToString()));
    }

    [Fact]
    public void TrailersAreListedAndOnlyKnownOnesValidate()
    {
        Db.Exec("INSERT INTO MBTR (TRAILER_ID, DESCR) VALUES (?, ?)", "TR1", "Dock trailer");
        MBTRClass trailers = new MBTRClass { trailerId = "TR1" };
        Assert.Contains("TR1", trailers.getTrailers().Rows.Cast<DataRow>().Select(row => row["TRAILER_ID"].ToString()));
        // Only a trailer id that has an MBTR row validates.
        trailers.validateMBTR();
        Assert.Equal("", trailers.errorMessage);
        trailers.trailerId = "TR9";
        trailers.validateMBTR();
        Assert.Equal("Unknown trailer", trailers.errorMessage);
    }

    [Fact]
    public void GetRSTHGivesTheOrdersCustomerAndShipTo()
    {
        Db.Exec("INSERT INTO RSTH (ORDER_NUM, CUST_ID, CUST_NAME, CUST_ADDR1, CUST_ADDR2, CUST_ADDR3, SHIP_NAME, SHIP_ADDR1, SHIP_ADDR2, SHIP_ADDR3) " +
            "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", "O6", "C1", "Acme", "1 Main St", "Suite 2", "Springfield", "Acme Dock", "9 Pier Rd", "Bay 4", "Harbor");
        RSTHClass order = new RSTHClass { order = "O6", item = "IT1" };
        order.getRSTH();
        // Every customer and ship-to field is asserted in column order, along with an empty
        // errorMessage.
        Assert.Equal(new[] { "C1", "Acme", "1 Main St", "Suite 2", "Springfield", "Acme Dock", "9 Pier Rd", "Bay 4", "Harbor", "" }, new[] { order.custId,
            order.custName, order.custAddr1, order.custAddr2, order.custAddr3, order.shipName, order.shipAddr1, order.shipAddr2, order.shipAddr3, order.errorMessage });
    }
}

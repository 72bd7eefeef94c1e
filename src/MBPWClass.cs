/*
 * Writes and totals piece-work records for a terminal and date through stored procedures, each
 * call using a new ODBCClass. Setters right-pad most fields to fixed widths, while Pieces, totPay,
 * totPieces and totEmployees are stored as given. insertMBPW sends terminal, date, operation code,
 * serial, item, rate, time and totEmployees. getMBPW reads totals back as strings.
 */
using System;

public class MBPWClass
{
    string emp, sdate, opcode, sernum, item, paid, rate, stime, apcode, ovt, pieces, term, extra, sql, _totPay, _totPieces, _totEmployees, _errorMessage;

    public string totPay { get { return _totPay; } set { _totPay = value; } }
    public string totPieces { get { return _totPieces; } set { _totPieces = value; } }
    public string Emp { get { return emp; } set {emp= value.PadRight(6,' '); } }
    public string sDate { get { return sdate; } set { sdate =value.PadRight(10,' '); } }
    public string opCode { get { return opcode; } set { opcode = value.PadRight(6,' '); } }
    public string serNum { get { return sernum; } set { sernum = value.PadRight(8,' '); } }
    public string Item { get { return item; } set { item = value.PadRight(20,' '); } }
    /// <summary>
    /// A width of 1 turns an empty string into one space and leaves longer text untouched. Setting
    /// any padded property to null throws from PadRight.
    /// </summary>
    public string Paid { get { return paid; } set { paid = value.PadRight(1,' '); } }
    public string Rate { get { return rate; } set { rate =value.PadRight(14,' '); } }
    public string sTime { get { return stime; } set { stime = value.PadRight(6,' '); } }
    public string apCode { get { return apcode; } set { apcode = value.PadRight(3,' '); } }
    public string Ovt { get { return ovt; } set { ovt = value.PadRight(1,' '); } }
    public string Pieces { get { return pieces; } set { pieces = value; } }
    public string Term { get { return term; } set { term = value.PadRight(6,' '); } }
    public string Extra { get { return extra; } set { extra =value.PadRight(79,' '); } }
    public string totEmployees { get { return _totEmployees; } set { _totEmployees = value; } }
    public string errorMessage { get { return _errorMessage; } set { _errorMessage = value; } }

	public void insertMBPW()
	{
        // totEmployees goes in unpadded, as the only value here not passed through a padding
        // setter.
        sql = "CALL PC_WRITE_MBPW ('" + SqlText.Escape(Term) + "','" + SqlText.Escape(sDate) + "','" + SqlText.Escape(opCode) + "','" + SqlText.Escape(serNum) + "','" + SqlText.Escape(Item) + "','" + SqlText.Escape(Rate) + "','" + SqlText.Escape(sTime) + "','" + SqlText.Escape(totEmployees) + "')";
        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        ODBCA.getRecord();
        errorMessage = ODBCA.errorMessage;
    }

    /// <summary>
    /// Keyed on the padded Term and sDate. totPay and totPieces are the text of result slots 0 and
    /// 1, not parsed numbers.
    /// </summary>
    public void getMBPW()
    {
        sql = "CALL PC_GET_MBPW ('" + SqlText.Escape(Term) + "','" + SqlText.Escape(sDate) + "')";
        ODBCClass ODBCA = new ODBCClass();
        ODBCA.sql = sql;
        ODBCA.param[0] = "totPay";
        ODBCA.param[1] = "totPieces";
        ODBCA.getRecord();
        totPay = ODBCA.paramVal[0];
        totPieces = ODBCA.paramVal[1];
        errorMessage = ODBCA.errorMessage;
    }
}

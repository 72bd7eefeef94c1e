using System;
using System.Data;

/// <summary>
/// Looks up the order behind a serial number, and the serials belonging to an item and order,
/// through stored procedures.
/// </summary>
public class MBILSClass {

	//database variables
	private string sql;

	//private MBILSClass variables

        private string _serial;
        private string _order;
        private string _item;
        private string _errorMessage;

	//public MBILSClass variables

	public string serial {
		set { this._serial = value; }
		get { return _serial; }
	}

	public string order {
		set { this._order = value; }
		get { return _order; }
	}

	public string item {
		set { this._item = value; }
		get { return _item; }
	}

	public string errorMessage {
		set { this._errorMessage = value; }
		get { return _errorMessage; }
	}

	//constructor
	public MBILSClass() {}

	//get order for serial number
	public void getMBILS() {

		//set connection params
		this.sql = "CALL PC_GET_MBILS('" + SqlText.Escape(serial) + "')";

		//fetch data
		ODBCClass odbcClass = new ODBCClass();
		// The order is returned as the output named order, in paramVal[0].
		odbcClass.sql = this.sql;
		odbcClass.param[0] = "order";
		odbcClass.getRecord();

		//populate class properties
		this.order = odbcClass.paramVal[0];
		this.errorMessage = odbcClass.errorMessage;

	}

	/// <summary>
	/// Returns all serials for the current item and order. Set both properties before calling.
	/// </summary>
	public DataTable getMBSIserials() {

		//set connection params
		this.sql = "CALL PC_GET_MBSI_SERIALS('" + SqlText.Escape(item) + "','" + SqlText.Escape(order) + "')";

		ODBCClass odbcClass = new ODBCClass();
		odbcClass.sql = this.sql;

		//get dataTable using odbcClass
		return odbcClass.getDataTable();
	}
}

/*
 * Looks up customer and ship-to name and address lines for an order and item through the
 * PC_GET_RSTH database procedure. The caller sets order and item, calls getRSTH, then reads the
 * nine filled properties and errorMessage. getRSTH builds the CALL text from the two inputs, hands
 * it to a new ODBCClass together with a list of output names, and copies the returned values back
 * by position.
 */
using System;

public class RSTHClass {

	//database variables
	private string sql;

	//private RSTHClass variables

        private string _order;
        private string _custId;
        private string _custName;
        private string _custAddr1;
        private string _custAddr2;
        private string _custAddr3;
        private string _shipName;
        private string _shipAddr1;
        private string _shipAddr2;
        private string _shipAddr3;
        private string _item;
        private string _errorMessage;

	//public RSTHClass variables

	public string order {
		set { this._order = value; }
		get { return _order; }
	}

	public string custId {
		set { this._custId = value; }
		get { return _custId; }
	}

	public string custName {
		set { this._custName = value; }
		get { return _custName; }
	}

	public string custAddr1 {
		set { this._custAddr1 = value; }
		get { return _custAddr1; }
	}

	public string custAddr2 {
		set { this._custAddr2 = value; }
		get { return _custAddr2; }
	}

	public string custAddr3 {
		set { this._custAddr3 = value; }
		get { return _custAddr3; }
	}

	public string shipName {
		set { this._shipName = value; }
		get { return _shipName; }
	}

	public string shipAddr1 {
		set { this._shipAddr1 = value; }
		get { return _shipAddr1; }
	}

	public string shipAddr2 {
		set { this._shipAddr2 = value; }
		get { return _shipAddr2; }
	}

	public string shipAddr3 {
		set { this._shipAddr3 = value; }
		get { return _shipAddr3; }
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
	public RSTHClass() {}

	//get customer and ship-to details
	public void getRSTH() {

		//set connection params
		this.sql = "CALL PC_GET_RSTH('" + SqlText.Escape(order) + "','" + SqlText.Escape(item) + "')";

		//fetch data
		ODBCClass odbcClass = new ODBCClass();
		// The name at param[n] is paired with the value read from paramVal[n]; for example
		// custAddr2 is named at index 3 and read back from paramVal[3]. Adding or reordering
		// outputs means changing both lists together.
		odbcClass.sql = this.sql;
		odbcClass.param[0] = "custId";
		odbcClass.param[1] = "custName";
		odbcClass.param[2] = "custAddr1";
		odbcClass.param[3] = "custAddr2";
		odbcClass.param[4] = "custAddr3";
		odbcClass.param[5] = "shipName";
		odbcClass.param[6] = "shipAddr1";
		odbcClass.param[7] = "shipAddr2";
		odbcClass.param[8] = "shipAddr3";
		odbcClass.getRecord();

		//populate class properties
		this.custId = odbcClass.paramVal[0];
		this.custName = odbcClass.paramVal[1];
		this.custAddr1 = odbcClass.paramVal[2];
		this.custAddr2 = odbcClass.paramVal[3];
		this.custAddr3 = odbcClass.paramVal[4];
		this.shipName = odbcClass.paramVal[5];
		this.shipAddr1 = odbcClass.paramVal[6];
		this.shipAddr2 = odbcClass.paramVal[7];
		this.shipAddr3 = odbcClass.paramVal[8];
		// errorMessage is copied from the ODBC call on every run, so any message left from an
		// earlier call is replaced.
		this.errorMessage = odbcClass.errorMessage;
	}
}

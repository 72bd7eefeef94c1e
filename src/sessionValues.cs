/*
 * Keeps one worker's session state in an XML file under ~/sessionXml named after sessionId, plus a
 * printer DataTable held in the ASP.NET session. assignSession gets a new id from a database
 * procedure. writeSession creates the file on first use with a fixed list of child elements, then
 * writes every persisted property into it. setSession reads them back, setLanguage reads one of
 * them, and clearSession deletes the file. Each property is tied to its element by position, not
 * by name, so the createElement order and the index lists in setSession and writeSession must stay
 * in step.
 */
using System;
using System.Data;
using System.Web;
using System.Xml;
using System.IO;

/// <summary>
/// Properties are plain fields and nothing is loaded until setSession or setLanguage runs, so a new
/// instance holds nulls and zeros.
/// </summary>
public class sessionValues {

	//database variables
	private string sql;

	//private session variables

	private string _emp;
	private string _badge;
	private string _term;
	private string _opCode;
	private string _serNum;
	private string _scanDate;
	private string _scanTime;
	private string _scanRate;
	private string _order;
	private string _baggerPrinter;
	private string _ldnum;
	private string _location;
	private string _loadOrder;

	private string _sessionRedirect;
	/// <summary>
	/// Not stored in the session file. It is set only by setSessionConnectionString.
	/// </summary>
	private string _siteConnectionString;
	private string _appVersion;
	private string _appBuild;
	/// <summary>
	/// companyPhone, companyWebmaster, appVersion and appBuild are not persisted either. setSession
	/// refills them from globalDefaults on every call.
	/// </summary>
	private string _companyPhone;
	private string _companyWebmaster;
	private string _writeError;
	private string _sessionPay;
	private string _sessionPieces;
	private string _lastScanSerial;
	private string _lastScanItem;
	private string _lastScanItemDesc;
	private string _lastScanOrder;
	private string _terminalDesc;
	/// <summary>
	/// Stored in the file as decimal text and parsed back with Convert.ToInt32; palletCount is
	/// handled the same way.
	/// </summary>
	private int _totEmployees;
	private string _locaDesc;
	private int _palletCount;
	private string _finishedGood;
	private string _finishedGoodDesc;
	private string _subassemblyItem;
	private string _lastSubassemblySerial;
	/// <summary>
	/// Not part of the XML file. It round-trips through HttpContext session state via writePrinters
	/// and setSession.
	/// </summary>
	private DataTable _printerList;
	private string _bagOp;
	private string _shipOp;
	private string _opCodeDesc;
	private string _model;
	private string _lastScanRate;
	private string _language;
	private string _lastSubItem;
	private string _errorMessage;
	/// <summary>
	/// Names the session file, so it must be set before setSession, writeSession, setLanguage or
	/// clearSession is called.
	/// </summary>
	private string _sessionId;
	private string _lastModel;


	//public session variables

	public string emp {
		set { this._emp = value; }
		get { return _emp; }
	}

	public string badge {
		set { this._badge = value; }
		get { return _badge; }
	}
	public string term {
		set { this._term = value; }
		get { return _term; }
	}

	public string opCode {
		set { this._opCode = value; }
		get { return _opCode; }
	}

	public string serNum {
		set { this._serNum = value; }
		get { return _serNum; }
	}

	public string scanDate {
		set { this._scanDate = value; }
		get { return _scanDate; }
	}

	public string scanTime {
		set { this._scanTime = value; }
		get { return _scanTime; }
	}

	public string scanRate {
		set { this._scanRate = value; }
		get { return _scanRate; }
	}

	public string order {
		set { this._order = value; }
		get { return _order; }
	}

	public string baggerPrinter {
		set { this._baggerPrinter = value; }
		get { return _baggerPrinter; }
	}

	public string ldnum {
		set { this._ldnum = value; }
		get { return _ldnum; }
	}

	public string location {
		set { this._location = value; }
		get { return _location; }
	}

	public string loadOrder {
		set { this._loadOrder = value; }
		get { return _loadOrder; }
	}

	public string sessionRedirect {
		set { this._sessionRedirect = value; }
		get { return _sessionRedirect; }
	}

	public string siteConnectionString {
		set { this._siteConnectionString = value; }
		get { return _siteConnectionString; }
	}

	public string appVersion {
		set { this._appVersion = value; }
		get { return _appVersion; }
	}

	public string appBuild {
		set { this._appBuild = value; }
		get { return _appBuild; }
	}

	public string companyPhone {
		set { this._companyPhone = value; }
		get { return _companyPhone; }
	}

	public string companyWebmaster {
		set { this._companyWebmaster = value; }
		get { return _companyWebmaster; }
	}

	public string writeError {
		set { this._writeError = value; }
		get { return _writeError; }
	}

	public string sessionPay {
		set { this._sessionPay = value; }
		get { return _sessionPay; }
	}

	public string sessionPieces {
		set { this._sessionPieces = value; }
		get { return _sessionPieces; }
	}

	public string lastScanSerial {
		set { this._lastScanSerial = value; }
		get { return _lastScanSerial; }
	}

	public string lastScanItem {
		set { this._lastScanItem = value; }
		get { return _lastScanItem; }
	}

	public string lastScanItemDesc {
		set { this._lastScanItemDesc = value; }
		get { return _lastScanItemDesc; }
	}

	public string lastScanOrder {
		set { this._lastScanOrder = value; }
		get { return _lastScanOrder; }
	}

	public string terminalDesc {
		set { this._terminalDesc = value; }
		get { return _terminalDesc; }
	}

	public int totEmployees {
		set { this._totEmployees = value; }
		get { return _totEmployees; }
	}

	public string locaDesc {
		set { this._locaDesc = value; }
		get { return _locaDesc; }
	}

	public int palletCount {
		set { this._palletCount = value; }
		get { return _palletCount; }
	}

	public string finishedGood {
		set { this._finishedGood = value; }
		get { return _finishedGood; }
	}

	public string finishedGoodDesc {
		set { this._finishedGoodDesc = value; }
		get { return _finishedGoodDesc; }
	}

	public string subassemblyItem {
		set { this._subassemblyItem = value; }
		get { return _subassemblyItem; }
	}

	public string lastSubassemblySerial {
		set { this._lastSubassemblySerial = value; }
		get { return _lastSubassemblySerial; }
	}

	public DataTable printerList {
		set { this._printerList = value; }
		get { return _printerList; }
	}

	public string bagOp {
		set { this._bagOp = value; }
		get { return _bagOp; }
	}

	public string shipOp {
		set { this._shipOp = value; }
		get { return _shipOp; }
	}

	public string opCodeDesc {
		set { this._opCodeDesc = value; }
		get { return _opCodeDesc; }
	}

	public string model {
		set { this._model = value; }
		get { return _model; }
	}

	public string lastScanRate {
		set { this._lastScanRate = value; }
		get { return _lastScanRate; }
	}

	public string language {
		set { this._language = value; }
		get { return _language; }
	}

	public string lastSubItem {
		set { this._lastSubItem = value; }
		get { return _lastSubItem; }
	}

	public string errorMessage {
		set { this._errorMessage = value; }
		get { return _errorMessage; }
	}

	public string sessionId {
		set { this._sessionId = value; }
		get { return _sessionId; }
	}

	public string lastModel {
		set { this._lastModel = value; }
		get { return _lastModel; }
	}


	//constructor
	public sessionValues() {}

	//load XML file with session values
	public void setSession() {

		//check for a session id
		if (!string.IsNullOrEmpty(sessionId)) {

			//set file name
			string xmlFile = sessionFile();

			//create xml document object
			XmlDocument xmlDoc = new XmlDocument();

			//check if file exists
			if (xmlFile != null && File.Exists(xmlFile)) {

				//load file into document object
				xmlDoc.Load(xmlFile);

				//get element session
				XmlNodeList elemList = xmlDoc.GetElementsByTagName("Session");

				//populate class properties
				this.sessionId = elemList[0].FirstChild.ChildNodes[0].InnerText;

				// Index 0 is sessionId. Indices 1 to 37 follow the createElement order in
				// writeSession; for example, index 23 is totEmployees because it is the 23rd name
				// after sessionId. A file without a Session element, or with fewer children, makes
				// these reads throw.
				this.emp = elemList[0].FirstChild.ChildNodes[1].InnerText;
				this.badge = elemList[0].FirstChild.ChildNodes[2].InnerText;
				this.term = elemList[0].FirstChild.ChildNodes[3].InnerText;
				this.opCode = elemList[0].FirstChild.ChildNodes[4].InnerText;
				this.serNum = elemList[0].FirstChild.ChildNodes[5].InnerText;
				this.scanDate = elemList[0].FirstChild.ChildNodes[6].InnerText;
				this.scanTime = elemList[0].FirstChild.ChildNodes[7].InnerText;
				this.scanRate = elemList[0].FirstChild.ChildNodes[8].InnerText;
				this.order = elemList[0].FirstChild.ChildNodes[9].InnerText;
				this.baggerPrinter = elemList[0].FirstChild.ChildNodes[10].InnerText;
				this.ldnum = elemList[0].FirstChild.ChildNodes[11].InnerText;
				this.location = elemList[0].FirstChild.ChildNodes[12].InnerText;
				this.loadOrder = elemList[0].FirstChild.ChildNodes[13].InnerText;
				this.sessionRedirect = elemList[0].FirstChild.ChildNodes[14].InnerText;
				this.writeError = elemList[0].FirstChild.ChildNodes[15].InnerText;
				this.sessionPay = elemList[0].FirstChild.ChildNodes[16].InnerText;
				this.sessionPieces = elemList[0].FirstChild.ChildNodes[17].InnerText;
				this.lastScanSerial = elemList[0].FirstChild.ChildNodes[18].InnerText;
				this.lastScanItem = elemList[0].FirstChild.ChildNodes[19].InnerText;
				this.lastScanItemDesc = elemList[0].FirstChild.ChildNodes[20].InnerText;
				this.lastScanOrder = elemList[0].FirstChild.ChildNodes[21].InnerText;
				this.terminalDesc = elemList[0].FirstChild.ChildNodes[22].InnerText;
				// Convert.ToInt32 throws a FormatException on empty or non-numeric text. Files
				// saved by writeSession always hold a number here, for example "0".
				this.totEmployees = Convert.ToInt32(elemList[0].FirstChild.ChildNodes[23].InnerText);
				this.locaDesc = elemList[0].FirstChild.ChildNodes[24].InnerText;
				this.palletCount = Convert.ToInt32(elemList[0].FirstChild.ChildNodes[25].InnerText);
				this.finishedGood = elemList[0].FirstChild.ChildNodes[26].InnerText;
				this.subassemblyItem = elemList[0].FirstChild.ChildNodes[27].InnerText;
				this.lastSubassemblySerial = elemList[0].FirstChild.ChildNodes[28].InnerText;
				this.bagOp = elemList[0].FirstChild.ChildNodes[29].InnerText;
				this.shipOp = elemList[0].FirstChild.ChildNodes[30].InnerText;
				this.opCodeDesc = elemList[0].FirstChild.ChildNodes[31].InnerText;
				this.finishedGoodDesc = elemList[0].FirstChild.ChildNodes[32].InnerText;
				this.model = elemList[0].FirstChild.ChildNodes[33].InnerText;
				this.lastScanRate = elemList[0].FirstChild.ChildNodes[34].InnerText;
				this.language = elemList[0].FirstChild.ChildNodes[35].InnerText;
				this.lastSubItem = elemList[0].FirstChild.ChildNodes[36].InnerText;
				this.lastModel = elemList[0].FirstChild.ChildNodes[37].InnerText;

			} else {

				// Reached when an id is set but the file is missing or the id cannot be used as a
				// file name. The properties keep their earlier values. When sessionId is empty,
				// neither branch runs and no error is set.
				errorMessage = "Session not found";

			}
		}

		//add global variables
		globalDefaults gblDef = new globalDefaults();
		// Global values are refreshed on every call, with or without a session file, and overwrite
		// whatever the instance held. After this, printerList is taken from the ASP.NET session,
		// where writePrinters put it; it is null if nothing was stored.
		gblDef.getDefaults();
		companyPhone = gblDef.companyPhone;
		companyWebmaster = gblDef.companyWebmaster;
		appVersion = gblDef.appVersion;
		appBuild = gblDef.appBuild;

		//get printerList
		printerList = (DataTable)HttpContext.Current.Session["printerList"];
	}

	//create connection string
	public void setSessionConnectionString() {

		//populate global defaults
		globalDefaults gblDef = new globalDefaults();
		// The connection string combines the database, user, password and server fields from
		// globalDefaults with fixed driver options, including port 2001. The result lives only in
		// siteConnectionString and is never written to the session file.
		gblDef.getDefaults();

		//create connection string
		siteConnectionString = "DRIVER={BBj ODBC Driver};CONNECTIONCACHE=Y;READONLY=N;SSL=N;DATABASE=" + gblDef.bbjDatabase + ";TRANSLATEOPTION=0;USER=" + gblDef.bbjUser + ";PASSWORD=" + gblDef.bbjPassword + ";PREFETCH=20;POOLREMAIN=0;RETRIES=5;PORT=2001;SERVER=" + gblDef.bbjIp;

	}

	//remove the session's file
	public void clearSession() {

		// A null name from sessionFile means the id contains characters not allowed in a file
		// name, so nothing is deleted. File.Delete does not throw when the file is already gone.
		string xmlFile = sessionFile();
		if (xmlFile != null) {
			File.Delete(xmlFile);
		}
	}

	//write session values
	public void writeSession() {

		//set file name
		string xmlFile = sessionFile();

		// An unusable id stops the write before anything touches the disk.
		if (xmlFile == null) {
			errorMessage = "Session not found";
			return;
		}

		//create xml document object
		XmlDocument xmlDoc = new XmlDocument();

		//create session values xml file if it does not exist
		if (File.Exists(xmlFile)) {

			//load xml file
			xmlDoc.Load(xmlFile);

		} else {

			//create stream writer
			XmlTextWriter writeStream = new XmlTextWriter(xmlFile, System.Text.Encoding.UTF8);

			//set the format
			writeStream.Formatting = Formatting.Indented;

			//write xml procedure
			writeStream.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");

			//write entities
			writeStream.WriteComment("Date/Time Created: " + DateTime.Now.ToString());
			// The new file gets its creation time and the request's REMOTE_ADDR as XML comments
			// ahead of the root. Close ends the open Session element, leaving an empty root that
			// is then reloaded as a document.
			writeStream.WriteComment("IP #: " + HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"]);

			//write root element
			writeStream.WriteStartElement("Session");

			//close stream
			writeStream.Close();

			//load document
			xmlDoc.Load(xmlFile);

			//set root element
			XmlElement rootNode = xmlDoc.DocumentElement;

			//create sessionValues element node
			XmlElement elemNode = xmlDoc.CreateElement("sessionValues");
			// This element becomes the first child of the Session root, which the FirstChild
			// lookups in setSession, setLanguage and below rely on. The comments sit outside the
			// root, so they do not shift it.
			rootNode.AppendChild(elemNode);

			//create id element node
			XmlElement childNode = xmlDoc.CreateElement("sessionId");
			elemNode.AppendChild(childNode);
			// A single space gives the new element some text until the real value is written
			// below.
			XmlText sessionIdText = xmlDoc.CreateTextNode(" ");
			childNode.AppendChild(sessionIdText);

			// This call order defines positions 1 to 37. The element names are only labels;
			// reading is positional, so the name lastSubAssemblySerial need not match the
			// property's spelling. The same text node is passed every time, and AppendChild moves
			// a node that already has a parent, so it ends up under the last element created; the
			// InnerText writes below set every element's content anyway. A new field must be
			// appended here with matching indices in setSession and writeSession, and files
			// created before that change will lack the extra child.
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"emp");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"badge");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"term");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"opCode");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"serNum");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"scanDate");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"scanTime");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"scanRate");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"order");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"baggerPrinter");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"ldnum");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"location");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"loadOrder");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"sessionRedirect");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"writeError");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"sessionPay");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"sessionPieces");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"lastScanSerial");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"lastScanItem");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"lastScanItemDesc");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"lastScanOrder");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"terminalDesc");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"totEmployees");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"locaDesc");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"palletCount");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"finishedGood");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"subassemblyItem");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"lastSubAssemblySerial");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"bagOp");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"shipOp");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"opCodeDesc");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"finishedGoodDesc");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"model");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"lastScanRate");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"language");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"lastSubItem");
			createElement(xmlDoc,elemNode,childNode,sessionIdText,"lastModel");
		}

		//get element session
		XmlNodeList elemList = xmlDoc.GetElementsByTagName("Session");

		//populate class properties
		elemList[0].FirstChild.ChildNodes[0].InnerText = this.sessionId;
		// This runs for both new and loaded files. XmlDocument.Load does not preserve whitespace
		// by default, so the indentation written by Save never appears among ChildNodes, and the
		// indices count elements only.
		elemList[0].FirstChild.ChildNodes[1].InnerText = this.emp;
		elemList[0].FirstChild.ChildNodes[2].InnerText = this.badge;
		elemList[0].FirstChild.ChildNodes[3].InnerText = this.term;
		elemList[0].FirstChild.ChildNodes[4].InnerText = this.opCode;
		elemList[0].FirstChild.ChildNodes[5].InnerText = this.serNum;
		elemList[0].FirstChild.ChildNodes[6].InnerText = this.scanDate;
		elemList[0].FirstChild.ChildNodes[7].InnerText = this.scanTime;
		elemList[0].FirstChild.ChildNodes[8].InnerText = this.scanRate;
		elemList[0].FirstChild.ChildNodes[9].InnerText = this.order;
		elemList[0].FirstChild.ChildNodes[10].InnerText = this.baggerPrinter;
		elemList[0].FirstChild.ChildNodes[11].InnerText = this.ldnum;
		elemList[0].FirstChild.ChildNodes[12].InnerText = this.location;
		elemList[0].FirstChild.ChildNodes[13].InnerText = this.loadOrder;
		elemList[0].FirstChild.ChildNodes[14].InnerText = this.sessionRedirect;
		elemList[0].FirstChild.ChildNodes[15].InnerText = this.writeError;
		elemList[0].FirstChild.ChildNodes[16].InnerText = this.sessionPay;
		elemList[0].FirstChild.ChildNodes[17].InnerText = this.sessionPieces;
		elemList[0].FirstChild.ChildNodes[18].InnerText = this.lastScanSerial;
		elemList[0].FirstChild.ChildNodes[19].InnerText = this.lastScanItem;
		elemList[0].FirstChild.ChildNodes[20].InnerText = this.lastScanItemDesc;
		elemList[0].FirstChild.ChildNodes[21].InnerText = this.lastScanOrder;
		elemList[0].FirstChild.ChildNodes[22].InnerText = this.terminalDesc;
		// The ints are written as decimal text so that setSession's Convert.ToInt32 can read them
		// back.
		elemList[0].FirstChild.ChildNodes[23].InnerText = Convert.ToString(this.totEmployees);
		elemList[0].FirstChild.ChildNodes[24].InnerText = this.locaDesc;
		elemList[0].FirstChild.ChildNodes[25].InnerText = Convert.ToString(this.palletCount);
		elemList[0].FirstChild.ChildNodes[26].InnerText = this.finishedGood;
		elemList[0].FirstChild.ChildNodes[27].InnerText = this.subassemblyItem;
		elemList[0].FirstChild.ChildNodes[28].InnerText = this.lastSubassemblySerial;
		elemList[0].FirstChild.ChildNodes[29].InnerText = this.bagOp;
		elemList[0].FirstChild.ChildNodes[30].InnerText = this.shipOp;
		elemList[0].FirstChild.ChildNodes[31].InnerText = this.opCodeDesc;
		elemList[0].FirstChild.ChildNodes[32].InnerText = this.finishedGoodDesc;
		elemList[0].FirstChild.ChildNodes[33].InnerText = this.model;
		elemList[0].FirstChild.ChildNodes[34].InnerText = this.lastScanRate;
		elemList[0].FirstChild.ChildNodes[35].InnerText = this.language;
		elemList[0].FirstChild.ChildNodes[36].InnerText = this.lastSubItem;
		elemList[0].FirstChild.ChildNodes[37].InnerText = this.lastModel;

		//save file
		xmlDoc.Save(xmlFile);
	}


	//create element node
	private void createElement(XmlDocument xmlDoc, XmlElement parentNode, XmlElement childNode, XmlText textNode, string elementName) {

		//create child node
		childNode = xmlDoc.CreateElement(elementName);
			// childNode is a by-value parameter. Reassigning it never changes the caller's
			// variable; only the append into the parent node has an effect.
			parentNode.AppendChild(childNode);
			childNode.AppendChild(textNode);
	}

	//build session file name inside the sessionXml folder
	private string sessionFile() {

		// A null sessionId becomes an empty string, so the path ends in "/.xml". For an id such as
		// "42", the result is the mapped ~/sessionXml folder plus "/42.xml". An id such as "a/b"
		// contains a character from Path.GetInvalidFileNameChars, so null is returned, which every
		// caller treats as no usable session.
		string id = sessionId ?? "";
		if (id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) {
			return null;
		}
		// MapPath turns the app-relative folder into a physical path and needs a current
		// HttpContext.
		return HttpContext.Current.Server.MapPath("~/sessionXml")+ "/"+ id + ".xml";
	}


	//write printerList to session variables
	public void writePrinters() {

		//write printerList as session variables
		HttpContext.Current.Session["printerList"] = printerList;

	}

	//update language from xml file
	public void setLanguage() {

		//set file name
		string xmlFile = sessionFile();

		//create xml document object
		XmlDocument xmlDoc = new XmlDocument();

		//check if file exists
		if (xmlFile != null && File.Exists(xmlFile)) {

			//load file into document object
			xmlDoc.Load(xmlFile);

			//get element session
			XmlNodeList elemList = xmlDoc.GetElementsByTagName("Session");

			//populate class properties
			this.language = elemList[0].FirstChild.ChildNodes[35].InnerText;

		} else {

			// Only index 35 is read, the same position setSession uses for language. The global
			// defaults and printerList are left untouched.
			errorMessage = "Session not found";

		}
	}

	//assign new sessionId
	public void assignSession() {

		//set connection params
		this.sql = "CALL PC_ASSIGN_SESSION";

		//fetch data
		ODBCClass odbcClass = new ODBCClass();
		// The procedure takes no inputs. Its output named sessionId comes back in paramVal[0], and
		// that value then names the file used by writeSession and setSession.
		odbcClass.sql = this.sql;
		odbcClass.param[0] = "sessionId";
		odbcClass.getRecord();

		//populate class properties
		this.sessionId = odbcClass.paramVal[0];
		// Any earlier errorMessage is replaced with the value ODBCClass reports for this call.
		this.errorMessage = odbcClass.errorMessage;

	}
}

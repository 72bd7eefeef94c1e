<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
    // Opens a terminal session: a new id, the terminal from ?term=, the printers, then reads it back.
    protected sessionValues current = new sessionValues();

    protected void Page_Load(object sender, EventArgs e)
    {
        sessionValues opened = new sessionValues();
        opened.assignSession();
        opened.term = Request.QueryString["term"];
        opened.writeSession();
        opened.printerList = new MBEPClass().getPrinters();
        opened.writePrinters();

        current.sessionId = opened.sessionId;
        current.setSession();
    }
</script>
<html>
<head><title>Terminal session</title></head>
<body>
<p>Session: <%= Server.HtmlEncode(current.sessionId) %></p>
<p>Terminal: <%= Server.HtmlEncode(current.term) %></p>
<p>Version: <%= Server.HtmlEncode(current.appVersion) %> build <%= Server.HtmlEncode(current.appBuild) %></p>
<p>Phone: <%= Server.HtmlEncode(current.companyPhone) %>, webmaster: <%= Server.HtmlEncode(current.companyWebmaster) %></p>
<p>Printers: <% foreach (DataRow printer in current.printerList.Rows) { %><%= Server.HtmlEncode(Convert.ToString(printer["id"])) %> <% } %></p>
<p>Error: <%= Server.HtmlEncode(current.errorMessage) %></p>
</body>
</html>

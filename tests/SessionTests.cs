/*
 * Checks that sessionValues saves values to session files under the site and reads them back,
 * running inside SiteHost so HttpContext.Current and Server.MapPath work. writeSession saves the
 * stored string properties and counts under sessionId, setSession restores them and adds the
 * configuration settings, and clearSession removes the stored session.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using Xunit;

public class SessionTests
{
    /// <summary>
    /// Properties writeSession is not expected to keep: the id naming the session, values
    /// setSession takes from configuration, and the error text.
    /// </summary>
    static readonly string[] notStored = { "sessionId", "siteConnectionString", "appVersion", "appBuild", "companyPhone", "companyWebmaster", "errorMessage" };

    // The string values that writeSession stores.
    static PropertyInfo[] Stored()
    {
        // Reflection covers every public string property not in notStored.
        return typeof(sessionValues).GetProperties().Where(p => p.PropertyType == typeof(string) && !notStored.Contains(p.Name)).ToArray();
    }

    [Fact]
    public void SetSessionGivesBackEveryWrittenValueAndTheSettings()
    {
        SiteHost.Run(() =>
        {
            sessionValues written = new sessionValues();
            written.sessionId = "round-trip";
            foreach (PropertyInfo p in Stored())
            {
                // Each value is its property's name plus a suffix, so a value landing in the wrong
                // property fails the comparison.
                p.SetValue(written, p.Name + "-value");
            }
            written.totEmployees = 3;
            written.palletCount = 4;
            written.writeSession();

            sessionValues read = new sessionValues();
            read.sessionId = "round-trip";
            read.setSession();
            foreach (PropertyInfo p in Stored())
            {
                Assert.Equal(p.Name + "-value", p.GetValue(read));
            }
            Assert.Equal(3, read.totEmployees);
            Assert.Equal(4, read.palletCount);
            // On success errorMessage stays null here, not empty.
            Assert.Null(read.errorMessage);
            // These values come from the site's Web.config, not from the stored session.
            Assert.Equal("555-0100", read.companyPhone);
            Assert.Equal("1.0", read.appVersion);
        });
    }

    [Fact]
    public void SetLanguageReadsTheStoredLanguage()
    {
        SiteHost.Run(() =>
        {
            sessionValues written = new sessionValues();
            written.sessionId = "language";
            written.language = "fr";
            written.writeSession();
            sessionValues read = new sessionValues();
            read.sessionId = "language";
            read.setLanguage();
            Assert.Equal("fr", read.language);
        });
    }

    [Fact]
    public void ClearSessionRemovesTheStoredSession()
    {
        SiteHost.Run(() =>
        {
            sessionValues sv = new sessionValues();
            sv.sessionId = "cleared";
            sv.writeSession();
            sv.clearSession();
            sessionValues read = new sessionValues();
            read.sessionId = "cleared";
            read.setSession();
            Assert.Equal("Session not found", read.errorMessage);
        });
    }

    [Fact]
    public void AMissingOrUnsafeSessionIsNotFoundAndNothingIsWritten()
    {
        SiteHost.Run(() =>
        {
            // The file count is taken first so the end of the test can show that no session file
            // was created.
            int before = SiteHost.SessionFiles().Length;
            sessionValues missing = new sessionValues();
            missing.sessionId = "never-written";
            missing.setSession();
            Assert.Equal("Session not found", missing.errorMessage);

            sessionValues unsafeId = new sessionValues();
            // An id that climbs out of the session folder must read as not found, both when
            // reading and when writing.
            unsafeId.sessionId = ".." + Path.DirectorySeparatorChar + "outside";
            unsafeId.setSession();
            Assert.Equal("Session not found", unsafeId.errorMessage);
            // Cleared so the next assertion shows that writeSession set the message itself.
            unsafeId.errorMessage = null;
            unsafeId.writeSession();
            Assert.Equal("Session not found", unsafeId.errorMessage);
            Assert.Equal(before, SiteHost.SessionFiles().Length);
            // This is where the climbing id would resolve relative to the session folder, and no
            // file may appear there.
            Assert.False(File.Exists(HttpContext.Current.Server.MapPath("~/outside.xml")));
        });
    }

    [Fact]
    public void PrinterListSurvivesWritePrintersThenSetSession()
    {
        SiteHost.Run(() =>
        {
            DataTable printers = new DataTable();
            printers.Columns.Add("id");
            printers.Rows.Add("P9");
            sessionValues written = new sessionValues();
            written.printerList = printers;
            written.writePrinters();
            sessionValues read = new sessionValues();
            // Neither instance sets sessionId, yet the list written by one is expected to be read
            // by the other.
            read.setSession();
            Assert.Equal("P9", read.printerList.Rows[0]["id"]);
        });
    }
}

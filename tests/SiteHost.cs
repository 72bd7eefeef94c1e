using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;

/// <summary>
/// Runs a test body inside an ASP.NET application domain on a copy of the site (web/Web.config, the
/// built DLLs in bin/, an empty sessionXml/), with a request and an in-process session, as sessionValues
/// needs. Bodies must not capture locals, so that their delegate crosses into the domain.
/// </summary>
public class SiteHost : MarshalByRefObject
{
    static SiteHost host;

    public static void Run(Action body)
    {
        if (host == null)
        {
            string here = AppDomain.CurrentDomain.BaseDirectory;
            string site = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            Directory.CreateDirectory(Path.Combine(site, "sessionXml"));
            File.Copy(Path.Combine(here, "Web.config"), Path.Combine(site, "Web.config"));
            foreach (string dll in Directory.GetFiles(here, "*.dll"))
            {
                File.Copy(dll, Path.Combine(site, "bin", Path.GetFileName(dll)));
            }
            host = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", site);
        }
        host.Invoke(body);
    }

    public void Invoke(Action body)
    {
        HttpContext context = new HttpContext(new SimpleWorkerRequest("Default.aspx", "", TextWriter.Null));
        SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("id",
            new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
            HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        HttpContext.Current = context;
        try
        {
            body();
        }
        catch (Exception ex)
        {
            // The test framework's exceptions can't cross back between domains; their text can.
            throw new Exception(ex.ToString());
        }
    }

    public static string[] SessionFiles()
    {
        return Directory.GetFiles(HttpContext.Current.Server.MapPath("~/sessionXml"));
    }
}

/*
 * Copies eight appSettings entries from the running application's configuration into string
 * properties when getDefaults is called; until then every property is null. The properties are
 * plain read-write wrappers over the backing fields, so a caller may overwrite any value after
 * loading.
 */
using System.Configuration;

/// <summary>
/// Site-wide settings, read from the appSettings of the site's Web.config.
/// </summary>
public class globalDefaults
{
    /// <summary>
    /// Backing fields for the properties below; each holds null until getDefaults runs or a setter
    /// assigns it.
    /// </summary>
    string _companyPhone, _companyWebmaster, _appVersion, _appBuild, _bbjDatabase, _bbjUser, _bbjPassword, _bbjIp;

    public string companyPhone { get { return _companyPhone; } set { _companyPhone = value; } }
    public string companyWebmaster { get { return _companyWebmaster; } set { _companyWebmaster = value; } }
    public string appVersion { get { return _appVersion; } set { _appVersion = value; } }
    public string appBuild { get { return _appBuild; } set { _appBuild = value; } }
    public string bbjDatabase { get { return _bbjDatabase; } set { _bbjDatabase = value; } }
    public string bbjUser { get { return _bbjUser; } set { _bbjUser = value; } }
    public string bbjPassword { get { return _bbjPassword; } set { _bbjPassword = value; } }
    public string bbjIp { get { return _bbjIp; } set { _bbjIp = value; } }

    /// <summary>
    /// Reads each key under the same name as its property; ConfigurationManager.AppSettings returns
    /// null for a key absent from the configuration, so a missing entry leaves that property null
    /// instead of throwing.
    /// </summary>
    public void getDefaults()
    {
        companyPhone = ConfigurationManager.AppSettings["companyPhone"];
        companyWebmaster = ConfigurationManager.AppSettings["companyWebmaster"];
        appVersion = ConfigurationManager.AppSettings["appVersion"];
        appBuild = ConfigurationManager.AppSettings["appBuild"];
        bbjDatabase = ConfigurationManager.AppSettings["bbjDatabase"];
        bbjUser = ConfigurationManager.AppSettings["bbjUser"];
        bbjPassword = ConfigurationManager.AppSettings["bbjPassword"];
        bbjIp = ConfigurationManager.AppSettings["bbjIp"];
    }
}

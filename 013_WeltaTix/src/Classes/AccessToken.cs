using System.Configuration;

namespace WeltaTix.Classes
{
    /// <summary>
    /// Stand-in of the sign-in to the conversion web service: the bearer token comes from the settings
    /// (app.config) of the service it is meant for.
    /// </summary>
    public static class AccessToken
    {
        public static string GetToken(bool Dev_Version)
        {
            return ConfigurationManager.AppSettings[Dev_Version ? "ConvertMdbSQLiteDevToken" : "ConvertMdbSQLiteToken"];
        }
    }
}

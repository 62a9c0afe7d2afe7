using AppConnectionServerNetToComAPI;

namespace AppConnectionManagerUnit
{
    /// <summary>
    /// The connection to the application connection server that the application registers itself with.
    /// </summary>
    public interface IAppConnectionServerConnector
    {
        void RegisterApplication(string ApplicationId, string ApplicationVersion, string AdminLoginId, IApplicationConnectionEvents ApplicationConnectionEvents);
        void UnregisterApplication(string ApplicationId, string ApplicationVersion);
    }
}

namespace Cyvevia.Utils.ApplicationConnection
{
    public partial class AppConnectionServerConnector
    {
        /// <summary>
        /// Creates the server's connection object on first use; every connector shares it.
        /// </summary>
        private static void GetApplicationConnection()
        {
            if (applicationConnection == null)
                applicationConnection = new ApplicationConnectionClass();
        }
    }
}

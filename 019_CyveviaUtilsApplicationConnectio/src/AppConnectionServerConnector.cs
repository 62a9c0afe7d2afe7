using System;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using System.Diagnostics;
using AppConnectionServerNetToComAPI;

namespace Cyvevia.Utils.ApplicationConnection
{
    public partial class AppConnectionServerConnector : AppConnectionManagerUnit.IAppConnectionServerConnector
    {
        static private IApplicationConnection applicationConnection = null;
        /// <summary>
        /// Static, so every connector instance shares one cookie; a later RegisterApplication
        /// overwrites it, and UnregisterApplication unadvises only the most recent sink.
        /// </summary>
        static private int cookie = 0;

        public void RegisterApplication(string ApplicationId, string ApplicationVersion,
                                      string AdminLoginId,
                                      IApplicationConnectionEvents ApplicationConnectionEvents)
        {
            // Any failure, from the cast through Advise or registration, is written to the
            // console, the sink is detached again if it was advised, and the error reaches the caller.
            IConnectionPoint advisedPoint = null;
            try
            {
                GetApplicationConnection(); 

                // Cast the RCW to IConnectionPointContainer.
                IConnectionPointContainer container = (IConnectionPointContainer)applicationConnection;

                // Ask for the connection point for the coclass event interface
                // we are sourcing.
                IConnectionPoint connectionPoint;
                Guid applicationConnectionGuid = typeof(AppConnectionServerNetToComAPI.IApplicationConnectionEvents).GUID;
                container.FindConnectionPoint(ref applicationConnectionGuid, out connectionPoint);

                // Register the event sink (objeto ApplicationConnectionEvents)
                connectionPoint.Advise(ApplicationConnectionEvents, out cookie);
                advisedPoint = connectionPoint;

                // The current process id ties this registration to this running instance, and
                // UnregisterApplicationOneInstance sends the same id.
                applicationConnection.RegisterApplication_2(ApplicationId, ApplicationVersion, Process.GetCurrentProcess().Id, AdminLoginId);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                if (advisedPoint != null)
                {
                    try { advisedPoint.Unadvise(cookie); } catch (COMException) { }
                }
                throw;
            }
        }
        public void UnregisterApplication(string ApplicationId, string ApplicationVersion)
        {
            GetApplicationConnection();

            // Cast the RCW to IConnectionPointContainer.
            IConnectionPointContainer container = (IConnectionPointContainer)applicationConnection;

            // Ask for the connection point for the coclass event interface
            // we are sourcing.
            IConnectionPoint connectionPoint;
            Guid applicationConnectionGuid = typeof(AppConnectionServerNetToComAPI.IApplicationConnectionEvents).GUID;
            container.FindConnectionPoint(ref applicationConnectionGuid, out connectionPoint);

            // Unregister the event sink (objeto ApplicationConnectionEvents)
            if (connectionPoint != null)
            {
                // The cookie from Advise identifies which sink to detach.
                connectionPoint.Unadvise(cookie);
            }

            applicationConnection.UnregisterApplicationOneInstance(ApplicationId, ApplicationVersion, Process.GetCurrentProcess().Id);

            applicationConnection = null;
        }
    }
}

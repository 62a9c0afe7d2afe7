using System.Diagnostics;
using System.Linq;
using System.Reflection;
using AppConnectionServerNetToComAPI;
using Cyvevia.Utils.ApplicationConnection;
using Xunit;

public class AppConnectionServerConnectorTests
{
    class Events : IApplicationConnectionEvents { }

    static ApplicationConnectionClass Server()
    {
        return (ApplicationConnectionClass)typeof(AppConnectionServerConnector)
            .GetField("applicationConnection", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
    }

    [Fact]
    public void RegisterAdvisesTheSinkAndRegistersThisProcess()
    {
        var Connector = new AppConnectionServerConnector();
        var Sink = new Events();
        Connector.RegisterApplication("Audit", "1.0", "admin", Sink);

        ApplicationConnectionClass S = Server();
        var R = S.Registrations.Single();
        Assert.Equal(Process.GetCurrentProcess().Id, R.ProcessId);
        Assert.Equal("admin", R.AdminLoginId);
        Assert.Same(Sink, S.Sinks.Single());

        Connector.UnregisterApplication("Audit", "1.0");
        Assert.Empty(S.Registrations);
        Assert.Empty(S.Sinks);
    }
}

// Stand-in for the COM server AppConnectionServerNetToComAPI: the application connection interfaces and an in-process
// connection object that keeps the registered applications and the advised event sinks.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace AppConnectionServerNetToComAPI
{
	/// <summary>Events the connection server sends to a registered application.</summary>
	public interface IApplicationConnectionEvents { }

	/// <summary>The connection server's registration interface.</summary>
	public interface IApplicationConnection
	{
		void RegisterApplication_2(string ApplicationId, string ApplicationVersion, int ProcessId, string AdminLoginId);
		void UnregisterApplicationOneInstance(string ApplicationId, string ApplicationVersion, int ProcessId);
	}

	/// <summary>The connection object: registrations and the event connection point, kept in this process.</summary>
	public class ApplicationConnectionClass : IApplicationConnection, IConnectionPointContainer
	{
		public sealed class Registration
		{
			public string ApplicationId, ApplicationVersion, AdminLoginId;
			public int ProcessId;
		}

		public readonly List<Registration> Registrations = new List<Registration>();
		readonly EventsConnectionPoint FEvents;

		public ApplicationConnectionClass() { FEvents = new EventsConnectionPoint(this); }

		public void RegisterApplication_2(string ApplicationId, string ApplicationVersion, int ProcessId, string AdminLoginId)
		{
			lock (Registrations) Registrations.Add(new Registration { ApplicationId = ApplicationId, ApplicationVersion = ApplicationVersion, ProcessId = ProcessId, AdminLoginId = AdminLoginId });
		}

		public void UnregisterApplicationOneInstance(string ApplicationId, string ApplicationVersion, int ProcessId)
		{
			lock (Registrations) Registrations.RemoveAll(R => R.ApplicationId == ApplicationId && R.ApplicationVersion == ApplicationVersion && R.ProcessId == ProcessId);
		}

		/// <summary>The sinks advised on the events connection point.</summary>
		public IEnumerable<object> Sinks { get { return FEvents.Sinks.Values; } }

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			ppCP = riid == typeof(IApplicationConnectionEvents).GUID ? FEvents : null;
		}

		sealed class EventsConnectionPoint : IConnectionPoint
		{
			readonly IConnectionPointContainer FContainer;
			internal readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
			int FNextCookie = 1;
			internal EventsConnectionPoint(IConnectionPointContainer AContainer) { FContainer = AContainer; }
			public void GetConnectionInterface(out Guid pIID) { pIID = typeof(IApplicationConnectionEvents).GUID; }
			public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = FContainer; }
			public void Advise(object pUnkSink, out int pdwCookie)
			{
				if (!(pUnkSink is IApplicationConnectionEvents)) throw new InvalidCastException("The sink does not implement IApplicationConnectionEvents");
				lock (Sinks) { pdwCookie = FNextCookie++; Sinks[pdwCookie] = pUnkSink; }
			}
			public void Unadvise(int dwCookie) { lock (Sinks) Sinks.Remove(dwCookie); }
			public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
		}
	}
}

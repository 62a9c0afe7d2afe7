// The observer list of unit ReObserverUnit (not in the tree): registered IReObserver objects are told each message
// (TAuditApp's notifications such as "AppStatusChanged").
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ReObserverUnit
{
	[TUnitName("ReObserverUnit")]
	public partial class TObserverHandler
	{
		readonly List<IReObserver> FObservers = new List<IReObserver>();

		public void RegisterObserver(IReObserver Observer)
		{
			if (!FObservers.Contains(Observer)) FObservers.Add(Observer);
		}

		public void UnregisterObserver(IReObserver Observer) { FObservers.Remove(Observer); }

		/// <summary>Tells every observer, in the order they registered; an observer may unregister while told.</summary>
		public void NotifyObservers([In] string Msg, object Sender)
		{
			foreach (IReObserver Observer in FObservers.ToArray())
				Observer.ObserverNotification(Msg, ref Sender);
		}
	}
}

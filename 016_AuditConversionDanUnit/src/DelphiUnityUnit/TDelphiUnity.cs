// The service container of unit DelphiUnityUnit (not in the tree): the .NET side registers the implementation of an
// interface (IReports, IConvertMdbToSQLite...) and the Delphi side resolves it by type; null when none is registered.
using System;
using System.Collections.Generic;
using Elrevia.Delphi;

namespace DelphiUnityUnit
{
	[TUnitName("DelphiUnityUnit")]
	public partial class TDelphiUnity
	{
		static readonly TDelphiUnity FInstance = new TDelphiUnity();
		readonly Dictionary<Type, object> FInstances = new Dictionary<Type, object>();

		public static TDelphiUnity GetInstance() { return FInstance; }

		public void RegisterInstance(Type AType, object Instance)
		{
			lock (FInstances) FInstances[AType] = Instance;
		}

		public object Resolve(Type AType)
		{
			object Result;
			lock (FInstances) return FInstances.TryGetValue(AType, out Result) ? Result : null;
		}
	}
}

using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	///<summary>
	///Used internally by the component in order to identify various trace messages.
	///</summary>
	[TUnitName("Elrevia.Vcl.IB")]
	public enum TTraceFlag : byte
	{
		///<summary>
		///Trace prepare statement
		///</summary>
		tfQPrepare,
		
		///<summary>
		///Trace execution of a dynamic SQL statement
		///</summary>
		tfQExecute,
		
		///<summary>
		///Trace fetch sequences after executing a dynamic SQL statement
		///</summary>
		tfQFetch,
		
		///<summary>
		///Trace error conditions
		///</summary>
		tfError,
		
		///<summary>
		///Trace dynamic statement allocations and deallocations
		///</summary>
		tfStmt,
		
		///<summary>
		///Trace database connections and disconnections
		///</summary>
		tfConnect,
		
		///<summary>
		///Trace transactions
		///</summary>
		tfTransact,
		
		///<summary>
		///Trace BLOB operations
		///</summary>
		tfBlob,
		
		///<summary>
		///Trace Service Manager calls
		///</summary>
		tfService,
		
		///<summary>
		///Trace miscellaneous actions that don't fit into the other categories
		///</summary>
		tfMisc
	}
	
	/// <summary>
	/// Each member is 1 shifted left by the ordinal of the matching TTraceFlag, and MonitorWndProc
	/// depends on that mapping. A ushort holds at most 16 categories, which is why the monitor
	/// ignores ordinals of 16 or more.
	/// </summary>
	[Serializable]
	[TSetElementType(typeof(TTraceFlag))]
	[TUnitName("Elrevia.Vcl.IB")]
	[Flags]
	public enum TTraceFlags : ushort
	{
		tfQPrepare = 1,
		tfQExecute = 2,
		tfQFetch = 4,
		tfError = 8,
		tfStmt = 16,
		tfConnect = 32,
		tfTransact = 64,
		tfBlob = 128,
		tfService = 256,
		tfMisc = 512
	}
}

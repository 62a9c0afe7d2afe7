// Missing pieces of MvNavigationTreeUnit (not in the tree): the class references of TStatusRules and TStatusObject
// (the Self of their class methods).
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace MvNavigationTreeUnit
{
	public partial class TStatusRules
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class StatusRulesClass : ObjectClassRef
		{
			public static StatusRulesClass Instance = new StatusRulesClass();
			public StatusRulesClass() { FInstanceTypeHandle = typeof(TStatusRules).TypeHandle; }
		}
	}

	public partial class TStatusObject
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class StatusObjectClass : ObjectClassRef
		{
			public static StatusObjectClass Instance = new StatusObjectClass();
			public StatusObjectClass() { FInstanceTypeHandle = typeof(TStatusObject).TypeHandle; }
		}
	}
}

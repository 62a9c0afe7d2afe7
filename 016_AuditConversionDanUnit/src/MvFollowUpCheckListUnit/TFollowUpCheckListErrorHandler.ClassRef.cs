// Missing piece of MvFollowUpCheckListUnit (not in the tree): the class reference of TFollowUpCheckListErrorHandler
// (the Self of its class methods).
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace MvFollowUpCheckListUnit
{
	public partial class TFollowUpCheckListErrorHandler
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class FollowUpCheckListSelf : ClassReference
		{
			public static FollowUpCheckListSelf Instance = new FollowUpCheckListSelf();
			public FollowUpCheckListSelf() { FInstanceTypeHandle = typeof(TFollowUpCheckListErrorHandler).TypeHandle; }
		}
	}
}

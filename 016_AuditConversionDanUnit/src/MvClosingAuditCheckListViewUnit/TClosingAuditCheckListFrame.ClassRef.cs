// Missing piece of MvClosingAuditCheckListViewUnit (not in the tree): the frame's class reference (GetHelpId names it).
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace MvClosingAuditCheckListViewUnit
{
	public partial class TClosingAuditCheckListFrame
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ClosingAuditCheckListFrameClassRef : TFrame.MetaTFrame
		{
			public static new ClosingAuditCheckListFrameClassRef Instance = new ClosingAuditCheckListFrameClassRef();
			public ClosingAuditCheckListFrameClassRef() { FInstanceTypeHandle = typeof(TClosingAuditCheckListFrame).TypeHandle; FClassParent = TFrame.MetaTFrame.Instance; }
		}
	}
}

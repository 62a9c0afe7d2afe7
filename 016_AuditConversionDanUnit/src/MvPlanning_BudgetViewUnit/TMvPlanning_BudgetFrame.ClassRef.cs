// Missing piece of MvPlanning_BudgetViewUnit (not in the tree): the frame's class reference (GetHelpId names it).
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace MvPlanning_BudgetViewUnit
{
	public partial class TMvPlanning_BudgetFrame
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class BudgetFrameClassMarker : TControl.MetaTControl
		{
			public static new BudgetFrameClassMarker Instance = new BudgetFrameClassMarker();
			public BudgetFrameClassMarker() { FInstanceTypeHandle = typeof(TMvPlanning_BudgetFrame).TypeHandle; FClassParent = TControl.MetaTControl.Instance; }
		}
	}
}

// Missing piece of MvPlanning_EvaluationOfInternalControlViewUnit (not in the tree): the frame's class reference (GetHelpId names it).
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace MvPlanning_EvaluationOfInternalControlViewUnit
{
	public partial class TMvPlanning_EvaluationOfInternalControlFrame
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class EvalFrameClassMarker : TControl.MetaTControl
		{
			public static new EvalFrameClassMarker Instance = new EvalFrameClassMarker();
			public EvalFrameClassMarker() { FInstanceTypeHandle = typeof(TMvPlanning_EvaluationOfInternalControlFrame).TypeHandle; FClassParent = TControl.MetaTControl.Instance; }
		}
	}
}

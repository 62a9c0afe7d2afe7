// Missing piece of MvKeyRatioSummaryReviewViewUnit (not in the tree): the frame's class reference (GetHelpId names it).
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace MvKeyRatioSummaryReviewViewUnit
{
	public partial class TMvKeyRatioSummaryReviewFrame
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class KeyRatioFrameClassMarker : TControl.MetaTControl
		{
			public static new KeyRatioFrameClassMarker Instance = new KeyRatioFrameClassMarker();
			public KeyRatioFrameClassMarker() { FInstanceTypeHandle = typeof(TMvKeyRatioSummaryReviewFrame).TypeHandle; FClassParent = TControl.MetaTControl.Instance; }
		}
	}
}

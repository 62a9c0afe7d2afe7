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
		public partial class KeyRatioFrameClassMarker : TControl.__n4ca8c4fc9c8d6b046098b255
		{
			public static new KeyRatioFrameClassMarker __nb235c1e93c71e7796b98d39c = new KeyRatioFrameClassMarker();
			public KeyRatioFrameClassMarker() { FInstanceTypeHandle = typeof(TMvKeyRatioSummaryReviewFrame).TypeHandle; FClassParent = TControl.__n4ca8c4fc9c8d6b046098b255.__nb235c1e93c71e7796b98d39c; }
		}
	}
}

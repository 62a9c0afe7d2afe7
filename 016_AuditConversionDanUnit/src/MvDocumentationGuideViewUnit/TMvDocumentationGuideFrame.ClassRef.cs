// Missing piece of MvDocumentationGuideViewUnit (not in the tree): the frame's class reference (GetHelpId names it).
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace MvDocumentationGuideViewUnit
{
	public partial class TMvDocumentationGuideFrame
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MvDocumentationGuideFrameClassRef : TFrame.MetaTFrame
		{
			public static new MvDocumentationGuideFrameClassRef __nb235c1e93c71e7796b98d39c = new MvDocumentationGuideFrameClassRef();
			public MvDocumentationGuideFrameClassRef() { FInstanceTypeHandle = typeof(TMvDocumentationGuideFrame).TypeHandle; FClassParent = TFrame.MetaTFrame.__nb235c1e93c71e7796b98d39c; }
		}
	}
}

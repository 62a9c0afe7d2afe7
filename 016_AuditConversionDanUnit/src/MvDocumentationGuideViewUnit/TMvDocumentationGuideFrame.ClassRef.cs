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
			public static new MvDocumentationGuideFrameClassRef Instance = new MvDocumentationGuideFrameClassRef();
			public MvDocumentationGuideFrameClassRef() { FInstanceTypeHandle = typeof(TMvDocumentationGuideFrame).TypeHandle; FClassParent = TFrame.MetaTFrame.Instance; }
		}
	}
}

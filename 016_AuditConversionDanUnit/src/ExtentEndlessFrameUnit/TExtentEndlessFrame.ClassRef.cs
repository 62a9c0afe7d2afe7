// The class reference of TExtentEndlessFrame (not in the tree): the Self its static methods take (EstablishModels,
// LoadTemplateFile, GetExtentGrid; TMvAssignmentEntryModel passes FrameHost.Default), and what makes the frame.
namespace ExtentEndlessFrameUnit
{
	public partial class TExtentEndlessFrame
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class FrameHost : Elrevia.Vcl.TFrame.FrameClassRef
		{
			public static new FrameHost Instance;
			public static FrameHost Default { get { return Instance; } }
			public FrameHost() { FInstanceTypeHandle = typeof(TExtentEndlessFrame).TypeHandle; FClassParent = Elrevia.Vcl.TFrame.FrameClassRef.Instance; }
			static FrameHost() { Instance = new FrameHost(); }
			public override object Create(System.ComponentModel.Component AOwner) { return new TExtentEndlessFrame(AOwner); }
		}
	}
}

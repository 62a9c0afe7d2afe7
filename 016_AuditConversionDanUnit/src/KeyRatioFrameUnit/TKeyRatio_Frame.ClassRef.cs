// The class reference of TKeyRatio_Frame (not in the tree): the Self its static EstablishModels takes
// (MvCompanyDescriptionUnit passes KeyRatioKind.Instance), and what makes the frame.
namespace KeyRatioFrameUnit
{
	public partial class TKeyRatio_Frame
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class KeyRatioKind : Elrevia.Vcl.TFrame.FrameClassRef
		{
			public static new KeyRatioKind Instance;
			public KeyRatioKind() { FInstanceTypeHandle = typeof(TKeyRatio_Frame).TypeHandle; FClassParent = Elrevia.Vcl.TFrame.FrameClassRef.Instance; }
			static KeyRatioKind() { Instance = new KeyRatioKind(); }
			public override object Create(System.ComponentModel.Component AOwner) { return new TKeyRatio_Frame(AOwner); }
		}
	}
}

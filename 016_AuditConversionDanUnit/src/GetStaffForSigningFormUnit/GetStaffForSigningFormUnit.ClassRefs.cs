// The class references of GetStaffForSigningFormUnit's classes (not in the tree; GetStaffForSigningFormUnit.cs names
// them as the Self of its class methods).
namespace GetStaffForSigningFormUnit
{
	public partial class TSigner
	{
		[System.CLSCompliant(false)]
		public partial class SignerClassRef : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly SignerClassRef Instance = new SignerClassRef { FInstanceTypeHandle = typeof(TSigner).TypeHandle };
		}
	}

	internal partial class TSignerList
	{
		[System.CLSCompliant(false)]
		public partial class SignerListClassRef : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly SignerListClassRef Instance = new SignerListClassRef { FInstanceTypeHandle = typeof(TSignerList).TypeHandle };
		}
	}

	public partial class TSigningStaffForm
	{
		[System.CLSCompliant(false)]
		public partial class SigningStaffFormClassRef : Elrevia.Vcl.TForm.FormClassRef
		{
			public static new readonly SigningStaffFormClassRef Instance = new SigningStaffFormClassRef { FInstanceTypeHandle = typeof(TSigningStaffForm).TypeHandle };
			public override object Create(System.ComponentModel.Component AOwner) { return new TSigningStaffForm(AOwner); }
		}
	}
}

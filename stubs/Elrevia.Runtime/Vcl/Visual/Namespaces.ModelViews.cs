// Replacement of the VCL namespaces that 016's model views import (using ...) without naming a type in them: the ADO
// data access unit (Elrevia.VclAdoDb, named by MvDiagram_AnalysisFrameUnit).
namespace Elrevia.VclAdoDb { internal static partial class NamespaceMarker { } }

namespace Elrevia.Vcl
{
	/// <summary>Delphi's NaturalNumber (1..High(Integer)), the type of TSplitter.MinSize: casts of an integer to it pass
	/// the integer on.</summary>
	public struct NaturalNumber
	{
		readonly int FValue;
		public NaturalNumber(int AValue) { FValue = AValue; }
		public static explicit operator NaturalNumber(int AValue) { return new NaturalNumber(AValue); }
		public static implicit operator int(NaturalNumber AValue) { return AValue.FValue; }
	}

	public partial class TControl
	{
		/// <summary>TControl's class reference (the frames' help-id class markers derive from it).</summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MetaTControl : Elrevia.Delphi.ClassReference
		{
			public static MetaTControl Instance = new MetaTControl { FInstanceTypeHandle = typeof(TControl).TypeHandle };
		}
	}
}

namespace Elrevia.Vcl
{
	public partial class TCustomCheckBox
	{
		/// <summary>The VCL OnClick of a check box: it fires whenever the box's state changes, by the user or by code
		/// (as the VCL's SetChecked calls Click).</summary>
		public new TNotifyEvent OnClick;

		protected override void OnCheckedChanged(System.EventArgs e)
		{
			base.OnCheckedChanged(e);
			if (OnClick != null) OnClick(this);
		}
	}
}

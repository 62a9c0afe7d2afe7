// Replacement of the VCL unit StdCtrls, the piece the Mv framework (010) needs: the state of a check box.
namespace Elrevia.Vcl
{
	public enum TCheckBoxState { cbUnchecked, cbChecked, cbGrayed }
}

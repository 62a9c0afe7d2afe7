// Replacement of Borland.Delphi.System's TMethodAttribute: the calling-convention form 014_ElreviaWeb's CommandHelper uses.
namespace Elrevia.Delphi
{
	public partial class TMethodAttribute
	{
		public enum CallingConvention : uint { Default = 0 }

		public TMethodAttribute(CallingConvention Kind) { this.Kind = (uint)Kind; }
	}
}

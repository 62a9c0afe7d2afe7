// Replacement of the Delphi for .NET method-kind flags some translated files pass to TMethodAttribute
// ([TMethod(MethodFlags.Direct)], as [TMethod(4u)] elsewhere: a class method).
namespace Elrevia.Delphi
{
	public enum MethodFlags : uint { Direct = 4 }

	public partial class TMethodAttribute
	{
		public TMethodAttribute(MethodFlags Kind) { this.Kind = (uint)Kind; }
	}
}

// Replacement of the Delphi VCL-for-.NET SysUtils unit, piece for 020_IdFTP: EAbstractError, raised when an abstract method is called.
namespace Elrevia.Vcl
{
	public partial class EAbstractError : System.Exception
	{
		public EAbstractError(string Msg) : base(Msg) { }
	}
}

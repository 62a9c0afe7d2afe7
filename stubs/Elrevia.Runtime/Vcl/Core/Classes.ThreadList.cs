// Replacement of the Delphi VCL-for-.NET Classes unit, piece for 020_IdFTP: TThreadList (a context's list parameter).
namespace Elrevia.Vcl
{
	/// <summary>Delphi TThreadList: the thread-safe list a server context is created with.</summary>
	public partial class TThreadList
	{
	}
}

// The unit class of AuditExceptionUnit (its exceptions' static constructors run its initialisation).
namespace AuditExceptionUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditExceptionUnit")]
	public sealed partial class AuditExceptionUnit { }
}

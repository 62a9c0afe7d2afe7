// The unit class of ErrorRegistrationUnit (not in the tree): the unit's globals TRegisterErrorSeeker.GetInstance and
// TRegisterError.GetInstance keep their one instance in.
namespace ErrorRegistrationUnit.Units
{
	[Elrevia.Delphi.TUnitName("ErrorRegistrationUnit")]
	public sealed partial class ErrorRegistrationUnit
	{
		public static global::ErrorRegistrationUnit.TRegisterErrorSeeker RegisterErrorSeeker;
		public static global::ErrorRegistrationUnit.TRegisterError RegisterError;
	}
}

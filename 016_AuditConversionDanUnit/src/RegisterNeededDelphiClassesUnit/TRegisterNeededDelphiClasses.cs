// The class TRegisterNeededDelphiClasses of unit RegisterNeededDelphiClassesUnit (not in the tree), which TAuditApp's
// start runs (RegisterNeededClasses): it registers the Delphi classes that form and component streams create by name.
// There are no such streams here (no form resources; nothing looks a class up by name): nothing is left to register.
namespace RegisterNeededDelphiClassesUnit
{
	[Elrevia.Delphi.TUnitName("RegisterNeededDelphiClassesUnit")]
	public static partial class TRegisterNeededDelphiClasses
	{
		public static void Run()
		{
		}
	}
}

// The resourcestring units of the account dialog; their strings are the embedded resources of the same name.
namespace AccountsManagerUIStrings.Units
{
	public static partial class AccountsManagerUIStrings { }
}

namespace AccountsManagerStringsUnit.Units
{
	public static partial class AccountsManagerStringsUnit { }
}

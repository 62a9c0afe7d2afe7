// The unit class of AccountsManagerUnit: its initialisation registers the read entry of the accounts database entry.
using Elrevia.Delphi;
using StorageManagerUnit;

namespace AccountsManagerUnit.Units
{
	[TUnitName("AccountsManagerUnit")]
	public sealed partial class AccountsManagerUnit
	{
		static AccountsManagerUnit()
		{
			TStorageManager.RegisterReadEntryClass(TAccountsManager.cEntryType, typeof(TAMStorageReadEntry));
		}
	}
}

// The Swedish key ratio values of unit KeyRatioListOfKeyRatioGroupsUnitSVE (not in the tree): TAuditStorageUnit holds
// one (FLSKeyRatioValueSVE) and frees it with the file; nothing in the tree makes one (Swedish files are not supported
// by this Danish program), so only its Free is called.
using Elrevia.Delphi;

namespace KeyRatioListOfKeyRatioGroupsUnitSVE
{
	[TUnitName("KeyRatioListOfKeyRatioGroupsUnitSVE")]
	public partial class TLSKeyRatioValueSVE
	{
		public void Free() { TObjectHelper.Free(this); }
	}
}

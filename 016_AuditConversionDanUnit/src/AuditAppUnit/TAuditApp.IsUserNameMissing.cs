// CheckForNetWorkUsers' nested function IsUserNameMissing (not in the tree; its siblings PromptUserName and
// ResolveUniqueUserName stand in TAuditApp.Helpers.cs): the user name is asked for again while none is set.
namespace AuditAppUnit
{
	public abstract partial class TAuditApp
	{
		private static bool IsUserNameMissing()
		{
			return string.IsNullOrEmpty(CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName);
		}
	}
}

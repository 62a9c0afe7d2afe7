// TExecuteExternal.StartClientProgram (not in the tree): the client register, a program of its own that runs under its
// own licence (MMLicenseHandler, not in the tree). No licence of it is in the tree, so its licence check refuses: the
// user is told and nothing is started.
namespace ExecuteExternalUnit
{
	public partial class TExecuteExternal
	{
		public static bool StartClientProgram()
		{
			CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.amekInformation, 0, "Der er ingen licens til klientregistret. Klientregistret startes ikke.", "", "");
			return false;
		}
	}
}

// The base of an application command, unit AppCommandsUnit (not in the tree): a command another program sends this
// one through the application connection (the program it is meant for, its name), run by Execute with the command's
// instance data. No command arrives on this machine (see AppConnectionManagerUnit).
using Elrevia.Delphi;

namespace AppCommandsUnit
{
	[TUnitName("AppCommandsUnit")]
	public partial class TApplicationCommandBase
	{
		public string ApplicationName;
		public string CommandName;
		public bool Enabled;

		public TApplicationCommandBase(string AApplicationName, string ACommandName, bool AEnabled)
		{
			ApplicationName = AApplicationName;
			CommandName = ACommandName;
			Enabled = AEnabled;
		}

		public virtual void Execute(AppCommandInstanceUnit.TApplicationCommandInstance CommandInstance) { }
	}
}

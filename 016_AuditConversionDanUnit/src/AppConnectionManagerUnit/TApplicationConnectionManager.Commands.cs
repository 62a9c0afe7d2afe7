// TApplicationConnectionManager, continued: the commands the application offers (AppConnectionUnit adds its Goto
// command); a received command would be run by the one of its name.
using System.Collections.Generic;

namespace AppConnectionManagerUnit
{
	public partial class TApplicationConnectionManager
	{
		public readonly List<AppCommandsUnit.TApplicationCommandBase> ApplicationCommands = new List<AppCommandsUnit.TApplicationCommandBase>();

		public void AddApplicationCommand(AppCommandsUnit.TApplicationCommandBase Command) { ApplicationCommands.Add(Command); }
	}
}

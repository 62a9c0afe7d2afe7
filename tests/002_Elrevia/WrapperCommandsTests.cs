using WrapperCommands;
using Xunit;

namespace ControlWrapperAppVCL.Tests
{
	public class WrapperCommandsTests
	{
		[Fact]
		public void FindsCommandsByTheirFirstWordOnly()
		{
			Assert.Equal(TWrapperCommand.wcSetApertureCmd, WrapperCommands.Units.WrapperCommands.FindCommand("  setaperture 4\r\n"));
			Assert.Equal(TWrapperCommand.wcSaveFileCmd, WrapperCommands.Units.WrapperCommands.FindCommand("SaveFile \"a b\" \"c\""));
			Assert.Equal(TWrapperCommand.wcNotFound, WrapperCommands.Units.WrapperCommands.FindCommand("Scan now"));
			Assert.Equal(TWrapperCommand.wcNotFound, WrapperCommands.Units.WrapperCommands.FindCommand(""));
		}
	}
}

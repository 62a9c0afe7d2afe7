// Replacement of the Windows API call OutputDebugString (unit Windows): the text goes to the attached debugger's output
// (TAuditStepHandler.InsertTemplateConnections reports a selection query it cannot find).
namespace Elrevia.Vcl.Units
{
	public static partial class Windows
	{
		public static void OutputDebugString(string OutputString) { System.Diagnostics.Debugger.Log(0, null, OutputString); }
	}
}

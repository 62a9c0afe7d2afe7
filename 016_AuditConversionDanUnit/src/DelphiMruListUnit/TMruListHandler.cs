// The class TMruListHandler of unit DelphiMruListUnit (not in the tree): the handler of the recent-files list, of which
// the options read and set the length (TOptions.Get/SetNumberOfLastOpenFiles; 0 = no list). One handler per program.
namespace DelphiMruListUnit
{
	[Elrevia.Delphi.TUnitName("DelphiMruListUnit")]
	public partial class TMruListHandler
	{
		public static readonly TMruListHandler Instance = new TMruListHandler();

		/// <summary>The most files the list holds (4 until set).</summary>
		public byte Maximum = 4;
	}
}

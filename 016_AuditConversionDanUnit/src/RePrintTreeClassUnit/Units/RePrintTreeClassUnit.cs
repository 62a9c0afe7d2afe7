// The unit class of RePrintTreeClassUnit (not in the tree): the units that use it run its class constructor first; the
// unit's global the tree uses is PrintTreeStatus, the pass the print dialog runs the print tree in.
namespace RePrintTreeClassUnit.Units
{
	[Elrevia.Delphi.TUnitName("RePrintTreeClassUnit")]
	public sealed partial class RePrintTreeClassUnit
	{
		/// <summary>Set by the print dialog before each pass over the print tree; the nodes print by it.</summary>
		public static TPrintTreePrintingStatus PrintTreeStatus = TPrintTreePrintingStatus.ptsNormal;
	}
}

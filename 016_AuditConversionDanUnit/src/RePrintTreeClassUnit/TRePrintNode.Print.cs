// TRePrintNode's printout as the shell's print nodes override it (SieImportControlPrintNode): Print prints the node's
// report in the print tree's pass (RePrintTreeClassUnit.PrintTreeStatus), which the node has printouts in or not.
namespace RePrintTreeClassUnit
{
	public partial class TRePrintNode
	{
		public virtual void Print(bool IsPreview) { }

		public virtual bool HasPrintoutsInStatus(TPrintTreePrintingStatus Status) { return true; }

		public override void PrintNode(bool Preview)
		{
			if (HasPrintoutsInStatus(Units.RePrintTreeClassUnit.PrintTreeStatus))
				Print(Preview);
		}
	}
}

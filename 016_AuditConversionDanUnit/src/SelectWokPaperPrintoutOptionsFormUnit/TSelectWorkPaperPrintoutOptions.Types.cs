// Missing pieces of SelectWokPaperPrintoutOptionsFormUnit (not in the tree) that TSelectWorkPaperPrintoutOptions names:
// the workpaper printout options (with or without the long text, in the order of the audit-step printout's options),
// the form's class reference (the Self of its class methods) and the unit's class, whose class constructor the form runs.
using System.Runtime.InteropServices;

namespace SelectWokPaperPrintoutOptionsFormUnit
{
	public enum TWorkPaperPrintoutOptions : byte
	{
		aspoNormal,
		aspoNormalWLongText
	}

	public partial class TSelectWorkPaperPrintoutOptions
	{
		[ComVisible(false)]
		public partial class PrintoutOptionsTarget : Elrevia.Vcl.TForm.FormClassRef
		{
			public PrintoutOptionsTarget() { FInstanceTypeHandle = typeof(TSelectWorkPaperPrintoutOptions).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}

namespace SelectWokPaperPrintoutOptionsFormUnit.Units
{
	public sealed class SelectWokPaperPrintoutOptionsFormUnit
	{
	}
}

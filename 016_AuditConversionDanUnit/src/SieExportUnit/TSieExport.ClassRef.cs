// TSieExport's class reference (not in the tree).
using Elrevia.Delphi;

namespace SieExportUnit
{
	public partial class TSieExport
	{
		public partial class SieExportClassRef : ClassReference
		{
			public static readonly SieExportClassRef Instance = new SieExportClassRef();
			public SieExportClassRef() { FInstanceTypeHandle = typeof(TSieExport).TypeHandle; }
		}
	}
}

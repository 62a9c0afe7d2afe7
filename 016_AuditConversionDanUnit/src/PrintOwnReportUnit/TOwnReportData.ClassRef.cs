// TOwnReportData's class reference (not in the tree): the Self of its class methods (ClassName, InheritsFrom...).
using Elrevia.Delphi;

namespace PrintOwnReportUnit
{
	public partial class TOwnReportData
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class OwnReportDataClassRef : ObjectClassRef
		{
			public static readonly OwnReportDataClassRef Instance = new OwnReportDataClassRef();
			public OwnReportDataClassRef() { FInstanceTypeHandle = typeof(TOwnReportData).TypeHandle; }
		}
	}
}

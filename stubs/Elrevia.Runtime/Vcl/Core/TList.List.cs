// Replacement of the Delphi VCL-for-.NET Classes unit: TList.List, the list's item array (read by index, as Delphi's
// TList.List^[i]; PrintReportGeneratorUnit reads its report data's comments so).
using System.Collections.Generic;

namespace Elrevia.Vcl
{
	public partial class TList
	{
		public List<object> List { get { return FList; } }
	}
}

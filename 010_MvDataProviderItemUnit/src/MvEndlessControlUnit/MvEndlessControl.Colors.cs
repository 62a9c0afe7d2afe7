// The row and cell colours of the Mv grid that ColorStyleUnit and 016's frames set (TMvEndless's published colours).
using Elrevia.Vcl;

namespace MvEndlessControlUnit
{
	public partial class TMvEndless
	{
		public TColor ColorOddRow = TColor.clWindow;
		public TColor ColorEvenRow = TColor.clWindow;
		public TColor ColorActiveRow = TColor.clWindow;
		public TColor ColorActiveCell = TColor.clWindow;
	}
}

// The date object of unit CYVEVIADateUnit (not in the tree), with the members its callers use: a date held as a
// Delphi date (DelphiDateFactor).
using Elrevia.Delphi;

namespace CYVEVIADateUnit
{
	[TUnitName("CYVEVIADateUnit")]
	public partial class TCyveviaDate
	{
		public TDateTime DelphiDateFactor { get; set; }
		public void Free() { }
	}
}

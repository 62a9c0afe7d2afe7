// Replacement of Delphi's unary plus on a Currency (016's diagram analysis writes "+Value" for an amount kept as it is).
namespace Elrevia.Delphi
{
	public partial struct Currency
	{
		public static Currency operator +(Currency A) { return A; }
	}
}

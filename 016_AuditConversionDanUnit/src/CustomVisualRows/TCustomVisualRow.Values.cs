// TCustomVisualRow.Values: the row's two values (this year, last year) under the name the specified-accounts report
// (ReSRegnskap) reads; they are the VisualValues.
namespace CustomVisualRows
{
	public partial class TCustomVisualRow
	{
		public Elrevia.Delphi.Currency[] Values { get { return VisualValues.Values; } }
	}
}

// TFloatMd.Clear of MvModelUnit (not in the tree): the conversions (Danish and Norwegian 2016.1 to 2016.2) empty
// the materiality amount edits through it. An emptied float model holds 0.
namespace MvModelUnit
{
	public partial class TFloatMd
	{
		public void Clear()
		{
			Value = 0.0;
		}
	}
}

// TReConvertAccounts (unit ReConvertAccountsUnit, not in the tree): the conversion of a file's accounts when the WPF
// template guide (013) moves it from the chart {8B553F4E-...} to the newest chart {49CA4231-...}. The mapping of the
// one chart's accounts to the other's is not in the tree: the accounts stay as they are (as the tree's Danish guide,
// TTemplateGuideDanForm.UpdateFromTemplate, changes the chart without converting), and the guide goes on.
namespace ReConvertAccountsUnit
{
	public static class TReConvertAccounts
	{
		/// <summary>True: the guide may go on with the chosen templates.</summary>
		public static bool Convert()
		{
			return true;
		}
	}
}

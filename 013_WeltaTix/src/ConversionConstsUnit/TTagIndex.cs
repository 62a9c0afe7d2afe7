// ConversionConstsUnit (not in the tree): the tag indexes (message numbers) of the questions the WPF template guide
// asks; the numbers are the ones 016's template guides ask the same questions under.
namespace ConversionConstsUnit
{
	public enum TTagIndex
	{
		ptiYesOrNoAtgSwap = 1207,
		ptiDeleteCurrentWp = 1272,
		ptiRemoveSelectionFromTemplate = 1484
	}
}

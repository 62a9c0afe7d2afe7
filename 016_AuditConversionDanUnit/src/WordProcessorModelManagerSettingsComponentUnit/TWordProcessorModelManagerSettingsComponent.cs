// Unit WordProcessorModelManagerSettingsComponentUnit (not in the tree): the application's component holding the word
// processor settings; UpdateSettings copies them into a word processor model manager's settings. The code sets no word
// processor setting, so there is nothing to copy.
using Elrevia.Delphi;

namespace WordProcessorModelManagerSettingsComponentUnit
{
	[TUnitName("WordProcessorModelManagerSettingsComponentUnit")]
	public partial class TWordProcessorModelManagerSettingsComponent : Elrevia.Vcl.TComponent
	{
		public TWordProcessorModelManagerSettingsComponent(System.ComponentModel.Component AOwner) : base(AOwner) { }

		public void UpdateSettings(WordProcessorModelManagerSettingsUnit.TWordProcessorModelManagerSettings Settings)
		{
		}
	}
}

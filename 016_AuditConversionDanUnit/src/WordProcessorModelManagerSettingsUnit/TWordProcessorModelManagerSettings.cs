// Unit WordProcessorModelManagerSettingsUnit (not in the tree): the settings of the word processor's model manager, as
// the application's settings component (TWordProcessorModelManagerSettingsComponent) copies them in. The code sets no
// word processor setting, so it holds none.
using Elrevia.Delphi;

namespace WordProcessorModelManagerSettingsUnit
{
	[TUnitName("WordProcessorModelManagerSettingsUnit")]
	public partial class TWordProcessorModelManagerSettings : CYVEVIAModelManagerUnit.TMEPModelManager
	{
	}
}

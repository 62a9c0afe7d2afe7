// The unit class of OpenWpTemplateFormUnit (not in the tree): CheckMallName, the check of a template archive's new name
// (TOpenWordProcessorTemplateForm.RenameButtonClick's input box): a name that is not empty.
namespace OpenWpTemplateFormUnit.Units
{
	[Elrevia.Delphi.TUnitName("OpenWpTemplateFormUnit")]
	public sealed partial class OpenWpTemplateFormUnit
	{
		public static bool CheckMallName(string Name)
		{
			return Name.Trim() != "";
		}
	}
}

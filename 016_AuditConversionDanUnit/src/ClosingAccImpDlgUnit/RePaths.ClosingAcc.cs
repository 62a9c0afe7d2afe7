// Missing member of RePaths (not in the tree) that TClosingAccImportDlg calls: the folder the closing accounts program
// saves its BKS files in, as the registry's common settings give it (TOptions.GetBokslutImportPath, unexpanded).
namespace RePaths.Units
{
	public sealed partial class RePaths
	{
		public static string GetClosingAccSavePathFromRegistry() { return Options.GetBokslutImportPath(false); }
	}
}

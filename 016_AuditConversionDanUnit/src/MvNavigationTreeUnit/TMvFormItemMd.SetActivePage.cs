// TMvFormItemMd.SetActivePage (not in the tree): set by who opens a form on a page of its own choosing (the shell's
// GoToImportDataFormCommand, the template guide) before the form is executed; the form's view reads it when shown.
namespace MvNavigationTreeUnit
{
	public partial class TMvFormItemMd
	{
		public bool SetActivePage { get; set; }
	}
}

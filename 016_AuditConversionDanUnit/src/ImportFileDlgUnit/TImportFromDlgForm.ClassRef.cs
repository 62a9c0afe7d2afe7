// The class reference of TImportFromDlgForm (ImportFileDlgUnit; not in the tree): the Self of its class method Execute.
using System.Runtime.InteropServices;

namespace ImportFileDlgUnit
{
	public partial class TImportFromDlgForm
	{
		[ComVisible(false)]
		public partial class ImportFromDlgFormFactory : Elrevia.Vcl.TForm.FormClassRef
		{
			public ImportFromDlgFormFactory() { FInstanceTypeHandle = typeof(TImportFromDlgForm).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
		}
	}
}

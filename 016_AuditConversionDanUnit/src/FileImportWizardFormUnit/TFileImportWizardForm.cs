// Stand-in of the wizard of the file import (the files of a folder into the bureau's client register) (unit FileImportWizardFormUnit, not in the tree). There is no bureau server here: the file import that opens it
// imports nothing (FileImportManagerUnit), so the wizard shows nothing.
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace FileImportWizardFormUnit
{
	[TUnitName("FileImportWizardFormUnit")]
	public partial class TFileImportWizardForm : TForm
	{
		public TFileImportWizardForm(Component AOwner) : base(AOwner) { }

		public static void OpenWizard(TForm.FormClassRef Self, FileImportManagerUnit.TFileImportManager FileImportManager)
		{
		}
	}
}

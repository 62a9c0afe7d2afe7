// Stand-in of the wizard of the transfer of the audit files to the bureau's clients (unit FileTransferWizardFormUnit, not in the tree). There is no bureau server here: the file import that opens it
// imports nothing (FileImportManagerUnit), so the wizard shows nothing.
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace FileTransferWizardFormUnit
{
	[TUnitName("FileTransferWizardFormUnit")]
	public partial class TFileTransferWizardForm : TForm
	{
		public TFileTransferWizardForm(Component AOwner) : base(AOwner) { }

		public static void OpenWizard(TForm.FormClassRef Self, FileImportManagerUnit.TFileImportManager FileImportManager)
		{
		}
	}
}

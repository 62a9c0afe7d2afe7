// TAuditBasic's members the shell's developer and update commands call (unit AuditBasicUnit, not in the tree): the model
// address of the control the user is in, and the program's part of the update index file name.
using Elrevia.Vcl.Units;

namespace AuditBasicUnit
{
	public partial class TAuditBasic
	{
		/// <summary>Shows (and returns) the model address of the Mv control that has the focus in the audit file's view:
		/// the nearest bound control from the focused one outwards; empty when none is.</summary>
		public static string GetCurrentMvAdressOnControl(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
		{
			System.Windows.Forms.Control Control = Forms.Screen.ActiveControl;
			while (Control != null && !(Control is MvViewUnit.IMvControl))
				Control = Control.Parent;
			string Address = Control == null ? "" : ((MvViewUnit.IMvControl)Control).Address;
			if (AuditStorageUnit != null)
				Dialogs.ShowMessage(Address == "" ? "Ingen Mv-adresse på kontrollen." : Address);
			return Address;
		}

		/// <summary>The program's language, the part of the update index file name after UpdateXmlIndex.</summary>
		public static string GetPartOfXMLFileName()
		{
			return AuditAppUnit.Units.AuditAppUnit.AuditApp.FCompileLang;
		}
	}
}

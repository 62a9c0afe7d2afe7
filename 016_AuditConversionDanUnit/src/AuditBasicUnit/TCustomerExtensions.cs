// AuditBasicUnit.TCustomerExtensions.GetFileName (not in the tree): where a checklist's template file (a customer's own
// extension of the audit programme) lies: in the templates folder, else beside the program; "" when it is in neither.
using System.Runtime.InteropServices;

namespace AuditBasicUnit
{
	public partial class TCustomerExtensions
	{
		[Elrevia.Delphi.TMethod(4)]
		public static string GetFileName(CustomerExtensionsFactory Self, [In] string TemplateName)
		{
			foreach (string Folder in new[] { RePaths.Units.RePaths.GetTemplatesPath(true), CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath })
			{
				string FileName = System.IO.Path.Combine(Folder ?? "", TemplateName ?? "");
				if (TemplateName != "" && System.IO.File.Exists(FileName))
					return FileName;
			}
			return "";
		}
	}
}

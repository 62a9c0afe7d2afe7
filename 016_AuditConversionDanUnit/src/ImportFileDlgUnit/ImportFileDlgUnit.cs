/*
 * Runs the empty InitImportFileDlg once from the static constructor, on first use of the class.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using CYVEVIASettingsUnit;

namespace ImportFileDlgUnit
{
	namespace Units
	{
		public sealed class ImportFileDlgUnit
		{
			static ImportFileDlgUnit()
			{
				InitImportFileDlg();
			}

			public static void InitImportFileDlg()
			{
			}
		}
	}
}

/*
 * A static constructor calls InitISaftImportControlService once before the class is first used,
 * and that method does nothing.
 */
using Elrevia.Delphi;
using ISieImportControlServiceUnit;
using BaseAppStorageUnit;

namespace ISaftImportControlServiceUnit
{
	namespace Units
	{
		public sealed class ISaftImportControlServiceUnit
		{
			static ISaftImportControlServiceUnit()
			{
				InitISaftImportControlService();
			}

			public static void InitISaftImportControlService()
			{
			}
		}
	}
}

/*
 * Holds a static constructor that runs the empty InitClosingOfBooksImport once, before the class
 * is first used.
 */
using Elrevia.Delphi;
using StorageTypes;
using StorageXmlIndexUnit;
using CyveviaSystemUtils;

namespace ClosingOfBooksImportUnit
{
	namespace Units
	{
		public sealed class ClosingOfBooksImportUnit
		{
			static ClosingOfBooksImportUnit()
			{
				InitClosingOfBooksImport();
			}

			public static void InitClosingOfBooksImport()
			{
			}
		}
	}
}

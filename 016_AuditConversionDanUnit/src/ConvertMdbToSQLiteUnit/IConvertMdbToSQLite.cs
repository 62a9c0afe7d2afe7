/*
 * Declares a database conversion contract with two calls that return bool. One converts a source
 * file into a target file for a given type string. The other writes the database found by an
 * identifier to a target file.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;

namespace ConvertMdbToSQLiteUnit
{
	#region ConvertMdbToSQLiteUnit.IConvertMdbToSQLite
	[System.Runtime.InteropServices.Guid("E00C4FFC-25DE-431E-B061-4A94756EADF3")]
	[Elrevia.Delphi.TUnitName("ConvertMdbToSQLiteUnit")]
	public interface IConvertMdbToSQLite
	{
		bool ConvertSQLiteToMdb(System.String aFromDBFilename, System.String aToDBFilename, System.String aDBType);
		bool GetConvertedMdb(System.String aIdentifier, System.String aToDBFilename);
	}
	#endregion
} /* namespace ConvertMdbToSQLiteUnit */

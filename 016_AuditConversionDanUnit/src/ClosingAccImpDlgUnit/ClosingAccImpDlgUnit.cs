/*
 * Declares import sources and a flag set over them. In the set, climpNONE is the bit 1, not 0, so
 * a set that holds it is not empty; the empty set is 0 and has no name. climpSIE, ordinal 4, is
 * 16.
 */
using System;

namespace ClosingAccImpDlgUnit
{
	#region ClosingAccImpDlgUnit.TClosingAccImport
	[Elrevia.Delphi.TUnitName("ClosingAccImpDlgUnit")]
	public enum TClosingAccImport : byte
	{
		climpNONE,
		climpBKS,
		climp00A,
		climpBUREAU,
		climpSIE
	}
	
	#endregion
	
	#region ClosingAccImpDlgUnit.TClosingAccImportSet
	[Elrevia.Delphi.TSetElementType(typeof(TClosingAccImport))]
	[Elrevia.Delphi.TUnitName("ClosingAccImpDlgUnit")]
	[System.Flags]
	[System.Serializable]
	public enum TClosingAccImportSet : byte
	{
		climpNONE = 1,
		climpBKS = 2,
		climp00A = 4,
		climpBUREAU = 8,
		climpSIE = 16
	}
	#endregion
} /* namespace ClosingAccImpDlgUnit */

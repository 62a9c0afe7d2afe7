// Types of the SIE reader (SieReaderTypesUnit): the SIE types a caller accepts and the reader's options.
using System;

namespace SieReaderTypesUnit
{
	/// <summary>
	/// The kinds of file a reader accepts: stStandard = #SIETYP 1, 2 and 3; steE = #SIETYP 4 export files (4E);
	/// stxE = #SIETYP 4 import files (4I, journal entries only); stInternal = the program's own closing-of-books
	/// SIE files (#PROGRAM of this program).
	/// </summary>
	[Flags]
	public enum TSetOfSieTypes
	{
		stNone = 0,
		stInternal = 1,
		stStandard = 2,
		steE = 4,
		stxE = 8
	}

	[Flags]
	public enum TSieReaderOptions
	{
		None = 0,
		/// <summary>Errors found while reading are shown in message dialogs as well as returned.</summary>
		ViewParsingErrorsInDlgs = 1,
		/// <summary>When the chart-of-accounts type record and the accounts disagree, the user is asked.</summary>
		AskForChartOfAccountsType = 2,
		/// <summary>When a file said to be PC8 seems to be in the Windows code page, the user is asked.</summary>
		AskForCodePageConversion = 4,
		/// <summary>A wait form is shown while the file is read.</summary>
		ShowWaitForm = 8,
		/// <summary>Control characters in a text are dropped; without it such a line is not parsed.</summary>
		sroIgnoreIllegalCharactersInSingleStringText = 16
	}

	/// <summary>The sets of SIE types the callers name.</summary>
	public static partial class TSieReaderTypes
	{
		/// <summary>#SIETYP 1, 2, 3 and 4 with balances (4E).</summary>
		public const TSetOfSieTypes Sie1xAnd2xAnd3xAnd4E = TSetOfSieTypes.stStandard | TSetOfSieTypes.steE;
	}
}

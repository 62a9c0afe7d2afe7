// Types and the unit variable of SieChartOfAccountsTypeFormUnit (the form's own class stands in TSieChartOfAccountsTypeForm.FormOptionsVersion.cs).
namespace SieChartOfAccountsTypeFormUnit
{
	/// <summary>What the file's #KPTYP record says: nothing, an old chart (BAS95, BAS96, EUBAS97) or a new one (BAS 20XX).</summary>
	public enum TChartOfAccountsTypeAccordingToChartOfAccountsTypeRecord : byte
	{
		coatatcoatrNone,
		coatatcoatrOld,
		coatatcoatrNew
	}

	/// <summary>What the accounts of the file suggest.</summary>
	public enum TChartOfAccountsTypeItSeemsToBe : byte
	{
		coatistbUnknown,
		coatistbOld,
		coatistbNew,
		coatistbBoth
	}

	/// <summary>The user's choice in the form; the reader names the old chart ccoatBas96.</summary>
	public enum TChosenChartOfAccountsType : byte
	{
		ccoatNone,
		ccoatOld,
		ccoatNew,
		ccoatBas96 = ccoatOld
	}
}

namespace SieChartOfAccountsTypeFormUnit.Units
{
	public static partial class SieChartOfAccountsTypeFormUnit
	{
		public static global::SieChartOfAccountsTypeFormUnit.TSieChartOfAccountsTypeForm SieChartOfAccountsTypeForm;
	}
}

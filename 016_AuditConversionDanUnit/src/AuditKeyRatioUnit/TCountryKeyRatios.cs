// The key ratio sets of the countries other than Sweden (units AuditKeyRatioDanUnit, AuditKeyRatioNorUnit,
// AuditKeyRatioEnuUnit, not in the tree) that TAuditKeyRatioManager.InitLanguage makes, and TCalcFromBasKeyRatio, the
// calculation of a key ratio from the BAS terms of the key ratio engine, which is not in the tree either.
// The Danish set: no Danish key ratio (ids, names, default rows) is in the tree, so the Danish key ratio page has no
// rows and no Danish term is answered for the engine. Norwegian and English files are refused, as this Danish program
// refuses them in TAuditModelManager.GetCountrySpecific.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using BaseAppStorageUnit;
using AuditKeyRatioUnit;

namespace AuditKeyRatioUnit
{
	[TUnitName("AuditKeyRatioUnit")]
	public partial class TCalcFromBasKeyRatio
	{
		public enum TKeyRatioCountry { kcSve, kcNor, kcDan, kcEnu }

		public static double Calc(TKeyRatioCountry Country, TBaseAppStorageUnit AppStorageUnit, [In] string Id, int Year)
		{
			throw new NotSupportedException("The key ratio " + Id + " can not be calculated: the key ratio engine (TCalcFromBasKeyRatio) is not in this program.");
		}
	}
}

namespace AuditKeyRatioDanUnit
{
	[TUnitName("AuditKeyRatioDanUnit")]
	public partial class TAuditKeyRatioDan : TCountryKeyRatio
	{
		public TAuditKeyRatioDan(TBaseAppStorageUnit AppStorageUnit) : base(AppStorageUnit) { }

		public override string GetDefaultRows() { return ""; }
		public override string GetKeyRatioId(int Index) { return ""; }
		public override string GetKeyRatioName([In] string Id) { return ""; }
		public override int GetKeyRatioCount() { return 0; }
		public override double Calculate([In] string Id, int Year) { return TCalcFromBasKeyRatio.Calc(TCalcFromBasKeyRatio.TKeyRatioCountry.kcDan, AppStorageUnit, Id, Year); }
		public override bool BasKeyRatioEvent(string aTerm, int aIndex, ref double Value) { return false; }
	}
}

namespace AuditKeyRatioNorUnit
{
	[TUnitName("AuditKeyRatioNorUnit")]
	public partial class TAuditKeyRatioNor : TCountryKeyRatio
	{
		public TAuditKeyRatioNor(TBaseAppStorageUnit AppStorageUnit) : base(AppStorageUnit) { throw new NotSupportedException("NOR not supported in TReRoot.GetCountrySpecific."); }

		public override string GetDefaultRows() { throw new NotSupportedException(); }
		public override string GetKeyRatioId(int Index) { throw new NotSupportedException(); }
		public override string GetKeyRatioName([In] string Id) { throw new NotSupportedException(); }
		public override int GetKeyRatioCount() { throw new NotSupportedException(); }
		public override double Calculate([In] string Id, int Year) { throw new NotSupportedException(); }
		public override bool BasKeyRatioEvent(string aTerm, int aIndex, ref double Value) { throw new NotSupportedException(); }
	}
}

namespace AuditKeyRatioEnuUnit
{
	[TUnitName("AuditKeyRatioEnuUnit")]
	public partial class TAuditKeyRatioEnu : TCountryKeyRatio
	{
		public TAuditKeyRatioEnu(TBaseAppStorageUnit AppStorageUnit) : base(AppStorageUnit) { throw new NotSupportedException("ENU not supported in TReRoot.GetCountrySpecific."); }

		public override string GetDefaultRows() { throw new NotSupportedException(); }
		public override string GetKeyRatioId(int Index) { throw new NotSupportedException(); }
		public override string GetKeyRatioName([In] string Id) { throw new NotSupportedException(); }
		public override int GetKeyRatioCount() { throw new NotSupportedException(); }
		public override double Calculate([In] string Id, int Year) { throw new NotSupportedException(); }
		public override bool BasKeyRatioEvent(string aTerm, int aIndex, ref double Value) { throw new NotSupportedException(); }
	}
}

// Pieces of the FMTBcd unit's TBcd and of System's Currency that 018 (IBCustomDataSet) calls: the 34-byte
// record image of a TBcd, its comparison, and Currency's OLE-Automation form as an instance call.
namespace Elrevia.Vcl
{
	public partial struct TBcd
	{
		public static byte[] ToBytes(TBcd Bcd) { return Units.FMTBcd.BcdToBytes(Bcd); }
		public static TBcd FromBytes(byte[] B) { return Units.FMTBcd.BcdFromBytes(B); }
		public static int Compare(TBcd A, TBcd B) { return decimal.Compare(Units.FMTBcd.BcdToDecimal(A), Units.FMTBcd.BcdToDecimal(B)); }
	}
}

namespace Elrevia.Delphi
{
	public partial struct Currency
	{
		public long ToOACurrency() { return decimal.ToOACurrency(Value); }
	}
}

namespace Elrevia.Vcl
{
	public partial struct TBcd
	{
		public static explicit operator Elrevia.Delphi.Currency(TBcd Bcd) { return new Elrevia.Delphi.Currency(Units.FMTBcd.BcdToDecimal(Bcd)); }
	}
}

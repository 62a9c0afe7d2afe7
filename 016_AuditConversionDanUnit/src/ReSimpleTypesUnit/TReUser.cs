// ReSimpleTypesUnit.TReUser (not in the tree): the user initials of a word processor document, a Delphi String[6]
// (Data[0] the length, then up to 6 ANSI characters), as the audit file's old document attributes store it.
namespace ReSimpleTypesUnit
{
	[Elrevia.Delphi.TUnitName("ReSimpleTypesUnit")]
	public partial struct TReUser
	{
		public byte[] Data;

		public string Get() { return Elrevia.Delphi.Units.System.ShortStringToString(Data); }

		public void Set(string S)
		{
			if (Data == null || Data.Length == 0) Data = new byte[7];
			byte[] B = Elrevia.Delphi.Units.System.StringToShortStringData(S, Data.Length - 1);
			System.Array.Copy(B, Data, B.Length);
		}
	}
}

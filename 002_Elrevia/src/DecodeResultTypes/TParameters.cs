using Elrevia.Delphi;

namespace DecodeResultTypes
{
	/// <summary>
	/// Describes one decoded parameter; Indent is a plain integer with no range enforced here.
	/// </summary>
	[TUnitName("DecodeResultTypes")]
	public struct TParameters
	{
		public string Name;
		public string Desc;
		public TParamCategory Category;
		public bool HasPercent;
		public bool HasGrade;
		public int Indent;
	}
}

/*
 * Declares the categories a parameter can belong to, and a record holding a parameter's name,
 * description, category, percent and grade flags and indent.
 */
using Elrevia.Delphi;

namespace DecodeResultTypes
{
	public enum TParamCategory
	{
		pcBasic, pcBall, pcColorB, pcColorE, pcDEFL, pcElliptical, pcFrontColor, pcDefectL, pcLean, pcBaseGen, pcColorF, pcAreaShape, pcQTag, pcData
	};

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

// The unit class of MvAuditStepModelsUnit (not in the tree): its initialisation and the unit's routines that its
// callers name (the yes/no text of the XML).
namespace MvAuditStepModelsUnit.Units
{
	public sealed partial class MvAuditStepModelsUnit
	{
		/// <summary>The customer's materiality / inherent-risk choices, one per value (TPostMd.IsMaterialityInUse,
		/// MaterialityToStr...): no override and no own text until set.</summary>
		public static readonly TMaterialityOptionRec[] MaterialityOptions = new TMaterialityOptionRec[4];
		public static readonly TInherentRiskOptionRec[] InherentRiskOptions = new TInherentRiskOptionRec[4];
		/// <summary>The customer's texts of the combined risks, one per TCombinedRisk ("" = the built-in text).</summary>
		public static readonly string[] CombinedRiskTexts = new string[6];

		/// <summary>A yes/no value as written in the XML: "1" or "0".</summary>
		public static string BooleanToStr(bool Value) { return Value ? "1" : "0"; }

		/// <summary>A yes/no value read from the XML ("1" or "true" is yes).</summary>
		public static bool StrToBoolean(string S) { return S == "1" || string.Equals(S, "true", System.StringComparison.OrdinalIgnoreCase); }
	}
}

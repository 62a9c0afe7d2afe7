// The MvAuditStepModelsUnit enums the post model (TPostMd) and its callers use that the tree does not declare (the unit's
// other enums stand in CheckListFrameUnit/AuditDelphiAssembly.cs). Order of TSubstantiveTesting: the planning frame's combo
// (TEvaluationOfMaterialityAndRiskFrame) lists them so; stNotSelected (MvAuditStepErrorUnit) comes last.
using Elrevia.Delphi;

namespace MvAuditStepModelsUnit
{
	[TUnitName("MvAuditStepModelsUnit")]
	public enum TSubstantiveTesting : byte { stCheckAgainstAnnualReport, stObligatory, stExtended, stOwnProgram, stNotSelected }

	[TUnitName("MvAuditStepModelsUnit")]
	public enum TSelectionMain : byte { sAll, sNew, sChanged, sRemoved, sNCR }

	/// <summary>No value is named anywhere in the tree (SelectionClientToStr gives "" for all).</summary>
	[TUnitName("MvAuditStepModelsUnit")]
	public enum TSelectionClient : byte { }

	/// <summary>The check mark of a step in the template-update tool (TUpdateAuditForm): not set, on, off.</summary>
	[TUnitName("MvAuditStepModelsUnit")]
	public enum TUpdateStages : byte { asNone, asOn, asOf }
}

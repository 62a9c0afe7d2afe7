// The type of a control of a routine description's process (MvAuditStepModelsUnit.TTypeOfControl; not in the tree).
namespace MvAuditStepModelsUnit
{
	[Elrevia.Delphi.TUnitName("MvAuditStepModelsUnit")]
	public enum TTypeOfControl : byte
	{
		tocBlank,
		tocManualControls,
		tocManualControlsItDependent,
		tocApplicationControls,
		tocGeneralItControls,
		/// <summary>The other version's name of an automatic (application) control.</summary>
		tycAutomatisk = tocApplicationControls
	}
}

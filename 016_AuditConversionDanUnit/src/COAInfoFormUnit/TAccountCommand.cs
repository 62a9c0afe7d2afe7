/*
 * Lists the two account commands: adding is 0 and modifying is 1.
 */
namespace COAInfoFormUnit
{
	#region COAInfoFormUnit.TAccountCommand
	[Elrevia.Delphi.TUnitName("COAInfoFormUnit")]
	public enum TAccountCommand : byte
	{
		acAdd,
		acModify
	}
	#endregion
} /* namespace COAInfoFormUnit */

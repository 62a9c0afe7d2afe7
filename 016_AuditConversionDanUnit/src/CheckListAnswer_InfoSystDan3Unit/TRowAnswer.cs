/*
 * Row answers have three states: raNothing at 0, which is the default, then raTrue and raFalse.
 */
namespace CheckListAnswer_InfoSystDan3Unit
{
	#region CheckListAnswer_InfoSystDan3Unit.TRowAnswer
	[Elrevia.Delphi.TUnitName("CheckListAnswer_InfoSystDan3Unit")]
	public enum TRowAnswer : byte
	{
		raNothing,
		raTrue,
		raFalse
	}
	#endregion
} /* namespace CheckListAnswer_InfoSystDan3Unit */

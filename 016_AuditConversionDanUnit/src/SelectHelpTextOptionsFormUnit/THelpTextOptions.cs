// The help text printout options (not in the tree): the three values TSelectHelpTextOptionsForm names; the form's radio
// group index is the value's ordinal, so the order is the order of its cases (messages 333, 334, 690).
namespace SelectHelpTextOptionsFormUnit
{
	public enum THelpTextOptions : byte
	{
		htoDescriptionWithoutHelptext,
		htoDescriptionWithHelptext,
		htoFormWithHelptext
	}
}

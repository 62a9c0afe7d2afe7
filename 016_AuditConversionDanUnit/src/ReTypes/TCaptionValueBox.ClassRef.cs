// The class reference of ReTypes.TCaptionValueBox (not in the tree; TCaptionValueBox.cs names it).
namespace ReTypes
{
	public partial class TCaptionValueBox
	{
		[System.CLSCompliant(false)]
		public partial class CaptionValueBoxClassRef : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly CaptionValueBoxClassRef Instance = new CaptionValueBoxClassRef { FInstanceTypeHandle = typeof(TCaptionValueBox).TypeHandle };
		}
	}
}

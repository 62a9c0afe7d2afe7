// Unit YearConvTaskDialog's unit class (its class constructor TConvObj runs first) and the class reference of TConvObj
// (the Self of its class methods); not in the tree.
namespace YearConvTaskDialog
{
	namespace Units
	{
		public sealed class YearConvTaskDialog
		{
		}
	}

	public partial class TConvObj
	{
		public partial class ConvObjClassRef : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly ConvObjClassRef Instance = new ConvObjClassRef { FInstanceTypeHandle = typeof(TConvObj).TypeHandle };
		}
	}
}

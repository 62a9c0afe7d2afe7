// The class reference of TColorStyle (not in the tree; TColorStyle's unit names it).
using System.Runtime.InteropServices;

namespace ColorStyleUnit
{
	public partial class TColorStyle
	{
		[ComVisible(false)]
		public partial class ColorStyleClassRef : Elrevia.Delphi.ClassReference
		{
			public static readonly ColorStyleClassRef DefaultScheme = new ColorStyleClassRef();
			public ColorStyleClassRef() { FInstanceTypeHandle = typeof(TColorStyle).TypeHandle; }
		}
	}
}

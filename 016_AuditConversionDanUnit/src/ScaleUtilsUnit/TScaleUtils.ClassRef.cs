// The class reference of TScaleUtils (not in the tree; TScaleUtils's unit names it).
using System.Runtime.InteropServices;

namespace ScaleUtilsUnit
{
	public partial class TScaleUtils
	{
		[ComVisible(false)]
		public partial class ClassHandle : Elrevia.Delphi.ClassReference
		{
			public static readonly ClassHandle RtfScale = new ClassHandle();
			public ClassHandle() { FInstanceTypeHandle = typeof(TScaleUtils).TypeHandle; }
		}
	}
}

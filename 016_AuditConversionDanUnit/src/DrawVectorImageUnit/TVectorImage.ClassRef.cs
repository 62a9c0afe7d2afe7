// The class reference of TVectorImage (not in the tree; TVectorImage's class methods take it as Self).
using System.Runtime.InteropServices;

namespace DrawVectorImageUnit
{
	public partial class TVectorImage
	{
		[ComVisible(false)]
		public partial class VectorImageClassRef : Elrevia.Delphi.ClassReference
		{
			public static readonly VectorImageClassRef VectorImageStandard = new VectorImageClassRef();
			public VectorImageClassRef() { FInstanceTypeHandle = typeof(TVectorImage).TypeHandle; }
		}
	}
}

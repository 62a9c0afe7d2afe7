// TScaleUtils's class reference under the name TPrintDlgForm uses (ScaleUtilHandles.bql; not in the tree).
namespace ScaleUtilsUnit
{
	public partial class TScaleUtils
	{
		public static class ScaleUtilHandles
		{
			public static readonly ClassHandle bql = ClassHandle.RtfScale;
		}
	}
}

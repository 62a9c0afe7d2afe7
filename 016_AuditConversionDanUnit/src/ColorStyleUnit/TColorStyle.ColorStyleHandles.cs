// TColorStyle's class reference under the name TPrintDlgForm uses (ColorStyleHandles.bqn; not in the tree).
namespace ColorStyleUnit
{
	public partial class TColorStyle
	{
		public static class ColorStyleHandles
		{
			public static readonly ColorStyleClassRef bqn = ColorStyleClassRef.DefaultScheme;
		}
	}
}

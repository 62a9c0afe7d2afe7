// TBasicFunction.ConvertPostToCU (not in the tree): the post id a Norwegian audit file's post is kept under in the
// common chart. The Norwegian mapping is not in the tree: a post is returned as it is (the Danish build's posts need
// no conversion; its callers convert only for Norwegian storage units).
using System.Runtime.InteropServices;

namespace BasicFunctionsUnit
{
	public partial class TBasicFunction
	{
		public static string ConvertPostToCU([In] string Post, bool Reverse)
		{
			return Post;
		}
	}
}

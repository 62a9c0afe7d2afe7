// TBasicFunction.ConvertPostConnectionList (not in the tree): brings the post ids of the audit file's post connections
// to the ids of the common chart, after a Norwegian conversion or a template change. Like ConvertPostToCU beside it,
// the Norwegian mapping is not in the tree: the posts keep their ids (the Danish build's posts need no conversion).
namespace BasicFunctionsUnit
{
	public partial class TBasicFunction
	{
		public static void ConvertPostConnectionList()
		{
		}
	}
}

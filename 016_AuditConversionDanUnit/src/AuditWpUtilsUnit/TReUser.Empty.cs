// ReSimpleTypesUnit.TReUser.Empty (not in the tree): the empty String[6] TWpAttribute.User starts its copy from.
namespace ReSimpleTypesUnit
{
	public partial struct TReUser
	{
		public void Empty() { Data = new byte[7]; }
	}
}

// ReMultiUserUnit.TTopicTreeNode (not in the tree): a topic of the multi-user frame's topic tree (a part of the audit
// file that one user is given access to), with the user it is given to.
namespace ReMultiUserUnit
{
	[Elrevia.Delphi.TUnitName("ReMultiUserUnit")]
	public partial class TTopicTreeNode
	{
		public string TopicGuid = "";
		public string UserName = "";
		public string UserGuid = "";
	}
}

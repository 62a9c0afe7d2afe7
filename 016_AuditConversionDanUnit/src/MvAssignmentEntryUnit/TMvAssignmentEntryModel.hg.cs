// TMvAssignmentEntryModel's class reference under the name TigerConnectionUnit's TReTigerConnection gives it: hg (its
// instance bqh) is AssignmentEntryFormInfo.
namespace MvAssignmentEntryUnit
{
	public partial class TMvAssignmentEntryModel
	{
		public partial class hg : AssignmentEntryFormInfo
		{
			public static readonly AssignmentEntryFormInfo bqh = AssignmentEntryFormInfo.Instance;
		}
	}
}

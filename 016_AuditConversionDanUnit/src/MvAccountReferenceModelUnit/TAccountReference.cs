// The account reference of unit MvAccountReferenceModelUnit (not in the tree): one account id and the reference text
// the model keeps for it; and the static instances of the unit's class references (MvAuditStepModelsUnit.ClassRefs.cs).
using Elrevia.Delphi;

namespace MvAccountReferenceModelUnit
{
	[TUnitName("MvAccountReferenceModelUnit")]
	public partial class TAccountReference
	{
		public string AccountId;
		public string Reference;

		public TAccountReference(string aAccountId, string aReference)
		{
			AccountId = aAccountId;
			Reference = aReference;
		}

		public partial class AccountReferenceFactory
		{
			public static AccountReferenceFactory Instance;
		}
	}

	public partial class TMvAccountReferenceModel
	{
		public partial class MvAccountReferenceModelFactory
		{
			public static MvAccountReferenceModelFactory Default;
		}
	}
}

// The instances of AccountUnit's class references (the references themselves are in MvAuditStepModelsUnit.ClassRefs.cs):
// TAccountManager's static methods take AccountManagerFactory.Standard as Self, and TAccountYears' constructor.
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace AccountUnit
{
	public partial class TAccountManager
	{
		public partial class AccountManagerFactory : ObjectClassRef
		{
			public static AccountManagerFactory Standard = new AccountManagerFactory { FInstanceTypeHandle = typeof(TAccountManager).TypeHandle };
		}
	}

	public partial class TAccountList
	{
		public partial class AccountListFactory : ObjectClassRef
		{
			public static AccountListFactory Instance = new AccountListFactory { FInstanceTypeHandle = typeof(TAccountList).TypeHandle };
		}
	}

	public partial class TAccountYears
	{
		public partial class AccountYearsFactory : ObjectClassRef
		{
			public static AccountYearsFactory Instance = new AccountYearsFactory { FInstanceTypeHandle = typeof(TAccountYears).TypeHandle };
		}

		/// <summary>An account with its GetMaxSavedYears years, every amount 0.</summary>
		public TAccountYears([In] string AccountNo, [In] string AccountName)
		{
			FAccountNo = AccountNo;
			FAccountName = AccountName;
			FYears = new TAccountYear[GetMaxSavedYears()];
		}
	}

	public partial class TPostAccountList
	{
		public partial class PostAccountListClassRef : ObjectClassRef
		{
			public static PostAccountListClassRef Instance = new PostAccountListClassRef { FInstanceTypeHandle = typeof(TPostAccountList).TypeHandle };
		}
	}
}

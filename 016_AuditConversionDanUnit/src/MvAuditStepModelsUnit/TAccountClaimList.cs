// The account claims of a post (TPostMd.AccountClaimList; TAccountClaimList and TAccountClaim themselves are not in the
// tree, only their class references in MvAuditStepModelsUnit.ClassRefs.cs): the list owns its claims; and the load mode a claim
// is read from XML with (TPostMd.ModelNodeVersion reads with notImportFromStepFilter, the others with the default).
using System.Collections.Generic;
using Elrevia.Delphi;

namespace MvAuditStepModelsUnit
{
	public partial class TAccountClaimList
	{
		internal readonly List<TAccountClaim> FList = new List<TAccountClaim>();

		public TAccountClaimList() { }

		public int Count { get { return FList.Count; } }
		public TAccountClaim this[int Index] { get { return FList[Index]; } }
		public int Add(TAccountClaim AccountClaim) { FList.Add(AccountClaim); return FList.Count - 1; }
		public void Delete(int Index) { TObjectHelper.Free(FList[Index]); FList.RemoveAt(Index); }

		public void Dispose()
		{
			for (int I = FList.Count - 1; I >= 0; I--)
				Delete(I);
		}

		public void Free() { Dispose(); }

		/// <summary>The class reference's instance (MvAuditStepModelsUnit.ClassRefs.cs's static constructor sets it).</summary>
		public partial class AccountClaimListFactory { public static AccountClaimListFactory Instance; }
	}

	public partial class TAccountClaim
	{
		public enum AccountClaimLoadMode { importFromStepFilter, notImportFromStepFilter }

		/// <summary>The class reference's instance (MvAuditStepModelsUnit.ClassRefs.cs's static constructor sets it).</summary>
		public partial class AccountClaimFactory { public static AccountClaimFactory Instance; }
	}
}

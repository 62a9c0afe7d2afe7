// The pieces of MvAuditStep_NO_Unit (the Norwegian step bank) not in the tree: the session its helpers pass along (the
// audit file and the post being added, "all" for the whole bank), AddNorwayPosts, which the audit-step structure handler
// calls, and TIdeQuestions (whether the program runs under the debugger: the duplicate-guid check runs only then).
// The bank's posts and steps themselves are not in the tree: AddNorwayPosts adds none of them and only checks the
// template's guids.
using System.Runtime.InteropServices;
using MvModelUnit;

namespace MvAuditStep_NO_Unit.Units
{
	[StructLayout(LayoutKind.Auto)]
	internal struct AuditSession
	{
		public BaseAppStorageUnit.TBaseAppStorageUnit AuditStorageUnit;
		public string CurrPost;
	}

	public sealed partial class MvAuditStep_NO_Unit
	{
		public static void AddNorwayPosts(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string CurrPost, bool PostsAreInserted)
		{
			AuditSession Session = new AuditSession { AuditStorageUnit = AppStorageUnit, CurrPost = CurrPost };
			if (MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1) != null)
				CheckDuplicatedGuids(ref Session, PostsAreInserted);
		}
	}

	internal static class TIdeQuestions
	{
		internal sealed class MetaTIdeQuestions : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly MetaTIdeQuestions Instance = new MetaTIdeQuestions { FInstanceTypeHandle = typeof(TIdeQuestions).TypeHandle };
		}

		public static bool AppIsExecutedFromIde(MetaTIdeQuestions Self) { return System.Diagnostics.Debugger.IsAttached; }
	}
}

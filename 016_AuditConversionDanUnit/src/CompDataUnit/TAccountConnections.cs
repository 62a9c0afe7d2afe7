// The account connections of unit CompDataUnit (not in the tree; its class reference is in MvAuditStepModelsUnit.ClassRefs.cs):
// a post (regnskabspost) as the pages show it. A post is the model of that id in the current year's audit programme
// (TAuditStepHandler.FindAuditPostModel); its number is its id, its name the model's caption. A post that is not in the
// programme shows as "" (the callers drop or skip such posts).
using BaseAppStorageUnit;
using MvAuditStepModelsUnit;

namespace CompDataUnit
{
	public partial class TAccountConnections
	{
		/// <summary>The post's number as shown; "" when the programme has no such post.</summary>
		public static string GetVisualPost(TBaseAppStorageUnit AppStorageUnit, string Post)
		{
			return TAuditStepHandler.FindAuditPostModel(AppStorageUnit, Post, 1) == null ? "" : Post;
		}

		/// <summary>The post's name; "" when the programme has no such post.</summary>
		public static string GetPostNameFromPost(TBaseAppStorageUnit AppStorageUnit, string Post)
		{
			TPostMd PostMd = TAuditStepHandler.FindAuditPostModel(AppStorageUnit, Post, 1);
			return PostMd == null ? "" : PostMd.Caption;
		}

		/// <summary>"number name", as the post combos show it; "" when the programme has no such post.</summary>
		public static string GetVisualPostAndName(TBaseAppStorageUnit AppStorageUnit, string Post)
		{
			TPostMd PostMd = TAuditStepHandler.FindAuditPostModel(AppStorageUnit, Post, 1);
			return PostMd == null ? "" : Post + " " + PostMd.Caption;
		}
	}
}

// The work-page row attribute (unit WorkPageRowAttributeUnit, not in the tree; guid {2E18B8B9-020A-41D6-9B21-E5068E55B934}):
// a row of the income statement / balance sheet tagged with the post (work page) its accounts belong to, and the kind's
// metadata on the data row manager: the posts it knows, in order.
using System.Collections.Generic;
using Elrevia.Delphi;

namespace WorkPageRowAttributeUnit
{
	[TUnitName("WorkPageRowAttributeUnit")]
	public partial class TWorkPageRowAttribute : RowAttributeUnit.IRowAttribute
	{
		public const string cID = "{2E18B8B9-020A-41D6-9B21-E5068E55B934}";

		public string ID { get { return cID; } }
		public object GetInstance() { return this; }

		/// <summary>The post (work page) of the row; empty when the row takes its parent's.</summary>
		public string PostId { get; set; } = "";
	}

	[TUnitName("WorkPageRowAttributeUnit")]
	public partial class TWorkPagePostItem
	{
		public string PostId { get; set; } = "";
		public string Caption { get; set; } = "";
	}

	[TUnitName("WorkPageRowAttributeUnit")]
	public partial class TWorkPageRowAttributeMetaData : RowAttributeUnit.IRowAttributeMetaData
	{
		readonly List<TWorkPagePostItem> FPostItems = new List<TWorkPagePostItem>();

		public string ID { get { return TWorkPageRowAttribute.cID; } }
		public object GetInstance() { return this; }

		public int PostItemsCount { get { return FPostItems.Count; } }
		public TWorkPagePostItem get_PostItems(int Index) { return FPostItems[Index]; }
		public void AddPost(string PostId, string Caption) { FPostItems.Add(new TWorkPagePostItem { PostId = PostId, Caption = Caption }); }

		/// <summary>The ids of the posts, in order; the caller frees the list.</summary>
		public Elrevia.Vcl.TStrings GetPostIdList()
		{
			Elrevia.Vcl.TStringList Result = new Elrevia.Vcl.TStringList();
			foreach (TWorkPagePostItem Item in FPostItems)
				Result.Add(Item.PostId);
			return Result;
		}
	}
}

// ReTypes.TOwnReportOptions (not in the tree): what an own report takes, chosen in TOwnReportOptionsForm: its caption
// and header index, the page groups, the notes/conclusions and the statuses of the posts it includes. The forms'
// AddOwnReportData read it. Write/Load keep them as attributes of an element (the case metadata
// mdLastOwnReportOptions holds that element's XML: TOwnReportOptionsForm.SaveToRootProperty/LoadFromRootProperty).
using Elrevia.Vcl;

namespace ReTypes
{
	[Elrevia.Delphi.TUnitName("ReTypes")]
	public partial class TOwnReportOptions
	{
		public string Caption = "";
		public string HeaderIndex = "";
		public TReportIncludePageSet Pages;
		public TReportIncludeOptionSet Options;
		public TWhenStatusSet Status;
		public bool IncludePostsWithoutAnyNotes;
		public bool IncludePostsWithoutStatus1;
		public bool IncludePostsWithoutStatus2;

		public void Write(IXMLNode Node)
		{
			Node.SetAttribute("caption", Caption);
			Node.SetAttribute("header-index", HeaderIndex);
			Node.SetAttribute("pages", ((int)Pages).ToString());
			Node.SetAttribute("options", ((int)Options).ToString());
			Node.SetAttribute("status", ((int)Status).ToString());
			Node.SetAttribute("posts-without-notes", IncludePostsWithoutAnyNotes ? "1" : "0");
			Node.SetAttribute("posts-without-status1", IncludePostsWithoutStatus1 ? "1" : "0");
			Node.SetAttribute("posts-without-status2", IncludePostsWithoutStatus2 ? "1" : "0");
		}

		/// <summary>Reads what Write wrote; an attribute that is not there leaves its option as it is.</summary>
		public void Load(IXMLNode Node)
		{
			int N;
			if (Node.HasAttribute("caption")) Caption = Node.GetAttribute("caption").ToString();
			if (Node.HasAttribute("header-index")) HeaderIndex = Node.GetAttribute("header-index").ToString();
			if (int.TryParse(Attr(Node, "pages"), out N)) Pages = (TReportIncludePageSet)N;
			if (int.TryParse(Attr(Node, "options"), out N)) Options = (TReportIncludeOptionSet)N;
			if (int.TryParse(Attr(Node, "status"), out N)) Status = (TWhenStatusSet)N;
			if (Node.HasAttribute("posts-without-notes")) IncludePostsWithoutAnyNotes = Attr(Node, "posts-without-notes") == "1";
			if (Node.HasAttribute("posts-without-status1")) IncludePostsWithoutStatus1 = Attr(Node, "posts-without-status1") == "1";
			if (Node.HasAttribute("posts-without-status2")) IncludePostsWithoutStatus2 = Attr(Node, "posts-without-status2") == "1";
		}

		static string Attr(IXMLNode Node, string Name) { return Node.HasAttribute(Name) ? Node.GetAttribute(Name).ToString() : ""; }

		public void Free() { }
	}
}

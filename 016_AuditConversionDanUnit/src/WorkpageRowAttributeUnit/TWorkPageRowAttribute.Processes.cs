// TWorkPageRowAttribute.GetProcesses (unit WorkPageRowAttributeUnit): the processes of a post's rows (a row of the post,
// by its work page attribute, and the rows under it up to a row of another post), from their process row attributes.
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace WorkPageRowAttributeUnit
{
	public partial class TWorkPageRowAttribute
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class WorkPageProcessKind : ClassReference
		{
			public static readonly WorkPageProcessKind ProcessList = new WorkPageProcessKind();
			public WorkPageProcessKind() { FInstanceTypeHandle = typeof(TWorkPageRowAttribute).TypeHandle; }
		}

		/// <summary>Adds the ids of the processes of the rows of post PostId to Processes (each once).</summary>
		public static void GetProcesses(WorkPageProcessKind Self, CustomVisualRows.TCustomVisualRowManager RowManager, string PostId, TStrings Processes)
		{
			AddProcesses((CustomVisualRows.TCustomVisualRow)RowManager.Root, false, PostId, Processes);
		}

		static void AddProcesses(CustomVisualRows.TCustomVisualRow Row, bool OfPost, string PostId, TStrings Processes)
		{
			RowAttributeUnit.IRowAttribute WorkPage = Row.RowAttributes.ContainsId(cID);
			if (WorkPage != null && ((TWorkPageRowAttribute)WorkPage.GetInstance()).PostId != "")
				OfPost = ((TWorkPageRowAttribute)WorkPage.GetInstance()).PostId == PostId;
			ProcessRowAttributeUnit.TProcessRowAttribute Process = ProcessRowAttributeUnit.TProcessRowAttribute.Of(Row.RowAttributes);
			if (OfPost && Process != null)
				for (int I = 0; I < Process.Processes.Count; I++)
					if (Processes.IndexOf(Process.Processes.get_Strings(I)) < 0)
						Processes.Add(Process.Processes.get_Strings(I));
			for (int I = 0; I < Row.ChildCount; I++)
				AddProcesses((CustomVisualRows.TCustomVisualRow)Row.get_Children(I), OfPost, PostId, Processes);
		}
	}
}

// The process row attribute (unit ProcessRowAttributeUnit, not in the tree; nor is the guid of its kind: it is known here
// by the unit's name): the processes (the routine descriptions of the business processes) the accounts of a row and of
// the rows under it belong to. GetPosts: the posts (work pages) whose rows belong to a process (the routine description
// shows them); GetAccountsFromProcesses: the accounts of the rows of given processes (a post's account grid shows the
// income statement accounts of the processes of its balance sheet rows).
using System.Collections.Generic;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace ProcessRowAttributeUnit
{
	[TUnitName("ProcessRowAttributeUnit")]
	public partial class TProcessRowAttribute : RowAttributeUnit.IRowAttribute
	{
		public const string cID = "ProcessRowAttributeUnit";

		public string ID { get { return cID; } }
		public object GetInstance() { return this; }

		/// <summary>The ids of the processes of the row.</summary>
		public readonly TStringList Processes = new TStringList();

		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ProcessAccountKind : ClassReference
		{
			public static readonly ProcessAccountKind Default = new ProcessAccountKind();
			public ProcessAccountKind() { FInstanceTypeHandle = typeof(TProcessRowAttribute).TypeHandle; }
		}

		/// <summary>The processes of Row (null when it has none).</summary>
		public static TProcessRowAttribute Of(RowAttributeUnit.TRowAttributeList RowAttributes)
		{
			RowAttributeUnit.IRowAttribute Attribute = RowAttributes.ContainsId(cID);
			return Attribute == null ? null : (TProcessRowAttribute)Attribute.GetInstance();
		}

		/// <summary>The posts of the rows of process ProcessId, comma separated: a row's post is the one of its work page
		/// attribute, else its parent's.</summary>
		public static string GetPosts(ProcessAccountKind Self, CustomVisualRows.TCustomVisualRowManager RowManager, string ProcessId)
		{
			List<string> Posts = new List<string>();
			AddPosts((CustomVisualRows.TCustomVisualRow)RowManager.Root, "", ProcessId, Posts);
			return string.Join(",", Posts);
		}

		static void AddPosts(CustomVisualRows.TCustomVisualRow Row, string PostId, string ProcessId, List<string> Posts)
		{
			RowAttributeUnit.IRowAttribute WorkPage = Row.RowAttributes.ContainsId(WorkPageRowAttributeUnit.TWorkPageRowAttribute.cID);
			if (WorkPage != null && ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)WorkPage.GetInstance()).PostId != "")
				PostId = ((WorkPageRowAttributeUnit.TWorkPageRowAttribute)WorkPage.GetInstance()).PostId;
			TProcessRowAttribute Process = Of(Row.RowAttributes);
			if (Process != null && Process.Processes.IndexOf(ProcessId) >= 0 && PostId != "" && !Posts.Contains(PostId))
				Posts.Add(PostId);
			for (int I = 0; I < Row.ChildCount; I++)
				AddPosts((CustomVisualRows.TCustomVisualRow)Row.get_Children(I), PostId, ProcessId, Posts);
		}

		/// <summary>Adds a proxy of each account of the rows of the processes Processes (a row of one of them and the rows
		/// under it) to AccountProxys.</summary>
		public static void GetAccountsFromProcesses(ProcessAccountKind Self, CustomDataRows.TCustomDataRowManager RowManager, TStrings Processes, TObjectList AccountProxys)
		{
			AddAccounts((CustomDataRows.TCustomDataRow)RowManager.Root, false, Processes, AccountProxys);
		}

		static void AddAccounts(CustomDataRows.TCustomDataRow Row, bool GetAcc, TStrings Processes, TObjectList AccountProxys)
		{
			TProcessRowAttribute Process = Of(Row.RowAttributes);
			if (Process != null)
				for (int I = 0; I < Process.Processes.Count && !GetAcc; I++)
					GetAcc = Processes.IndexOf(Process.Processes.get_Strings(I)) >= 0;
			if (GetAcc && Row is AccountRows.TDataRow)
				((AccountRows.TDataRow)Row).GetAccounts(AccountProxys);
			for (int I = 0; I < Row.ChildCount; I++)
				AddAccounts((CustomDataRows.TCustomDataRow)Row.get_Children(I), GetAcc, Processes, AccountProxys);
		}
	}
}

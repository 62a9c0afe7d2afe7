// The classes of PostConnectionUnit (only their class references are in the tree): the posts a step or a process is
// connected to (TPostConnections: every post of the audit template, checked when its id is in the stored comma list;
// a list read from a model writes the checked ids back to it), the forms of a navigator group (TSortedFormMdGroupList, in
// the order added) and the (form caption, memo) pairs gathered from them (TFormMemoList).
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;

namespace PostConnectionUnit.Units
{
	[TUnitName("PostConnectionUnit")]
	public sealed partial class PostConnectionUnit
	{
	}
}

namespace PostConnectionUnit
{
	/// <summary>The forms of a group: FormCount of them, by index.</summary>
	[TUnitName("PostConnectionUnit")]
	public interface ISortedFormMdGroupList
	{
		int FormCount { get; }
		AuditFormMdUnit.TAuditFormMd this[int I] { get; }
	}

	[TUnitName("PostConnectionUnit")]
	public partial class TPostConnection
	{
		public partial class PostConnectionFactory { public static PostConnectionFactory PostConnectionFactoryInstance; }

		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal TPostConnections FOwner;
		internal string FPost;
		internal bool FChecked;

		public TPostConnection(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TPostConnections Owner, string Post, bool Checked)
		{
			FAppStorageUnit = AppStorageUnit;
			FOwner = Owner;
			FPost = Post;
			FChecked = Checked;
		}

		public string Post { get { return FPost; } }

		/// <summary>The owner is told only of a real change (it writes the list back to its model).</summary>
		public bool Checked
		{
			get { return FChecked; }
			set { if (FChecked != value) { FChecked = value; FOwner.ChildChanged(this); } }
		}

		/// <summary>The post as the lists show it (its number and name).</summary>
		public string PostAndCaption { get { return CompDataUnit.TAccountConnections.GetVisualPostAndName(FAppStorageUnit, FPost); } }
	}

	[TUnitName("PostConnectionUnit")]
	public partial class TPostConnections
	{
		public partial class PostConnectionsFactory { public static PostConnectionsFactory PostConnectionsFactoryInstance; }

		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal readonly List<TPostConnection> FList = new List<TPostConnection>();
		internal string FConnectionStr = "";
		internal TStrMd FConnectionModel;

		public TPostConnections() { }

		/// <summary>From the model's text; check changes are written back to the model.</summary>
		public TPostConnections(TStrMd ConnectionModel)
		{
			FConnectionModel = ConnectionModel;
			FAppStorageUnit = ConnectionModel != null ? MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ConnectionModel) : null;
			GetPostsFromModelOrStr();
		}

		/// <summary>From a comma list; check changes stay in memory.</summary>
		public TPostConnections(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [In] string ConnectionStr)
		{
			FAppStorageUnit = AppStorageUnit;
			FConnectionStr = ConnectionStr;
			GetPostsFromModelOrStr();
		}

		/// <summary>One entry per post of the audit template, in its order, checked when listed.</summary>
		internal void GetPostsFromModelOrStr()
		{
			FList.Clear();
			string AText = FConnectionModel != null ? FConnectionModel.Value : FConnectionStr;
			ModelNode PostList = FAppStorageUnit == null ? null : MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(FAppStorageUnit, 1);
			if (PostList == null) return;
			TStringList Connections = new TStringList();
			try
			{
				Connections.CommaText = AText;
				for (int I = 0; I < PostList.ModelCount(); I++)
				{
					string Post = PostList.GetModel(I).Id;
					FList.Add(new TPostConnection(FAppStorageUnit, this, Post, Connections.IndexOf(Post) != -1));
				}
			}
			finally
			{
				Connections.Free();
			}
		}

		internal void ChildChanged(TPostConnection Sender)
		{
			if (FConnectionModel != null) FConnectionModel.Value = MakeCommaList();
		}

		public int PostConnectionCount { get { return FList.Count; } }

		public TPostConnection this[int I] { get { return FList[I]; } }

		/// <summary>The checked posts joined by ", " ("" when none).</summary>
		public string MakeCommaList()
		{
			string Result = "";
			foreach (TPostConnection Connection in FList)
				if (Connection.Checked) Result = Result == "" ? Connection.Post : Result + ", " + Connection.Post;
			return Result;
		}

		public void Dispose() { FList.Clear(); }
	}

	[TUnitName("PostConnectionUnit")]
	public partial class TSortedFormMdGroupList
	{
		public partial class SortedFormMdGroupListFactory { public static SortedFormMdGroupListFactory SortedFormMdGroupListFactoryInstance; }

		internal readonly List<AuditFormMdUnit.TAuditFormMd> FList = new List<AuditFormMdUnit.TAuditFormMd>();

		public void Add(AuditFormMdUnit.TAuditFormMd FormMd) { FList.Add(FormMd); }

		public int FormCount { get { return FList.Count; } }

		public AuditFormMdUnit.TAuditFormMd this[int I] { get { return FList[I]; } }

		public void Dispose() { FList.Clear(); }
	}

	[TUnitName("PostConnectionUnit")]
	public partial class TFormMemo
	{
		public partial class FormMemoFactory { public static FormMemoFactory FormMemoFactoryInstance; }

		internal string FFormCaption;
		internal string FMemo;

		public TFormMemo([In] string FormCaption, [In] string Memo) { FFormCaption = FormCaption; FMemo = Memo; }

		public string FormCaption { get { return FFormCaption; } }
		public string Memo { get { return FMemo; } }
	}

	[TUnitName("PostConnectionUnit")]
	public partial class TFormMemoList
	{
		public partial class FormMemoListFactory { public static FormMemoListFactory FormMemoListFactoryInstance; }

		internal readonly List<TFormMemo> FList = new List<TFormMemo>();

		public void Add([In] string FormCaption, [In] string Memo) { FList.Add(new TFormMemo(FormCaption, Memo)); }

		public int FormCount { get { return FList.Count; } }

		/// <summary>The caption of form I.</summary>
		public string this[int I] { get { return FList[I].FormCaption; } }

		public string get_Memos(int I) { return FList[I].Memo; }

		/// <summary>Each form's caption, then its memo.</summary>
		public void FillControl(TMemo Memo, bool Clear = true)
		{
			if (Clear) Memo.Lines.Clear();
			foreach (TFormMemo Item in FList) { Memo.Lines.Add(Item.FormCaption); Memo.Lines.Add(Item.Memo); }
		}

		/// <summary>Each form's caption in bold, then its memo, in FontSize.</summary>
		public void FillControl(TRichEdit RichEdit, int FontSize, bool Clear = true)
		{
			if (Clear) RichEdit.Lines.Clear();
			foreach (TFormMemo Item in FList)
			{
				RichEdit.SelAttributes.Size = FontSize;
				RichEdit.SelAttributes.Style = TFontStyles.fsBold;
				RichEdit.Lines.Add(Item.FormCaption);
				RichEdit.SelAttributes.Style = new TFontStyles();
				RichEdit.Lines.Add(Item.Memo);
			}
		}

		public void FillControl(TStringList StringList, bool Clear = true)
		{
			if (Clear) StringList.Clear();
			foreach (TFormMemo Item in FList) { StringList.Add(Item.FormCaption); StringList.Add(Item.Memo); }
		}

		public void Dispose() { FList.Clear(); }
	}
}

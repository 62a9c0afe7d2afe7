// PrintTreeUnit (not in the tree): the print tree of an audit file, made from its navigation tree
// (TItemMd.FactoryPrintNode). A node is a page (or a headline over pages) with the number of printouts the user
// chose for it; the root selects, prints and saves/loads the selection. A page node prints itself (subclasses).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace PrintTreeUnit
{
	[TUnitName("PrintTreeUnit")]
	public partial class TPrintNode : IDisposable
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class PrintNodeFactory : ClassReference
		{
			public static PrintNodeFactory Instance;
			public PrintNodeFactory() { FInstanceTypeHandle = typeof(TPrintNode).TypeHandle; }
			static PrintNodeFactory() { Instance = new PrintNodeFactory(); }
		}

		internal readonly List<TPrintNode> FNodes = new List<TPrintNode>();
		internal TPrintNode FParent;
		internal string FCaption = "";
		internal bool FIsHeadline;
		internal int FNumberOfPrintOuts;
		internal string FGroupId = "";
		internal bool FOwnsObjects = true;
		protected internal bool Disposed_;

		public TPrintNode() { }
		public TPrintNode(bool AOwnsObjects) { FOwnsObjects = AOwnsObjects; }
		public TPrintNode([In] string aCaption) { FCaption = aCaption ?? ""; }
		public TPrintNode([In] string aCaption, bool aIsHeadline) : this(aCaption) { FIsHeadline = aIsHeadline; }
		public TPrintNode([In] string aCaption, bool aIsHeadline, int aNumberOfPrintOuts) : this(aCaption, aIsHeadline) { FNumberOfPrintOuts = aNumberOfPrintOuts; }
		public TPrintNode([In] string aCaption, bool aIsHeadline, int aNumberOfPrintOuts, [In] string aGroupId)
			: this(aCaption, aIsHeadline, aNumberOfPrintOuts) { FGroupId = aGroupId ?? ""; }

		public virtual void Dispose()
		{
			if (Disposed_) return;
			Disposed_ = true;
			if (FOwnsObjects) foreach (TPrintNode N in FNodes) N.Dispose();
			FNodes.Clear();
		}
		public void Free() { Dispose(); }

		[Browsable(false)] public string Caption { get { return FCaption; } set { FCaption = value ?? ""; } }
		[Browsable(false)] public bool IsHeadline { get { return FIsHeadline; } }
		[Browsable(false)] public int NumberOfPrintOuts { get { return FNumberOfPrintOuts; } set { FNumberOfPrintOuts = Math.Max(0, value); } }
		[Browsable(false)] public string GroupId { get { return FGroupId; } }
		[Browsable(false)] public TPrintNode Parent { get { return FParent; } }
		[Browsable(false)] public int Count { get { return FNodes.Count; } }
		public TPrintNode get_Items(int Index) { return FNodes[Index]; }

		public int Add(TPrintNode Node)
		{
			Node.FParent = this;
			FNodes.Add(Node);
			return FNodes.Count - 1;
		}

		/// <summary>"Caption/Caption/..." from below the root: names the node in a saved selection.</summary>
		public string Path()
		{
			return FParent == null ? "" : (FParent.FParent == null ? FCaption : FParent.Path() + "/" + FCaption);
		}

		/// <summary>Prints the node's page (a headline has none); a page node overrides it.</summary>
		public virtual void PrintNode(bool Preview) { }

		/// <summary>The nodes below this one that print (not headlines), in tree order.</summary>
		internal void CollectPages(List<TPrintNode> L)
		{
			foreach (TPrintNode N in FNodes)
			{
				if (!N.FIsHeadline) L.Add(N);
				N.CollectPages(L);
			}
		}

		internal void SetAll(int Count)
		{
			foreach (TPrintNode N in FNodes) { N.FNumberOfPrintOuts = Count; N.SetAll(Count); }
		}

		static TPrintNode()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintTreeUnit.Units.PrintTreeUnit).TypeHandle);
		}
	}

	/// <summary>The root of the print tree the print dialog shows.</summary>
	[TUnitName("PrintTreeUnit")]
	public partial class TPrintTreeRoot : TPrintNode
	{
		/// <summary>Told when the selection changed, so the tree frame repaints it.</summary>
		public event EventHandler OnUpdateVisual;

		public TPrintTreeRoot() : base("", true) { }

		public void SelectAll(int NumberOfPrintOuts) { SetAll(NumberOfPrintOuts); }
		public void UnSelectAll() { SetAll(0); }
		public void UpdateVisual() { if (OnUpdateVisual != null) OnUpdateVisual(this, EventArgs.Empty); }

		public List<TPrintNode> SelectedPages()
		{
			List<TPrintNode> L = new List<TPrintNode>();
			CollectPages(L);
			L.RemoveAll(N => N.FNumberOfPrintOuts <= 0);
			return L;
		}

		public bool AnyPrintoutSelected() { return SelectedPages().Count > 0; }
		/// <summary>A preview shows each selected page once: the same selection as printing.</summary>
		public bool AnyPreviewSelected() { return AnyPrintoutSelected(); }

		/// <summary>Prints (or previews, once each) the selected pages, each as many times as chosen; AllPages prints every page once.</summary>
		public void Print(bool Preview, bool AllPages)
		{
			List<TPrintNode> L = new List<TPrintNode>();
			CollectPages(L);
			foreach (TPrintNode N in L)
			{
				int Copies = AllPages ? 1 : (Preview ? Math.Min(1, N.FNumberOfPrintOuts) : N.FNumberOfPrintOuts);
				for (int I = 0; I < Copies; I++) N.PrintNode(Preview);
			}
		}

		/// <summary>Writes the selection: a line "path=printouts" per page.</summary>
		public void SaveSelectionAndSettings([In] string FileName)
		{
			List<TPrintNode> L = new List<TPrintNode>();
			CollectPages(L);
			using (StreamWriter W = new StreamWriter(FileName))
				foreach (TPrintNode N in L) W.WriteLine(N.Path() + "=" + N.FNumberOfPrintOuts);
		}

		/// <summary>Reads a selection written by SaveSelectionAndSettings; pages it does not name are unselected.</summary>
		public void LoadSelectionAndSettings([In] string FileName)
		{
			Dictionary<string, int> Saved = new Dictionary<string, int>();
			foreach (string Line in File.ReadAllLines(FileName))
			{
				int P = Line.LastIndexOf('=');
				int N;
				if (P > 0 && int.TryParse(Line.Substring(P + 1), out N)) Saved[Line.Substring(0, P)] = N;
			}
			List<TPrintNode> L = new List<TPrintNode>();
			CollectPages(L);
			foreach (TPrintNode Node in L)
			{
				int N;
				Node.FNumberOfPrintOuts = Saved.TryGetValue(Node.Path(), out N) ? N : 0;
			}
		}
	}
}

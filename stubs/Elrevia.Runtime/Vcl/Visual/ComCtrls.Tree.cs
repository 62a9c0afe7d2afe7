// Replacement of the VCL unit ComCtrls, its tree view: TTreeView, TTreeNode (a node carrying Data), TTreeNodes
// (the nodes as the VCL adds them), over the WinForms TreeView.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public delegate void TTVChangedEvent(object Sender, TTreeNode Node);

	public partial class TTreeNode : TreeNode
	{
		public object Data;
		public TTreeNode(string AText) : base(AText) { }

		public new TTreeNode Parent { get { return (TTreeNode)base.Parent; } }
		public int SelectedIndex { get { return SelectedImageIndex; } set { SelectedImageIndex = value; } }
		public int Count { get { return Nodes.Count; } }
		public int Level { get { return base.Level; } }
		public new bool Selected { get { return IsSelected; } set { if (value && TreeView != null) TreeView.SelectedNode = this; } }
		public TTreeNode get_Item(int Index) { return (TTreeNode)Nodes[Index]; }

		/// <summary>The node's position counted over all nodes of the tree, from the top, expanded or not.</summary>
		public int AbsoluteIndex
		{
			get
			{
				int I = 0;
				for (TreeNode N = this; N != null; N = N.Parent)
				{
					TreeNode P = N.PrevNode;
					for (; P != null; P = P.PrevNode) I += 1 + CountAll(P.Nodes);
					if (N.Parent != null) I++;
				}
				return I;
			}
		}

		internal static int CountAll(TreeNodeCollection Nodes)
		{
			int C = Nodes.Count;
			foreach (TreeNode N in Nodes) C += CountAll(N.Nodes);
			return C;
		}

		public void MakeVisible() { EnsureVisible(); }
		public void Delete() { Remove(); }
	}

	/// <summary>The nodes of a tree view as the VCL's TTreeNodes: added after or under a node, indexed over the whole tree.</summary>
	public partial class TTreeNodes
	{
		private readonly TreeView FTree;
		public TTreeNodes(TreeView ATree) { FTree = ATree; }

		private static TTreeNode Make(string S, object Ptr) { return new TTreeNode(S) { Data = Ptr }; }
		private TreeNodeCollection Siblings(TTreeNode Sibling) { return Sibling == null || Sibling.Parent == null ? FTree.Nodes : Sibling.Parent.Nodes; }

		/// <summary>Adds a node as the last sibling of Sibling (at the top level when Sibling is nil).</summary>
		public TTreeNode Add(TTreeNode Sibling, string S) { return AddObject(Sibling, S, null); }
		public TTreeNode AddObject(TTreeNode Sibling, string S, object Ptr) { TTreeNode N = Make(S, Ptr); Siblings(Sibling).Add(N); return N; }
		public TTreeNode AddObjectFirst(TTreeNode Sibling, string S, object Ptr) { TTreeNode N = Make(S, Ptr); Siblings(Sibling).Insert(0, N); return N; }
		/// <summary>Adds a node as the last child of Parent (at the top level when Parent is nil).</summary>
		public TTreeNode AddChild(TTreeNode Parent, string S) { return AddChildObject(Parent, S, null); }
		public TTreeNode AddChildObject(TTreeNode Parent, string S, object Ptr) { TTreeNode N = Make(S, Ptr); (Parent == null ? FTree.Nodes : Parent.Nodes).Add(N); return N; }

		public int Count { get { return TTreeNode.CountAll(FTree.Nodes); } }
		public void Clear() { FTree.Nodes.Clear(); }
		public void BeginUpdate() { FTree.BeginUpdate(); }
		public void EndUpdate() { FTree.EndUpdate(); }

		/// <summary>Node Index counted over the whole tree from the top (as AbsoluteIndex).</summary>
		public TTreeNode this[int Index] { get { int I = Index; return Find(FTree.Nodes, ref I); } }

		private static TTreeNode Find(TreeNodeCollection Nodes, ref int I)
		{
			foreach (TreeNode N in Nodes)
			{
				if (I == 0) return (TTreeNode)N;
				I--;
				TTreeNode R = Find(N.Nodes, ref I);
				if (R != null) return R;
			}
			return null;
		}
	}

	public partial class TTreeView : TreeView
	{
		public new readonly TTreeNodes Items;
		public TTVChangedEvent OnChange;
		public TTreeView(Component AOwner) { Items = new TTreeNodes(this); HideSelection = false; }

		public TTreeNode Selected { get { return (TTreeNode)SelectedNode; } set { SelectedNode = value; } }
		public new TTreeNode TopItem { get { return (TTreeNode)base.TopNode; } set { base.TopNode = value; } }
		public bool ReadOnly { get { return !LabelEdit; } set { LabelEdit = !value; } }
		public TColor Color { get { return VclColors.FromColor(BackColor); } set { BackColor = VclColors.ToColor(value); } }
		public TTreeNode GetNodeAt(int X, int Y) { return (TTreeNode)base.GetNodeAt(X, Y); }
		public void FullExpand() { ExpandAll(); }
		protected override void OnAfterSelect(TreeViewEventArgs e) { base.OnAfterSelect(e); if (OnChange != null) OnChange(this, (TTreeNode)e.Node); }
	}
}

// The multi-user frame of unit ReMultiUserUnit (not in the tree: neither its code nor its form file), as
// TMvAssignmentEntryFrame uses it: the topic tree (the parts of the audit file, TopicsTreeView, each topic with the user
// it is given to), the list of users (name and guid) and OnUserChanged. Its controls are made in code: the topic tree
// and below it the user of the chosen topic (a list of the users and none), which, unless ReadOnly, gives the topic to
// that user and tells OnUserChanged.
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace ReMultiUserUnit
{
	/// <summary>A topic as a node of the topic tree.</summary>
	public partial class TTopicTreeNode : TTreeNode
	{
		public TTopicTreeNode() : base("") { }

		public string TopicName { get { return Text; } set { Text = value; } }

		public bool Expanded
		{
			get { return IsExpanded; }
			set { if (value) Expand(); else Collapse(); }
		}

		/// <summary>The next topic on the same level; nil after the last.</summary>
		public TTopicTreeNode getNextSibling() { return NextNode as TTopicTreeNode; }
	}

	/// <summary>The topics of the frame's tree view.</summary>
	public partial class TTopicTreeNodes
	{
		readonly TMultiUserFrame FFrame;

		public TTopicTreeNodes(TMultiUserFrame AFrame) { FFrame = AFrame; }

		System.Windows.Forms.TreeNodeCollection Roots { get { return FFrame.TopicsTreeView.Nodes; } }

		/// <summary>Adds a new topic under Parent (at the top level when Parent is nil) and gives it.</summary>
		public TTopicTreeNode Add(TTopicTreeNode Parent)
		{
			TTopicTreeNode Node = new TTopicTreeNode();
			(Parent == null ? Roots : Parent.Nodes).Add(Node);
			return Node;
		}

		/// <summary>The topics in tree order (each topic before its children).</summary>
		System.Collections.Generic.List<TTopicTreeNode> All()
		{
			System.Collections.Generic.List<TTopicTreeNode> Result = new System.Collections.Generic.List<TTopicTreeNode>();
			AddAll(Roots, Result);
			return Result;
		}

		static void AddAll(System.Windows.Forms.TreeNodeCollection Nodes, System.Collections.Generic.List<TTopicTreeNode> Result)
		{
			foreach (System.Windows.Forms.TreeNode N in Nodes)
			{
				if (N is TTopicTreeNode) Result.Add((TTopicTreeNode)N);
				AddAll(N.Nodes, Result);
			}
		}

		public int Count { get { return All().Count; } }

		public TTopicTreeNode this[int Index] { get { return All()[Index]; } }

		public TTopicTreeNode GetFirstNode() { return Roots.Count == 0 ? null : Roots[0] as TTopicTreeNode; }

		/// <summary>The topic of the guid; nil when there is none.</summary>
		public TTopicTreeNode FindByTopicGuid(string TopicGuid)
		{
			foreach (TTopicTreeNode Node in All())
				if (string.CompareOrdinal(Node.TopicGuid, TopicGuid) == 0)
					return Node;
			return null;
		}

		public void Clear() { Roots.Clear(); }
		public void BeginUpdate() { FFrame.TopicsTreeView.BeginUpdate(); }
		public void EndUpdate() { FFrame.TopicsTreeView.EndUpdate(); }
	}

	/// <summary>The users a topic can be given to: a name and a guid each (the list gives the guid, Names the name).</summary>
	public partial class TMultiUserList
	{
		readonly TStringList FNames = new TStringList();
		readonly TStringList FGuids = new TStringList();

		public int Count { get { return FGuids.Count; } }
		public string this[int Index] { get { return FGuids.get_Strings(Index); } }
		public string get_Names(int Index) { return FNames.get_Strings(Index); }

		public void Add(string Name, string Guid)
		{
			FNames.Add(Name);
			FGuids.Add(Guid);
		}

		public void Clear()
		{
			FNames.Clear();
			FGuids.Clear();
		}

		public void BeginUpdate() { }
		public void EndUpdate() { }
	}

	[TUnitName("ReMultiUserUnit")]
	public partial class TMultiUserFrame : TFrame
	{
		public TTreeView TopicsTreeView;
		internal TTopicTreeNodes FTopics;
		internal TMultiUserList FUsers;
		internal TUserChanged FOnUserChanged;
		internal bool FReadOnly;

		public TComboBox User_ComboBox;

		public TMultiUserFrame(Component AOwner) : base(AOwner)
		{
			FTopics = new TTopicTreeNodes(this);
			FUsers = new TMultiUserList();
			User_ComboBox = new TComboBox(this) { Dock = System.Windows.Forms.DockStyle.Bottom, DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList };
			TopicsTreeView = new TTreeView(this) { Dock = System.Windows.Forms.DockStyle.Fill, HideSelection = false };
			Controls.Add(TopicsTreeView);
			Controls.Add(User_ComboBox);
			TopicsTreeView.AfterSelect += (S, E) => ShowUser();
			User_ComboBox.OnChange = UserChosen;
		}

		TTopicTreeNode Topic { get { return TopicsTreeView.SelectedNode as TTopicTreeNode; } }

		/// <summary>The combo box lists the users (the last item: none) and shows the chosen topic's user.</summary>
		void ShowUser()
		{
			User_ComboBox.Items.Clear();
			for (int I = 0; I < FUsers.Count; I++)
				User_ComboBox.Items.Add(FUsers.get_Names(I));
			User_ComboBox.Items.Add("");
			int Index = FUsers.Count;
			for (int I = 0; Topic != null && I < FUsers.Count; I++)
				if (FUsers[I] == Topic.UserGuid) Index = I;
			User_ComboBox.ItemIndex = Index;
			User_ComboBox.Enabled = Topic != null && !FReadOnly;
		}

		void UserChosen(object Sender)
		{
			TTopicTreeNode Node = Topic;
			if (Node == null || FReadOnly)
				return;
			int Index = User_ComboBox.ItemIndex;
			Node.UserName = Index >= 0 && Index < FUsers.Count ? FUsers.get_Names(Index) : "";
			Node.UserGuid = Index >= 0 && Index < FUsers.Count ? FUsers[Index] : "";
			if (FOnUserChanged != null)
				FOnUserChanged(this, Node);
		}

		public TTopicTreeNodes Topics { get { return FTopics; } }
		public TMultiUserList Users { get { return FUsers; } }

		/// <summary>When set, the topics' users cannot be changed.</summary>
		public bool ReadOnly
		{
			get { return FReadOnly; }
			set { FReadOnly = value; }
		}

		public TUserChanged get_OnUserChanged() { return FOnUserChanged; }
		public void set_OnUserChanged(TUserChanged Value) { FOnUserChanged = Value; }

		/// <summary>Empties the topics and the users before the frame is filled.</summary>
		public void Init()
		{
			FTopics.Clear();
			FUsers.Clear();
		}
	}
}

// The row tree of unit RowUnit (not in the tree): a row with its id, parent and children, and the manager holding the
// root row; rows are walked depth first (GetNextRow) and found by id (FindRow).
using System.Collections.Generic;
using Elrevia.Delphi;

namespace RowUnit
{
	[TUnitName("RowUnit")]
	public partial class TRow
	{
		internal readonly List<TRow> FChildren = new List<TRow>();

		public string ID { get; set; }
		public TRow Parent { get; internal set; }
		public TRowManager RowManager { get; internal set; }
		public int ChildCount { get { return FChildren.Count; } }
		public IReadOnlyList<TRow> Children { get { return FChildren; } }
		public TRow get_Children(int Index) { return FChildren[Index]; }

		/// <summary>The next row depth first (first child, else next sibling of this row or of an ancestor); null after the last.</summary>
		public TRow GetNextRow()
		{
			if (FChildren.Count > 0)
				return FChildren[0];
			for (TRow Row = this; Row.Parent != null; Row = Row.Parent)
			{
				int Index = Row.Parent.FChildren.IndexOf(Row);
				if (Index < Row.Parent.FChildren.Count - 1)
					return Row.Parent.FChildren[Index + 1];
			}
			return null;
		}
	}

	[TUnitName("RowUnit")]
	public partial class TRowManager
	{
		public TRow Root { get; protected set; }

		/// <summary>The row after Row depth first; with Row null the first row under the root.</summary>
		public TRow GetNextRow(TRow Row) { return (Row ?? Root).GetNextRow(); }

		public TRow FindRow(string ID)
		{
			for (TRow Row = GetNextRow(null); Row != null; Row = Row.GetNextRow())
				if (Row.ID == ID)
					return Row;
			return null;
		}

		/// <summary>Puts Row under Parent (the root when null) at Index (at the end when -1).</summary>
		protected void InsertRow(TRow Parent, TRow Row, int Index)
		{
			Parent = Parent ?? Root;
			Row.Parent = Parent;
			Row.RowManager = this;
			if (Index < 0 || Index > Parent.FChildren.Count)
				Parent.FChildren.Add(Row);
			else
				Parent.FChildren.Insert(Index, Row);
		}

		protected void RemoveRow(TRow Row)
		{
			Row.Parent.FChildren.Remove(Row);
			Row.Parent = null;
		}
	}
}

namespace RowUnit.Units
{
	[TUnitName("RowUnit")]
	public sealed partial class RowUnit { }
}

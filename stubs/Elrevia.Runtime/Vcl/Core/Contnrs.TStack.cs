// Replacement of the Delphi RTL Contnrs unit's TStack (a last-in-first-out list of references): Push, Pop, Peek,
// Count, AtLeast, Free (016's MvNavigationTreeUnit.TStatusRules keeps one list per tree level on it).
using System.Collections.Generic;

namespace Elrevia.Vcl
{
	public partial class TStack
	{
		readonly List<object> FList = new List<object>();

		public TStack() { }

		public int Count { get { return FList.Count; } }

		public bool AtLeast(int ACount) { return FList.Count >= ACount; }

		/// <summary>Puts AItem on top; returns it (as Delphi's Push).</summary>
		public object Push(object AItem) { FList.Add(AItem); return AItem; }

		/// <summary>Takes the top item off and returns it; nil when the stack is empty.</summary>
		public object Pop()
		{
			if (FList.Count == 0) return null;
			object Result = FList[FList.Count - 1];
			FList.RemoveAt(FList.Count - 1);
			return Result;
		}

		/// <summary>The top item without taking it off; nil when the stack is empty.</summary>
		public object Peek() { return FList.Count == 0 ? null : FList[FList.Count - 1]; }

		/// <summary>Frees the stack only: the items it still holds are not freed (as Delphi's TStack).</summary>
		public void Free() { FList.Clear(); }
	}
}

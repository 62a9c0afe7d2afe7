// The unit SortedObjectListUnit (not in the tree; 016 names it): an object list kept in the order of a compare event.
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace SortedObjectListUnit
{
	/// <summary>Compares two items of the list: below 0, 0 or above 0.</summary>
	public delegate int TCompareEvent(object Item1, object Item2);

	/// <summary>
	/// A TObjectList whose items stay in the order of the compare event while Sorted: Add puts an item in its place
	/// (Duplicates says what an equal item does), Search finds an item by binary search.
	/// </summary>
	[Elrevia.Delphi.TUnitName("SortedObjectListUnit")]
	public partial class TSortedObjectList : TObjectList
	{
		internal TCompareEvent FCompare;
		public bool Sorted = true;
		public TDuplicates Duplicates = TDuplicates.dupAccept;

		public TSortedObjectList(TCompareEvent Compare) : base() { FCompare = Compare; }

		/// <summary>The items, as Items[I].</summary>
		public TSortedObjectList Items => this;

		public new int Add(object Item)
		{
			if (!Sorted) return base.Add(Item);
			int Index = 0;
			if (Search(Item, ref Index))
			{
				switch (Duplicates)
				{
					case TDuplicates.dupIgnore: return Index;
					case TDuplicates.dupError: Error("List does not allow duplicates"); break;
				}
				while (Index < Count && FCompare(get_Items(Index), Item) == 0) Index++;
			}
			Insert(Index, Item);
			return Index;
		}

		public void Sort()
		{
			Sort(new TListSortCompare(FCompare));
		}

		/// <summary>Binary search: true and the index of an equal item, or false and the index the item belongs at.</summary>
		public bool Search(object Item, [In, Out] ref int Index)
		{
			int L = 0, H = Count - 1;
			bool Result = false;
			while (L <= H)
			{
				int I = (L + H) >> 1;
				int C = FCompare(get_Items(I), Item);
				if (C < 0) L = I + 1;
				else
				{
					H = I - 1;
					if (C == 0) Result = true;
				}
			}
			Index = L;
			return Result;
		}
	}
}

// Replacement of the Delphi VCL-for-.NET Classes unit: TStrings/TStringList, TList/TObjectList, TPersistent,
// TCollection/TCollectionItem/TOwnedCollection, TNotifyEvent and the list types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public delegate void TNotifyEvent(object Sender);
	public delegate int TListSortCompare(object Item1, object Item2);
	public delegate int TStringListSortCompare(TStringList List, int Index1, int Index2);

	public enum TDuplicates { dupIgnore, dupAccept, dupError }
	public enum TListNotification { lnAdded, lnExtracted, lnDeleted }
	public enum TAlignment { taLeftJustify, taRightJustify, taCenter }
	public enum TLeftRight { taLeftJustify, taRightJustify }

	public partial class EListError : Exception { public EListError(string Msg) : base(Msg) { } }
	public partial class EStringListError : Exception { public EStringListError(string Msg) : base(Msg) { } }

	/// <summary>Delphi TPersistent: assignable object (Assign/AssignTo).</summary>
	public partial class TPersistent : MarshalByRefObject
	{
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistent P = Source as TPersistent;
			if (P != null) P.AssignTo(this);
			else AssignError(Source);
		}
		protected internal virtual void AssignTo(MarshalByRefObject Dest) { AssignError(Dest); }
		protected void AssignError(object Source)
		{
			throw new InvalidCastException(string.Format("Cannot assign a {0} to a {1}", Source == null ? "nil" : Source.GetType().Name, GetType().Name));
		}
		protected internal virtual void DefineProperties(TFiler Filer) { }
		protected internal virtual MarshalByRefObject GetOwner() { return null; }
		public virtual string GetNamePath() { return GetType().Name; }
	}

	// ---------------------------------------------------------------- TList

	/// <summary>Delphi TList: a list of object references.</summary>
	public partial class TList : IEnumerable
	{
		protected internal readonly List<object> FList = new List<object>();

		public TList() { }

		public int Count
		{
			get { return FList.Count; }
			set
			{
				if (value < 0) Error("List count out of bounds (" + value + ")");
				while (FList.Count > value) Delete(FList.Count - 1);
				while (FList.Count < value) FList.Add(null);
			}
		}
		public int Capacity { get { return FList.Capacity; } set { if (value >= FList.Count) FList.Capacity = value; } }
		public object this[int Index] { get { return get_Items(Index); } set { set_Items(Index, value); } }

		protected void Error(string Msg) { throw new EListError(Msg); }
		void CheckIndex(int Index) { if (Index < 0 || Index >= FList.Count) Error("List index out of bounds (" + Index + ")"); }

		public object get_Items(int Index) { CheckIndex(Index); return FList[Index]; }
		public void set_Items(int Index, object Item)
		{
			CheckIndex(Index);
			object Old = FList[Index];
			if (Old == Item) return;
			FList[Index] = Item;
			if (Old != null) Notify(Old, TListNotification.lnDeleted);
			if (Item != null) Notify(Item, TListNotification.lnAdded);
		}

		public int Add(object Item) { FList.Add(Item); if (Item != null) Notify(Item, TListNotification.lnAdded); return FList.Count - 1; }
		public void Insert(int Index, object Item)
		{
			if (Index < 0 || Index > FList.Count) Error("List index out of bounds (" + Index + ")");
			FList.Insert(Index, Item);
			if (Item != null) Notify(Item, TListNotification.lnAdded);
		}
		public virtual void Clear() { while (FList.Count > 0) Delete(FList.Count - 1); FList.Capacity = 0; }
		public void Delete(int Index)
		{
			CheckIndex(Index);
			object Item = FList[Index];
			FList.RemoveAt(Index);
			if (Item != null) Notify(Item, TListNotification.lnDeleted);
		}
		public int Remove(object Item) { int I = IndexOf(Item); if (I >= 0) Delete(I); return I; }
		public object Extract(object Item)
		{
			int I = IndexOf(Item);
			if (I < 0) return null;
			FList.RemoveAt(I);
			Notify(Item, TListNotification.lnExtracted);
			return Item;
		}
		public int IndexOf(object Item) { for (int I = 0; I < FList.Count; I++) if (FList[I] == Item) return I; return -1; }
		public void Exchange(int Index1, int Index2) { CheckIndex(Index1); CheckIndex(Index2); object T = FList[Index1]; FList[Index1] = FList[Index2]; FList[Index2] = T; }
		public void Move(int CurIndex, int NewIndex)
		{
			if (CurIndex == NewIndex) return;
			CheckIndex(NewIndex);
			object Item = get_Items(CurIndex);
			FList.RemoveAt(CurIndex);
			FList.Insert(NewIndex, Item);
		}
		public object First() { return get_Items(0); }
		public object Last() { return get_Items(FList.Count - 1); }
		public TList Expand() { return this; }
		public void Pack() { FList.RemoveAll(X => X == null); }
		public void Assign(TList ListA) { Clear(); foreach (object O in ListA.FList) Add(O); }
		public void Free() { Clear(); }

		/// <summary>QuickSort with the compare function, as Delphi's TList.Sort (not stable).</summary>
		public void Sort(TListSortCompare Compare)
		{
			if (FList.Count > 1) QuickSort(FList, 0, FList.Count - 1, Compare);
		}

		internal static void QuickSort(List<object> L, int Lo, int Hi, TListSortCompare Compare)
		{
			int I;
			do
			{
				I = Lo;
				int J = Hi;
				object P = L[(Lo + Hi) >> 1];
				do
				{
					while (Compare(L[I], P) < 0) I++;
					while (Compare(L[J], P) > 0) J--;
					if (I <= J)
					{
						if (I != J) { object T = L[I]; L[I] = L[J]; L[J] = T; }
						I++; J--;
					}
				} while (I <= J);
				if (Lo < J) QuickSort(L, Lo, J, Compare);
				Lo = I;
			} while (I < Hi);
		}

		protected virtual void Notify(object Ptr, TListNotification Action) { }

		public IEnumerator GetEnumerator() { return FList.GetEnumerator(); }
	}

	/// <summary>Delphi TObjectList: a TList that frees (Dispose) its objects when they leave it, if it owns them.</summary>
	public partial class TObjectList : TList
	{
		public bool OwnsObjects;
		public TObjectList() { OwnsObjects = true; }
		public TObjectList(bool AOwnsObjects) { OwnsObjects = AOwnsObjects; }
		protected override void Notify(object Ptr, TListNotification Action)
		{
			if (OwnsObjects && Action == TListNotification.lnDeleted) TObjectHelper.Free(Ptr);
			base.Notify(Ptr, Action);
		}
		public int FindInstanceOf(Type AClass, bool AExact = true, int AStartAt = 0)
		{
			for (int I = AStartAt; I < Count; I++)
			{
				object O = FList[I];
				if (O != null && (AExact ? O.GetType() == AClass : AClass.IsInstanceOfType(O))) return I;
			}
			return -1;
		}
	}

	// ---------------------------------------------------------------- TStrings

	/// <summary>The Strings[i] indexer of a TStrings.</summary>
	public partial struct TStringsIndexer
	{
		readonly TStrings FOwner;
		internal TStringsIndexer(TStrings AOwner) { FOwner = AOwner; }
		public string this[int Index] { get { return FOwner.get_Strings(Index); } set { FOwner.set_Strings(Index, value); } }
	}
	/// <summary>The Values[name] indexer of a TStrings.</summary>
	public partial struct TStringsValues
	{
		readonly TStrings FOwner;
		internal TStringsValues(TStrings AOwner) { FOwner = AOwner; }
		public string this[string Name] { get { return FOwner.get_Values(Name); } set { FOwner.set_Values(Name, value); } }
	}
	/// <summary>The Objects[i] indexer of a TStrings.</summary>
	public partial struct TStringsObjects
	{
		readonly TStrings FOwner;
		internal TStringsObjects(TStrings AOwner) { FOwner = AOwner; }
		public object this[int Index] { get { return FOwner.get_Objects(Index); } set { FOwner.set_Objects(Index, value); } }
	}

	/// <summary>Delphi TStrings: an abstract list of strings with associated objects.</summary>
	public abstract partial class TStrings : TPersistent, IEnumerable
	{
		protected int FUpdateCount;
		char FDelimiter = ',';
		char FQuoteChar = '"';
		string FNameValueSeparator = "=";
		bool FStrictDelimiter;

		public abstract string Get(int Index);
		public abstract int GetCount();
		public virtual object GetObject(int Index) { return null; }
		public virtual void Put(int Index, string S) { object O = GetObject(Index); Delete(Index); InsertObject(Index, S, O); }
		public virtual void PutObject(int Index, object AObject) { }
		public abstract void Clear();
		public abstract void Delete(int Index);
		public abstract void Insert(int Index, string S);
		protected virtual void SetUpdateState(bool Updating) { }

		public int Count { get { return GetCount(); } }
		public string this[int Index] { get { return Get(Index); } set { Put(Index, value); } }
		public TStringsIndexer Strings { get { return new TStringsIndexer(this); } }
		public TStringsValues Values { get { return new TStringsValues(this); } }
		public TStringsObjects Objects { get { return new TStringsObjects(this); } }

		public string get_Strings(int Index) { return Get(Index); }
		public void set_Strings(int Index, string Value) { Put(Index, Value); }
		public object get_Objects(int Index) { return GetObject(Index); }
		public void set_Objects(int Index, object Value) { PutObject(Index, Value); }

		public char Delimiter { get { return FDelimiter; } set { FDelimiter = value; } }
		public char QuoteChar { get { return FQuoteChar; } set { FQuoteChar = value; } }
		public string NameValueSeparator { get { return FNameValueSeparator; } set { FNameValueSeparator = value; } }
		public bool StrictDelimiter { get { return FStrictDelimiter; } set { FStrictDelimiter = value; } }

		public virtual int Add(string S) { int R = GetCount(); Insert(R, S); return R; }
		public virtual int AddObject(string S, object AObject) { int R = Add(S); PutObject(R, AObject); return R; }
		public void Append(string S) { Add(S); }
		public virtual void AddStrings(TStrings Strings)
		{
			BeginUpdate();
			try { for (int I = 0; I < Strings.Count; I++) AddObject(Strings.Get(I), Strings.GetObject(I)); }
			finally { EndUpdate(); }
		}
		public void InsertObject(int Index, string S, object AObject) { Insert(Index, S); PutObject(Index, AObject); }

		public override void Assign(MarshalByRefObject Source)
		{
			TStrings S = Source as TStrings;
			if (S == null) { base.Assign(Source); return; }
			BeginUpdate();
			try
			{
				Clear();
				FDelimiter = S.FDelimiter; FQuoteChar = S.FQuoteChar; FNameValueSeparator = S.FNameValueSeparator; FStrictDelimiter = S.FStrictDelimiter;
				AddStrings(S);
			}
			finally { EndUpdate(); }
		}

		public void BeginUpdate() { if (FUpdateCount == 0) SetUpdateState(true); FUpdateCount++; }
		public void EndUpdate() { FUpdateCount--; if (FUpdateCount == 0) SetUpdateState(false); }

		public virtual int IndexOf(string S) { for (int I = 0; I < GetCount(); I++) if (CompareStrings(Get(I), S) == 0) return I; return -1; }
		public int IndexOfObject(object AObject) { for (int I = 0; I < GetCount(); I++) if (GetObject(I) == AObject) return I; return -1; }
		public int IndexOfName(string Name)
		{
			for (int I = 0; I < GetCount(); I++)
			{
				string S = Get(I);
				int P = S.IndexOf(FNameValueSeparator, StringComparison.Ordinal);
				if (P >= 0 && CompareStrings(S.Substring(0, P), Name) == 0) return I;
			}
			return -1;
		}
		protected internal virtual int CompareStrings(string S1, string S2) { return string.Compare(S1, S2, StringComparison.CurrentCultureIgnoreCase); }

		public void Exchange(int Index1, int Index2)
		{
			BeginUpdate();
			try
			{
				string T = Get(Index1); object O = GetObject(Index1);
				Put(Index1, Get(Index2)); PutObject(Index1, GetObject(Index2));
				Put(Index2, T); PutObject(Index2, O);
			}
			finally { EndUpdate(); }
		}
		public virtual void Move(int CurIndex, int NewIndex)
		{
			if (CurIndex == NewIndex) return;
			BeginUpdate();
			try
			{
				string S = Get(CurIndex); object O = GetObject(CurIndex);
				Delete(CurIndex);
				InsertObject(NewIndex, S, O);
			}
			finally { EndUpdate(); }
		}
		public bool Equals(TStrings Strings)
		{
			if (Strings == null || Strings.Count != Count) return false;
			for (int I = 0; I < Count; I++) if (Get(I) != Strings.Get(I)) return false;
			return true;
		}

		// names and values
		public string get_Names(int Index)
		{
			string S = Get(Index);
			int P = S.IndexOf(FNameValueSeparator, StringComparison.Ordinal);
			return P >= 0 ? S.Substring(0, P) : "";
		}
		public string get_ValueFromIndex(int Index)
		{
			string S = Get(Index);
			int P = S.IndexOf(FNameValueSeparator, StringComparison.Ordinal);
			return P >= 0 ? S.Substring(P + FNameValueSeparator.Length) : "";
		}
		public void set_ValueFromIndex(int Index, string Value)
		{
			if (Value != "") Put(Index, get_Names(Index) + FNameValueSeparator + Value);
			else Delete(Index);
		}
		public string get_Values(string Name)
		{
			int I = IndexOfName(Name);
			return I >= 0 ? get_ValueFromIndex(I) : "";
		}
		public void set_Values(string Name, string Value)
		{
			int I = IndexOfName(Name);
			if (!string.IsNullOrEmpty(Value))
			{
				if (I < 0) Add(Name + FNameValueSeparator + Value);
				else Put(I, Name + FNameValueSeparator + Value);
			}
			else if (I >= 0) Delete(I);
		}

		// text forms
		public virtual string Text
		{
			get
			{
				var R = new StringBuilder();
				for (int I = 0; I < GetCount(); I++) R.Append(Get(I)).Append("\r\n");
				return R.ToString();
			}
			set
			{
				BeginUpdate();
				try
				{
					Clear();
					if (!string.IsNullOrEmpty(value))
					{
						int Start = 0, I = 0;
						while (I < value.Length)
						{
							char C = value[I];
							if (C == '\r' || C == '\n')
							{
								Add(value.Substring(Start, I - Start));
								if (C == '\r' && I + 1 < value.Length && value[I + 1] == '\n') I++;
								Start = I + 1;
							}
							I++;
						}
						if (Start < value.Length) Add(value.Substring(Start));
					}
				}
				finally { EndUpdate(); }
			}
		}
		public string GetText() { return Text; }
		public void SetText(string Text) { this.Text = Text; }

		public string DelimitedText
		{
			get
			{
				char Q = FQuoteChar;
				char D = FDelimiter;
				if (GetCount() == 1 && Get(0) == "") return Q.ToString() + Q;
				var R = new StringBuilder();
				for (int I = 0; I < GetCount(); I++)
				{
					string S = Get(I);
					bool NeedQuote = S.IndexOf(Q) >= 0 || S.IndexOf(D) >= 0 || S.IndexOf('\0') >= 0;
					if (!FStrictDelimiter) foreach (char C in S) if (C <= ' ') { NeedQuote = true; break; }
					if (I > 0) R.Append(D);
					if (NeedQuote) R.Append(Q).Append(S.Replace(Q.ToString(), Q.ToString() + Q)).Append(Q);
					else R.Append(S);
				}
				return R.ToString();
			}
			set
			{
				char Q = FQuoteChar;
				char D = FDelimiter;
				BeginUpdate();
				try
				{
					Clear();
					string V = value ?? "";
					int I = 0;
					if (!FStrictDelimiter) while (I < V.Length && V[I] > '\0' && V[I] <= ' ') I++;
					while (I < V.Length)
					{
						var S = new StringBuilder();
						if (V[I] == Q)
						{
							I++;
							while (I < V.Length)
							{
								if (V[I] == Q) { if (I + 1 < V.Length && V[I + 1] == Q) { S.Append(Q); I += 2; continue; } I++; break; }
								S.Append(V[I++]);
							}
						}
						else
							while (I < V.Length && V[I] != D && (FStrictDelimiter || V[I] > ' ')) S.Append(V[I++]);
						Add(S.ToString());
						if (!FStrictDelimiter) while (I < V.Length && V[I] > '\0' && V[I] <= ' ') I++;
						if (I < V.Length && V[I] == D)
						{
							int Last = I;
							I++;
							if (!FStrictDelimiter) while (I < V.Length && V[I] > '\0' && V[I] <= ' ') I++;
							if (I >= V.Length && Last == V.Length - 1) Add("");
						}
					}
				}
				finally { EndUpdate(); }
			}
		}

		/// <summary>CommaText: DelimitedText with ',' and '"', not strict.</summary>
		public string CommaText
		{
			get
			{
				char D = FDelimiter, Q = FQuoteChar; bool St = FStrictDelimiter;
				FDelimiter = ','; FQuoteChar = '"'; FStrictDelimiter = false;
				try { return DelimitedText; } finally { FDelimiter = D; FQuoteChar = Q; FStrictDelimiter = St; }
			}
			set
			{
				char D = FDelimiter, Q = FQuoteChar; bool St = FStrictDelimiter;
				FDelimiter = ','; FQuoteChar = '"'; FStrictDelimiter = false;
				try { DelimitedText = value; } finally { FDelimiter = D; FQuoteChar = Q; FStrictDelimiter = St; }
			}
		}

		// files and streams
		public virtual void LoadFromFile(string FileName) { LoadFromFile(FileName, Encoding.Default); }
		public virtual void LoadFromFile(string FileName, Encoding AEncoding)
		{
			using (var S = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) LoadFromStream(S, AEncoding);
		}
		public virtual void LoadFromStream(Stream AStream) { LoadFromStream(AStream, Encoding.Default); }
		public virtual void LoadFromStream(Stream AStream, Encoding AEncoding)
		{
			using (var R = new StreamReader(AStream, AEncoding, true, 4096, true)) Text = R.ReadToEnd();
		}
		public virtual void SaveToFile(string FileName) { SaveToFile(FileName, Encoding.Default); }
		public virtual void SaveToFile(string FileName, Encoding AEncoding)
		{
			using (var S = new FileStream(FileName, FileMode.Create, FileAccess.Write)) SaveToStream(S, AEncoding);
		}
		public virtual void SaveToStream(Stream AStream) { SaveToStream(AStream, Encoding.Default); }
		public virtual void SaveToStream(Stream AStream, Encoding AEncoding)
		{
			byte[] B = AEncoding.GetBytes(Text);
			AStream.Write(B, 0, B.Length);
		}

		public string[] ToStringArray() { var R = new string[Count]; for (int I = 0; I < R.Length; I++) R[I] = Get(I); return R; }
		public IEnumerator GetEnumerator() { for (int I = 0; I < Count; I++) yield return Get(I); }
	}

	/// <summary>Delphi TStringList: strings with objects, optionally sorted (binary search, duplicates rule).</summary>
	public partial class TStringList : TStrings, IDisposable
	{
		readonly List<string> FStrings = new List<string>();
		readonly List<object> FObjects = new List<object>();
		bool FSorted;
		bool FCaseSensitive;
		bool FOwnsObjects;
		public TDuplicates Duplicates;
		public TNotifyEvent OnChange;
		public TNotifyEvent OnChanging;

		public TStringList() { }
		public TStringList(bool OwnsObjects) { FOwnsObjects = OwnsObjects; }

		public bool OwnsObjects { get { return FOwnsObjects; } set { FOwnsObjects = value; } }
		public bool CaseSensitive { get { return FCaseSensitive; } set { if (value != FCaseSensitive) { FCaseSensitive = value; if (FSorted) Sort(); } } }
		public bool Sorted { get { return FSorted; } set { if (value != FSorted) { if (value) Sort(); FSorted = value; } } }

		void Error(string Msg, int Data) { throw new EStringListError(string.Format(Msg, Data)); }
		void CheckIndex(int Index) { if (Index < 0 || Index >= FStrings.Count) Error("List index out of bounds ({0})", Index); }

		protected virtual void Changed() { if (FUpdateCount == 0 && OnChange != null) OnChange(this); }
		protected virtual void Changing() { if (FUpdateCount == 0 && OnChanging != null) OnChanging(this); }
		protected override void SetUpdateState(bool Updating) { if (Updating) Changing(); else Changed(); }

		public override string Get(int Index) { CheckIndex(Index); return FStrings[Index]; }
		public override int GetCount() { return FStrings.Count; }
		public override object GetObject(int Index) { CheckIndex(Index); return FObjects[Index]; }
		public override void Put(int Index, string S)
		{
			if (FSorted) throw new EStringListError("Operation not allowed on sorted list");
			CheckIndex(Index);
			Changing(); FStrings[Index] = S; Changed();
		}
		public override void PutObject(int Index, object AObject) { CheckIndex(Index); Changing(); FObjects[Index] = AObject; Changed(); }

		public override int Add(string S) { return AddObject(S, null); }
		public override int AddObject(string S, object AObject)
		{
			int Result;
			if (!FSorted) Result = FStrings.Count;
			else if (Find(S, out Result))
				switch (Duplicates)
				{
					case TDuplicates.dupIgnore: return Result;
					case TDuplicates.dupError: Error("String list does not allow duplicates", 0); break;
				}
			InsertItem(Result, S, AObject);
			return Result;
		}
		void InsertItem(int Index, string S, object AObject)
		{
			Changing();
			FStrings.Insert(Index, S);
			FObjects.Insert(Index, AObject);
			Changed();
		}
		public override void Insert(int Index, string S)
		{
			if (FSorted) throw new EStringListError("Operation not allowed on sorted list");
			if (Index < 0 || Index > FStrings.Count) Error("List index out of bounds ({0})", Index);
			InsertItem(Index, S, null);
		}
		public override void Clear()
		{
			if (FStrings.Count == 0) return;
			Changing();
			object[] Objs = FOwnsObjects ? FObjects.ToArray() : null;
			FStrings.Clear(); FObjects.Clear();
			if (Objs != null) foreach (object O in Objs) TObjectHelper.Free(O);
			Changed();
		}
		public override void Delete(int Index)
		{
			CheckIndex(Index);
			Changing();
			object O = FObjects[Index];
			FStrings.RemoveAt(Index); FObjects.RemoveAt(Index);
			if (FOwnsObjects) TObjectHelper.Free(O);
			Changed();
		}
		public new void Exchange(int Index1, int Index2)
		{
			CheckIndex(Index1); CheckIndex(Index2);
			Changing();
			ExchangeItems(Index1, Index2);
			Changed();
		}
		void ExchangeItems(int I, int J)
		{
			string S = FStrings[I]; FStrings[I] = FStrings[J]; FStrings[J] = S;
			object O = FObjects[I]; FObjects[I] = FObjects[J]; FObjects[J] = O;
		}

		protected internal override int CompareStrings(string S1, string S2)
		{
			return FCaseSensitive ? string.Compare(S1, S2, StringComparison.CurrentCulture) : string.Compare(S1, S2, StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>Binary search of a sorted list: true and the index when found, else false and the insert position.</summary>
		public virtual bool Find(string S, out int Index)
		{
			bool Result = false;
			int L = 0, H = FStrings.Count - 1;
			while (L <= H)
			{
				int I = (L + H) >> 1;
				int C = CompareStrings(FStrings[I], S);
				if (C < 0) L = I + 1;
				else
				{
					H = I - 1;
					if (C == 0) { Result = true; if (Duplicates != TDuplicates.dupAccept) L = I; }
				}
			}
			Index = L;
			return Result;
		}
		public override int IndexOf(string S)
		{
			if (!FSorted) return base.IndexOf(S);
			int I;
			return Find(S, out I) ? I : -1;
		}

		public virtual void Sort() { CustomSort((List, I, J) => List.CompareStrings(List.FStrings[I], List.FStrings[J])); }

		/// <summary>QuickSort with the compare function, as Delphi's TStringList.CustomSort.</summary>
		public virtual void CustomSort(TStringListSortCompare Compare)
		{
			if (FSorted || FStrings.Count <= 1) return;
			Changing();
			QuickSort(0, FStrings.Count - 1, Compare);
			Changed();
		}
		void QuickSort(int L, int R, TStringListSortCompare SCompare)
		{
			int I;
			do
			{
				I = L;
				int J = R, P = (L + R) >> 1;
				do
				{
					while (SCompare(this, I, P) < 0) I++;
					while (SCompare(this, J, P) > 0) J--;
					if (I <= J)
					{
						if (I != J) ExchangeItems(I, J);
						if (P == I) P = J; else if (P == J) P = I;
						I++; J--;
					}
				} while (I <= J);
				if (L < J) QuickSort(L, J, SCompare);
				L = I;
			} while (I < R);
		}

		public void Free() { Dispose(); }
		public virtual void Dispose() { OnChange = null; OnChanging = null; if (FOwnsObjects) Clear(); }
	}

	// ---------------------------------------------------------------- collections

	/// <summary>Delphi TCollectionItem: an item of a TCollection.</summary>
	public partial class TCollectionItem : TPersistent
	{
		[global::System.CLSCompliant(false)]
		public partial class MetaTCollectionItem : TClass
		{
			public static MetaTCollectionItem Instance = new MetaTCollectionItem();
			public MetaTCollectionItem() { FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle; }
			public virtual object Create(TCollection Collection) { return Activator.CreateInstance(InstanceType, Collection); }
		}

		internal TCollection FCollection;
		internal int FID;

		public TCollectionItem(TCollection Collection) { SetCollection(Collection); }

		public TCollection Collection { get { return FCollection; } set { if (FCollection != value) { if (FCollection != null) FCollection.RemoveItem(this); if (value != null) value.InsertItem(this); } } }
		internal void SetCollection(TCollection Value) { Collection = Value; }
		public int ID { get { return FID; } }
		public virtual int Index
		{
			get { return FCollection == null ? -1 : FCollection.FItems.IndexOf(this); }
			set
			{
				int Cur = Index;
				if (Cur >= 0 && Cur != value) { FCollection.FItems.RemoveAt(Cur); FCollection.FItems.Insert(value, this); Changed(true); }
			}
		}
		public string DisplayName { get { return GetDisplayName(); } set { SetDisplayName(value); } }
		protected internal virtual string GetDisplayName() { return GetType().Name; }
		protected internal virtual void SetDisplayName(string Value) { Changed(false); }
		protected internal void Changed(bool AllItems) { if (FCollection != null && FCollection.FUpdateCount == 0) FCollection.Update(AllItems ? null : this); }
		protected internal override MarshalByRefObject GetOwner() { return FCollection; }
		public override string GetNamePath() { return FCollection != null ? FCollection.GetNamePath() + "[" + Index + "]" : GetType().Name; }
		public virtual void Free() { Collection = null; }
	}

	/// <summary>Delphi TCollection: a list of TCollectionItem of one item class.</summary>
	public partial class TCollection : TPersistent, IEnumerable
	{
		internal readonly List<TCollectionItem> FItems = new List<TCollectionItem>();
		internal int FUpdateCount;
		int FNextID;
		readonly Type FItemClass;

		public TCollection(Type ItemClass) { FItemClass = ItemClass; }
		public TCollection(ObjectClassRef ItemClass) : this(ItemClass.InstanceType) { }

		public Type ItemClass { get { return FItemClass; } }
		public int Count { get { return FItems.Count; } }
		public TCollectionItem this[int Index] { get { return GetItem(Index); } set { SetItem(Index, value); } }
		public TCollectionItem get_Items(int Index) { return GetItem(Index); }
		public void set_Items(int Index, TCollectionItem Value) { SetItem(Index, Value); }
		protected internal TCollectionItem GetItem(int Index)
		{
			if (Index < 0 || Index >= FItems.Count) throw new EListError("List index out of bounds (" + Index + ")");
			return FItems[Index];
		}
		protected internal void SetItem(int Index, TCollectionItem Value) { GetItem(Index).Assign(Value); }

		public TCollectionItem Add() { TCollectionItem R = (TCollectionItem)Activator.CreateInstance(FItemClass, this); Added(R); return R; }
		public TCollectionItem Insert(int Index) { TCollectionItem R = Add(); R.Index = Index; return R; }
		public void Delete(int Index) { Notify(GetItem(Index), TCollectionNotification.cnDeleting); GetItem(Index).Free(); }
		public virtual void Clear()
		{
			if (FItems.Count == 0) return;
			BeginUpdate();
			try { while (FItems.Count > 0) FItems[FItems.Count - 1].Free(); }
			finally { EndUpdate(); }
		}
		public TCollectionItem FindItemID(int ID) { foreach (var I in FItems) if (I.FID == ID) return I; return null; }
		public virtual void BeginUpdate() { FUpdateCount++; }
		public virtual void EndUpdate() { FUpdateCount--; if (FUpdateCount == 0) Changed(); }
		protected void Changed() { if (FUpdateCount == 0) Update(null); }
		protected internal virtual void Update(TCollectionItem Item) { }
		protected virtual void Added(TCollectionItem Item) { }
		protected virtual void Notify(TCollectionItem Item, TCollectionNotification Action) { }

		internal void InsertItem(TCollectionItem Item)
		{
			FItems.Add(Item);
			Item.FCollection = this;
			Item.FID = FNextID++;
			Notify(Item, TCollectionNotification.cnAdded);
			Changed();
		}
		internal void RemoveItem(TCollectionItem Item)
		{
			Notify(Item, TCollectionNotification.cnExtracting);
			FItems.Remove(Item);
			Item.FCollection = null;
			Changed();
		}

		public override void Assign(MarshalByRefObject Source)
		{
			TCollection C = Source as TCollection;
			if (C == null) { base.Assign(Source); return; }
			BeginUpdate();
			try { Clear(); foreach (var I in C.FItems) Add().Assign(I); }
			finally { EndUpdate(); }
		}
		public IEnumerator GetEnumerator() { return FItems.GetEnumerator(); }
		public void Free() { Clear(); }
	}

	public enum TCollectionNotification { cnAdded, cnExtracting, cnDeleting }

	/// <summary>Delphi TOwnedCollection: a collection that knows its owner.</summary>
	public partial class TOwnedCollection : TCollection
	{
		[global::System.CLSCompliant(false)]
		public partial class MetaTOwnedCollection : TClass
		{
			public static MetaTOwnedCollection Instance = new MetaTOwnedCollection();
			public MetaTOwnedCollection() { FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle; }
			public virtual object Create(MarshalByRefObject AOwner) { return Activator.CreateInstance(InstanceType, AOwner); }
		}

		readonly MarshalByRefObject FOwner;
		public TOwnedCollection(MarshalByRefObject AOwner, Type ItemClass) : base(ItemClass) { FOwner = AOwner; }
		public TOwnedCollection(MarshalByRefObject AOwner, ObjectClassRef ItemClass) : base(ItemClass) { FOwner = AOwner; }
		protected internal override MarshalByRefObject GetOwner() { return FOwner; }
	}

	public delegate void TReaderProc(TReader Reader);
	public delegate void TWriterProc(TWriter Writer);
	public delegate void TStreamProc(Stream Stream);

	/// <summary>Filer base of TReader/TWriter: component property streaming over a stream.</summary>
	public partial class TFiler
	{
		protected readonly Stream FStream;
		public MarshalByRefObject Ancestor;
		public TFiler(Stream Stream) { FStream = Stream; }
		public Stream Stream { get { return FStream; } }
		public virtual void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData) { }
		public virtual void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData) { }
	}
	/// <summary>Reads values written by TWriter.</summary>
	public partial class TReader : TFiler
	{
		public TReader(Stream Stream) : base(Stream) { }
		public string ReadString() { return new BinaryReader(FStream, Encoding.UTF8, true).ReadString(); }
	}
	/// <summary>Writes property values to the filer's stream.</summary>
	public partial class TWriter : TFiler
	{
		public TWriter(Stream Stream) : base(Stream) { }
		public void WriteString(string Value) { using (var W = new BinaryWriter(FStream, Encoding.UTF8, true)) W.Write(Value ?? ""); }
	}
}

namespace Elrevia.Vcl
{
	/// <summary>Delphi TThreadList: a TList guarded by a lock (LockList/UnlockList).</summary>
	public partial class TThreadList
	{
		readonly TList FList = new TList();
		public TDuplicates Duplicates = TDuplicates.dupIgnore;
		public TList LockList() { global::System.Threading.Monitor.Enter(FList); return FList; }
		public void UnlockList() { global::System.Threading.Monitor.Exit(FList); }
		public void Add(object Item)
		{
			LockList();
			try { if (Duplicates == TDuplicates.dupAccept || FList.IndexOf(Item) < 0) FList.Add(Item); else if (Duplicates == TDuplicates.dupError) throw new EListError("Duplicates not allowed"); }
			finally { UnlockList(); }
		}
		public void Remove(object Item) { LockList(); try { FList.Remove(Item); } finally { UnlockList(); } }
		public void Clear() { LockList(); try { FList.Clear(); } finally { UnlockList(); } }
	}

	/// <summary>Delphi TInterfaceList: a thread-safe list of interface references.</summary>
	public partial class TInterfaceList : IEnumerable
	{
		readonly List<object> FList = new List<object>();
		public int Count { get { lock (FList) return FList.Count; } }
		public object this[int Index] { get { return get_Items(Index); } set { set_Items(Index, value); } }
		public object get_Items(int Index) { lock (FList) { if (Index < 0 || Index >= FList.Count) throw new EListError("List index out of bounds (" + Index + ")"); return FList[Index]; } }
		public void set_Items(int Index, object Item) { lock (FList) FList[Index] = Item; }
		public int Add(object Item) { lock (FList) { FList.Add(Item); return FList.Count - 1; } }
		public void Insert(int Index, object Item) { lock (FList) FList.Insert(Index, Item); }
		public int IndexOf(object Item) { lock (FList) return FList.IndexOf(Item); }
		public int Remove(object Item) { lock (FList) { int I = FList.IndexOf(Item); if (I >= 0) FList.RemoveAt(I); return I; } }
		public void Delete(int Index) { lock (FList) FList.RemoveAt(Index); }
		public void Exchange(int Index1, int Index2) { lock (FList) { object T = FList[Index1]; FList[Index1] = FList[Index2]; FList[Index2] = T; } }
		public object First() { return get_Items(0); }
		public object Last() { lock (FList) return FList[FList.Count - 1]; }
		public void Clear() { lock (FList) FList.Clear(); }
		public void Lock() { global::System.Threading.Monitor.Enter(FList); }
		public void Unlock() { global::System.Threading.Monitor.Exit(FList); }
		public IEnumerator GetEnumerator() { lock (FList) return new List<object>(FList).GetEnumerator(); }
	}
}


namespace Elrevia.Vcl.Units
{
	/// <summary>The Contnrs unit (TObjectList lives in Elrevia.Vcl); its initialization only.</summary>
	public static partial class Contnrs { public static void __initializer() { } }
	/// <summary>The TypInfo unit; its initialization only.</summary>
	public static partial class TypInfo { public static void __initializer() { } }
}

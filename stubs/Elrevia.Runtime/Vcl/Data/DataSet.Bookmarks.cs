// Pieces of the Db unit's TDataSet that 018 (IBCustomDataSet) calls: Delphi's pointer bookmarks (a block of
// BookmarkSize bytes that GetBookmarkData fills and InternalGotoBookmark reads), the Bookmark string,
// SetModified, BlobFieldCount and the record-level Constraints.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	public partial class TDataSet
	{
		internal int FBookmarkSize;
		internal TCheckConstraints FConstraints;

		protected internal int BookmarkSize { get { return FBookmarkSize; } set { FBookmarkSize = value; } }

		public virtual void GotoBookmark(IntPtr Bookmark)
		{
			if (Bookmark == IntPtr.Zero) return;
			CheckBrowseMode();
			DoBeforeScroll();
			InternalGotoBookmark(Bookmark);
			Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
			DoAfterScroll();
		}

		public virtual void FreeBookmark(ref IntPtr Bookmark)
		{
			DBPlatform.TPlatformValueBuffer.Free(Bookmark);
			Bookmark = IntPtr.Zero;
		}

		/// <summary>The current bookmark as a string of its bytes (TBookmarkStr); "" when there is none.</summary>
		public string Bookmark
		{
			get
			{
				if (!BookmarkAvailable()) return "";
				IntPtr P = DBPlatform.TPlatformValueBuffer.CreateValueBuffer(FBookmarkSize);
				try
				{
					GetBookmarkData(ActiveBuffer(), ref P);
					char[] C = new char[FBookmarkSize];
					for (int I = 0; I < FBookmarkSize; I++) C[I] = (char)Marshal.ReadByte(P, I);
					return new string(C);
				}
				finally { DBPlatform.TPlatformValueBuffer.Free(P); }
			}
			set
			{
				if (string.IsNullOrEmpty(value)) return;
				IntPtr P = DBPlatform.TPlatformValueBuffer.CreateValueBuffer(FBookmarkSize);
				try
				{
					for (int I = 0; I < FBookmarkSize && I < value.Length; I++) Marshal.WriteByte(P, I, (byte)value[I]);
					GotoBookmark(P);
				}
				finally { DBPlatform.TPlatformValueBuffer.Free(P); }
			}
		}

		protected internal void SetModified(bool Value) { FModified = Value; }

		/// <summary>Number of blob fields among the data set's fields.</summary>
		public int BlobFieldCount
		{
			get
			{
				int Result = 0;
				for (int I = 0; I < FieldCount; I++)
					if (Fields.get_Fields(I).IsBlob()) Result++;
				return Result;
			}
		}

		/// <summary>The record-level check constraints.</summary>
		public TCheckConstraints Constraints
		{
			get
			{
				if (FConstraints == null) FConstraints = new TCheckConstraints(this);
				return FConstraints;
			}
		}
	}

	/// <summary>One record-level check constraint (Db.TCheckConstraint).</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TCheckConstraint : TCollectionItem
	{
		public string CustomConstraint = "";
		public string ErrorMessage = "";
		public TCheckConstraint(TCollection Collection) : base(Collection) { }
	}

	/// <summary>A data set's check constraints (Db.TCheckConstraints).</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TCheckConstraints : TOwnedCollection
	{
		public TCheckConstraints(MarshalByRefObject Owner) : base(Owner, typeof(TCheckConstraint)) { }
	}
}

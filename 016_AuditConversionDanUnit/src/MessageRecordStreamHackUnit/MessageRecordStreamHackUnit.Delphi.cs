/*
 * Stores records in one stream laid out as a 12-byte header, a data region and a trailing index of
 * string keys mapped to stream positions, then finds records by key. In write mode, AddData logs
 * each key with the current position before a subclass writes the record, and EndAdd rewrites the
 * header with the final count and index offset and then appends the sorted index. In read mode,
 * Init reads the header, loads the index from the tail into a sorted list, and FindData searches
 * it before seeking to the record so the subclass can read it. A file-backed stream is opened per
 * operation and closed afterwards unless it is kept open.
 */
#pragma warning disable 109
namespace MessageRecordStreamHackUnit
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	[TUnitNameAttribute("MessageRecordStreamHackUnit")]
	public abstract partial class TRecordStreamHack : System.IDisposable
	{
		/// <summary>
		/// Sorted list of TRecordData entries ordered by IndexListCompare; Init sets it to reject
		/// duplicate entries.
		/// </summary>
		internal SortedObjectListUnit.TSortedObjectList FIndexList;
		/// <summary>
		/// Byte offset where the index begins, stored as the third header int; EndAdd sets it and
		/// ReadHeader loads it.
		/// </summary>
		internal int FIndexListPos;
		internal TRsOpenState FRsOpenState;
		internal TStream FStream;
		internal string FFileName;
		/// <summary>
		/// When true, Close leaves FStream alone; Init forces it on for write mode, and the stream
		/// constructor passes true.
		/// </summary>
		internal bool FKeepOpen;
		/// <summary>
		/// Number of index entries from the header; Init reads exactly this many.
		/// </summary>
		internal int FReadItemsCount;
		protected internal bool Disposed_;
		/// <summary>
		/// Supplies the key under which AddData indexes a record.
		/// </summary>
		protected internal abstract string GetIndexKey(ref object Data);
		/// <summary>
		/// Reads one record at the current position; its result becomes FindData's result.
		/// </summary>
		protected internal abstract bool ReadData(TStream S, ref TStoredMessage StoredMessage);
		protected internal abstract bool WriteData(TStream S, ref object Data);
		/// <summary>
		/// Frees the stream only when it is not kept open, and nulls it so the next Open recreates
		/// it from FFileName.
		/// </summary>
		internal void Close()
		{
			if (!FKeepOpen && FStream != null)
			{
				FStream.Free();
				FStream = null;
			}
		}

		internal void DoReadHeader()
		{
			Open();
			try
			{
				ReadHeader(FStream);
			}
			finally
			{
				Close();
			}
		}

		internal void DoWriteHeader()
		{
			Open();
			try
			{
				WriteHeader(FStream);
			}
			finally
			{
				Close();
			}
		}

		/// <summary>
		/// Reading the header must come first, because it supplies FIndexListPos and
		/// FReadItemsCount for loading the index.
		/// </summary>
		internal void Init(TStream Stream, string FileName, bool KeepOpen, TRsOpenState RsOpenState)
		{
			FIndexList = new SortedObjectListUnit.TSortedObjectList(MessageRecordStreamHackUnit.Units.MessageRecordStreamHackUnit.IndexListCompare);
			FIndexList.Sorted = true;
			FIndexList.Duplicates = TDuplicates.dupError;
			FStream = Stream;
			FFileName = FileName;
			FRsOpenState = RsOpenState;
			// Write mode must stay open, because AddData writes to FStream directly without
			// calling Open.
			FKeepOpen = KeepOpen || RsOpenState == TRsOpenState.rsOpenWrite;
			if (RsOpenState == TRsOpenState.rsOpenRead)
			{
				DoReadHeader();
				Open();
				try
				{
					// The index runs from FIndexListPos to the end of the stream, so everything
					// after it is buffered in memory.
					FStream.Position = FIndexListPos;
					TRecordData Data;
					int I;
					TMemoryStream TempStream = new TMemoryStream();
					try
					{
						TempStream.CopyFrom(FStream, FStream.Size - FStream.Position);
						TempStream.Position = 0;
						{
							I = 1;
							int Limit = FReadItemsCount;
							if (I <= Limit)
							{
								Limit++;
								do
								{
									Data = new TRecordData("", 0);
									Data.ReadData(TempStream);
									FIndexList.Add(Data);
									I++;
								}
								while(!(I == Limit));
							}
						}
						FIndexList.Sort();
					}
					finally
					{
						TempStream.Free();
					}
				}
				finally
				{
					Close();
				}
			}
			else
			{
				// Writes a provisional header with count 0 and index offset 0, leaving the
				// position at byte 12, where the first record from AddData will start.
				DoWriteHeader();
			}
		}

		/// <summary>
		/// Creates a file stream only when none exists, using different mode values for read and
		/// write.
		/// </summary>
		internal void Open()
		{
			if (FStream == null)
			{
				if (FRsOpenState == TRsOpenState.rsOpenRead)
					FStream = new TFileStream(FFileName, 64);
				else
					FStream = new TFileStream(FFileName, 65535);
			}
		}

		/// <summary>
		/// Reads three 4-byte ints from offset 0; the version is read and discarded.
		/// </summary>
		protected internal virtual void ReadHeader(TStream S)
		{
			S.Position = 0;
			int Version = 0;
			S.ReadBuffer(ref Version, 4);
			S.ReadBuffer(ref FReadItemsCount, 4);
			S.ReadBuffer(ref FIndexListPos, 4);
		}

		/// <summary>
		/// Writes the same three-int layout that ReadHeader expects, with version 2 and the current
		/// index count.
		/// </summary>
		protected internal virtual void WriteHeader(TStream S)
		{
			S.Position = 0;
			int Version = 2;
			S.WriteBuffer(Version, 4);
			int _Count = FIndexList.Count;
			S.WriteBuffer(_Count, 4);
			S.WriteBuffer(FIndexListPos, 4);
		}

		public void AddData(ref object Data)
		{
			if (FRsOpenState == TRsOpenState.rsOpenWrite)
			{
				// The position is captured before WriteData, so the entry points at the start of
				// the record. Calls made outside write mode are ignored.
				FIndexList.Add(new TRecordData(GetIndexKey(ref Data), (int)FStream.Position));
				WriteData(FStream, ref Data);
			}
		}

		public TRecordStreamHack(string FileName, bool KeepOpen, TRsOpenState RsOpenState)
		{
			Init(null, FileName, KeepOpen, RsOpenState);
		}

		public TRecordStreamHack(TStream Stream, TRsOpenState RsOpenState)
		{
			Init(Stream, "", true, RsOpenState);
		}

		/// <summary>
		/// Clearing FKeepOpen first makes Close free even a kept-open or caller-supplied stream;
		/// Disposed_ makes a second call do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FKeepOpen = false;
				Close();
				FIndexList.Free();
				Disposed_ = true;
			}
		}

		public void EndAdd()
		{
			if (FRsOpenState == TRsOpenState.rsOpenWrite)
			{
				Open();
				try
				{
					// The index starts where the last record ended; DoWriteHeader moves the
					// position to 0, so it is reset to FIndexListPos afterwards.
					FIndexListPos = (int)FStream.Position;
					DoWriteHeader();
					FStream.Position = FIndexListPos;
					FIndexList.Sort();
					int I;
					{
						I = 0;
						// Writes every entry in sorted order; an empty list skips the loop.
						int Limit = FIndexList.Count - 1;
						if (I <= Limit)
						{
							Limit++;
							do
							{
								((TRecordData)FIndexList.get_Items(I)).WriteData(FStream);
								I++;
							}
							while(!(I == Limit));
						}
					}
				}
				finally
				{
					Close();
				}
			}
		}

		/// <summary>
		/// Returns false when the key is absent, leaving StoredMessage unchanged. Any exception is
		/// passed to Application.ShowException and the result reached so far is returned.
		/// </summary>
		public bool FindData(string IndexKey, ref TStoredMessage StoredMessage)
		{
			bool Result = false;
			TRecordData Data;
			int Index = default;
			try
			{
				// Temporary probe entry holding the key to search for, freed in the finally block.
				Data = new TRecordData(IndexKey, 0);
				try
				{
					Result = FIndexList.Search(Data, ref Index);
					if (Result)
					{
						Open();
						try
						{
							FStream.Position = ((TRecordData)FIndexList.get_Items(Index)).StreamPos;
							Result = ReadData(FStream, ref StoredMessage);
						}
						finally
						{
							Close();
						}
					}
				}
				finally
				{
					Data.Free();
				}
			}
			catch (Exception E)
			{
				Elrevia.Vcl.Units.Forms.Application.ShowException(E);
			}

			return Result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(ObjectClassRef))]
		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethodAttribute(4u)]
		public static string ClassName(RecordStreamHackFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethodAttribute(4u)]
		public static bool ClassNameIs(RecordStreamHackFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(RecordStreamHackFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethodAttribute(4u)]
		public static System.Type ClassInfo(RecordStreamHackFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethodAttribute(4u)]
		public static bool InheritsFrom(RecordStreamHackFactory Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(RecordStreamHackFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethodAttribute(4u)]
		public static string MethodName(RecordStreamHackFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the unit's static constructor before this type is used.
		/// </summary>
		static TRecordStreamHack()
		{
			RuntimeHelpers.RunClassConstructor(typeof(MessageRecordStreamHackUnit.Units.MessageRecordStreamHackUnit).TypeHandle);
		}

		public TRecordStreamHack() : base()
		{
		}

	}

	internal partial class TRecordData
	{
		internal string FIndexKey;
		internal int FStreamPos;
		/// <summary>
		/// Entry format: a 2-byte length, that many key bytes converted with AnsiToString, then a
		/// 4-byte stream position; a length of 0 gives an empty key.
		/// </summary>
		internal void ReadData(TStream S)
		{
			ushort Len = 0;
			S.ReadBuffer(ref Len, 2);
			FIndexKey = string.Empty;
			if (Len > 0)
			{
				byte[] Buffer = new byte[Len];
				S.ReadBuffer(Buffer, Len);
				FIndexKey = Elrevia.Delphi.Units.System.AnsiToString(Buffer);
			}
			S.ReadBuffer(ref FStreamPos, 4);
		}

		internal void WriteData(TStream S)
		{
			ushort Len;
			string Key = FIndexKey;
			// A null key is written as length 0, so ReadData reads it back as an empty key.
			Len = (ushort)((Key == null) ? 0 : Key.Length);
			S.WriteBuffer(Len, 2);
			if (Len > 0u)
				S.WriteBuffer(FIndexKey.ToCharArray(), Len);
			S.WriteBuffer(FStreamPos, 4);
		}

		public TRecordData(string aIndexKey, int aStreamPos) : base()
		{
			FIndexKey = aIndexKey;
			FStreamPos = aStreamPos;
		}

		[System.ComponentModel.Browsable(false)]
		public string IndexKey
		{
			get
			{
				return FIndexKey;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int StreamPos
		{
			get
			{
				return FStreamPos;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(ObjectClassRef))]
		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethodAttribute(4u)]
		public static string ClassName(RecordDataFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethodAttribute(4u)]
		public static bool ClassNameIs(RecordDataFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(RecordDataFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethodAttribute(4u)]
		public static System.Type ClassInfo(RecordDataFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethodAttribute(4u)]
		public static bool InheritsFrom(RecordDataFactory Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(RecordDataFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethodAttribute(4u)]
		public static string MethodName(RecordDataFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TRecordData()
		{
			RuntimeHelpers.RunClassConstructor(typeof(MessageRecordStreamHackUnit.Units.MessageRecordStreamHackUnit).TypeHandle);
		}
	}

	/// <summary>
	/// Record that the subclass's ReadData fills on a successful FindData.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	[TUnitNameAttribute("MessageRecordStreamHackUnit")]
	public struct TStoredMessage
	{
		public int MessageNo;
		public string Message;
		public string Explanation;
		static TStoredMessage()
		{
			RuntimeHelpers.RunClassConstructor(typeof(MessageRecordStreamHackUnit.Units.MessageRecordStreamHackUnit).TypeHandle);
		}
	}
}
#pragma warning restore 109

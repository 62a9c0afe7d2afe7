// The storage framework's types (unit StorageTypes, not in the tree): an archive file (.wka, .rem) holds an index
// with the file's metadata and its entries, each entry one or more data blocks that a model manager writes and a
// read entry reads back (see StorageManagerUnit for the file format).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using StorageXmlIndexUnit;

namespace StorageTypes
{
	/// <summary>What GetArchiveStatus finds. The order counts: callers test asOffline .. asTooNewVersion (the file
	/// is open here). The ft* names are the ones TAuditApp uses: ftNormal is asOk, the locks 161..163 are asLocked;
	/// ftInterimUpdate (a file of an interim update, readable) is never found by this storage.</summary>
	[TUnitName("StorageTypes")]
	public enum TArchiveStatus
	{
		asOk, asReadOnly, asWriteDenied, asOffline, asLocked, asTooNewVersion, asNotArchive, asNotFound, ftInterimUpdate,
		ftNormal = asOk, ftLocked161 = asLocked, ftLocked162 = asLocked, ftLocked163 = asLocked, asNotArchived = asNotArchive
	}

	/// <summary>A storage error: a file that can't be read as an archive, or one the metadata checks refuse.</summary>
	[TUnitName("StorageTypes")]
	public class EStorageException : Exception
	{
		public EStorageException() : base() { }
		public EStorageException(string message) : base(message) { }
		public EStorageException(string message, Exception innerException) : base(message, innerException) { }
	}

	/// <summary>The metadata of an archive: named values (BaseId, FileVersion...) and the description.</summary>
	[TUnitName("StorageTypes")]
	public class TStorageMetaData
	{
		internal readonly Dictionary<string, string> FValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public string Description = "";
		public string Password = "";
		public string AppVersion = "";
		public TDateTime CreationDate;

		/// <summary>The value of a name; "" when the file has none.</summary>
		public string get_MetaData(string Name)
		{
			string Result;
			return FValues.TryGetValue(Name, out Result) ? Result : "";
		}

		public void set_MetaData(string Name, string Value) { FValues[Name] = Value ?? ""; }

		public void Assign(TStorageMetaData Source)
		{
			FValues.Clear();
			foreach (var Pair in Source.FValues) FValues[Pair.Key] = Pair.Value;
			Description = Source.Description;
			Password = Source.Password;
			AppVersion = Source.AppVersion;
			CreationDate = Source.CreationDate;
		}

		/// <summary>Empties the metadata (before a file's is read into it).</summary>
		public void Reset() { Assign(new TStorageMetaData()); }

		public void Free() { }
	}

	/// <summary>How a write runs (an auto save writes a copy and leaves the file's state alone).</summary>
	[TUnitName("StorageTypes")]
	public class TWriteSettings
	{
		public bool AutoSaveInProgress;
		public void Free() { }
	}

	/// <summary>The application's checks of an archive's metadata (TAuditMetaDataUtils).</summary>
	public interface IMetaDataUtils
	{
		void KeepOldValues(TStorageMetaData OldMetaData, TStorageMetaData NewMetaData);
		void Validate(TStorageMetaData MetaData, bool Reading);
		void PreRead(IReadManager aReadManager, object aInfo);
		void PostRead(IReadManager aReadManager, object aInfo, bool ReadingOk);
	}

	/// <summary>Reads an archive: its status, its metadata and its entries.</summary>
	public interface IReadManager
	{
		TArchiveStatus GetArchiveStatus();
		TStorageMetaData GetMetaData();
		/// <summary>Adds to List one entry of EntryClass (a TStorageReadEntry) for each index entry of that type.</summary>
		void CreateEntriesWithClass(string EntryType, Type EntryClass, TList List, out IXMLFileType FileType);
		/// <summary>Reads each data block of the entry into it (ReadData), passing aInfo.</summary>
		void ReadEntry(TStorageReadEntry Entry, object aInfo);
		void Close();
	}

	/// <summary>Collects the entries of an archive being written.</summary>
	public interface IWriteManager
	{
		void AddEntry(IStorageWriteEntry Entry, IXMLEntryType ParentEntry);
	}

	/// <summary>One entry to write: its index data and its data blocks (WriteFirst, then WriteNext until null).</summary>
	public interface IStorageWriteEntry
	{
		string GetDescription();
		string GetEntryType();
		bool OkToWrite();
		void WriteChildren(IWriteManager aWriteManager, [In] IXMLEntryType aParentEntry, TWriteSettings aSettings);
		TStream WriteFirst(TWriteSettings aSettings);
		TStream WriteNext(TWriteSettings aSettings);
		void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings);
	}

	/// <summary>A model manager that writes entries into an archive.</summary>
	public interface IStorageWriter
	{
		void Write(IWriteManager WriteManager, [In] IXMLEntryType ParentEntry = null);
	}

	/// <summary>An entry of the given type whose data blocks are the streams Blocks gives (made as they are written).</summary>
	[TUnitName("StorageTypes")]
	public class TStorageBlocksWriteEntry : IStorageWriteEntry
	{
		readonly string FEntryType;
		readonly IEnumerator<TStream> FBlocks;

		public TStorageBlocksWriteEntry(string EntryType, IEnumerable<TStream> Blocks)
		{
			FEntryType = EntryType;
			FBlocks = Blocks.GetEnumerator();
		}

		public string GetDescription() { return ""; }
		public string GetEntryType() { return FEntryType; }
		public bool OkToWrite() { return true; }
		public void WriteChildren(IWriteManager aWriteManager, [In] IXMLEntryType aParentEntry, TWriteSettings aSettings) { }
		public TStream WriteFirst(TWriteSettings aSettings) { return WriteNext(aSettings); }
		public TStream WriteNext(TWriteSettings aSettings) { return FBlocks.MoveNext() ? FBlocks.Current : null; }
		public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings) { }
	}

	/// <summary>An entry being read: its index node and the archive's metadata; ReadData gets each data block.</summary>
	[TUnitName("StorageTypes")]
	public class TStorageReadEntry
	{
		internal IXMLEntryType FIndexNode;
		internal TStorageMetaData FMetaData;

		public TStorageReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData)
		{
			FIndexNode = aIndexNode;
			FMetaData = MetaData;
		}

		public IXMLEntryType IndexNode { get { return FIndexNode; } }
		public TStorageMetaData MetaData { get { return FMetaData; } }

		public virtual void ReadData(ref TStream aStream, [In] int aIndex, object aInfo) { }

		public void Free() { }
	}
}

namespace StorageTypes.Units
{
	[TUnitName("StorageTypes")]
	public sealed partial class StorageTypes { }
}

// The storage archive reader and writer (unit StorageManagerUnit, not in the tree). An archive (.wka, .rem) is a zip
// file: "index.xml" holds <archive><metadata description=".." app-version=".." creation-date="..">
// <value name="BaseId">..</value>...</metadata><entry type=".." description=".."><data name="data/1"/>...</entry>
// ...</archive>; each data block of an entry is the zip file its <data> names; the write manager's Zip adds other
// named files. Read entries are created for the entry types registered with RegisterReadEntryClass.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Elrevia.Delphi;
using Elrevia.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;
using ZipStorageUnit;

namespace StorageManagerUnit
{
	[TUnitName("StorageManagerUnit")]
	public static class TStorageManager
	{
		public const string cIndexName = "index.xml";
		/// <summary>When set, a file about to be overwritten is first copied into BackupPath.</summary>
		public static bool CreateBackup;
		public static string BackupPath = "";
		static readonly Dictionary<string, Type> FReadEntryClasses = new Dictionary<string, Type>(StringComparer.Ordinal);

		/// <summary>The read entry class (a TStorageReadEntry) that reads entries of EntryType when a file is opened.</summary>
		public static void RegisterReadEntryClass(string EntryType, Type EntryClass) { lock (FReadEntryClasses) FReadEntryClasses[EntryType] = EntryClass; }

		internal static Type FindReadEntryClass(string EntryType)
		{
			Type Result;
			lock (FReadEntryClasses) return FReadEntryClasses.TryGetValue(EntryType, out Result) ? Result : null;
		}

		public static IReadManager GetReadManager(string FileName) { return new TArchiveReadManager(FileName); }

		/// <summary>Reads the file's metadata into MetaData and lets Utils check it (its checks raise). The status
		/// tells whether the file could be read.</summary>
		public static TArchiveStatus GetFileMetaData(string FileName, TStorageMetaData MetaData, IMetaDataUtils Utils)
		{
			TArchiveReadManager Reader = new TArchiveReadManager(FileName);
			try
			{
				TArchiveStatus Result = Reader.GetArchiveStatus();
				if (Result == TArchiveStatus.asNotFound || Result == TArchiveStatus.asNotArchive) return Result;
				MetaData.Assign(Reader.GetMetaData());
				if (Utils != null) Utils.Validate(MetaData, true);
				return Result;
			}
			finally
			{
				Reader.Close();
			}
		}

		/// <summary>Writes a new description into the file's metadata; false when the file can't be changed.</summary>
		public static bool ChangeFileDescription(string FileName, string NewDescription)
		{
			try
			{
				using (var Zip = ZipFile.Open(FileName, ZipArchiveMode.Update))
				{
					ZipArchiveEntry Index = Zip.GetEntry(cIndexName);
					if (Index == null) return false;
					IXMLDocument Doc;
					using (Stream S = Index.Open()) Doc = LoadIndex(S);
					Doc.GetDocumentElement().GetChildNodes().FindNode("metadata").SetAttribute("description", NewDescription);
					Index.Delete();
					using (Stream S = Zip.CreateEntry(cIndexName).Open()) Doc.SaveToStream(S);
				}
				return true;
			}
			catch (IOException) { return false; }
			catch (UnauthorizedAccessException) { return false; }
			catch (InvalidDataException) { return false; }
		}

		internal static IXMLDocument LoadIndex(Stream S)
		{
			MemoryStream Copy = new MemoryStream();
			S.CopyTo(Copy);
			Copy.Position = 0;
			IXMLDocument Doc = new TXMLDocument(null);
			Doc.LoadFromStream(Copy, TXMLEncodingType.xetUnknown);
			return Doc;
		}

		/// <summary>Writes the archive: the entries the storage unit's model managers add, with MetaData.</summary>
		public static void WriteArchive(string FileName, TStorageMetaData MetaData, IEnumerable<IStorageWriter> Writers, TWriteSettings Settings)
		{
			TArchiveWriteManager WriteManager = new TArchiveWriteManager();
			foreach (IStorageWriter Writer in Writers) Writer.Write(WriteManager, null);
			WriteManager.Save(FileName, MetaData, Settings);
		}
	}

	/// <summary>Reads one archive file.</summary>
	[TUnitName("StorageManagerUnit")]
	public class TArchiveReadManager : IReadManager
	{
		readonly string FFileName;
		ZipArchive FZip;
		IXMLDocument FIndex;
		TStorageMetaData FMetaData;

		public TArchiveReadManager(string FileName) { FFileName = FileName; }

		public TArchiveStatus GetArchiveStatus()
		{
			if (!File.Exists(FFileName)) return TArchiveStatus.asNotFound;
			try { Open(); }
			catch (InvalidDataException) { return TArchiveStatus.asNotArchive; }
			catch (EStorageException) { return TArchiveStatus.asNotArchive; }
			if ((File.GetAttributes(FFileName) & FileAttributes.ReadOnly) != 0) return TArchiveStatus.asReadOnly;
			try
			{
				using (new FileStream(FFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite)) { }
			}
			catch (UnauthorizedAccessException) { return TArchiveStatus.asWriteDenied; }
			catch (IOException) { return TArchiveStatus.asLocked; }
			return TArchiveStatus.asOk;
		}

		void Open()
		{
			if (FZip != null) return;
			FileStream F = new FileStream(FFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			try
			{
				FZip = new ZipArchive(F, ZipArchiveMode.Read);
				ZipArchiveEntry Index = FZip.GetEntry(TStorageManager.cIndexName);
				if (Index == null) throw new EStorageException("\"" + FFileName + "\" is not a storage archive.");
				using (Stream S = Index.Open()) FIndex = TStorageManager.LoadIndex(S);
				if (FIndex.GetDocumentElement() == null || FIndex.GetDocumentElement().GetNodeName() != "archive")
					throw new EStorageException("\"" + FFileName + "\" is not a storage archive.");
			}
			catch
			{
				Close();
				F.Dispose();
				throw;
			}
		}

		public TStorageMetaData GetMetaData()
		{
			if (FMetaData != null) return FMetaData;
			Open();
			FMetaData = new TStorageMetaData();
			IXMLNode Node = FIndex.GetDocumentElement().GetChildNodes().FindNode("metadata");
			if (Node != null)
			{
				FMetaData.Description = Attr(Node, "description");
				FMetaData.Password = Attr(Node, "password");
				FMetaData.AppVersion = Attr(Node, "app-version");
				double Date;
				if (double.TryParse(Attr(Node, "creation-date"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Date))
					FMetaData.CreationDate = (TDateTime)Date;
				IXMLNodeList Values = Node.GetChildNodes();
				for (int I = 0; I < Values.GetCount(); I++)
					if (Values.Get(I).GetNodeType() == TNodeType.ntElement)
						FMetaData.set_MetaData(Attr(Values.Get(I), "name"), Values.Get(I).GetText());
			}
			return FMetaData;
		}

		static string Attr(IXMLNode Node, string Name) { return Node.HasAttribute(Name) ? Convert.ToString(Node.GetAttribute(Name)) : ""; }

		public IXMLFileType GetIndex()
		{
			Open();
			return new TXMLEntryType(FIndex.GetDocumentElement());
		}

		public void CreateEntriesWithClass(string EntryType, Type EntryClass, TList List, out IXMLFileType FileType)
		{
			FileType = GetIndex();
			AddEntries(FileType.GetNode(), EntryType, EntryClass, List);
		}

		void AddEntries(IXMLNode Parent, string EntryType, Type EntryClass, TList List)
		{
			IXMLEntryType Index = new TXMLEntryType(Parent);
			for (int I = 0; I < Index.GetEntryCount(); I++)
			{
				IXMLEntryType Entry = Index.GetEntry(I);
				if (Entry.GetEntryType() == EntryType)
					List.Add(Activator.CreateInstance(EntryClass, Entry, GetMetaData()));
				AddEntries(Entry.GetNode(), EntryType, EntryClass, List);
			}
		}

		public void ReadEntry(TStorageReadEntry Entry, object aInfo)
		{
			Open();
			for (int I = 0; I < Entry.IndexNode.GetDataCount(); I++)
			{
				ZipArchiveEntry Data = FZip.GetEntry(Entry.IndexNode.GetDataName(I));
				if (Data == null) throw new EStorageException("The data \"" + Entry.IndexNode.GetDataName(I) + "\" of \"" + FFileName + "\" is missing.");
				TStream Block = new TMemoryStream();
				using (Stream S = Data.Open()) S.CopyTo(Block);
				Block.Position = 0;
				try { Entry.ReadData(ref Block, I, aInfo); }
				finally { Block.Free(); }
			}
		}

		/// <summary>Reads every top entry whose type has a registered read entry class, passing aInfo.</summary>
		public void ReadRegisteredEntries(object aInfo)
		{
			IXMLFileType Index = GetIndex();
			for (int I = 0; I < Index.GetEntryCount(); I++)
			{
				IXMLEntryType Entry = Index.GetEntry(I);
				Type EntryClass = TStorageManager.FindReadEntryClass(Entry.GetEntryType());
				if (EntryClass != null)
					ReadEntry((TStorageReadEntry)Activator.CreateInstance(EntryClass, Entry, GetMetaData()), aInfo);
			}
		}

		public void Close()
		{
			if (FZip != null) FZip.Dispose();
			FZip = null;
		}
	}

	/// <summary>Collects the entries and named files of an archive and writes it.</summary>
	[TUnitName("StorageManagerUnit")]
	public class TArchiveWriteManager : IWriteManager, IZipWriteManager
	{
		readonly Queue<KeyValuePair<IStorageWriteEntry, IXMLEntryType>> FEntries = new Queue<KeyValuePair<IStorageWriteEntry, IXMLEntryType>>();
		readonly List<KeyValuePair<string, byte[]>> FFiles = new List<KeyValuePair<string, byte[]>>();

		public void AddEntry(IStorageWriteEntry Entry, IXMLEntryType ParentEntry)
		{
			FEntries.Enqueue(new KeyValuePair<IStorageWriteEntry, IXMLEntryType>(Entry, ParentEntry));
		}

		public void Zip(TStream Stream, string Name)
		{
			MemoryStream Copy = new MemoryStream();
			Stream.Position = 0;
			Stream.CopyTo(Copy);
			FFiles.Add(new KeyValuePair<string, byte[]>(Name, Copy.ToArray()));
		}

		public void Save(string FileName, TStorageMetaData MetaData, TWriteSettings Settings)
		{
			IXMLDocument Index = new TXMLDocument(null);
			Index.LoadFromXML("<archive/>");
			IXMLNode Root = Index.GetDocumentElement();
			IXMLNode Meta = Root.AddChild("metadata");
			Meta.SetAttribute("description", MetaData.Description);
			Meta.SetAttribute("app-version", MetaData.AppVersion);
			Meta.SetAttribute("creation-date", ((double)MetaData.CreationDate).ToString("R", System.Globalization.CultureInfo.InvariantCulture));
			foreach (var Pair in MetaData.FValues)
			{
				IXMLNode Value = Meta.AddChild("value");
				Value.SetAttribute("name", Pair.Key);
				Value.SetText(Pair.Value);
			}
			int BlockNo = 0;
			var Blocks = new List<KeyValuePair<string, byte[]>>();
			while (FEntries.Count > 0)
			{
				var Item = FEntries.Dequeue();
				IStorageWriteEntry Entry = Item.Key;
				if (!Entry.OkToWrite()) continue;
				IXMLNode Node = (Item.Value == null ? Root : Item.Value.GetNode()).AddChild(TXMLEntryType.cEntry);
				Node.SetAttribute("type", Entry.GetEntryType() ?? "");
				Node.SetAttribute("description", Entry.GetDescription() ?? "");
				Entry.WriteToIndex(Node, Settings);
				for (TStream Block = Entry.WriteFirst(Settings); Block != null; Block = Entry.WriteNext(Settings))
				{
					string Name = "data/" + (++BlockNo);
					MemoryStream Copy = new MemoryStream();
					Block.Position = 0;
					Block.CopyTo(Copy);
					Block.Free();
					Blocks.Add(new KeyValuePair<string, byte[]>(Name, Copy.ToArray()));
					Node.AddChild(TXMLEntryType.cData).SetAttribute("name", Name);
				}
				Entry.WriteChildren(this, new TXMLEntryType(Node), Settings);
			}
			string TempName = FileName + ".tmp";
			using (FileStream F = new FileStream(TempName, FileMode.Create, FileAccess.Write))
			using (ZipArchive Zip = new ZipArchive(F, ZipArchiveMode.Create))
			{
				using (Stream S = Zip.CreateEntry(TStorageManager.cIndexName).Open()) Index.SaveToStream(S);
				foreach (var Block in Blocks) using (Stream S = Zip.CreateEntry(Block.Key).Open()) S.Write(Block.Value, 0, Block.Value.Length);
				foreach (var Named in FFiles) using (Stream S = Zip.CreateEntry(Named.Key).Open()) S.Write(Named.Value, 0, Named.Value.Length);
			}
			if (File.Exists(FileName))
			{
				if (TStorageManager.CreateBackup && !string.IsNullOrEmpty(TStorageManager.BackupPath) && !Settings.AutoSaveInProgress)
				{
					Directory.CreateDirectory(TStorageManager.BackupPath);
					File.Copy(FileName, Path.Combine(TStorageManager.BackupPath, Path.GetFileName(FileName)), true);
				}
				File.Delete(FileName);
			}
			File.Move(TempName, FileName);
		}
	}
}

namespace StorageManagerUnit.Units
{
	[TUnitName("StorageManagerUnit")]
	public sealed partial class StorageManagerUnit { }
}

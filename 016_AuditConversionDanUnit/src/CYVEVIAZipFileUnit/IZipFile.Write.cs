// The write side of CYVEVIAZipFileUnit's zip archive (TTemplateHandler.SaveTemplate, AuditWpTemplateArchive): whether an
// entry exists, deleting an entry and adding one from a stream. The archive is kept in memory (OpenArchive) and each change
// is written back to the archive's file at once, as there is no Close.
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace CYVEVIAZipFileUnit
{
	public partial interface IZipFile
	{
		bool EntryExists(string EntryName);
		void Delete(string EntryName);
		/// <summary>Adds Stream's content (from its position on) as the entry EntryName.</summary>
		void Zip(Stream Stream, string EntryName);
	}

	internal sealed partial class TZipFile
	{
		private sealed class TStreamSource : IStaticDataSource
		{
			private readonly Stream FStream;
			public TStreamSource(Stream AStream) { FStream = AStream; }
			public Stream GetSource() { return FStream; }
		}

		private string FFileName;
		private MemoryStream FMemory;

		/// <summary>The archive of FileName in a growable memory copy (empty when Create or when the file does not exist yet).</summary>
		private ZipFile OpenArchive(string FileName, bool Create)
		{
			FFileName = FileName;
			FMemory = new MemoryStream();
			if (!Create && File.Exists(FileName))
			{
				byte[] Data = File.ReadAllBytes(FileName);
				FMemory.Write(Data, 0, Data.Length);
				FMemory.Position = 0;
			}
			ZipFile Result = FMemory.Length == 0 ? ZipFile.Create(FMemory) : new ZipFile(FMemory);
			Result.IsStreamOwner = false;
			return Result;
		}

		private void Update(Action Change)
		{
			FZip.BeginUpdate(new MemoryArchiveStorage(FileUpdateMode.Direct), new DynamicDiskDataSource());
			Change();
			FZip.CommitUpdate();
			File.WriteAllBytes(FFileName, FMemory.ToArray());
		}

		public bool EntryExists(string EntryName) { return FZip.FindEntry(EntryName, true) >= 0; }

		public void Delete(string EntryName) { Update(() => FZip.Delete(EntryName)); }

		public void Zip(Stream Stream, string EntryName) { if (!Cache(Stream, EntryName)) Update(() => FZip.Add(new TStreamSource(Stream), EntryName)); }
	}
}

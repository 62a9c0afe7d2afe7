// CYVEVIAZipFileUnit (not in the tree): the archive opened on a file at once (GetZipFile(FileName)), and its cache
// (TWpTemplateArchive.SaveFile): with UseCache the added entries are kept and written by ZipCachedEntries in one go.
using System.Collections.Generic;
using System.IO;

namespace CYVEVIAZipFileUnit
{
	public partial interface IZipFile
	{
		bool UseCache { get; set; }
		void ZipCachedEntries();
	}

	public static partial class TZipFileFactory
	{
		public static IZipFile GetZipFile(string FileName)
		{
			IZipFile Result = new TZipFile();
			Result.Open(FileName, false);
			return Result;
		}
	}

	internal sealed partial class TZipFile
	{
		private readonly List<KeyValuePair<string, MemoryStream>> FCached = new List<KeyValuePair<string, MemoryStream>>();

		public bool UseCache { get; set; }

		/// <summary>Zip with UseCache: a copy of Stream's content (from its position on) waits for ZipCachedEntries.</summary>
		private bool Cache(Stream Stream, string EntryName)
		{
			if (!UseCache) return false;
			MemoryStream Copy = new MemoryStream();
			Stream.CopyTo(Copy);
			Copy.Position = 0;
			FCached.Add(new KeyValuePair<string, MemoryStream>(EntryName, Copy));
			return true;
		}

		public void ZipCachedEntries()
		{
			if (FCached.Count == 0) return;
			Update(() => { foreach (var Entry in FCached) FZip.Add(new TStreamSource(Entry.Value), Entry.Key); });
			FCached.Clear();
		}
	}
}

// File information lists (CyveviaFileInfoListUnit): the files a file selection dialog lists, and the
// arguments of the query that fetches them.
using System.Collections.Generic;

namespace CyveviaFileInfoListUnit
{
	public partial class TCyveviaFileInfo
	{
		public string AbsoluteFilePath = "";
		public string Description = "";
		public string LastChangedDateStr = "";
		public string FiscalYearId = "";
		public string ClientSsn = "";
		public string CreatedBy = "";
		public string ClientNumber = "";

		public void Assign(TCyveviaFileInfo ASource)
		{
			if (ASource == null)
				return;
			AbsoluteFilePath = ASource.AbsoluteFilePath;
			Description = ASource.Description;
			LastChangedDateStr = ASource.LastChangedDateStr;
			FiscalYearId = ASource.FiscalYearId;
			ClientSsn = ASource.ClientSsn;
			CreatedBy = ASource.CreatedBy;
			ClientNumber = ASource.ClientNumber;
		}

		public void Free()
		{
		}
	}

	public partial class TCyveviaFileInfoList
	{
		private readonly List<TCyveviaFileInfo> FItems = new List<TCyveviaFileInfo>();

		public int Count { get { return FItems.Count; } }
		public TCyveviaFileInfo get_Items(int AIndex) { return FItems[AIndex]; }
		public void Add(TCyveviaFileInfo AFileInfo) { FItems.Add(AFileInfo); }

		public void Free()
		{
		}
	}

	/// <summary>
	/// What to list: the file extension, the client's organisation number, the folder (or the bureau's
	/// client guid), the period as year * 100 + month (0: all), a search text, a filter and the administrator.
	/// </summary>
	public struct TCyveviaFileInfoQueryArgs
	{
		public string FileExtension;
		public string Ssn;
		public string Path;
		public int Period;
		public string SearchText;
		public int Filter;
		public string AdminGuid;

		public void PutValues(string AFileExtension, string ASsn, string APath, int APeriod, string ASearchText, int AFilter, string AAdminGuid)
		{
			FileExtension = AFileExtension;
			Ssn = ASsn;
			Path = APath;
			Period = APeriod;
			SearchText = ASearchText;
			Filter = AFilter;
			AdminGuid = AAdminGuid;
		}
	}
}

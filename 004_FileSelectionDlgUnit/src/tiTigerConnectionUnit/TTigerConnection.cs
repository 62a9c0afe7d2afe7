// Stand-in of the bureau server client (tiTigerConnectionUnit.TTigerConnection, "Tiger"): there is no bureau
// server here, so the connection stays local, logging in needs nothing, and the file list of a query is the
// list of the files of its folder.
using System;
using System.IO;
using CyveviaFileInfoListUnit;
using Elrevia.Delphi;

namespace tiTigerConnectionUnit
{
	public partial class TTigerConnection
	{
		private TServerState FServerState = TServerState.ssLocal;

		public string BureauAppName = "";
		public string AdministratorName = "";
		public string AdministratorPassword = "";

		public TServerState ServerState { get { return FServerState; } set { SetServerState(value); } }

		protected internal virtual void SetServerState(TServerState Value)
		{
			FServerState = Value;
		}

		public bool IsNetworkServerState()
		{
			return FServerState == TServerState.ssNetwork;
		}

		/// <summary>Without a bureau server there is nobody to log in to: the local files are used.</summary>
		public virtual bool Login()
		{
			return FServerState != TServerState.ssBureau;
		}

		/// <summary>No bureau server, so no bureau functionality is switched on.</summary>
		public virtual WordBool GetFunctionalityState(string AFunctionality)
		{
			return false;
		}

		public virtual string GetAdministratorGuid(string AAdministratorName)
		{
			return "";
		}

		public virtual void GetSystemFilterInfo(string AAdminGuid, out int AInfoValue, out WordBool AIsVersionWithOffice)
		{
			AInfoValue = 0;
			AIsVersionWithOffice = false;
		}

		/// <summary>
		/// The files of the query's folder with its extension ("*.*" or empty: all files), newest first; the
		/// description is the file name without extension. Null when the folder does not exist.
		/// </summary>
		public virtual TCyveviaFileInfoList GetFileInfoList(TCyveviaFileInfoQueryArgs AArgs)
		{
			if (string.IsNullOrEmpty(AArgs.Path) || !Directory.Exists(AArgs.Path))
				return null;
			string Extension = (AArgs.FileExtension ?? "").Trim();
			if (Extension.StartsWith("*"))
				Extension = Extension.Substring(1);
			var Files = new DirectoryInfo(AArgs.Path).GetFiles();
			Array.Sort(Files, (A, B) => B.LastWriteTime.CompareTo(A.LastWriteTime));
			var Result = new TCyveviaFileInfoList();
			foreach (FileInfo File in Files)
				if (Extension == "" || Extension == ".*" || string.Equals(File.Extension, Extension, StringComparison.OrdinalIgnoreCase))
					Result.Add(new TCyveviaFileInfo
					{
						AbsoluteFilePath = File.FullName,
						Description = Path.GetFileNameWithoutExtension(File.Name),
						LastChangedDateStr = Elrevia.Vcl.Units.SysUtils.DateTimeToStr((TDateTime)File.LastWriteTime)
					});
			return Result;
		}
	}
}

namespace tiTigerConnectionUnit.Units
{
	public static partial class tiTigerConnectionUnit
	{
		public static global::tiTigerConnectionUnit.TTigerConnection Tiger = new global::tiTigerConnectionUnit.TTigerConnection();

		public static bool IsBureauConnected()
		{
			return Tiger != null && Tiger.ServerState == global::tiTigerConnectionUnit.TServerState.ssBureau;
		}

		public static bool IsBureauUsed()
		{
			return IsBureauConnected();
		}
	}
}

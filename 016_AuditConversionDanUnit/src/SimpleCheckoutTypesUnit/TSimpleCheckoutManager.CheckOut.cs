// The simple check-out's own actions (not in the tree), as the file list and the options dialog call them: a network
// file is checked out by copying it to the local folder and marking it (the marker "<file>.checkout" that IsCheckedOut
// reads), checked in by copying the local copy back and removing both, and a check-out is undone by removing them.
using System;
using System.IO;

namespace SimpleCheckoutTypesUnit
{
	public partial class TSimpleCheckoutManager
	{
		public void CheckOut(string NetworkPath, string NetworkFilePath)
		{
			string LocalFilePath = "";
			GetLocalFilePathFromNetworkFilePath(NetworkPath, NetworkFilePath, ref LocalFilePath);
			Directory.CreateDirectory(Path.GetDirectoryName(LocalFilePath));
			File.Copy(NetworkFilePath, LocalFilePath, true);
			File.WriteAllLines(NetworkFilePath + ".checkout", new[] { "user=" + UserName, "time=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
		}

		/// <summary>FilePath is the network file or its local copy.</summary>
		public void CheckIn(string NetworkPath, string FilePath)
		{
			string NetworkFilePath = NetworkFileOf(NetworkPath, FilePath), LocalFilePath = "";
			GetLocalFilePathFromNetworkFilePath(NetworkPath, NetworkFilePath, ref LocalFilePath);
			if (File.Exists(LocalFilePath))
			{
				File.Copy(LocalFilePath, NetworkFilePath, true);
				File.Delete(LocalFilePath);
			}
			File.Delete(NetworkFilePath + ".checkout");
		}

		public void UndoCheckout(string NetworkPath, string FilePath)
		{
			string NetworkFilePath = NetworkFileOf(NetworkPath, FilePath), LocalFilePath = "";
			GetLocalFilePathFromNetworkFilePath(NetworkPath, NetworkFilePath, ref LocalFilePath);
			File.Delete(LocalFilePath);
			File.Delete(NetworkFilePath + ".checkout");
		}

		string NetworkFileOf(string NetworkPath, string FilePath)
		{
			if (!FileInLocalPath(FilePath)) return FilePath;
			return Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(NetworkPath) + Path.GetFullPath(FilePath).Substring(Path.GetFullPath(GetCheckoutFolder(true)).Length);
		}

		/// <summary>True when the network folder and the local folder lie one inside the other.</summary>
		public bool CheckifNetworkAndLocalPathsPartOfEachOver(string NetworkPath)
		{
			string Local = GetCheckoutFolder(true);
			return InFolder(NetworkPath, Local) || InFolder(Local, Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(NetworkPath));
		}

		/// <summary>Makes the local folder when a check-out state uses it.</summary>
		public void NeededToCreateLocalDir()
		{
			if (State != TSimpleCheckoutState.scoOff)
				Directory.CreateDirectory(GetCheckoutFolder(true));
		}
	}
}

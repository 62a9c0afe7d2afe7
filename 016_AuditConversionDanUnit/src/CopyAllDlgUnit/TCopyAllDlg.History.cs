// Missing pieces of TCopyAllDlg (CopyAllDlgUnit; not in the tree): its class reference ya (the Self of DlgCopyAll) and
// the two helpers DlgCopyAll calls to fill a path combo box from a path history and to put a confirmed path at the top
// of it. The histories are kept in the program's settings, one comma text per history id.
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using CYVEVIASettingsUnit;

namespace CopyAllDlgUnit
{
	public partial class TCopyAllDlg
	{
		[ComVisible(false)]
		public partial class MetaTCopyAllDlg : TForm.FormClassRef
		{
			public MetaTCopyAllDlg() { FInstanceTypeHandle = typeof(TCopyAllDlg).TypeHandle; FClassParent = TForm.FormClassRef.Instance; }
		}

		const string cHistorySection = "PathHistory";
		const int cMaxHistory = 10;

		static TStringList ReadHistory(byte HistId)
		{
			TStringList List = new TStringList();
			List.CommaText = TMEPSettings.GetInstance().ReadString(cHistorySection, "History" + HistId, "", false);
			return List;
		}

		/// <summary>Fills ComboBox with the paths of history HistId, with Dir as its text.</summary>
		static void bhh(ref CopyHistoryId HisList, byte HistId, TComboBox ComboBox, string Dir)
		{
			TStringList List = ReadHistory(HistId);
			try
			{
				ComboBox.Items.Assign(List);
				ComboBox.Text = Dir;
			}
			finally
			{
				List.Free();
			}
		}

		/// <summary>Puts Dir at the top of history HistId (once), keeping the newest paths.</summary>
		static void bhi(ref CopyHistoryId HisList, byte HistId, string Dir)
		{
			TStringList List = ReadHistory(HistId);
			try
			{
				int I = List.IndexOf(Dir);
				if (I >= 0) List.Delete(I);
				List.Insert(0, Dir);
				while (List.Count > cMaxHistory) List.Delete(List.Count - 1);
				TMEPSettings.GetInstance().WriteString(cHistorySection, "History" + HistId, List.CommaText, false);
			}
			finally
			{
				List.Free();
			}
		}
	}
}

// ShareFileNamesFormUnit.TShareFileNamesForm (not in the tree): the assignment page's sharing dialog. It lists the copy of
// the audit file each user gets (one per user the topics are given to) before the copies are written. A copy is named
// after the shared file and its user ("Revision - Hans Hansen.wka"), so the merge's file list (TSharedFileListForm,
// which looks for "*<file>*.wka") finds it again.
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace ShareFileNamesFormUnit
{
	/// <summary>A user's copy: the user and the name of the file written for them.</summary>
	public class TShareFileName
	{
		public string UserName = "";
		public string UserGuid = "";
		public string FileName = "";
	}

	/// <summary>The copies, one per user (a user given several topics gets one copy).</summary>
	public class TShareFileNames
	{
		readonly System.Collections.Generic.List<TShareFileName> FItems = new System.Collections.Generic.List<TShareFileName>();
		internal string FBaseFileName = "";

		public int Count { get { return FItems.Count; } }
		public TShareFileName this[int Index] { get { return FItems[Index]; } }

		public void Add(string UserName, string UserGuid)
		{
			if (string.IsNullOrEmpty(UserGuid) || FItems.Exists(I => I.UserGuid == UserGuid))
				return;
			FItems.Add(new TShareFileName { UserName = UserName, UserGuid = UserGuid });
			Rename();
		}

		internal void Rename()
		{
			foreach (TShareFileName Item in FItems)
				Item.FileName = Elrevia.Vcl.Units.SysUtils.ChangeFileExt(FBaseFileName, "") + " - " + Item.UserName + Elrevia.Vcl.Units.SysUtils.ExtractFileExt(FBaseFileName);
		}
	}

	[TUnitName("ShareFileNamesFormUnit")]
	public partial class TShareFileNamesForm : TForm
	{
		public TLabel Info_Label;
		public TListBox Files_ListBox;
		public TButton OKButton;
		public TButton CancelButton;
		internal readonly TShareFileNames FFiles = new TShareFileNames();

		public TShareFileNamesForm(Component AOwner) : base(AOwner)
		{
			CreateControls();
		}

		public TShareFileNames Files { get { return FFiles; } }

		/// <summary>The shared file's name; the copies are named after it.</summary>
		public string FileName
		{
			get { return FFiles.FBaseFileName; }
			set { FFiles.FBaseFileName = value ?? ""; FFiles.Rename(); }
		}

		public new int ShowModal()
		{
			Files_ListBox.Items.Clear();
			for (int I = 0; I < FFiles.Count; I++)
				Files_ListBox.Items.Add(FFiles[I].UserName + ": " + FFiles[I].FileName);
			return base.ShowModal();
		}
	}
}

using System;
using System.IO;
using System.Windows.Forms;
using FileSelectionDlgUnit;
using Xunit;

namespace FileSelectionDlgUnit.Tests
{
	public class FileSelectionFormTests : IDisposable
	{
		private readonly string FFolder = Path.Combine(Path.GetTempPath(), "filesel_" + Guid.NewGuid().ToString("N"));

		public FileSelectionFormTests()
		{
			Directory.CreateDirectory(FFolder);
			foreach (string Name in new[] { "Kunde A.wka", "Kunde B.wka", "Notat.txt" })
				File.WriteAllText(Path.Combine(FFolder, Name), Name);
		}

		public void Dispose()
		{
			Directory.Delete(FFolder, true);
		}

		private TFileSelectionSettings Settings()
		{
			var Extensions = new Elrevia.Vcl.TStringList();
			Extensions.CommaText = ".wka,.txt";
			var Result = new TFileSelectionSettings(Extensions, TFileType.ftOpenFile);
			Result.LocalPath = FFolder;
			Result.OnGetFileInfoList = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.GetFileInfoList;
			return Result;
		}

		/// <summary>Runs the dialog and, once it is shown, AUser on it as a user would.</summary>
		private static string RunDialog(TFileSelectionSettings ASettings, Action<TFileSelectionForm> AUser)
		{
			var Timer = new Timer { Interval = 200 };
			Timer.Tick += (s, e) =>
			{
				var Form = System.Linq.Enumerable.LastOrDefault(System.Linq.Enumerable.OfType<TFileSelectionForm>(Application.OpenForms));
				if (Form == null || !Form.Visible)
					return;
				Timer.Stop();
				try { AUser(Form); }
				finally { if (Form.Visible) Form.Close(); }
			};
			Timer.Start();
			try
			{
				return TFileSelectionForm.ShowDlg(TFileSelectionForm.MetaTFileSelectionForm.Instance, ASettings);
			}
			finally
			{
				Timer.Dispose();
			}
		}

		[Fact]
		public void ListsTheLocalFilesOfTheChosenTypeAndOpensTheSelectedOne()
		{
			int Listed = 0;
			string Chosen = RunDialog(Settings(), Form =>
			{
				Listed = Form.ListView.Items.Count;
				Form.ListView.Items[0].Selected = true;
				Form.OpenAction.Execute();
			});

			Assert.Equal(2, Listed);
			Assert.Equal(FFolder, Path.GetDirectoryName(Chosen));
			Assert.EndsWith(".wka", Chosen);
		}

		[Fact]
		public void TheFilterAndTheFileTypeChangeTheList()
		{
			var Settings = this.Settings();
			Settings.OnFillList4 = (FileName, K3) => !K3 || FileName.EndsWith("A.wka");
			int Filtered = -1, OtherType = -1;
			RunDialog(Settings, Form =>
			{
				Form.K3CheckBox.Checked = true;
				Form.K3CheckBoxClick(Form.K3CheckBox);
				Filtered = Form.ListView.Items.Count;
				Form.K3CheckBox.Checked = false;
				Form.FileExtentionComboBox.ItemIndex = 1;
				Form.FileExtentionComboBoxChange(Form.FileExtentionComboBox);
				OtherType = Form.ListView.Items.Count;
			});

			Assert.Equal(1, Filtered);
			Assert.Equal(1, OtherType);
		}
	}
}

// AuditWpRoutinesUnit.TWpDlg (not in the tree): the word-processor window a document of the audit file opens in (the
// work paper's query reports). The word processor itself is not in the tree: the window shows the document (RTF)
// in a rich edit and, closed with OK, keeps the edited text in the document and marks the file changed.
using BaseAppStorageUnit;
using WordProcessorModelUnit;

namespace AuditWpRoutinesUnit
{
	public static class TWpDlg
	{
		public static bool ShowDlg(TBaseAppStorageUnit AppStorageUnit, TWordProcessorModel WpModel)
		{
			if (WpModel == null) return false;
			using (var Form = new System.Windows.Forms.Form { Text = WpModel.Title, Width = 800, Height = 600 })
			using (var Editor = new System.Windows.Forms.RichTextBox { Dock = System.Windows.Forms.DockStyle.Fill })
			using (var Ok = new System.Windows.Forms.Button { Text = "OK", Dock = System.Windows.Forms.DockStyle.Bottom, DialogResult = System.Windows.Forms.DialogResult.OK })
			{
				WpModel.Document.Position = 0;
				if (WpModel.Document.Size > 0)
					Editor.LoadFile(new System.IO.MemoryStream(WpModel.Document.ToArray()), System.Windows.Forms.RichTextBoxStreamType.RichText);
				Form.Controls.Add(Editor);
				Form.Controls.Add(Ok);
				Form.AcceptButton = Ok;
				if (Form.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
				var Rtf = new System.IO.MemoryStream();
				Editor.SaveFile(Rtf, System.Windows.Forms.RichTextBoxStreamType.RichText);
				WpModel.Document.Clear();
				WpModel.Document.Write(Rtf.ToArray(), 0, (int)Rtf.Length);
				WpModel.ModelManager.SetChanged();
				return true;
			}
		}
	}
}

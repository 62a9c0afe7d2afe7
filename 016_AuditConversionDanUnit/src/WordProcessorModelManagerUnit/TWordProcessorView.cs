// The word-processor window a document opens in from the navigation tree (TWpItemMd.Execute shows the document through
// the view manager; the word processor of unit WordProcessorModelManagerUnit is not in the tree): the manager's view,
// the document (RTF) in a rich edit in the main window's view container, read-only when the options say so; the edits
// go into the document (and the file is marked changed) when the view is saved to its model.
using System.Windows.Forms;
using DataModelTypes;
using WordProcessorModelUnit;

namespace WordProcessorModelManagerUnit
{
	public partial class TWordProcessorModelManager
	{
		protected internal override IMEPView CreateView(System.ComponentModel.Component AOwner, IMEPModel Model, object Options, IMEPView CurrentView)
		{
			return new TWordProcessorView();
		}
	}

	[Elrevia.Delphi.TUnitName("WordProcessorModelManagerUnit")]
	public partial class TWordProcessorView : IMEPView
	{
		internal readonly RichTextBox FEditor = new RichTextBox { Dock = DockStyle.Fill, Name = "WordProcessorEditor" };
		internal TWordProcessorModel FModel;

		public RichTextBox Editor => FEditor;
		public object GetInstance() { return this; }
		public void Embed(Elrevia.Vcl.TWinControl Container) { Container.Controls.Add(FEditor); }
		public void Disembed() { if (FEditor.Parent != null) FEditor.Parent.Controls.Remove(FEditor); }
		public object GetModel() { return FModel; }

		public void SetModel(object aModel, object aOptions)
		{
			FModel = (TWordProcessorModel)aModel;
			WordProcessorViewOptionsUnit.TWordProcessorViewOptions Options = aOptions as WordProcessorViewOptionsUnit.TWordProcessorViewOptions;
			FEditor.Clear();
			if (FModel.Document.Size > 0)
				FEditor.LoadFile(new System.IO.MemoryStream(FModel.Document.ToArray()), RichTextBoxStreamType.RichText);
			FEditor.ReadOnly = Options != null && Options.ReadOnly;
			FEditor.Modified = false;
		}

		public void ViewOpen() { }

		public void SaveDataToModel()
		{
			if (FModel == null || FEditor.ReadOnly || !FEditor.Modified) return;
			System.IO.MemoryStream Rtf = new System.IO.MemoryStream();
			FEditor.SaveFile(Rtf, RichTextBoxStreamType.RichText);
			FModel.Document.Clear();
			FModel.Document.Write(Rtf.ToArray(), 0, (int)Rtf.Length);
			FModel.ModelManager.SetChanged();
			FEditor.Modified = false;
		}

		public void ViewClose(TViewResult ModalViewResult) { }
		public void AddObserver(IMEPViewObserver Observer) { }
		public void RemoveObserver(IMEPViewObserver Observer) { }
		public void FreeInterface(out object ObjectReference) { ObjectReference = FEditor; }

		public void Print(bool PreView)
		{
			AuditAppUnit.Units.AuditAppUnit.AuditApp.Reports.Print(FModel.ModelManager.StorageUnit == null ? null : AuditAppUnit.Units.AuditAppUnit.AuditApp.AuditStorageUnitList.Find(FModel.ModelManager.StorageUnit.Id), FModel, PreView ? CyveviaSystemTypes.TReportBehaviour.rbPreview : CyveviaSystemTypes.TReportBehaviour.rbPrint, 1);
		}

		public string GetHelpId() { return ""; }
	}
}

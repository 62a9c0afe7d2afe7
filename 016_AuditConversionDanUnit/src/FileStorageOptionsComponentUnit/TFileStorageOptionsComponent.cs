// The file storage's options and events (unit FileStorageOptionsComponentUnit, not in the tree): the application
// sets them once (TAuditApp.InitAppFileSystem); each storage unit's file storage takes a copy.
using System.ComponentModel;
using Elrevia.Delphi;
using StorageTypes;

namespace FileStorageOptionsComponentUnit
{
	public delegate bool TOkToWriteEvent(object Sender);
	public delegate bool TInitFileNameEvent(object Sender, ref string FileName, bool SaveAs);
	public delegate void TInitMetaDataEvent(object Sender, TStorageMetaData MetaData);
	public delegate void TSaveEvent(object Sender, ref string FileName, ref bool Cancel, bool SaveAs);
	public delegate void TValidateEvent(TStorageMetaData MetaData, bool Reading);
	public delegate void TKeepOldValuesEvent(TStorageMetaData OldMetaData, TStorageMetaData NewMetaData);
	public delegate bool TOkToOverwriteEvent(object Sender, string FileName, bool SaveAs);
	public delegate void TPreOpenEvent(object Sender, string FileName, ref bool Cancel);
	public delegate void TPostOpenEvent(object Sender, string FileName, TStorageMetaData MetaData);
	public delegate void TPreReadEvent(IReadManager aReadManager, object aInfo);
	public delegate void TPostReadEvent(IReadManager aReadManager, object aInfo, bool ReadingOk);
	public delegate bool TUseExtPathComposeEvent(object Sender, ref string FileName, ref bool ResultOk);
	public delegate bool TPostPathEvent(object Sender, ref string FileName, bool Reading);

	[TUnitName("FileStorageOptionsComponentUnit")]
	public class TFileStorageOptionsComponent : Component
	{
		public string DialogFileFilter = "";
		public string DefaultFileExtention = "";
		public bool AddToMRUOnSave;
		public bool AddToMRUOnOpen;
		public TOkToWriteEvent OnOkToWrite;
		public TInitFileNameEvent OnInitFileName;
		public TInitMetaDataEvent OnInitMetaData;
		public TSaveEvent OnPreSave;
		public TSaveEvent OnPostSave;
		public TValidateEvent OnValidate;
		public TKeepOldValuesEvent OnKeepOldValues;
		public TOkToOverwriteEvent OnOkToOverwriteEvent;
		public TPreOpenEvent OnPreOpen;
		public TPostOpenEvent OnPostOpen;
		public TPreReadEvent OnPreRead;
		public TPostReadEvent OnPostRead;
		public TUseExtPathComposeEvent OnUseExtPathCompose;
		public TPostPathEvent OnPostPath;

		/// <summary>A copy with the same settings and events (each file storage keeps its own).</summary>
		public TFileStorageOptionsComponent Copy() { return (TFileStorageOptionsComponent)MemberwiseClone(); }

		public void Free() { Dispose(); }
	}
}

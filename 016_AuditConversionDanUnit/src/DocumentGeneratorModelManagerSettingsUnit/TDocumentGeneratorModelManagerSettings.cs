// Unit DocumentGeneratorModelManagerSettingsUnit (not in the tree): the settings of the document generator's model
// manager, i.e. what the application tells it: its options and the handlers it asks for templates, paths, data
// and notifies of created/deleted templates. TDocumentGeneratorModelManager derives from it; the application copies its
// settings component into it (TAuditApp.InitModelManager -> TDocumentGeneratorModelManagerSettingsComponent.UpdateSettings).
using Elrevia.Delphi;
using DocumentGeneratorModelUnit;

namespace DocumentGeneratorModelManagerSettingsUnit
{
	public delegate string TGetTemplatePathsEvent();
	public delegate string TGetTemplateDgdFileEvent(TDocumentGeneratorModel aModel, ref bool DeleteDgdFile);
	public delegate bool THasTemplateDgdFileEvent(TDocumentGeneratorModel aModel);
	public delegate void TGetDataProviderEvent(TDocumentGeneratorModel aModel, DataProviderInterfaceUnit.IDataProvider DataProvider);
	public delegate int TGetDelfRootIdEvent(TDocumentGeneratorModel aModel);
	public delegate void TModelCreatedEvent(TDocumentGeneratorModel aModel);
	public delegate void TModelDeletedEvent(int StorageUnitId, int Identifier);
	/// <summary>The handlers the application leaves unset (import/external group settings, pre/post compile, ok to write).</summary>
	public delegate void TDocumentGeneratorModelEvent(TDocumentGeneratorModel aModel);
	public delegate string TGetInterfacesUsedEvent(TDocumentGeneratorModel aModel);

	[TUnitName("DocumentGeneratorModelManagerSettingsUnit")]
	public partial class TDocumentGeneratorModelManagerSettings : CYVEVIAModelManagerUnit.TMEPModelManager
	{
		public bool SystemTemplate;
		public bool ExtendedEdit;
		public bool UseTextLogo;
		public bool UseSumFieldAddress;
		public TGetInterfacesUsedEvent OnGetInterfacesUsed;
		public TDocumentGeneratorModelEvent OnGetImportGroupSettings;
		public TDocumentGeneratorModelEvent OnGetExternalGroupSettings;
		public TGetTemplatePathsEvent OnGetTemplatePaths;
		public TGetTemplateDgdFileEvent OnGetTemplateDgdFile;
		public THasTemplateDgdFileEvent OnHasTemplateDgdFile;
		public TDocumentGeneratorModelEvent OnPreCompileEvent;
		public TDocumentGeneratorModelEvent OnPostCompileEvent;
		public TGetDataProviderEvent OnGetDataProvider;
		public TGetDelfRootIdEvent OnGetDelfRootId;
		public TDocumentGeneratorModelEvent OnOkToWrite;
		public TModelCreatedEvent OnModelCreated;
		public TModelDeletedEvent OnModelDeleted;
	}
}

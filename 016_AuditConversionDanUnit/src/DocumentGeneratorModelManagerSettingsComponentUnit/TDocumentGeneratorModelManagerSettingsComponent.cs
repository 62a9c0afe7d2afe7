// Unit DocumentGeneratorModelManagerSettingsComponentUnit (not in the tree): the application's component holding the
// document generator settings (TAuditApp.InitializeDgdSettingsComponent fills it); UpdateSettings copies them into
// each document generator model manager a storage unit creates.
using Elrevia.Delphi;
using DocumentGeneratorModelManagerSettingsUnit;

namespace DocumentGeneratorModelManagerSettingsComponentUnit
{
	[TUnitName("DocumentGeneratorModelManagerSettingsComponentUnit")]
	public partial class TDocumentGeneratorModelManagerSettingsComponent : Elrevia.Vcl.TComponent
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

		public TDocumentGeneratorModelManagerSettingsComponent(System.ComponentModel.Component AOwner) : base(AOwner) { }

		public void UpdateSettings(TDocumentGeneratorModelManagerSettings Settings)
		{
			Settings.SystemTemplate = SystemTemplate;
			Settings.ExtendedEdit = ExtendedEdit;
			Settings.UseTextLogo = UseTextLogo;
			Settings.UseSumFieldAddress = UseSumFieldAddress;
			Settings.OnGetInterfacesUsed = OnGetInterfacesUsed;
			Settings.OnGetImportGroupSettings = OnGetImportGroupSettings;
			Settings.OnGetExternalGroupSettings = OnGetExternalGroupSettings;
			Settings.OnGetTemplatePaths = OnGetTemplatePaths;
			Settings.OnGetTemplateDgdFile = OnGetTemplateDgdFile;
			Settings.OnHasTemplateDgdFile = OnHasTemplateDgdFile;
			Settings.OnPreCompileEvent = OnPreCompileEvent;
			Settings.OnPostCompileEvent = OnPostCompileEvent;
			Settings.OnGetDataProvider = OnGetDataProvider;
			Settings.OnGetDelfRootId = OnGetDelfRootId;
			Settings.OnOkToWrite = OnOkToWrite;
			Settings.OnModelCreated = OnModelCreated;
			Settings.OnModelDeleted = OnModelDeleted;
		}
	}
}

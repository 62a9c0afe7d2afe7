// Unit WordProcessorModelManagerSettingsUnit (not in the tree): the settings of the word processor's model manager, as
// the application's settings component (TWordProcessorModelManagerSettingsComponent) copies them in: the handlers it
// notifies of created/deleted documents (TAuditApp.WpCreatedNotification, WpDeletedNotification).
// TWordProcessorModelManager derives from it.
using Elrevia.Delphi;
using WordProcessorModelUnit;

namespace WordProcessorModelManagerSettingsUnit
{
	public delegate void TModelCreatedEvent(TWordProcessorModel aModel);
	public delegate void TModelDeletedEvent(int StorageUnitId, int Identifier);

	[TUnitName("WordProcessorModelManagerSettingsUnit")]
	public partial class TWordProcessorModelManagerSettings : CYVEVIAModelManagerUnit.TMEPModelManager
	{
		public TModelCreatedEvent OnModelCreated;
		public TModelDeletedEvent OnModelDeleted;
	}
}

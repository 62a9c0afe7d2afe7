// Unit WordProcessorModelManagerSettingsComponentUnit (not in the tree): the application's component holding the word
// processor settings (the handlers of created/deleted documents TAuditApp gives it); UpdateSettings copies them into
// each word processor model manager a storage unit creates.
using Elrevia.Delphi;
using WordProcessorModelManagerSettingsUnit;

namespace WordProcessorModelManagerSettingsComponentUnit
{
	[TUnitName("WordProcessorModelManagerSettingsComponentUnit")]
	public partial class TWordProcessorModelManagerSettingsComponent : Elrevia.Vcl.TComponent
	{
		public TModelCreatedEvent OnModelCreated;
		public TModelDeletedEvent OnModelDeleted;

		public TWordProcessorModelManagerSettingsComponent(System.ComponentModel.Component AOwner) : base(AOwner) { }

		public void UpdateSettings(TWordProcessorModelManagerSettings Settings)
		{
			Settings.OnModelCreated = OnModelCreated;
			Settings.OnModelDeleted = OnModelDeleted;
		}
	}
}

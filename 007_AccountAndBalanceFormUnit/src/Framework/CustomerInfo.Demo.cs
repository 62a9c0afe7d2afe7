// CustomerInfoUnit.TCustomerInfo (see CyveviaSystemTypes.cs), the member 016's TAuditApp reads: whether a demo licence
// may save files. Off unless the licence information turns it on: a demo cannot save.
namespace CustomerInfoUnit
{
	public partial class TCustomerInfo
	{
		public bool DemoOkToSave;
	}
}

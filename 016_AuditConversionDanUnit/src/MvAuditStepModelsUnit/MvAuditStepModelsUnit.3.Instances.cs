// The instance fields of class references in MvAuditStepModelsUnit.3.cs whose static constructors set them (the
// translator did not declare them): TAccountConnections', TCustomerExtensions' and the work paper model's
// (kept as PostAccountLookup, as TMvDocumentationGuideModel reads it).
namespace CompDataUnit
{
	public partial class TAccountConnections
	{
		public partial class AccountConnectionsFactory { public static AccountConnectionsFactory Instance; }
	}
}

namespace AuditBasicUnit
{
	public partial class TCustomerExtensions
	{
		public partial class CustomerExtensionsFactory { public static CustomerExtensionsFactory Instance; }
	}
}

namespace MvWorkPaperUnit
{
	public partial class TMvWorkPaperModel
	{
		public partial class MvWorkPaperModelFactory { public static MvWorkPaperModelFactory PostAccountLookup; }
	}
}

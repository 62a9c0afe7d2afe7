// The instance fields of class references in MvAuditStepModelsUnit.ClassRefs.cs whose static constructors set them (the
// translator did not declare them; where the base class has an Instance, the static constructor set the base's, putting
// the wrong class reference there): TAccountConnections', TCustomerExtensions', the work paper model's (kept as
// PostAccountLookup, as TMvDocumentationGuideModel reads it), TReWriteXmlParam's, TWorkpaperItemMd's, the print nodes',
// the checklist model's (also read as MvCheckListModelFactoryInstance) and the risk frame's.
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

namespace MvAuditStepModelsUnit
{
	public partial class TReWriteXmlParam
	{
		public partial class ReWriteXmlParamFactory { public static new ReWriteXmlParamFactory Instance; }
	}
}

namespace MvNavigationTreeUnit
{
	public partial class TWorkpaperItemMd
	{
		public partial class WorkpaperClassRef { public static new WorkpaperClassRef Instance; }
	}
}

namespace RePrintTreeClassUnit
{
	public partial class TAuditFormPrintNode
	{
		public partial class AuditFormPrintNodeFactory { public static new AuditFormPrintNodeFactory Instance; }
	}

	public partial class TRePrintNode
	{
		public partial class RePrintNodeFactory { public static new RePrintNodeFactory Instance; }
	}
}

namespace MvCheckListUnit
{
	public partial class TMvCheckListModel
	{
		public partial class MvCheckListModelFactory
		{
			public static new MvCheckListModelFactory Instance;
			public static MvCheckListModelFactory MvCheckListModelFactoryInstance { get { return Instance; } }
		}
	}
}

namespace RiskFrameUnit
{
	public partial class TRisk_Frame
	{
		public partial class RiskFrameFactory { public static new RiskFrameFactory Instance; }
	}
}

// The class references of TBaseWpTemplateArchive and TWpTemplateArchive (not in the tree): the Self of their class
// methods (TWpTemplateArchive.ChangeTemplateArchiveName is called with WpTemplateArchiveFactory.DefaultInstance).
using Elrevia.Delphi;

namespace AuditWpTemplateArchiveUnit
{
	public abstract partial class TBaseWpTemplateArchive
	{
		public partial class BaseWpTemplateArchiveFactory : ObjectClassRef
		{
			public static readonly BaseWpTemplateArchiveFactory Instance = new BaseWpTemplateArchiveFactory { FInstanceTypeHandle = typeof(TBaseWpTemplateArchive).TypeHandle };
		}
	}

	public partial class TWpTemplateArchive
	{
		public partial class WpTemplateArchiveFactory : BaseWpTemplateArchiveFactory
		{
			public static readonly WpTemplateArchiveFactory DefaultInstance = new WpTemplateArchiveFactory { FInstanceTypeHandle = typeof(TWpTemplateArchive).TypeHandle };
		}
	}
}

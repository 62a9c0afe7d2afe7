// The class references (Delphi metaclass objects) of CommandHelper, ConnectionHelper and ConnectionHolder.
using Elrevia.Delphi;

namespace Elrevia.Web
{
	public partial class CommandHelper
	{
		public partial class MetaClass : TClass
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(CommandHelper).TypeHandle; }
		}

		/// <summary>Other names the callers use for the same class reference: Meta.Instance.</summary>
		public abstract partial class Meta : MetaClass { }
	}

	public partial class ConnectionHelper
	{
		public partial class MetaClass : TClass
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(ConnectionHelper).TypeHandle; }
		}
	}

	public partial class ConnectionHolder
	{
		public partial class MetaClass : TClass
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass() { FInstanceTypeHandle = typeof(ConnectionHolder).TypeHandle; }
		}
	}
}

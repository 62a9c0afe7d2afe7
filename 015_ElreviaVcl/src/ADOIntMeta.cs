// The metaclasses of the ADOInt Co* classes (class of CoConnection, ...), which the translated unit names as the
// Self parameter of its class methods.
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public partial class CoConnection
	{
		public partial class ConnectionSelf : TClass
		{
			public static ConnectionSelf Instance = new ConnectionSelf();
			public ConnectionSelf() { FInstanceTypeHandle = typeof(CoConnection).TypeHandle; }
		}
	}

	public partial class CoCommand
	{
		public partial class CommandSelf : TClass
		{
			public static CommandSelf Instance = new CommandSelf();
			public CommandSelf() { FInstanceTypeHandle = typeof(CoCommand).TypeHandle; }
		}
	}

	public partial class CoRecordset
	{
		public partial class RecordsetSelf : TClass
		{
			public static RecordsetSelf Instance = new RecordsetSelf();
			public RecordsetSelf() { FInstanceTypeHandle = typeof(CoRecordset).TypeHandle; }
		}
	}

	public partial class CoParameter
	{
		public partial class ParameterSelf : TClass
		{
			public static ParameterSelf Instance = new ParameterSelf();
			public ParameterSelf() { FInstanceTypeHandle = typeof(CoParameter).TypeHandle; }
		}
	}
}

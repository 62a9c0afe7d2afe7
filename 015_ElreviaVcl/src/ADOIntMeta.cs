// The metaclasses of the ADOInt Co* classes (class of CoConnection, ...), which the translated unit names as the
// Self parameter of its class methods.
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public partial class CoConnection
	{
		public partial class ConnectionSelf : TClass
		{
			public static ConnectionSelf __nb235c1e93c71e7796b98d39c = new ConnectionSelf();
			public ConnectionSelf() { FInstanceTypeHandle = typeof(CoConnection).TypeHandle; }
		}
	}

	public partial class CoCommand
	{
		public partial class CommandSelf : TClass
		{
			public static CommandSelf __nb235c1e93c71e7796b98d39c = new CommandSelf();
			public CommandSelf() { FInstanceTypeHandle = typeof(CoCommand).TypeHandle; }
		}
	}

	public partial class CoRecordset
	{
		public partial class RecordsetSelf : TClass
		{
			public static RecordsetSelf __nb235c1e93c71e7796b98d39c = new RecordsetSelf();
			public RecordsetSelf() { FInstanceTypeHandle = typeof(CoRecordset).TypeHandle; }
		}
	}

	public partial class CoParameter
	{
		public partial class ParameterSelf : TClass
		{
			public static ParameterSelf __nb235c1e93c71e7796b98d39c = new ParameterSelf();
			public ParameterSelf() { FInstanceTypeHandle = typeof(CoParameter).TypeHandle; }
		}
	}
}

// Replacement of the dbExpress framework's unit classes (Elrevia.Data.Units.*) the parts initialize or read
// resource strings from: DBXCommon, DBXTrace, DBXPool, DBXDynalink and the read-only metadata units of the drivers.
namespace Elrevia.Data.Units
{
	public sealed partial class DBXCommon
	{
		public const string SInvalidTransaction = "Invalid transaction object";
	}
	public sealed partial class DBXTrace { }
	public sealed partial class DBXPool { }
	public sealed partial class DBXDynalink { }
	public sealed partial class DBXInformixReadOnlyMetaData { }
	public sealed partial class DBXInterbaseReadOnlyMetaData { }
	public sealed partial class DBXDb2ReadOnlyMetaData { }
	public sealed partial class DBXMsSqlReadOnlyMetaData { }
	public sealed partial class DBXMySqlReadOnlyMetaData { }
	public sealed partial class DBXOracleReadOnlyMetaData { }
	public sealed partial class DBXSybaseASAReadOnlyMetaData { }
	public sealed partial class DBXSybaseASEReadOnlyMetaData { }
}

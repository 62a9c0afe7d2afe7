// Replacement of the VCL unit SqlConst: the dbExpress messages.
namespace Elrevia.Vcl.Units
{
	public sealed partial class SqlConst
	{
		public const string SActiveTrans = "A transaction is already active";
		public const string SNoActiveTrans = "There is no active transaction";
		public const string SCannotCreateFile = "Cannot create file %s";
		public const string SConnectionNameMissing = "Connection name missing";
		public const string SDBXError = "dbExpress Error: %s";
		public const string SSQLServerError = "Database Server Error: %s";
		public const string SDBXUNKNOWNERROR = "dbExpress Error: Unknown Error Code '%s'";
		public const string SDatabaseClosed = "Cannot perform this operation on a closed connection";
		public const string SDatabaseOpen = "Cannot perform this operation on an open connection";
		public const string SDriverNotInConfigFile = "Driver (%s) not found in configuration file (%s)";
		public const string SEmptySQLStatement = "No statement available";
		public const string SErrorMappingError = "SQL Error: Error mapping failed";
		public const string SLoginError = "Cannot connect to database '%s'";
		public const string SMissingDataBaseName = "Missing Database property";
		public const string SMissingDriverName = "Missing Driver Name";
		public const string SMissingDriverRegFile = "Driver/Connection Registry File '%s' not found";
		public const string SMissingSQLConnection = "SQLConnection property required for this operation";
		public const string SMonitorActive = "Cannot change connection on active monitor";
		public const string SNoCursor = "Cursor not returned from Query";
		public const string SNoParameterValue = "No value for parameter '%s'";
		public const string SNoSqlStatement = "No query statement available";
		public const string SNoTableName = "Missing TableName property";
		public const string SObjectNameError = "Object name %s not found";
		public const string SObjectTypenameRequired = "Object type name required as parameter value";
		public const string SPackagesNotSupported = "Packages are not supported by %s server";
		public const string SPrepareError = "Unable to execute query";
		public const string SSQLDataSetOpen = "Unable to determine field names for %s";
		public const string SStoredProcsNotSupported = "Stored procedures are not supported by %s server";
		public const string SUnknownDataType = "Unknown data type: %s for %s parameter";
		public const string SNODATA = "No Data";
		public const string SSQLERROR = "SQL Error";
		public const string SNOERROR = "";
		public const string SWARNING = "[0x0001]: Warning";
		public const string SNOMEMORY = "[0x0002]: Insufficient Memory for Operation";
		public const string SINVALIDFLDTYPE = "[0x0003]: Invalid Field Type";
		public const string SINVALIDHNDL = "[0x0004]: Invalid Handle";
		public const string SNOTSUPPORTED = "[0x0005]: Operation Not Supported";
		public const string SINVALIDTIME = "[0x0006]: Invalid Time";
		public const string SINVALIDXLATION = "[0x0007]: Invalid Data Translation";
		public const string SOUTOFRANGE = "[0x0008]: Parameter/Column out of Range";
		public const string SINVALIDPARAM = "[0x0009]: Invalid Parameter";
		public const string SEOF = "[0x000A]: Result set at EOF";
		public const string SSQLPARAMNOTSET = "dbExpress Error: [0x000B]: Parameter Not Set";
		public const string SINVALIDUSRPASS = "[0x000C] Invalid Username/Password";
		public const string SINVALIDPRECISION = "[0x000D]: Invalid Precision";
		public const string SINVALIDLEN = "[0x000E]: Invalid Length";
		public const string SINVALIDXISOLEVEL = "[0x000F]: Invalid Transaction Isolation Level";
		public const string SINVALIDTXNID = "[0x0010]: Invalid Transaction ID";
		public const string SDUPLICATETXNID = "[0x0011]: Duplicate Transaction ID";
		public const string SDRIVERRESTRICTED = "[0x0012]: Application is not licensed to use this feature";
		public const string SLOCALTRANSACTIVE = "[0x0013]: Local Transaction already active";
		public const string SMULTIPLETRANSNOTENABLED = "[0x0014]: Multiple Transactions not Enabled";
		public const string SCONNECTIONFAILED = "[0x0015]: Connection failed";
		public const string SDRIVERINITFAILED = "[0x0016]: Driver initialization failed";
		public const string SOPTLOCKFAILED = "[0x0017]: Optimistic Locking failed";
		public const string SINVALIDREF = "[0x0018]: Invalid REF";
		public const string SNOTABLE = "[0x0019]: No table found";
		public const string SMISSINGPARAMINSQL = "[0x001A] Missing parameter marker in SQL";
		public const string SNOTIMPLEMENTED = "[0x001B] Not implemented";
		public const string SDRIVERINCOMPATIBLE = "[0x001C] Incompatible driver";
	}
}

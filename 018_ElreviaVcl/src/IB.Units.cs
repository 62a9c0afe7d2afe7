// The IBX units IB (errors, status vector), IBUtils and IBXConst, and the IBHeader/IBInstallHeader/IBExternals
// unit holders: only the members the part calls.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.IB")]
	public partial class EIBError : EDatabaseError
	{
		internal int FSQLCode;
		internal int FIBErrorCode;

		public EIBError(string Msg) : base(Msg) { }

		public EIBError(int ASQLCode, string Msg) : base(Msg)
		{
			FSQLCode = ASQLCode;
		}

		public EIBError(int ASQLCode, int AIBErrorCode, string Msg) : base(Msg)
		{
			FSQLCode = ASQLCode;
			FIBErrorCode = AIBErrorCode;
		}

		public int SQLCode { get { return FSQLCode; } }
		public int IBErrorCode { get { return FIBErrorCode; } }
	}

	[TUnitName("Elrevia.Vcl.IB")]
	public partial class EIBInterBaseError : EIBError
	{
		public EIBInterBaseError(int ASQLCode, int AIBErrorCode, string Msg) : base(ASQLCode, AIBErrorCode, Msg) { }
	}

	[TUnitName("Elrevia.Vcl.IB")]
	public partial class EIBInterbaseRoleError : EIBError
	{
		public EIBInterbaseRoleError(int ASQLCode, int AIBErrorCode, string Msg) : base(ASQLCode, AIBErrorCode, Msg) { }
	}

	[TUnitName("Elrevia.Vcl.IB")]
	public partial class EIBClientError : EIBError
	{
		public EIBClientError(string Msg) : base(Msg) { }
		public EIBClientError(int ASQLCode, string Msg) : base(ASQLCode, Msg) { }
	}
}

namespace Elrevia.Vcl.Units
{
	[TUnitName("Elrevia.Vcl.IBHeader")]
	public sealed partial class IBHeader
	{
		public const int ISC_STATUS_LENGTH = 20;
		public const int isc_dpb_version1 = 1;
		public const int isc_dpb_user_name = 28;
		public const int isc_dpb_password = 29;
		public const int isc_dpb_lc_ctype = 48;
		public const int isc_dpb_sql_role_name = 60;
		public const int isc_dpb_sql_dialect = 63;
		public const int isc_tpb_version3 = 3;
		public const int isc_spb_version = 2;
		public const int isc_spb_current_version = 2;
		public const int isc_info_end = 1;
		public const int isc_info_sql_stmt_type = 21;
		public const int isc_info_sql_get_plan = 22;
		public const int isc_info_sql_records = 23;
		public const int isc_info_req_select_count = 13;
		public const int isc_info_req_insert_count = 14;
		public const int isc_info_req_update_count = 15;
		public const int isc_info_req_delete_count = 16;
		public const int isc_info_ods_version = 32;
		public const int isc_info_ods_minor_version = 33;
		public const int isc_info_db_sql_dialect = 62;
		public const int isc_segment = 335544366;
		public const int isc_segstr_eof = 335544367;
		public const int DSQL_close = 1;
		public const int DSQL_drop = 2;
		public const int SQLDA_VERSION1 = 1;

		static IBHeader() { }
	}

	[TUnitName("Elrevia.Vcl.IBInstallHeader")]
	public sealed partial class IBInstallHeader
	{
		static IBInstallHeader() { }
	}

	[TUnitName("Elrevia.Vcl.IBExternals")]
	public sealed partial class IBExternals
	{
		static IBExternals() { }
	}

	[TUnitName("Elrevia.Vcl.IBXConst")]
	public sealed partial class IBXConst
	{
		public const string SIB75feature = "%s is an InterBase 7.5 function. Please upgrade to InterBase 7.5 to use this functonality";
		public const string SInterBaseMissing = "InterBase library %s not found in the path. Please install InterBase to use this functionality";
		public const string SUnknownError = "Unknown error";
		public const string SNotSupported = "Unsupported feature";
		public const string SDatabaseClosed = "Cannot perform operation -- DB is not open";
		public const string SDatabaseOpen = "Cannot perform operation -- DB is currently open";
		public const string SDatabaseNameMissing = "Database name is missing";
		public const string SNotInTransaction = "Transaction is not active";
		public const string SInTransaction = "Transaction is active";
		public const string SNoDatabasesInTransaction = "No databases are listed in transaction component";
		public const string SDatabaseNotAssigned = "Database not assigned";
		public const string STransactionNotAssigned = "Transaction not assigned";
		public const string SXSQLDAIndexOutOfRange = "XSQLDA index out of range";
		public const string SXSQLDANameDoesNotExist = "XSQLDA name does not exist (%s)";
		public const string SEOF = "Attempt to fetch past the last record";
		public const string SBOF = "Attempt to fetch beyond the first record";
		public const string SInvalidStatementHandle = "Invalid statement handle";
		public const string SSQLOpen = "IBSQL Open";
		public const string SSQLClosed = "IBSQL Closed";
		public const string SDatasetOpen = "Dataset open";
		public const string SDatasetClosed = "Dataset closed";
		public const string SUnknownSQLDataType = "Unknown SQL Data type (%d)";
		public const string SInvalidDataConversion = "Invalid data conversion";
		public const string SEmptyQuery = "Empty query";
		public const string SCannotInsert = "Cannot insert into dataset. (No insert query)";
		public const string SCannotUpdate = "Cannot update. (No update query)";
		public const string SCannotDelete = "Cannot delete from dataset. (No delete query)";
		public const string SCannotRefresh = "Cannot refresh row. (No refresh query)";
		public const string SNotEditing = "Not in edit mode";
		public const string SBufferNotSet = "Buffer not set";
		public const string SEmptySQLStatement = "Empty SQL Statement";
		public const string SIsASelectStatement = "use Open for a Select Statement";
		public const string SUpdateFailed = "Update Failed";
		public const string SNotCachedUpdates = "CachedUpdates not enabled";
		public const string SDataSetUniDirectional = "Data set is unidirectional";
		public const string SServiceActive = "Cannot perform operation -- service is not attached";
		public const string SServiceInActive = "Cannot perform operation -- service is attached";
		public const string SServerNameMissing = "Server Name Missing";
		public const string SQueryParamsError = "Query Parameters missing or incorrect";
		public const string SStartParamsError = "start Parameters missing or incorrect";
		public const string SOutputParsingError = "Unexpected Output buffer value";
		public const string SFieldSizeMismatch = "Size Mismatch - Field %s size is too small for data";
		public const string SUserNameExpected = "A user name that is a valid SQL identifier is expected";

		static IBXConst() { }
	}

	[TUnitName("Elrevia.Vcl.IBUtils")]
	public sealed partial class IBUtils
	{
		/// <summary>Copy a master field's value into the same-named detail field on a new record.</summary>
		public static bool CopyMasterFieldToDetail = false;

		public static int Min(int n1, int n2)
		{
			return n1 < n2 ? n1 : n2;
		}

		/// <summary>Dialect 1 has no quoted identifiers: the name is upper-cased instead.</summary>
		public static string QuoteIdentifier(int Dialect, string Value)
		{
			if (Dialect == 1)
				return Value.ToUpperInvariant().Trim();
			return "\"" + Value.Replace("\"", "\"\"") + "\"";
		}
	}

	[TUnitName("Elrevia.Vcl.IB")]
	public sealed partial class IB
	{
		[ThreadStatic] static IntPtr FStatusVector;

		/// <summary>This thread's ISC_STATUS_ARRAY (20 native words).</summary>
		public static IntPtr StatusVector
		{
			get
			{
				if (FStatusVector == IntPtr.Zero)
				{
					FStatusVector = Marshal.AllocHGlobal(IBHeader.ISC_STATUS_LENGTH * IntPtr.Size);
					for (int i = 0; i < IBHeader.ISC_STATUS_LENGTH; i++)
						Marshal.WriteIntPtr(FStatusVector, i * IntPtr.Size, IntPtr.Zero);
				}
				return FStatusVector;
			}
		}

		public static long StatusVectorArray(int Index)
		{
			return (long)Marshal.ReadIntPtr(StatusVector, Index * IntPtr.Size);
		}

		static string ClientMessage(TIBClientError ErrMess)
		{
			switch (ErrMess)
			{
				case TIBClientError.ibxeInterBaseMissing: return IBXConst.SInterBaseMissing;
				case TIBClientError.ibxeNotSupported: return IBXConst.SNotSupported;
				case TIBClientError.ibxeDatabaseClosed: return IBXConst.SDatabaseClosed;
				case TIBClientError.ibxeDatabaseOpen: return IBXConst.SDatabaseOpen;
				case TIBClientError.ibxeDatabaseNameMissing: return IBXConst.SDatabaseNameMissing;
				case TIBClientError.ibxeNotInTransaction: return IBXConst.SNotInTransaction;
				case TIBClientError.ibxeInTransaction: return IBXConst.SInTransaction;
				case TIBClientError.ibxeNoDatabasesInTransaction: return IBXConst.SNoDatabasesInTransaction;
				case TIBClientError.ibxeDatabaseNotAssigned: return IBXConst.SDatabaseNotAssigned;
				case TIBClientError.ibxeTransactionNotAssigned: return IBXConst.STransactionNotAssigned;
				case TIBClientError.ibxeXSQLDAIndexOutOfRange: return IBXConst.SXSQLDAIndexOutOfRange;
				case TIBClientError.ibxeXSQLDANameDoesNotExist: return IBXConst.SXSQLDANameDoesNotExist;
				case TIBClientError.ibxeEOF: return IBXConst.SEOF;
				case TIBClientError.ibxeBOF: return IBXConst.SBOF;
				case TIBClientError.ibxeInvalidStatementHandle: return IBXConst.SInvalidStatementHandle;
				case TIBClientError.ibxeSQLOpen: return IBXConst.SSQLOpen;
				case TIBClientError.ibxeSQLClosed: return IBXConst.SSQLClosed;
				case TIBClientError.ibxeDatasetOpen: return IBXConst.SDatasetOpen;
				case TIBClientError.ibxeDatasetClosed: return IBXConst.SDatasetClosed;
				case TIBClientError.ibxeUnknownSQLDataType: return IBXConst.SUnknownSQLDataType;
				case TIBClientError.ibxeInvalidDataConversion: return IBXConst.SInvalidDataConversion;
				case TIBClientError.ibxeEmptyQuery: return IBXConst.SEmptyQuery;
				case TIBClientError.ibxeCannotInsert: return IBXConst.SCannotInsert;
				case TIBClientError.ibxeCannotUpdate: return IBXConst.SCannotUpdate;
				case TIBClientError.ibxeCannotDelete: return IBXConst.SCannotDelete;
				case TIBClientError.ibxeCannotRefresh: return IBXConst.SCannotRefresh;
				case TIBClientError.ibxeNotEditing: return IBXConst.SNotEditing;
				case TIBClientError.ibxeBufferNotSet: return IBXConst.SBufferNotSet;
				case TIBClientError.ibxeEmptySQLStatement: return IBXConst.SEmptySQLStatement;
				case TIBClientError.ibxeIsASelectStatement: return IBXConst.SIsASelectStatement;
				case TIBClientError.ibxeUpdateFailed: return IBXConst.SUpdateFailed;
				case TIBClientError.ibxeNotCachedUpdates: return IBXConst.SNotCachedUpdates;
				case TIBClientError.ibxeDataSetUniDirectional: return IBXConst.SDataSetUniDirectional;
				case TIBClientError.ibxeServiceActive: return IBXConst.SServiceActive;
				case TIBClientError.ibxeServiceInActive: return IBXConst.SServiceInActive;
				case TIBClientError.ibxeServerNameMissing: return IBXConst.SServerNameMissing;
				case TIBClientError.ibxeQueryParamsError: return IBXConst.SQueryParamsError;
				case TIBClientError.ibxeStartParamsError: return IBXConst.SStartParamsError;
				case TIBClientError.ibxeOutputParsingError: return IBXConst.SOutputParsingError;
				case TIBClientError.ibxeFieldSizeMismatch: return IBXConst.SFieldSizeMismatch;
				case TIBClientError.ibxeUserNameExpected: return IBXConst.SUserNameExpected;
				default: return IBXConst.SUnknownError + " (" + ErrMess.ToString() + ")";
			}
		}

		/// <summary>Raises EIBClientError for a client-side error, after telling the SQL monitor.</summary>
		public static void IBError(TIBClientError ErrMess, object[] Args)
		{
			string Msg = ClientMessage(ErrMess);
			if (Msg.IndexOf('%') >= 0)
				Msg = Elrevia.Vcl.Units.SysUtils.Format(Msg, Args);
			if (IBSQLMonitor.MonitorHook().GetMonitorCount() > 0)
				IBSQLMonitor.MonitorHook().SendError(((int)ErrMess).ToString() + " " + Msg);
			throw new EIBClientError((int)ErrMess, Msg);
		}

		/// <summary>Raises EIBInterBaseError from this thread's status vector: SQL code plus every
		/// message isc_interprete gives.</summary>
		public static void IBDataBaseError()
		{
			IGDSLibrary GDS = IBIntf.GetGDSLibrary();
			int sqlcode = GDS.isc_sqlcode(StatusVector);
			int ErrorCode = (int)StatusVectorArray(1);
			string Msg = "";
			IntPtr Buf = Marshal.AllocHGlobal(512);
			IntPtr PVector = Marshal.AllocHGlobal(IntPtr.Size);
			try
			{
				Marshal.WriteIntPtr(PVector, StatusVector);
				while (GDS.isc_interprete(Buf, PVector) > 0)
					Msg = Msg + (Msg.Length > 0 ? "\r\n" : "") + Marshal.PtrToStringAnsi(Buf);
			}
			finally
			{
				Marshal.FreeHGlobal(Buf);
				Marshal.FreeHGlobal(PVector);
			}
			if (IBSQLMonitor.MonitorHook().GetMonitorCount() > 0)
				IBSQLMonitor.MonitorHook().SendError(Msg);
			if (sqlcode == -901 && ErrorCode == 335544352 /* isc_no_priv on a role */)
				throw new EIBInterbaseRoleError(sqlcode, ErrorCode, Msg);
			throw new EIBInterBaseError(sqlcode, ErrorCode, Msg);
		}

		/// <summary>Returns ErrCode; a non-zero one raises the database error when RaiseError.</summary>
		public static int Call(int ErrCode, bool RaiseError)
		{
			if (RaiseError && ErrCode != 0)
				IBDataBaseError();
			return ErrCode;
		}

		/// <summary>Grows (or allocates) an unmanaged block to NewSize bytes; the new part is zeroed.</summary>
		public static void IBAlloc(ref IntPtr P, int OldSize, int NewSize)
		{
			if (P == IntPtr.Zero)
				P = Marshal.AllocHGlobal(NewSize);
			else
				P = Marshal.ReAllocHGlobal(P, (IntPtr)NewSize);
			for (int i = OldSize; i < NewSize; i++)
				Marshal.WriteByte(P, i, 0);
		}
	}
}

// The IBX class TIBSQL (unit IBSQL): one DSQL statement prepared, executed and fetched through isc_dsql_*,
// with ":name" parameters turned into "?" markers; and the ibxml.dll descriptor Tib_xmlda.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>ibxml.h's IB_XMLDA.</summary>
	[StructLayout(LayoutKind.Sequential)]
	[TUnitName("Elrevia.Vcl.IBXMLHeader")]
	public struct Tib_xmlda
	{
		public IntPtr xmlda_file_name;
		public IntPtr xmlda_header_tag;
		public IntPtr xmlda_database_tag;
		public IntPtr xmlda_table_tag;
		public IntPtr xmlda_row_tag;
		public IntPtr xmlda_file_ptr;
		public IntPtr xmlda_temp_buffer;
		public IntPtr xmlda_fetch_stat;
		public uint xmlda_flags;
		public uint xmlda_more_data;
		public uint xmlda_temp_size;
		public ushort xmlda_status;
		public ushort xmlda_more;
		public ushort xmlda_version;
		public ushort xmlda_array_size;
		public int xmlda_reserved;
	}

	[TUnitName("Elrevia.Vcl.IBSQL")]
	public partial class TIBSQL : TComponent
	{
		internal TIBBase FBase;
		internal IGDSLibrary FGDSLibrary;
		/// <summary>Native cell holding the isc_stmt_handle; Handle is its address.</summary>
		internal IntPtr FHandle;
		internal TStrings FSQL;
		internal string FProcessedSQL = "";
		internal List<string> FParamNames = new List<string>();
		internal TIBXSQLDA FSQLParams;
		internal TIBXSQLDA FSQLRecord;
		internal TIBSQLTypes FSQLType;
		internal bool FPrepared;
		internal bool FOpen;
		internal bool FEOF;
		internal bool FBOF;
		internal bool FGoToFirstRecordOnExecute = true;
		internal bool FParamCheck = true;
		internal bool FGenerateParamNames;
		internal int FRecordCount;
		internal TNotifyEvent FOnSQLChanging;

		public TIBSQL(Component AOwner) : base(AOwner)
		{
			FGDSLibrary = IBIntf.GetGDSLibrary();
			FBase = new TIBBase(this);
			FBase.set_BeforeTransactionEnd(new TNotifyEvent(BeforeTransactionEnd));
			FHandle = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
			TStringList List = new TStringList();
			List.OnChanging = new TNotifyEvent(SQLChanging);
			FSQL = List;
			FSQLParams = new TIBXSQLDA(this, true);
			FSQLRecord = new TIBXSQLDA(this, false);
			if (AOwner is TIBDatabase)
				Database = (TIBDatabase)AOwner;
			else if (AOwner is TIBTransaction)
				Transaction = (TIBTransaction)AOwner;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Destroy();
			base.Dispose(disposing);
		}

		public virtual void Destroy()
		{
			if (FHandle != IntPtr.Zero)
			{
				try { FreeHandle(); } catch (EIBError) { }
				Marshal.FreeHGlobal(FHandle);
				FHandle = IntPtr.Zero;
				FSQLParams.Release();
				FSQLRecord.Release();
				FBase.Free();
			}
		}

		void BeforeTransactionEnd(object Sender)
		{
			if (FOpen)
				Close();
		}

		void SQLChanging(object Sender)
		{
			if (FOnSQLChanging != null)
				FOnSQLChanging(this);
			if (FHandle != IntPtr.Zero)
				FreeHandle();
		}

		public void set_OnSQLChanging(TNotifyEvent Value) { FOnSQLChanging = Value; }
		public TNotifyEvent get_OnSQLChanging() { return FOnSQLChanging; }

		public TIBDatabase Database { get { return FBase.Database; } set { FBase.Database = value; } }
		public TIBTransaction Transaction { get { return FBase.Transaction; } set { FBase.Transaction = value; } }
		public IntPtr DBHandle { get { return FBase.DBHandle; } }
		public IntPtr TRHandle { get { return FBase.TRHandle; } }
		/// <summary>Address of the statement handle.</summary>
		public IntPtr Handle { get { return FHandle; } }
		internal bool HasHandle { get { return FHandle != IntPtr.Zero && Marshal.ReadInt32(FHandle) != 0; } }

		public TStrings SQL
		{
			get { return FSQL; }
			set { FSQL.Assign(value); }
		}

		public bool Prepared { get { return FPrepared; } }
		public bool Open { get { return FOpen; } }
		public bool Eof { get { return FEOF; } }
		public int RecordCount { get { return FRecordCount; } }
		public TIBSQLTypes SQLType { get { return FSQLType; } }
		public bool GoToFirstRecordOnExecute { get { return FGoToFirstRecordOnExecute; } set { FGoToFirstRecordOnExecute = value; } }
		public bool ParamCheck { get { return FParamCheck; } set { FParamCheck = value; } }
		public bool GenerateParamNames { get { return FGenerateParamNames; } set { FGenerateParamNames = value; } }

		public TIBXSQLDA Params
		{
			get
			{
				if (!FPrepared)
					Prepare();
				return FSQLParams;
			}
		}

		public TIBXSQLDA Current() { return FSQLRecord; }
		public int FieldCount { get { return FSQLRecord.Count; } }

		public int get_FieldIndex(string FieldName)
		{
			TIBXSQLVAR V = FSQLRecord.GetXSQLVarByName(FieldName);
			return V == null ? -1 : V.Index;
		}

		public TIBXSQLVAR FieldByName(string FieldName)
		{
			TIBXSQLVAR V = FSQLRecord.GetXSQLVarByName(FieldName);
			if (V == null)
				IB.IBError(TIBClientError.ibxeFieldNotFound, new object[] { FieldName });
			return V;
		}

		internal void CheckClosed()
		{
			if (FOpen)
				IB.IBError(TIBClientError.ibxeSQLOpen, new object[] { null });
		}

		internal void CheckOpen()
		{
			if (!FOpen)
				IB.IBError(TIBClientError.ibxeSQLClosed, new object[] { null });
		}

		internal void CheckValidStatement()
		{
			FGDSLibrary.CheckIBLoaded();
			if (!HasHandle)
				IB.IBError(TIBClientError.ibxeInvalidStatementHandle, new object[] { null });
		}

		/// <summary>Turns ":name" parameters into "?" and records the names, outside quotes and comments.</summary>
		internal void PreprocessSQL()
		{
			string S = FSQL.Text;
			StringBuilder R = new StringBuilder();
			FParamNames.Clear();
			int i = 0;
			int n = S.Length;
			while (i < n)
			{
				char c = S[i];
				if (c == '\'' || c == '"')
				{
					int j = S.IndexOf(c, i + 1);
					j = j < 0 ? n - 1 : j;
					R.Append(S, i, j - i + 1);
					i = j + 1;
				}
				else if (c == '/' && i + 1 < n && S[i + 1] == '*')
				{
					int j = S.IndexOf("*/", i + 2, StringComparison.Ordinal);
					j = j < 0 ? n - 2 : j;
					R.Append(S, i, j + 2 - i);
					i = j + 2;
				}
				else if (c == '-' && i + 1 < n && S[i + 1] == '-')
				{
					int j = S.IndexOf('\n', i);
					j = j < 0 ? n : j;
					R.Append(S, i, j - i);
					i = j;
				}
				else if (c == ':' && FParamCheck && i + 1 < n && (char.IsLetter(S[i + 1]) || S[i + 1] == '_' || S[i + 1] == '"'))
				{
					int j = i + 1;
					string Name;
					if (S[j] == '"')
					{
						int k = S.IndexOf('"', j + 1);
						k = k < 0 ? n : k;
						Name = S.Substring(j + 1, k - j - 1);
						j = System.Math.Min(k + 1, n);
					}
					else
					{
						while (j < n && (char.IsLetterOrDigit(S[j]) || S[j] == '_' || S[j] == '$'))
							j++;
						Name = S.Substring(i + 1, j - i - 1).ToUpperInvariant();
					}
					FParamNames.Add(Name);
					R.Append('?');
					i = j;
				}
				else if (c == '?' && FGenerateParamNames)
				{
					FParamNames.Add("IBXPARAM" + FParamNames.Count.ToString());
					R.Append('?');
					i++;
				}
				else
				{
					R.Append(c);
					i++;
				}
			}
			FProcessedSQL = R.ToString();
		}

		int Call(int ErrCode)
		{
			return IB.Call(ErrCode, true);
		}

		/// <summary>Reads one integer item of isc_dsql_sql_info.</summary>
		byte[] SqlInfo(byte Item, int BufferSize)
		{
			IntPtr Items = Marshal.AllocHGlobal(1);
			IntPtr Buffer = Marshal.AllocHGlobal(BufferSize);
			try
			{
				Marshal.WriteByte(Items, Item);
				Call(FGDSLibrary.isc_dsql_sql_info(IB.StatusVector, FHandle, 1, Items, (short)BufferSize, Buffer));
				byte[] B = new byte[BufferSize];
				Marshal.Copy(Buffer, B, 0, BufferSize);
				return B;
			}
			finally
			{
				Marshal.FreeHGlobal(Items);
				Marshal.FreeHGlobal(Buffer);
			}
		}

		static int VaxInteger(byte[] B, int Ofs, int Len)
		{
			int R = 0;
			for (int i = 0; i < Len; i++)
				R |= B[Ofs + i] << (8 * i);
			return R;
		}

		public void Prepare()
		{
			CheckClosed();
			FBase.CheckDatabase();
			FBase.CheckTransaction();
			if (FPrepared)
				return;
			if (FSQL.Text.Trim() == "")
				IB.IBError(TIBClientError.ibxeEmptyQuery, new object[] { null });
			PreprocessSQL();
			byte[] Text = Encoding.Default.GetBytes(FProcessedSQL);
			IntPtr PText = Marshal.AllocHGlobal(Text.Length + 1);
			try
			{
				Marshal.Copy(Text, 0, PText, Text.Length);
				Marshal.WriteByte(PText, Text.Length, 0);
				if (!HasHandle)
					Call(FGDSLibrary.isc_dsql_alloc_statement2(IB.StatusVector, DBHandle, FHandle));
				FSQLRecord.Count = 1;
				Call(FGDSLibrary.isc_dsql_prepare(IB.StatusVector, TRHandle, FHandle, 0, PText, (ushort)Database.SQLDialect, FSQLRecord.AsXSQLDA));
			}
			catch
			{
				if (HasHandle)
					FreeHandle();
				throw;
			}
			finally
			{
				Marshal.FreeHGlobal(PText);
			}
			byte[] Info = SqlInfo(IBHeader.isc_info_sql_stmt_type, 16);
			int StmtType = Info[0] == IBHeader.isc_info_sql_stmt_type ? VaxInteger(Info, 3, VaxInteger(Info, 1, 2)) : 0;
			FSQLType = StmtType >= 0 && StmtType <= 13 ? (TIBSQLTypes)StmtType : TIBSQLTypes.SQLUnknown;
			// Bind variables
			FSQLParams.Count = 1;
			Call(FGDSLibrary.isc_dsql_describe_bind(IB.StatusVector, FHandle, (ushort)Database.SQLDialect, FSQLParams.AsXSQLDA));
			if (FSQLParams.SqlD > FSQLParams.SqlN)
			{
				FSQLParams.Count = FSQLParams.SqlD;
				Call(FGDSLibrary.isc_dsql_describe_bind(IB.StatusVector, FHandle, (ushort)Database.SQLDialect, FSQLParams.AsXSQLDA));
			}
			FSQLParams.Initialize(FParamNames);
			// Output columns
			if (FSQLRecord.SqlD > FSQLRecord.SqlN)
			{
				FSQLRecord.Count = FSQLRecord.SqlD;
				Call(FGDSLibrary.isc_dsql_describe(IB.StatusVector, FHandle, (ushort)Database.SQLDialect, FSQLRecord.AsXSQLDA));
			}
			FSQLRecord.Initialize(null);
			FPrepared = true;
			IBSQLMonitor.MonitorHook().SQLPrepare(this);
		}

		public void ExecQuery()
		{
			CheckClosed();
			if (!FPrepared)
				Prepare();
			CheckValidStatement();
			switch (FSQLType)
			{
				case TIBSQLTypes.SQLSelect:
				case TIBSQLTypes.SQLSelectForUpdate:
					Call(FGDSLibrary.isc_dsql_execute2(IB.StatusVector, TRHandle, FHandle, (ushort)Database.SQLDialect, FSQLParams.AsXSQLDA, IntPtr.Zero));
					FOpen = true;
					FBOF = true;
					FEOF = false;
					FRecordCount = 0;
					if (FGoToFirstRecordOnExecute)
						Next();
					break;
				case TIBSQLTypes.SQLExecProcedure:
					Call(FGDSLibrary.isc_dsql_execute2(IB.StatusVector, TRHandle, FHandle, (ushort)Database.SQLDialect, FSQLParams.AsXSQLDA, FSQLRecord.AsXSQLDA));
					break;
				default:
					Call(FGDSLibrary.isc_dsql_execute(IB.StatusVector, TRHandle, FHandle, (ushort)Database.SQLDialect, FSQLParams.AsXSQLDA));
					break;
			}
			IBSQLMonitor.MonitorHook().SQLExecute(this);
		}

		/// <summary>Fetches the next row; null once the cursor is past the last one.</summary>
		public TIBXSQLDA Next()
		{
			TIBXSQLDA Result = null;
			if (!FEOF)
			{
				CheckOpen();
				int Res = FGDSLibrary.isc_dsql_fetch(IB.StatusVector, FHandle, (ushort)Database.SQLDialect, FSQLRecord.AsXSQLDA);
				if (Res == 100)
					FEOF = true;
				else if (Res > 0)
					IB.IBDataBaseError();
				else
				{
					FRecordCount++;
					FBOF = false;
					Result = FSQLRecord;
				}
				IBSQLMonitor.MonitorHook().SQLFetch(this);
			}
			return Result;
		}

		public void Close()
		{
			if (FOpen && HasHandle && Transaction != null && Transaction.InTransaction)
				Call(FGDSLibrary.isc_dsql_free_statement(IB.StatusVector, FHandle, IBHeader.DSQL_close));
			FOpen = false;
			FEOF = false;
			FBOF = false;
			FRecordCount = 0;
		}

		public void FreeHandle()
		{
			try
			{
				if (FOpen)
					Close();
				if (HasHandle && Database != null && Database.Connected)
					Call(FGDSLibrary.isc_dsql_free_statement(IB.StatusVector, FHandle, IBHeader.DSQL_drop));
			}
			finally
			{
				if (FHandle != IntPtr.Zero)
					Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
				FPrepared = false;
				FSQLParams.FreeData();
				FSQLParams.FXSQLVARs.Clear();
				FSQLRecord.FreeData();
				FSQLRecord.FXSQLVARs.Clear();
			}
		}

		/// <summary>Rows touched by the last insert, update or delete (select: rows fetched).</summary>
		public int RowsAffected
		{
			get
			{
				if (!HasHandle)
					return -1;
				byte[] B = SqlInfo(IBHeader.isc_info_sql_records, 64);
				if (B[0] != IBHeader.isc_info_sql_records)
					return -1;
				int Result = 0;
				int P = 3;
				while (P < B.Length && B[P] != IBHeader.isc_info_end)
				{
					int Item = B[P];
					int Len = VaxInteger(B, P + 1, 2);
					int Count = VaxInteger(B, P + 3, Len);
					switch (FSQLType)
					{
						case TIBSQLTypes.SQLUpdate: if (Item == IBHeader.isc_info_req_update_count) Result = Count; break;
						case TIBSQLTypes.SQLDelete: if (Item == IBHeader.isc_info_req_delete_count) Result = Count; break;
						case TIBSQLTypes.SQLInsert: if (Item == IBHeader.isc_info_req_insert_count) Result = Count; break;
						default: if (Item == IBHeader.isc_info_req_select_count) Result = Count; break;
					}
					P += 3 + Len;
				}
				return Result;
			}
		}

		public string Plan
		{
			get
			{
				if (!FPrepared || !(FSQLType == TIBSQLTypes.SQLSelect || FSQLType == TIBSQLTypes.SQLSelectForUpdate
					|| FSQLType == TIBSQLTypes.SQLUpdate || FSQLType == TIBSQLTypes.SQLDelete))
					return "";
				byte[] B = SqlInfo(IBHeader.isc_info_sql_get_plan, 16384);
				if (B[0] != IBHeader.isc_info_sql_get_plan)
					return "";
				return Encoding.Default.GetString(B, 3, VaxInteger(B, 1, 2)).Trim();
			}
		}

		/// <summary>The relation every output column comes from, or "" when they differ.</summary>
		public string UniqueRelationName
		{
			get
			{
				string Result = "";
				if (FPrepared && FSQLType == TIBSQLTypes.SQLSelect)
					for (int i = 0; i < FSQLRecord.Count; i++)
					{
						string Rel = FSQLRecord[i].Data.RelName;
						if (Rel == "" || (Result != "" && Result != Rel))
							return "";
						Result = Rel;
					}
				return Result;
			}
		}

		public void BatchInput(TIBBatchInput InputObject)
		{
			if (!FPrepared)
				Prepare();
			InputObject.Params = FSQLParams;
			InputObject.ReadyFile();
			if (FSQLType == TIBSQLTypes.SQLDelete || FSQLType == TIBSQLTypes.SQLInsert || FSQLType == TIBSQLTypes.SQLUpdate
				|| FSQLType == TIBSQLTypes.SQLExecProcedure)
				while (InputObject.ReadParameters())
					ExecQuery();
		}

		public void BatchOutput(TIBBatchOutput OutputObject)
		{
			CheckClosed();
			if (!FPrepared)
				Prepare();
			if (FSQLType == TIBSQLTypes.SQLSelect)
			{
				try
				{
					ExecQuery();
					OutputObject.Columns = FSQLRecord;
					OutputObject.ReadyFile();
					if (!FGoToFirstRecordOnExecute)
						Next();
					while (!Eof && OutputObject.WriteColumns())
						Next();
				}
				finally
				{
					Close();
				}
			}
		}

		public void OutputXML(TIBOutputXML OutputObject)
		{
			CheckClosed();
			if (!FPrepared)
				Prepare();
			if (FSQLType == TIBSQLTypes.SQLSelect)
			{
				bool OldGotoValue = FGoToFirstRecordOnExecute;
				FGoToFirstRecordOnExecute = false;
				try
				{
					ExecQuery();
					OutputObject.WriteXML(this);
				}
				finally
				{
					Close();
					FGoToFirstRecordOnExecute = OldGotoValue;
				}
			}
		}
	}
}

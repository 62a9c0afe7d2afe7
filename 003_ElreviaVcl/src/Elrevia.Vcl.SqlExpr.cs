/*
 * Implements a forward-only, read-only SQL dataset on top of a driver command and reader
 * (TDBXCommand, TDBXReader). Command text, a table name or a stored procedure name is turned into
 * a native statement, prepared on a connection taken from TSQLConnection and executed. The
 * reader's columns are mapped to field definitions, and values are copied into record buffers when
 * fields ask for them. Setting CommandText parses parameters and infers their types,
 * PrepareStatement builds the final text through GetQueryFromType, and OpenCursor, InternalOpen
 * and ExecSQL drive execution through SetPrepared and ExecuteStatement. SetSchemaInfo switches to
 * a metadata mode in which OpenSchema builds the command text instead of the SQL. The connection's
 * FSelectStatements and FActiveStatements counters are raised and lowered in paired places, and a
 * cloned connection taken for a statement is freed by FreeCommand.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Elrevia.Data;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.SqlExpr")]
	public partial class TCustomSQLDataSet : TDataSet
	{
		/// <summary>
		/// Scratch buffer reused by GetFieldData for non-blob columns; it only grows, to the
		/// largest column size read so far (twice the size for code 26), and FreeBuffers drops it.
		/// </summary>
		private byte[] FFieldBuffer;
		/// <summary>
		/// Sized by InitBuffers to MaxBlobSize * 1024 bytes and resized by SetCurrentBlobSize;
		/// FreeBuffers sets it to null.
		/// </summary>
		internal byte[] FBlobBuffer;
		/// <summary>
		/// Holds calculated field values for the current record: at each field's Offset there is
		/// one flag byte (1 when a value is stored, 0 for null) followed by DataSize value bytes.
		/// SetFieldData writes it and GetCalculatedField reads it.
		/// </summary>
		internal byte[] FCalcFieldsBuffer;
		/// <summary>
		/// When true, SetPrepared(false) copies RowsAffected into FRowsAffected before freeing the
		/// command, because the count is read from the command and is gone once the command is
		/// freed.
		/// </summary>
		internal bool FCheckRowsAffected;
		/// <summary>
		/// Set by CheckStatement when the connection hands back a clone; GetInternalConnection
		/// prefers it, and FreeCommand frees it together with the command.
		/// </summary>
		internal TSQLConnection FClonedConnection;
		internal string FCommandText;
		internal TSQLCommandType FCommandType;
		/// <summary>
		/// Command type string given to each new command; SetCommandType and SetDbxCommandType keep
		/// it in step with FCommandType.
		/// </summary>
		internal string FDbxCommandType;
		internal long FCurrentBlobSize;
		internal TDataLink FDataLink;
		internal string FDesignerData;
		/// <summary>
		/// When true, SetPrepared keeps the current reader and ExecuteStatement asks the existing
		/// command for its next reader instead of executing again.
		/// </summary>
		internal bool FGetNextRecordSet;
		internal TIndexDefs FIndexDefs;
		internal bool FIndexDefsLoaded;
		internal TDBXError FLastError;
		/// <summary>
		/// 0 means not read yet; SetConnection then loads it from the connection's BlobSize
		/// parameter, or sets -1 when that parameter is missing or not an integer.
		/// </summary>
		internal int FMaxBlobSize;
		internal uint FMaxColSize;
		/// <summary>
		/// Statement text actually sent to the driver after parameter parsing and FixParams; when
		/// empty, CheckStatement or SetParamsFromSQL rebuild it from CommandText.
		/// </summary>
		internal string FNativeCommand;
		internal bool FGetMetadata;
		internal bool FNumericMapping;
		internal bool FParamCheck;
		/// <summary>
		/// -1 means not counted yet; GetParamCount computes the count on demand and CloseStatement
		/// resets it to -1.
		/// </summary>
		internal int FParamCount;
		internal TParams FParams;
		internal bool FPrepared;
		internal TList FProcParams;
		/// <summary>
		/// Cached result of GetRecordCount; -1 forces a new count query, and ExecuteStatement and
		/// PropertyChanged reset it to -1.
		/// </summary>
		internal int FRecords;
		/// <summary>
		/// Cached affected-row count; GetRowsAffected only trusts values above zero, so both 0 and
		/// -1 cause a fresh read from the command.
		/// </summary>
		internal int FRowsAffected;
		/// <summary>
		/// With FType other than stNoSchema, execution goes through OpenSchema and runs a metadata
		/// command instead of the SQL text.
		/// </summary>
		internal TSQLSchemaInfo FSchemaInfo;
		internal TParseSqlEvent FParseSelectSql;
		internal TParseSqlEvent FParseUpdateSql;
		internal TParseSqlEvent FParseDeleteSql;
		internal TParseInsertSqlEvent FParseInsertSql;
		internal string FSortFieldNames;
		internal TDBXCommand FDBXCommand;
		internal TSQLConnection FSQLConnection;
		internal TDBXReader FDBXReader;
		internal bool FStatementOpen;
		internal short FTransactionLevel;
		internal string FSchemaName;
		/// <summary>
		/// Returns true when every name in a semicolon-separated list exists as a field.
		/// ExtractFieldName moves i past each name, so "A;B" checks A and then B. The loop stops at
		/// the first missing name, and an empty or null list yields true.
		/// </summary>
		internal bool CheckFieldNames(string FieldNames)
		{
			bool Fld = true;
			string ClientFields = FieldNames;
			int i = 1;
			while (Fld && i <= (ClientFields?.Length ?? 0))
			{
				Fld = (base.FindField(Elrevia.Vcl.Units.Db.ExtractFieldName(ClientFields, ref i)) != null);
			}
			return Fld;
		}
		/// <summary>
		/// Delegates to the connection when one is set. Without a connection, only flags ordered
		/// before eDisconnect raise SMissingSQLConnection, so eDisconnect and later flags are
		/// ignored.
		/// </summary>
		internal void CheckConnection(EConnectFlag eFlag)
		{
			if (FSQLConnection != null)
			{
				FSQLConnection.CheckConnection(eFlag);
			}
			else
			{
				if (eFlag < EConnectFlag.eDisconnect)
				{
					Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SMissingSQLConnection, null);
				}
			}
		}
		/// <summary>
		/// Adds master-detail parameter SQL only when the text has no '?' placeholder yet and
		/// contains "select" in any letter case. For example, "SELECT * FROM T" is passed to
		/// AddParamSQLForDetail, while "select * from T where id = ?" comes back unchanged.
		/// </summary>
		internal string CheckDetail(string SQL)
		{
			string Result = SQL;
			if (Elrevia.Delphi.Units.System.Pos("?", SQL) == 0 && Elrevia.Delphi.Units.System.Pos("select", Elrevia.Vcl.Units.SysUtils.WideLowerCase(SQL)) > 0)
			{
				Result = Elrevia.Vcl.Units.DBCommon.AddParamSQLForDetail(Params, SQL, true, "");
			}
			return Result;
		}
		/// <summary>
		/// Creates a fresh command on the connection returned by GetConnectionForStatement and
		/// frees any previous command first. With ForSchema true it stops after the connection
		/// checks and creates no command, leaving that to OpenSchema.
		/// </summary>
		internal void CheckStatement(bool ForSchema = false)
		{
			// Default rowset size, used when RowsetSize is absent or cannot be parsed.
			int RowSet = 20;
			if (FSQLConnection == null)
			{
				Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SMissingSQLConnection, null);
			}
			TSQLConnection Connection = FSQLConnection.GetConnectionForStatement();
			// A cloned connection is remembered so that FreeCommand can free it along with the
			// command.
			if (Connection.FIsCloned)
			{
				FClonedConnection = Connection;
			}
			if (Connection.LoadParamsOnConnect)
			{
				Connection.LoadParamsFromIniFile("");
			}
			if (FDBXCommand != null)
			{
				FreeCommand();
			}
			if (Connection.DBXConnection == null)
			{
				Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SDatabaseOpen, this);
			}
			if (!ForSchema)
			{
				if (string.IsNullOrEmpty(FCommandText))
				{
					Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SEmptySQLStatement, this);
				}
				FDBXCommand = Connection.DBXConnection.CreateCommand();
				FDBXCommand.CommandType = FDbxCommandType;
				// RowsetSize is trimmed and parsed: " 50 " gives 50, while "abc" throws inside
				// StrToInt and falls back to 20.
				if (CompareStrings(FSQLConnection.Params.get_Values("RowsetSize"), "") != 0)
				{
					try
					{
						RowSet = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.SysUtils.Trim(FSQLConnection.Params.get_Values("RowsetSize")));
					}
					catch (Exception)
					{
						RowSet = 20;
					}
				}
				// The rowset size is only set on the command when the driver metadata reports
				// support for it.
				if (Connection.FMetaData.SupportsRowSetSize)
				{
					FDBXCommand.RowSetSize = RowSet;
				}
				FStatementOpen = true;
				// FNativeCommand is built once and reused until something clears it. When
				// parameters exist, FixParams rewrites CommandText using the parameter count and
				// the connection's quote character.
				if (CompareStrings(FNativeCommand, "") == 0)
				{
					if (FParams.Count > 0)
					{
						FNativeCommand = Elrevia.Vcl.Units.SqlExpr.FixParams(CommandText, FParams.Count, Connection.GetQuoteChar());
					}
					else
					{
						FNativeCommand = CommandText;
					}
				}
			}
		}
		/// <summary>
		/// Reads a calculated field (FieldNo below 1) from FCalcFieldsBuffer. When the flag byte at
		/// Offset is nonzero, DataSize bytes starting at Offset + 1 are copied out and true is
		/// returned; otherwise false stands for null.
		/// </summary>
		internal bool GetCalculatedField(TField Field, ref IntPtr Buffer)
		{
			bool Result = false;
			byte[] NullBuf = FCalcFieldsBuffer;
			if (Field.FieldNo < 1 && NullBuf[Field.Offset] != 0)
			{
				DBPlatform.TPlatformValueBuffer.Copy(NullBuf, Field.Offset + 1, Buffer, Field.DataSize);
				Result = true;
			}
			return Result;
		}
		/// <summary>
		/// Opens a temporary dataset on the same connection with the condition "where 0 = 1", so
		/// the caller gets the table's fields and types without fetching rows. Returns null when no
		/// table name can be found or the open fails; the caller owns and frees a returned dataset.
		/// </summary>
		internal TCustomSQLDataSet GetDataSetFromSQL(string TableName)
		{
			TCustomSQLDataSet Result;
			if (CompareStrings(TableName, "") == 0)
			{
				// With no name given, the first seven characters of CommandText are replaced by "
				// select * from " before GetTableNameFromSQLEx extracts a table name.
				TableName = Elrevia.Vcl.Units.DBCommon.GetTableNameFromSQLEx(" select * from " + CopyStr(CommandText, 8, (CommandText?.Length ?? 0) - 7), Elrevia.Vcl.Units.SqlExpr.GetIdOption(FSQLConnection));
			}
			if (CompareStrings(TableName, "") == 0)
			{
				Result = null;
			}
			else
			{
				Result = new TCustomSQLDataSet(null);
				// Any failure while opening frees the half-built dataset, and FreeAndNil leaves
				// Result null.
				try
				{
					Result.SetConnection(SQLConnection);
					string Ident = FSQLConnection.GetQuoteChar();
					Result.CommandText = " select * from " + Ident + TableName + Ident + " where " + " 0 = 1";
					Result.Active = true;
				}
				catch (Exception)
				{
					object TempObj0 = Result;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObj0);
					Result = TempObj0 as TCustomSQLDataSet;
				}
			}
			return Result;
		}
		/// <summary>
		/// Loads the procedure parameter descriptors lazily, once, and only while connected. Before
		/// that it returns null; later calls return the cached list until FreeProcParams or the
		/// ProcParams setter replaces it.
		/// </summary>
		internal TList GetProcParams()
		{
			if ((FSQLConnection.Connected) && (FProcParams == null))
			{
				FProcParams = new TList();
				FSQLConnection.GetProcedureParams(CommandText, FSchemaInfo.PackageName, FSchemaName, FProcParams);
			}
			TList Result = FProcParams;
			return Result;
		}
		/// <summary>
		/// The cloned connection, when a statement holds one, takes precedence over the assigned
		/// connection, so metadata requests run on the same connection as the statement.
		/// </summary>
		internal TSQLConnection GetInternalConnection()
		{
			TSQLConnection Result;
			if (FClonedConnection != null)
			{
				Result = FClonedConnection;
			}
			else
			{
				Result = FSQLConnection;
			}
			return Result;
		}
		/// <summary>
		/// Counts how often iParamNum changes between consecutive descriptors, starting from 0. For
		/// example, parameter numbers 1, 1, 2, 3 give 3.
		/// </summary>
		internal virtual int GetObjectProcParamCount()
		{
			int Result;
			GetProcParams();
			SPParamDesc SrcPDesc;
			int I;
			int NumParams;
			Result = 0;
			NumParams = 0;
			for (I = 0; I < Params.Count; I++)
			{
				SrcPDesc = ProcParams.get_Items(I) as SPParamDesc;
				if (SrcPDesc.iParamNum != NumParams)
				{
					Result++;
				}
				NumParams = SrcPDesc.iParamNum;
			}
			return Result;
		}
		/// <summary>
		/// Returns FParamCount unless it is -1. Otherwise, a stored procedure with any parameter
		/// typed between ftADT and ftArray is counted with GetObjectProcParamCount. In all other
		/// cases, or when that count is 0, the result is FParams.Count. The computed value is not
		/// stored back into FParamCount.
		/// </summary>
		internal virtual int GetParamCount()
		{
			int Result = FParamCount;
			if (Result == -1)
			{
				Result = 0;
				if (FParams != null)
				{
					if (FCommandType == TSQLCommandType.ctStoredProc)
					{
						for (int I = 0; I < Params.Count; I++)
						{
							TFieldType DataType = Params.get_Items(I).DataType;
							if (DataType >= TFieldType.ftADT && DataType <= TFieldType.ftArray)
							{
								Result = GetObjectProcParamCount();
								break;
							}
						}
					}
					if (Result == 0)
					{
						Result = FParams.Count;
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Builds the text to prepare from the command type. Tables become " select * from " plus
		/// the quoted, optionally schema-qualified name. With no sort names set, a filled
		/// FNativeCommand replaces CommandText as that name. Stored procedures yield only the
		/// quoted name. Queries use FNativeCommand, with an order-by clause added only under the
		/// conditions checked below.
		/// </summary>
		internal virtual string GetQueryFromType()
		{
			string Result;
			switch (CommandType)
			{
				case TSQLCommandType.ctTable:
					{
						string ObjectName;
						if (CompareStrings(FSchemaName, "") != 0)
						{
							ObjectName = QuoteIdentifier(FSchemaName + "." + FCommandText, false);
						}
						else
						{
							ObjectName = QuoteIdentifier(FCommandText, false);
						}
						// CompareStrings(x, "") > 0 is an ordinal test for a non-empty string. A
						// sort list such as "ID" gives " select * from " + quoted name + " order
						// by ID", where QuoteIdentifier quotes each dotted part separately.
						if (CompareStrings(FSortFieldNames, "") > 0)
						{
							Result = " select * from " + ObjectName + " order by " + FSortFieldNames;
						}
						else if (CompareStrings(FNativeCommand, "") == 0)
						{
							Result = " select * from " + ObjectName;
						}
						else
						{
							if (CompareStrings(Elrevia.Vcl.Units.SysUtils.Trim(FSchemaName), "") != 0)
							{
								ObjectName = QuoteIdentifier(FSchemaName + "." + FNativeCommand, false);
							}
							else
							{
								ObjectName = QuoteIdentifier(FNativeCommand, false);
							}
							Result = " select * from " + ObjectName;
						}
						break;
					}
				case TSQLCommandType.ctStoredProc:
					{
						if (CompareStrings(FSchemaName, "") != 0)
						{
							Result = QuoteIdentifier(FSchemaName + "." + FCommandText, true);
						}
						else
						{
							Result = QuoteIdentifier(FCommandText, true);
						}
						break;
					}
				default:
					{
						// The " order by " check runs on the lowercased CommandText, so an
						// existing ORDER BY in any letter case stops a second one being appended.
						if (CompareStrings(FSortFieldNames, "") > 0 && Elrevia.Delphi.Units.System.Pos(" order by ", Elrevia.Vcl.Units.SysUtils.WideLowerCase(FCommandText)) == 0)
						{
							Result = (FNativeCommand + " order by ") + FSortFieldNames;
						}
						else
						{
							Result = FNativeCommand;
						}
						break;
					}
			}
			return Result;
		}
		/// <summary>
		/// Returns the cached count when it is above zero. Otherwise it reads RowsAffected from the
		/// live command, or uses 0 when there is no command, and caches that value.
		/// </summary>
		internal int GetRowsAffected()
		{
			uint Result;
			int Affected;
			if (FRowsAffected > 0)
			{
				Affected = FRowsAffected;
			}
			else
			{
				if (FDBXCommand != null)
				{
					Result = ((uint)(FDBXCommand.RowsAffected));
				}
				else
				{
					Result = 0;
				}
				FRowsAffected = ((int)Result);
				Affected = ((int)Result);
			}
			return Affected;
		}
		/// <summary>
		/// Wraps an identifier in the connection's quote character, or '"' when none is set, and
		/// doubles each embedded quote: a"b becomes "a""b". Empty input stays empty, which
		/// AppendMetadataPart then treats as a wildcard slot.
		/// </summary>
		internal string AddMetadataQuotes(string Identifier, bool StoredProc)
		{
			string Result;
			string QuotedIdentifier = FSQLConnection.FQuoteChar;
			if (CompareStrings(QuotedIdentifier, "") == 0)
			{
				QuotedIdentifier = "\"";
			}
			if (CompareStrings(Identifier, "") != 0)
			{
				Result = QuotedIdentifier + Elrevia.Vcl.Units.SysUtils.StringReplace(Identifier, QuotedIdentifier, QuotedIdentifier + QuotedIdentifier, TReplaceFlags.rfReplaceAll) + QuotedIdentifier;
			}
			else
			{
				Result = Identifier;
			}
			return Result;
		}
		/// <summary>
		/// Returns the identifier unchanged when the connection has no quote character. Otherwise
		/// it splits the identifier with ParseIdentifier and quotes each part separately, producing
		/// catalog.schema.name, schema.name or name depending on which parts were found. Embedded
		/// quote characters are not doubled here.
		/// </summary>
		internal string QuoteIdentifier(string Identifier, bool StoredProc)
		{
			string Result;
			string QuotedIdentifier;
			if (StoredProc)
			{
				QuotedIdentifier = FSQLConnection.FQuoteChar;
			}
			else
			{
				QuotedIdentifier = FSQLConnection.FQuoteChar;
			}
			string Catalog = default(string), Schema = default(string), Name = default(string);
			if (string.IsNullOrEmpty(QuotedIdentifier))
			{
				Result = Identifier;
			}
			else
			{
				ParseIdentifier(Identifier, ref Catalog, ref Schema, ref Name);
				if ((Catalog?.Length ?? 0) > 0)
				{
					Result = QuotedIdentifier + Catalog + QuotedIdentifier + "." + QuotedIdentifier + Schema + QuotedIdentifier + "." + QuotedIdentifier + Name + QuotedIdentifier;
				}
				else if ((Schema?.Length ?? 0) > 0)
				{
					Result = QuotedIdentifier + Schema + QuotedIdentifier + "." + QuotedIdentifier + Name + QuotedIdentifier;
				}
				else
				{
					Result = QuotedIdentifier + Name + QuotedIdentifier;
				}
			}
			return Result;
		}
		/// <summary>
		/// MaxBlobSize is shifted left by 10, which multiplies it by 1024: 64 reserves 65536 bytes.
		/// A non-positive MaxBlobSize, including the -1 that SetConnection may set, leaves the blob
		/// buffer untouched. A dataset with no calculated fields gets no calc buffer.
		/// </summary>
		internal void InitBuffers()
		{
			if (MaxBlobSize > 0)
			{
				Array.Resize(ref FBlobBuffer, Math.Max(MaxBlobSize << 10, 0));
			}
			if (base.CalcFieldsSize > 0)
			{
				Array.Resize(ref FCalcFieldsBuffer, Math.Max(base.CalcFieldsSize, 0));
			}
		}
		/// <summary>
		/// Copies the reader's description of column FieldID into FldDesc. FieldID is 1-based while
		/// the reader's value types are 0-based, hence FieldID - 1. Precision and scale go into
		/// iUnits1 and iUnits2, which AddFieldDesc reads back.
		/// </summary>
		internal void LoadFieldDef(ushort FieldID, ref TFLDDesc FldDesc)
		{
			FldDesc.iFldNum = FieldID;
			TDBXValueType Column = FDBXReader.get_ValueType(FieldID - 1);
			FldDesc.szName = Column.Name;
			FldDesc.iFldType = (ushort)Column.DataType;
			FldDesc.iSubType = (ushort)Column.SubType;
			FldDesc.iLen = (uint)Column.Size;
			FldDesc.iUnits1 = (short)Column.Precision;
			FldDesc.iUnits2 = (short)Column.Scale;
			if (Column.ReadOnly)
			{
				FldDesc.efldrRights = FLDRights.fldrREADONLY;
			}
			else
			{
				FldDesc.efldrRights = default(FLDRights);
			}
		}
		internal void ReadDesignerData(TReader Reader)
		{
			FDesignerData = Reader.ReadString();
		}
		/// <summary>
		/// Reopens this dataset so that OpenCursor pulls the master's current values into the
		/// parameters. This only happens when the master is active and not in dsSetKey. The finally
		/// block keeps DisableControls and EnableControls balanced even if Close or Open throws.
		/// </summary>
		internal void RefreshParams()
		{
			DisableControls();
			try
			{
				if (FDataLink.DataSource != null)
				{
					TDataSet DataSet = FDataLink.DataSource.DataSet;
					if (DataSet != null && DataSet.Active && DataSet.State != TDataSetState.dsSetKey)
					{
						Close();
						Open();
					}
				}
			}
			finally
			{
				EnableControls();
			}
		}
		/// <summary>
		/// Only allowed while inactive. Moves client registration from the old connection to the
		/// new one. On the first connection, while MaxBlobSize is still 0, it reads the BlobSize
		/// parameter: "64" gives 64, and a missing or non-numeric value gives -1, so the lookup is
		/// not repeated.
		/// </summary>
		internal virtual void SetConnection(TSQLConnection Value)
		{
			CheckInactive();
			if (FSQLConnection != null)
			{
				FSQLConnection.UnRegisterClient(this);
			}
			FSQLConnection = Value;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0 && !Equals(FSQLConnection, Value))
			{
				SchemaName = "";
			}
			if (FSQLConnection != null)
			{
				FSQLConnection.RegisterClient(this, null);
				if (FMaxBlobSize == 0)
				{
					if (CompareStrings(FSQLConnection.Params.get_Values("BlobSize"), "") != 0)
					{
						try
						{
							FMaxBlobSize = Elrevia.Vcl.Units.SysUtils.StrToInt(Elrevia.Vcl.Units.SysUtils.Trim(FSQLConnection.Params.get_Values("BlobSize")));
						}
						catch (Exception)
						{
							FMaxBlobSize = -1;
						}
					}
					else
					{
						FMaxBlobSize = -1;
					}
				}
			}
		}
		/// <summary>
		/// Resizes FBlobBuffer to exactly Value whenever Value is larger than the previous
		/// FCurrentBlobSize, even if the array was already larger (for example after InitBuffers).
		/// A smaller value only updates the recorded size. The long is cast to int for the resize.
		/// </summary>
		internal void SetCurrentBlobSize(long Value)
		{
			if (Value > FCurrentBlobSize)
			{
				Array.Resize(ref FBlobBuffer, Math.Max((int)Value, 0));
			}
			FCurrentBlobSize = Value;
		}
		/// <summary>
		/// Rejects a data source whose dataset already links back to this one, which would form a
		/// master-detail cycle, before storing it in the data link.
		/// </summary>
		internal void SetDataSource(TDataSource Value)
		{
			if (base.IsLinkedTo(Value))
			{
				Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.DBConsts.SCircularDataLink, this);
			}
			if (!Equals(FDataLink.DataSource, Value))
			{
				FDataLink.DataSource = Value;
			}
		}
		/// <summary>
		/// The existing collection object is kept; Value is only passed to AssignValues.
		/// </summary>
		internal void SetParameters(TParams Value)
		{
			FParams.AssignValues(Value);
		}
		/// <summary>
		/// Rebuilds Params from the server's description of the stored procedure while keeping
		/// current values. The values are copied into ResParams first, then LoadParamListItems
		/// fills ResParams from the newly fetched descriptors. Any failure frees the descriptor
		/// list and is swallowed, and Params is replaced only when ResParams ends with at least one
		/// item.
		/// </summary>
		internal void SetParamsFromProcedure()
		{
			TParams ResParams;
			ResParams = new TParams();
			try
			{
				try
				{
					ResParams.AssignValues(Params);
					if (FProcParams != null)
					{
						Elrevia.Vcl.Units.SqlExpr.FreeProcParams(ref FProcParams);
					}
					ProcParams = new TList();
					FSQLConnection.GetProcedureParams(CommandText, FSchemaInfo.PackageName, FSchemaName, ProcParams);
					Elrevia.Vcl.Units.SqlExpr.LoadParamListItems(ResParams, FProcParams);
				}
				catch (Exception)
				{
					Elrevia.Vcl.Units.SqlExpr.FreeProcParams(ref FProcParams);
				}
				if (ResParams.Count > 0)
				{
					Params.Assign(ResParams);
				}
			}
			finally
			{
				((TCollection)ResParams).Free();
			}
		}
		/// <summary>
		/// Parses CommandText into FNativeCommand and a parameter list, then tries to give each
		/// parameter the data type of a field in DataSet. Stored procedures go to
		/// SetParamsFromProcedure instead. Without a connection, or when no parameters are found,
		/// Params is cleared.
		/// </summary>
		internal void SetParamsFromSQL(TDataSet DataSet, bool bFromFields)
		{
			bool NewConnection = false;
			// Starts from a copy of the whole CommandText; Parser.Parse rewrites it in place and
			// returns the table name it found.
			FNativeCommand = CopyStr(CommandText, 1, CommandText?.Length ?? 0);
			if (CommandType == TSQLCommandType.ctStoredProc)
			{
				SetParamsFromProcedure();
			}
			else
			{
				IdentifierParams Parser = new IdentifierParams(this, Elrevia.Vcl.Units.SqlExpr.GetIdOption(SQLConnection));
				try
				{
					string SQLTableName;
					int NumParams, I;
					SQLTableName = Parser.Parse(ref FNativeCommand, true);
					Parser.AssignValues(Params);
					if (SQLConnection == null || Parser.Count == 0)
					{
						Params.Clear();
					}
					else
					{
						bool OldActive = true;
						// At design time with no dataset supplied, a temporary empty dataset on
						// the parsed table supplies field types. NewConnection marks it to be
						// freed in the finally block.
						if (DataSet == null)
						{
							if (CompareStrings(SQLTableName, "") != 0 && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
							{
								DataSet = GetDataSetFromSQL(SQLTableName);
								if (DataSet != null)
								{
									NewConnection = true;
								}
							}
						}
						else
						{
							// A supplied inactive dataset is opened only for typing and closed
							// again afterwards, restoring the caller's state.
							OldActive = DataSet.Active;
							if (!DataSet.Active)
							{
								DataSet.Active = true;
							}
						}
						NumParams = Parser.Count - 1;
						for (I = 0; I <= NumParams; I++)
						{
							Parser.get_Items(I).ParamType = TParamType.ptInput;
						}
						if (DataSet != null)
						{
							// With BindAllFields, parameters are matched to fields by position,
							// which only happens when both counts are equal. Otherwise each
							// parameter is matched by name: the parser's field name when
							// bFromFields is true, the parameter's own name when false. Parameters
							// beyond FFieldName's count get no field type.
							if (!Parser.BindAllFields || (Parser.Count == DataSet.FieldCount))
							{
								// Any exception during typing ends the loop and is swallowed;
								// parameters not reached keep the types the parser gave them.
								try
								{
									TField Field;
									for (I = 0; I < Parser.Count; I++)
									{
										if (Parser.BindAllFields)
										{
											Field = DataSet.Fields.get_Fields(I);
										}
										else
										{
											if (Parser.FFieldName.Count > I)
											{
												if (bFromFields)
												{
													Field = DataSet.FieldByName(Parser.GetFieldName(I));
												}
												else
												{
													Field = DataSet.FieldByName(Parser.get_Items(I).Name);
												}
											}
											else
											{
												Field = null;
											}
										}
										if (Field != null)
										{
											// String fields become ftFixedChar when fixed-width
											// and ftString otherwise; every other field type is
											// copied unchanged.
											if (Field.DataType != TFieldType.ftString)
											{
												Parser.get_Items(I).DataType = Field.DataType;
											}
											else if (((TStringField)Field).FixedChar)
											{
												Parser.get_Items(I).DataType = TFieldType.ftFixedChar;
											}
											else
											{
												Parser.get_Items(I).DataType = TFieldType.ftString;
											}
										}
									}
								}
								catch (Exception)
								{
								}
							}
						}
						// Params is replaced only when the parser found parameters.
						if (Parser.Count > 0)
						{
							Params.Assign(Parser);
						}
						if (DataSet != null && !OldActive)
						{
							DataSet.Active = false;
						}
					}
				}
				finally
				{
					((TCollection)Parser).Free();
					if (NewConnection)
					{
						DataSet.Free();
					}
				}
			}
		}
		/// <summary>
		/// Switches the prepared state. In next-record-set mode FPrepared is set at once and the
		/// reader is kept, which makes the Value != Prepared test false for normal SQL, so nothing
		/// is prepared or freed. Otherwise the reader is dropped first. For normal SQL the command
		/// is prepared or released; in schema mode preparing only runs the connection checks and
		/// unpreparing frees the command.
		/// </summary>
		internal void SetPrepared(bool Value)
		{
			if (Value)
			{
				CheckConnection(EConnectFlag.eConnect);
			}
			if (FGetNextRecordSet)
			{
				FPrepared = Value;
			}
			else
			{
				FreeReader();
			}
			if (SchemaInfo.FType == TSchemaType.stNoSchema)
			{
				if (Value != Prepared)
				{
					bool OK = false;
					if (Value)
					{
						try
						{
							if (FDBXCommand != null)
							{
								// Preparing while a command already exists is an error; the
								// statement must be unprepared first.
								Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SSQLDataSetOpen, this);
							}
							// -1 makes GetRowsAffected read the new command's count, and
							// FCheckRowsAffected tells the unprepare path to save that count
							// before freeing the command.
							FRowsAffected = -1;
							FCheckRowsAffected = true;
							PrepareStatement();
							OK = true;
						}
						finally
						{
							// If PrepareStatement threw, OK is still false: the partly built
							// command is freed, the state stays unprepared and the exception
							// propagates.
							if (!OK)
							{
								if (FDBXCommand != null)
								{
									FreeCommand();
								}
								FPrepared = false;
							}
						}
					}
					else
					{
						try
						{
							// RowsAffected must be read before FreeCommand, because the count
							// comes from the command.
							if (FCheckRowsAffected)
							{
								FRowsAffected = RowsAffected;
							}
							FreeCommand();
							if (FSQLConnection != null)
							{
								FSQLConnection.CheckDisconnect();
							}
						}
						catch (Exception)
						{
							// A failure while releasing is swallowed; the command is freed if
							// still present and the state is left unprepared.
							if (FDBXCommand != null)
							{
								FreeCommand();
							}
							FPrepared = false;
						}
					}
					FPrepared = Value;
				}
			}
			else
			{
				if (Value)
				{
					CheckStatement(true);
				}
				else
				{
					FreeCommand();
				}
			}
		}
		/// <summary>
		/// Only while inactive and only on a real change. After the enum is mapped to its driver
		/// string, PropertyChanged (outside loading) unprepares and clears the command text, sort
		/// names and params, and attached controls get a property-change event.
		/// </summary>
		internal virtual void SetCommandType(TSQLCommandType Value)
		{
			if (FCommandType != Value)
			{
				CheckInactive();
				FCommandType = Value;
				switch (Value)
				{
					case TSQLCommandType.ctQuery:
						FDbxCommandType = "Dbx.SQL";
						break;
					case TSQLCommandType.ctTable:
						FDbxCommandType = "Dbx.Table";
						break;
					case TSQLCommandType.ctStoredProc:
						FDbxCommandType = "Dbx.StoredProcedure";
						break;
				}
				PropertyChanged();
				DataEvent(TDataEvent.dePropertyChange, null);
			}
		}
		/// <summary>
		/// Reverse of SetCommandType, but without the inactive check or PropertyChanged. Any string
		/// other than the two recognised ones maps to ctQuery, while the string itself is stored as
		/// given.
		/// </summary>
		internal virtual void SetDbxCommandType(string Value)
		{
			if (CompareStrings(Value, "Dbx.StoredProcedure") == 0)
			{
				FCommandType = TSQLCommandType.ctStoredProc;
			}
			else if (CompareStrings(Value, "Dbx.Table") == 0)
			{
				FCommandType = TSQLCommandType.ctTable;
			}
			else
			{
				FCommandType = TSQLCommandType.ctQuery;
			}
			FDbxCommandType = Value;
		}
		internal void WriteDesignerData(TWriter Writer)
		{
			Writer.WriteString(FDesignerData);
		}
		/// <summary>
		/// PropertyChanged runs before the value is stored, so a real change outside loading also
		/// unprepares the statement and clears CommandText, SortFieldNames and Params.
		/// </summary>
		internal void SetSchemaName(string Value)
		{
			if (CompareStrings(FSchemaName, Value) != 0)
			{
				PropertyChanged();
				FSchemaName = Value;
			}
		}
		/// <summary>
		/// Resolves catalog and schema for metadata calls. A qualified FSchemaInfo.ObjectName is
		/// split by ParseIdentifier, which also writes the bare name back into
		/// FSchemaInfo.ObjectName. Missing parts fall back in order. The catalog falls back to the
		/// Database parameter. The schema falls back to SchemaName, then DefaultSchema, then the
		/// login user name, then the User_Name parameter.
		/// </summary>
		internal void SetSchemaOption(ref string ACatalogName, ref string ASchemaName)
		{
			ACatalogName = "";
			ASchemaName = "";
			string FullName = FSchemaInfo.ObjectName;
			if (CompareStrings(FullName, "") != 0)
			{
				ParseIdentifier(FullName, ref ACatalogName, ref ASchemaName, ref FSchemaInfo.ObjectName);
			}
			if (string.IsNullOrEmpty(ACatalogName))
			{
				ACatalogName = GetInternalConnection().FParams.get_Values("Database");
			}
			if (string.IsNullOrEmpty(ASchemaName))
			{
				ASchemaName = SchemaName;
			}
			if (string.IsNullOrEmpty(ASchemaName))
			{
				ASchemaName = GetInternalConnection().DefaultSchema;
			}
			if (string.IsNullOrEmpty(ASchemaName))
			{
				ASchemaName = GetInternalConnection().GetLoginUsername();
			}
			if (string.IsNullOrEmpty(ASchemaName))
			{
				ASchemaName = GetInternalConnection().FParams.get_Values("User_Name");
			}
		}
		internal void ParseIdentifier(string Identifier, ref string Catalog, ref string Schema, ref string Name)
		{
			Catalog = "";
			Schema = "";
			IDENTIFIEROption IDOption;
			int I = 1;
			IDOption = IDENTIFIEROption.idQuotedByExactChar;
			Elrevia.Vcl.Units.SqlExpr.Platform_NextSQLToken(Identifier, ref I, out Name, TSQLToken.stTableName, IDOption);
			if (I < (Identifier?.Length ?? 0) && Identifier[I - 1] == '.')
			{
				Schema = Name;
				Elrevia.Vcl.Units.SqlExpr.Platform_NextSQLToken(Identifier, ref I, out Name, TSQLToken.stTableName, IDOption);
			}
			if (I < (Identifier?.Length ?? 0) && Identifier[I - 1] == '.')
			{
				Catalog = Schema;
				Schema = Name;
				Elrevia.Vcl.Units.SqlExpr.Platform_NextSQLToken(Identifier, ref I, out Name, TSQLToken.stTableName, IDOption);
			}
		}
		/// <summary>
		/// Ends and frees the connection's current transaction, committing when Commit is true.
		/// </summary>
		protected internal override void PSEndTransaction(bool Commit)
		{
			FSQLConnection.EndAndFreeTransaction(Commit);
		}
		/// <summary>
		/// Executes through the prepared path (ExecDirect false) and discards the row count.
		/// </summary>
		protected internal override void PSExecute()
		{
			ExecSQL(false);
		}
		protected internal override int PSExecuteStatement(string ASQL, TParams AParams, ref object ResultSet)
		{
			int Result;
			if (ResultSet != null)
			{
				Result = FSQLConnection.Execute(ASQL, AParams, ResultSet);
			}
			else
			{
				Result = FSQLConnection.Execute(ASQL, AParams, null);
			}
			return Result;
		}
		/// <summary>
		/// Adds the connection's locale code as an LCID packet attribute, marked so that it is not
		/// included in update deltas.
		/// </summary>
		protected internal override void PSGetAttributes(TList List)
		{
			base.PSGetAttributes(List);
			TPacketAttribute PAttribute;
			PAttribute.Name = "LCID";
			PAttribute.Value = OleVariantHelper.op_Implicit(FSQLConnection.LocaleCode);
			PAttribute.IncludeInDelta = false;
			List.Add(PAttribute);
		}
		/// <summary>
		/// Tries, in order: the base class answer, an index derived from an ORDER BY in the query
		/// text, and, for non-procedure plain-SQL datasets, the first primary index whose fields
		/// all appear here. In the last case a new TIndexDef copied from IndexDefs is returned, so
		/// the caller gets its own object.
		/// </summary>
		protected internal override TIndexDef PSGetDefaultOrder()
		{
			int I;
			TIndexDef Result = base.PSGetDefaultOrder();
			if (Result == null)
			{
				Result = Elrevia.Vcl.Units.DBCommon.GetIndexForOrderBy(GetQueryFromType(), this);
			}
			if (Result == null && CommandType != TSQLCommandType.ctStoredProc)
			{
				if (SchemaInfo.FType == TSchemaType.stNoSchema)
				{
					if (!FIndexDefsLoaded)
						AddIndexDefs(this, "");
					for (I = 0; I < IndexDefs.Count; I++)
					{
						if ((IndexDefs.get_Items(I).Options & TIndexOptions.ixPrimary) != 0 && IndexFieldsExist(this, IndexDefs.get_Items(I).Fields))
						{
							Result = new TIndexDef(null);
							Result.Assign(IndexDefs.get_Items(I));
							break;
						}
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// For plain SQL (not a stored procedure and not schema mode) with no base answer, index
		/// definitions are loaded if needed. The first unique or primary index whose fields all
		/// exist here is taken; with no fields created yet, any such index qualifies. If none
		/// qualifies the result is empty. Stored procedures and schema queries return null.
		/// </summary>
		protected internal override string PSGetKeyFields()
		{
			string Result = default(string);
			bool Fields;
			int I;
			if (CommandType != TSQLCommandType.ctStoredProc && SchemaInfo.FType == TSchemaType.stNoSchema)
			{
				Result = base.PSGetKeyFields();
				Fields = false;
				if (CompareStrings(Result, "") == 0)
				{
					if (SchemaInfo.FType == TSchemaType.stNoSchema)
					{
						if (!FIndexDefsLoaded)
							AddIndexDefs(this, "");
						for (I = 0; I < IndexDefs.Count; I++)
						{
							if ((IndexDefs.get_Items(I).Options & TIndexOptions.ixUnique) != 0 || (IndexDefs.get_Items(I).Options & TIndexOptions.ixPrimary) != 0)
							{
								Result = IndexDefs.get_Items(I).Fields;
								Fields = (base.FieldCount == 0);
								if (!Fields)
								{
									// ExtractFieldName walks the semicolon list: index fields
									// "A;B" need both A and B among this dataset's fields.
									int I3 = 1;
									while (I3 <= (Result?.Length ?? 0))
									{
										Fields = (base.FindField(Elrevia.Vcl.Units.Db.ExtractFieldName(Result, ref I3)) != null);
										if (!Fields)
										{
											break;
										}
									}
								}
								if (Fields)
								{
									break;
								}
							}
						}
						if (!Fields)
						{
							Result = "";
						}
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Empty when there is no connection or its quote character is empty.
		/// </summary>
		protected internal override string PSGetQuoteChar()
		{
			string Result = "";
			if (FSQLConnection != null && CompareStrings(FSQLConnection.QuoteChar, "") != 0)
			{
				Result = FSQLConnection.QuoteChar;
			}
			return Result;
		}
		/// <summary>
		/// For tables CommandText is the table name itself; otherwise the name is parsed out of the
		/// SQL using the connection's identifier option.
		/// </summary>
		protected internal override string PSGetTableName()
		{
			string Result;
			if (CommandType == TSQLCommandType.ctTable)
			{
				Result = CommandText;
			}
			else
			{
				Result = Elrevia.Vcl.Units.DBCommon.GetTableNameFromSQLEx(CommandText, Elrevia.Vcl.Units.SqlExpr.GetIdOption(FSQLConnection));
			}
			return Result;
		}
		/// <summary>
		/// Loads index definitions on first use, except for stored procedures and schema queries,
		/// then lets the base helper filter them by IndexTypes.
		/// </summary>
		protected internal override TIndexDefs PSGetIndexDefs(TIndexOptions IndexTypes)
		{
			if (!FIndexDefsLoaded && CommandType != TSQLCommandType.ctStoredProc)
			{
				if (SchemaInfo.FType == TSchemaType.stNoSchema)
				{
					AddIndexDefs(this, "");
				}
			}
			TIndexDefs Result = base.GetIndexDefs(IndexDefs, IndexTypes);
			return Result;
		}
		protected internal override TParams PSGetParams()
		{
			TParams Result = Params;
			return Result;
		}
		/// <summary>
		/// Substitutes a generic mapping error when no exception is given, so the base class always
		/// wraps a real exception.
		/// </summary>
		protected internal override EUpdateError PSGetUpdateException(Exception E, EUpdateError Prev)
		{
			if (E == null)
			{
				E = new EDatabaseError(Elrevia.Vcl.Units.SqlConst.SErrorMappingError);
			}
			EUpdateError Result = base.PSGetUpdateException(E, Prev);
			return Result;
		}
		protected internal override bool PSInTransaction()
		{
			int Result;
			if (FSQLConnection == null || !FSQLConnection.InTransaction)
			{
				Result = 0;
			}
			else
			{
				Result = 1;
			}
			bool InTrans = Result != 0;
			return InTrans;
		}
		/// <summary>
		/// Reports SQL support unless the driver connection exposes a vendor property IsSQLBased
		/// equal to "false" in any letter case; a missing or other value keeps true.
		/// </summary>
		protected internal override bool PSIsSQLBased()
		{
			bool Result = true;
			if (FSQLConnection != null && (FSQLConnection.FDBXConnection is TDBXConnectionEx))
			{
				string Prop = ((TDBXConnectionEx)FSQLConnection.FDBXConnection).GetVendorProperty("IsSQLBased");
				if (CompareStrings(Prop, "") != 0 && Elrevia.Vcl.Units.SysUtils.CompareText(Prop, "false") == 0)
				{
					Result = false;
				}
			}
			return Result;
		}
		protected internal override bool PSIsSQLSupported()
		{
			bool Result = true;
			return Result;
		}
		/// <summary>
		/// Moves back to the first record unless the cursor is already there.
		/// </summary>
		protected internal override void PSReset()
		{
			base.PSReset();
			if (Active && !base.Bof)
			{
				base.First();
			}
		}
		protected internal override void PSSetCommandText(string ACommandText)
		{
			if (CompareStrings(ACommandText, "") != 0)
			{
				CommandText = ACommandText;
			}
		}
		/// <summary>
		/// Copies in a non-empty parameter set that differs from the current one. If the statement
		/// is prepared and its native text has no '?' placeholder, it is unprepared so the next
		/// open prepares again. The dataset is closed in every case.
		/// </summary>
		protected internal override void PSSetParams(TParams AParams)
		{
			if (AParams.Count != 0 && !Equals(AParams, Params))
			{
				Params.Assign(AParams);
				if (Prepared && Elrevia.Delphi.Units.System.Pos("?", FNativeCommand) == 0)
				{
					SetPrepared(false);
				}
			}
			base.Close();
		}
		protected internal override void PSStartTransaction()
		{
			FSQLConnection.BeginTransaction();
		}
		/// <summary>
		/// Always reports the update as not applied here.
		/// </summary>
		protected internal override bool PSUpdateRecord(TUpdateKind UpdateKind, TDataSet Delta)
		{
			bool Result = false;
			return Result;
		}
		protected internal override string PSGetCommandText()
		{
			string Result = CommandText;
			return Result;
		}
		protected internal override TPSCommandType PSGetCommandType()
		{
			TPSCommandType Result = CommandType;
			return Result;
		}
		/// <summary>
		/// Unbinds fields, destroys default fields and drops buffers, then closes and unprepares
		/// each detail dataset of this class. If the connection stays open by setting or serves
		/// more than one dataset, only the reader is freed and the statement stays prepared for
		/// reuse. Otherwise, or with no connection, the statement is unprepared, which may let the
		/// connection disconnect through CheckDisconnect.
		/// </summary>
		protected internal override void InternalClose()
		{
			base.BindFields(false);
			if (base.DefaultFields)
			{
				DestroyFields();
			}
			FreeBuffers();
			// The list is created with false, so freeing it leaves the detail datasets alive.
			TObjectList Details = new TObjectList(false);
			try
			{
				GetDetailDataSets(Details);
				int I;
				for (I = 0; I < Details.Count; I++)
				{
					if (Details.get_Items(I) as TDataSet is TCustomSQLDataSet)
					{
						(Details.get_Items(I) as TDataSet as TCustomSQLDataSet).Close();
						(Details.get_Items(I) as TDataSet as TCustomSQLDataSet).SetPrepared(false);
					}
				}
			}
			finally
			{
				Details.Free();
			}
			if (FSQLConnection != null)
			{
				if (FSQLConnection.KeepConnection || FSQLConnection.DataSetCount > 1)
				{
					FreeReader();
				}
				else
				{
					SetPrepared(false);
				}
			}
			else
			{
				SetPrepared(false);
			}
		}
		protected internal override void InternalHandleException()
		{
		}
		/// <summary>
		/// Rebuilds FieldDefs from the open reader and raises SDataSetClosed without one. Each
		/// column's non-nullability goes into a bit set indexed from 1. AddFieldDesc, not this
		/// loop, advances I, because it also consumes the child columns of ADT and array fields.
		/// </summary>
		protected internal override void InternalInitFieldDefs()
		{
			TBits RequiredFields;
			ushort ColumnCount;
			int I;
			TFLDDesc[] FieldDescs = null;
			if (FDBXReader != null)
			{
				RequiredFields = new TBits();
				try
				{
					ColumnCount = ((ushort)(FDBXReader.ColumnCount));
					Array.Resize(ref FieldDescs, ColumnCount);
					for (I = 1; I <= ColumnCount; I++)
					{
						FieldDescs[I - 1] = new TFLDDesc();
					}
					try
					{
						// Size ColumnCount + 1 lets bits be addressed by the 1-based column
						// number.
						RequiredFields.Size = ColumnCount + 1;
						FieldDefs.Clear();
						I = 1;
						// FMaxColSize starts at the column count and adds a column's length
						// whenever that length exceeds the running total and the type code is not
						// 3. Lengths 10, 2 and 40 over three columns give 3, then 13, then 53.
						FMaxColSize = ColumnCount;
						while (I <= ColumnCount)
						{
							RequiredFields.set_Bits(I, !FDBXReader.get_ValueType(I - 1).Nullable);
							// Every top-level column is described into slot 0; AddFieldDesc uses
							// slot 1 for child columns.
							LoadFieldDef((ushort)I, ref FieldDescs[0]);
							if (FieldDescs[0].iLen > FMaxColSize && FieldDescs[0].iFldType != 3)
							{
								FMaxColSize += FieldDescs[0].iLen;
							}
							AddFieldDesc(FieldDescs, 0, ref I, RequiredFields, base.FieldDefs);
						}
					}
					finally
					{
						for (I = 1; I <= ColumnCount; I++)
						{
							object TempObj7 = FieldDescs[I - 1];
							Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObj7);
							FieldDescs[I - 1] = TempObj7 as TFLDDesc;
						}
						FieldDescs = null;
					}
				}
				finally
				{
					RequiredFields.Free();
				}
			}
			else
			{
				Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.DBConsts.SDataSetClosed, this);
			}
		}
		/// <summary>
		/// Executes the prepared statement. Without a reader the command is freed and an error
		/// raised, unless next-record-set mode is on. With a reader, field defs and fields are
		/// built and bound, object type names are filled when ObjectView is on, and buffers are
		/// sized.
		/// </summary>
		protected internal override void InternalOpen()
		{
			ExecuteStatement();
			if (FDBXReader == null)
			{
				FreeCommand();
				if (!FGetNextRecordSet)
				{
					Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SNoCursor, this);
				}
			}
			else
			{
				base.FieldDefs.Update();
				if (base.DefaultFields)
				{
					CreateFields();
				}
				base.BindFields(true);
				if (ObjectView)
				{
					GetObjectTypeNames(base.Fields);
				}
				InitBuffers();
			}
		}
		/// <summary>
		/// The cursor counts as open exactly while a reader exists.
		/// </summary>
		protected internal override bool IsCursorOpen()
		{
			bool Result = (FDBXReader != null);
			return Result;
		}
		/// <summary>
		/// Turns one column description into a TFieldDef and advances FieldID past it. Duplicate
		/// names get a numeric suffix. Type codes below 27 are mapped through DataTypeMap, 27
		/// becomes ftFloat and higher codes become ftUnknown; per-code rules then set size,
		/// precision and overrides. ADT and array fields recurse for their child columns into
		/// ChildDefs.
		/// </summary>
		protected internal void AddFieldDesc(TFLDDesc[] FieldDescs, int DescNo, ref int FieldID, TBits RequiredFields, TFieldDefs FieldDefs)
		{
			TFLDDesc FldDesc = FieldDescs[DescNo];
			TFieldDef FldDef;
			int Cnt;
			TFieldType FldType;
			uint FieldSize;
			bool Required;
			int Precision;
			string AName = FldDesc.szName;
			int I, Count;
			FldDesc.FName = AName;
			Cnt = 0;
			// A second "ID" becomes "ID_1" and a third "ID_2"; the loop keeps raising the suffix
			// until the name is free.
			while (FieldDefs.IndexOf(FldDesc.FName) >= 0)
			{
				Cnt++;
				FldDesc.FName = Elrevia.Vcl.Units.SysUtils.Format("%s_%d", new object[] {AName, Cnt});
			}
			if (FldDesc.iFldType < 27)
			{
				FldType = Elrevia.Vcl.Units.SqlExpr.DataTypeMap[FldDesc.iFldType];
			}
			else if (FldDesc.iFldType == 27)
			{
				FldType = TFieldType.ftFloat;
			}
			else
			{
				FldType = TFieldType.ftUnknown;
			}
			ushort tmpSwitchValue_6 = FldDesc.iFldType;
			// For code 8, scale is made non-negative and precision raised to at least the scale.
			// Precision above 14, scale above 4, or NumericMapping switches to ftFMTBcd; precision
			// 38 with scale 0 or 38 becomes 32 and 8, and precision is capped at 32. So 18,2 gives
			// ftFMTBcd 18,2; 10,2 without NumericMapping keeps the mapped type; 40,6 becomes 32,6.
			if (tmpSwitchValue_6 == 8)
			{
				FldDesc.iUnits2 = ((short)Math.Abs((int)FldDesc.iUnits2));
				if (FldDesc.iUnits1 < FldDesc.iUnits2)
				{
					FldDesc.iUnits1 = FldDesc.iUnits2;
				}
				if (FldDesc.iUnits1 > 14 || FldDesc.iUnits2 > 4 || FNumericMapping)
				{
					FldType = TFieldType.ftFMTBcd;
					FldDesc.iFldType = 8;
					if (FldDesc.iUnits1 == 38)
					{
						short tmpSwitchValue_7 = FldDesc.iUnits2;
						if (tmpSwitchValue_7 == 0 || tmpSwitchValue_7 == 38)
						{
							FldDesc.iUnits1 = 32;
							FldDesc.iUnits2 = 8;
						}
					}
					if (FldDesc.iUnits1 > 32)
					{
						FldDesc.iUnits1 = 32;
					}
				}
			}
			FieldSize = 0;
			Precision = 0;
			// Columns beyond the bit set's size count as not required.
			if (RequiredFields.Size > FieldID)
			{
				Required = RequiredFields.get_Bits(FieldID);
			}
			else
			{
				Required = false;
			}
			switch (FldDesc.iFldType)
			{
				// For codes 1, 26, 9, 15 and 22 the size is iUnits1, and a zero size makes the
				// field ftUnknown.
				case 1:
					if (FldDesc.iUnits1 == 0)
					{
						FldType = TFieldType.ftUnknown;
					}
					else
					{
						FieldSize = (uint)FldDesc.iUnits1;
					}
					break;
				case 26:
					if (FldDesc.iUnits1 == 0)
					{
						FldType = TFieldType.ftUnknown;
					}
					else
					{
						FieldSize = (uint)FldDesc.iUnits1;
					}
					break;
				case 9:
				case 15:
				case 22:
					if (FldDesc.iUnits1 == 0)
					{
						FldType = TFieldType.ftUnknown;
					}
					else
					{
						FieldSize = (uint)FldDesc.iUnits1;
					}
					break;
				// Codes 5 and 12 must report a length of 2; any other length makes the field
				// ftUnknown.
				case 5:
				case 12:
					if (FldDesc.iLen != 2)
					{
						FldType = TFieldType.ftUnknown;
					}
					break;
				// Sub-types refine the mapped type: code 6 with sub-type 29 becomes ftAutoInc and
				// is never required, and code 7 with sub-type 21 becomes ftCurrency.
				case 6:
					if (FldDesc.iSubType == 29)
					{
						FldType = TFieldType.ftAutoInc;
						Required = false;
					}
					break;
				case 7:
					if (FldDesc.iSubType == 21)
					{
						FldType = TFieldType.ftCurrency;
					}
					break;
				// Code 8 puts the absolute scale into Size and the precision into Precision; codes
				// 20 and 21 do the same without taking the absolute value.
				case 8:
					FieldSize = (uint)Math.Abs((int)FldDesc.iUnits2);
					Precision = FldDesc.iUnits1;
					break;
				case 20:
				case 21:
					FieldSize = (uint)FldDesc.iUnits2;
					Precision = FldDesc.iUnits1;
					break;
				// Code 3 takes its size from iUnits1, and sub-types 22 to 36 choose the field type
				// from BlobTypeMap at index sub-type minus 22.
				case 3:
					FieldSize = (uint)FldDesc.iUnits1;
					if (FldDesc.iSubType >= 22 && FldDesc.iSubType <= 36)
					{
						FldType = Elrevia.Vcl.Units.SqlExpr.BlobTypeMap[FldDesc.iSubType - 22];
					}
					break;
				case 0:
					break;
			}
			// FieldID is passed by reference and incremented here, so the caller's loop and the
			// recursive calls below continue at the next column.
			FldDef = FieldDefs.AddFieldDef();
			FldDef.FieldNo = FieldID;
			FieldID = FieldID + 1;
			FldDef.Name = FldDesc.FName;
			FldDef.DataType = FldType;
			FldDef.Size = (int)FieldSize;
			FldDef.Precision = Precision;
			// faRequired replaces the attributes; the flags after it are OR-ed on top.
			if (Required)
			{
				FldDef.Attributes = TFieldAttributes.faRequired;
			}
			if (FldDesc.efldrRights == FLDRights.fldrREADONLY)
			{
				FldDef.Attributes = FldDef.Attributes | TFieldAttributes.faReadonly;
			}
			if (FldDesc.iSubType == 31)
			{
				FldDef.Attributes = FldDef.Attributes | TFieldAttributes.faFixed;
			}
			FldDef.InternalCalcField = (int)FldDesc.bCalcField != 0;
			switch (FldType)
			{
				// ADT fields read iUnits1 child columns, numbered right after the parent, into
				// slot 1 and add them under ChildDefs; sub-type 35 also marks the ADT as unnamed.
				case TFieldType.ftADT:
					if (FldDesc.iSubType == 35)
					{
						FldDef.Attributes = FldDef.Attributes | TFieldAttributes.faUnNamed;
					}
					Count = FldDesc.iUnits1;
					for (I = 1; I <= Count; I++)
					{
						LoadFieldDef((ushort)(FldDef.FieldNo + I), ref FieldDescs[1]);
						AddFieldDesc(FieldDescs, 1, ref FieldID, RequiredFields, FldDef.ChildDefs);
					}
					break;
				// Array elements are read the same way, each renamed to the parent's name plus
				// "[0]" before being added.
				case TFieldType.ftArray:
					Count = FldDesc.iUnits1;
					for (I = 1; I <= Count; I++)
					{
						LoadFieldDef((ushort)(FldDef.FieldNo + I), ref FieldDescs[1]);
						FieldDescs[1].szName = FldDesc.szName + "[0]";
						AddFieldDesc(FieldDescs, 1, ref FieldID, RequiredFields, FldDef.ChildDefs);
					}
					break;
			}
		}
		/// <summary>
		/// Runs after SetPrepared(true) and applies only to plain SQL when no command resulted.
		/// Queries, or any command with sort field names, raise SPrepareError; tables and
		/// procedures raise SObjectNameError.
		/// </summary>
		protected internal void CheckPrepareError()
		{
			if (FDBXCommand == null)
			{
				if (SchemaInfo.FType == TSchemaType.stNoSchema)
				{
					if (CommandType == TSQLCommandType.ctQuery || CompareStrings(SortFieldNames, "") != 0)
					{
						Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SPrepareError, null);
					}
					else
					{
						Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SObjectNameError, null);
					}
				}
			}
		}
		/// <summary>
		/// Called from FreeCommand so that index definitions are reloaded for the next statement.
		/// </summary>
		protected internal void ClearIndexDefs()
		{
			FIndexDefs.Clear();
			FIndexDefsLoaded = false;
		}
		/// <summary>
		/// Undoes the FActiveStatements increment made in OpenCursor under the same condition; the
		/// two must stay paired.
		/// </summary>
		protected internal override void CloseCursor()
		{
			base.CloseCursor();
			if (SchemaInfo.FType == TSchemaType.stNoSchema && FSQLConnection != null)
			{
				FSQLConnection.FActiveStatements--;
			}
		}
		/// <summary>
		/// Drops the command and resets the prepared, open and parameter-count state. The reader is
		/// not touched, so callers free it first when needed.
		/// </summary>
		protected internal void CloseStatement()
		{
			FPrepared = false;
			FParamCount = -1;
			FStatementOpen = false;
			if (FDBXCommand != null)
			{
				object TempObj1 = FDBXCommand;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObj1);
				FDBXCommand = TempObj1 as TDBXCommand;
			}
		}
		/// <summary>
		/// Registers the DesignerData pseudo-property for streaming; HasDesignerDataChanged decides
		/// whether it is written.
		/// </summary>
		protected internal override void DefineProperties(TFiler Filer)
		{
			FilerHolder DesignData = new FilerHolder();
			DesignData.Filer = Filer;
			base.DefineProperties(DesignData.Filer);
			DesignData.Filer.DefineProperty("DesignerData", new TReaderProc(ReadDesignerData), new TWriterProc(WriteDesignerData), HasDesignerDataChanged(this, ref DesignData));
		}
		/// <summary>
		/// Runs the statement without opening the dataset and returns RowsAffected. The default
		/// path prepares and runs ExecuteStatement. ExecDirect instead builds a fresh command from
		/// CommandText and prepares and executes it without binding Params. If a reader came back,
		/// parameter values are refreshed from the master data source.
		/// </summary>
		protected internal virtual int ExecSQL(bool ExecDirect = false)
		{
			int Result;
			CheckInactive();
			CheckConnection(EConnectFlag.eConnect);
			try
			{
				// Reset so that GetRowsAffected reads the count from this execution's command.
				FRowsAffected = 0;
				if (ExecDirect == false)
				{
					SetPrepared(true);
					CheckPrepareError();
					ExecuteStatement();
				}
				else
				{
					CheckStatement(false);
					FDBXCommand.CommandType = FDbxCommandType;
					FDBXCommand.Text = CommandText;
					FDBXCommand.Prepare();
					FDBXReader = FDBXCommand.ExecuteQuery();
				}
				if (FDBXReader != null)
				{
					SetParamsFromCursor();
				}
				Result = RowsAffected;
			}
			finally
			{
				// Cleanup depends on the outcome. A returned reader means both reader and command
				// are freed, the direct path frees its command, and otherwise CloseStatement drops
				// the command.
				if (FDBXReader != null)
				{
					FreeReader();
					FreeCommand();
				}
				else if (ExecDirect)
				{
					FreeCommand();
				}
				else
				{
					CloseStatement();
				}
			}
			return Result;
		}
		/// <summary>
		/// Binds parameters and executes, or runs OpenSchema in schema mode. Stored procedures bind
		/// with the procedure descriptors; other commands bind only when RequiresParams says so.
		/// Binding is skipped in next-record-set mode. Output parameters are copied back when
		/// Params is non-empty. FStatementOpen ends true and FRecords -1, so the next RecordCount
		/// queries again.
		/// </summary>
		protected internal void ExecuteStatement()
		{
			if (SchemaInfo.FType == TSchemaType.stNoSchema)
			{
				if ((FParams != null) && (!FGetNextRecordSet))
				{
					if (CommandType == TSQLCommandType.ctStoredProc)
					{
						Elrevia.Vcl.Units.SqlExpr.SetQueryProcParams(FSQLConnection, FDBXCommand, Params, ProcParams);
					}
					else if (RequiresParams(this))
					{
						Elrevia.Vcl.Units.SqlExpr.SetQueryProcParams(FSQLConnection, FDBXCommand, Params, null);
					}
				}
				// Next-record-set mode frees the current reader and asks the same command for the
				// next one. When another result set exists, the dataset is deactivated or its
				// cursor closed; when none is left, output parameters are collected instead.
				if (FGetNextRecordSet)
				{
					object TempObj1 = FDBXReader;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObj1);
					FDBXReader = TempObj1 as TDBXReader;
					FDBXReader = FDBXCommand.GetNextReader();
					if (FDBXReader != null)
					{
						if (Active)
						{
							Active = false;
						}
						else
						{
							CloseCursor();
						}
					}
					else
					{
						if (CommandType == TSQLCommandType.ctStoredProc)
						{
							if (Params.Count > 0)
							{
								GetOutputParams(FProcParams);
							}
						}
						else if (Params.Count > 0)
						{
							GetOutputParams(null);
						}
					}
				}
				else
				{
					FDBXReader = FDBXCommand.ExecuteQuery();
					if (CommandType == TSQLCommandType.ctStoredProc)
					{
						if (Params.Count > 0)
						{
							GetOutputParams(FProcParams);
						}
					}
					else if (Params.Count > 0)
					{
						GetOutputParams(null);
					}
				}
			}
			else
			{
				OpenSchema();
			}
			FStatementOpen = true;
			FRecords = -1;
		}
		/// <summary>
		/// FStatementOpen is cleared only when a reader existed.
		/// </summary>
		protected internal void FreeReader()
		{
			if (FDBXReader != null)
			{
				object TempObj1 = FDBXReader;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObj1);
				FDBXReader = TempObj1 as TDBXReader;
				FStatementOpen = false;
			}
		}
		/// <summary>
		/// Releases all record and blob buffers; InitBuffers recreates them on the next open.
		/// </summary>
		protected internal void FreeBuffers()
		{
			FBlobBuffer = null;
			FFieldBuffer = null;
			FCurrentBlobSize = 0;
			FCalcFieldsBuffer = null;
		}
		/// <summary>
		/// Frees the reader and command. Then either the cloned connection held for this statement
		/// is freed, or the connection's select count is lowered, never below zero. Field
		/// definitions are marked stale and index definitions cleared even when there was no
		/// command.
		/// </summary>
		protected internal void FreeCommand()
		{
			if (FDBXCommand != null)
			{
				FreeReader();
				CloseStatement();
				if (FSQLConnection != null)
				{
					if (FClonedConnection != null)
					{
						object TempObj1 = FClonedConnection;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObj1);
						FClonedConnection = TempObj1 as TSQLConnection;
					}
					else if (FSQLConnection.FSelectStatements > 0)
					{
						FSQLConnection.FSelectStatements--;
					}
				}
			}
			if (base.FieldDefs != null)
			{
				FieldDefs.Updated = false;
			}
			ClearIndexDefs();
		}
		/// <summary>
		/// Records can never be edited through this dataset.
		/// </summary>
		protected internal override bool GetCanModify()
		{
			bool Result = false;
			return Result;
		}
		protected internal override TDataSource GetDataSource()
		{
			TDataSource Result = FDataLink.DataSource;
			return Result;
		}
		/// <summary>
		/// Fills ObjectType for each object field from the reader, using FieldNo - 1 as the column
		/// index, and descends into ADT and array children. For sparse arrays of ADTs it descends
		/// into the first element's fields instead of the array's own list.
		/// </summary>
		protected internal void GetObjectTypeNames(TFields Fields)
		{
			TObjectField ObjField;
			int I;
			for (I = 0; I < Fields.Count; I++)
			{
				if (Fields.get_Fields(I) is TObjectField)
				{
					ObjField = Fields.get_Fields(I) as TObjectField;
					ObjField.ObjectType = FDBXReader.GetObjectTypeName(ObjField.FieldNo - 1);
					if (ObjField.DataType == TFieldType.ftADT || ObjField.DataType == TFieldType.ftArray)
					{
						if (ObjField.DataType == TFieldType.ftArray && base.SparseArrays && ObjField.Fields.get_Fields(0).DataType == TFieldType.ftADT)
						{
							GetObjectTypeNames((ObjField.Fields.get_Fields(0) as TObjectField).Fields);
						}
						else
						{
							GetObjectTypeNames(ObjField.Fields);
						}
					}
				}
			}
		}
		protected internal void GetOutputParams(TList AProcParams = null)
		{
			Currency Curr = default(Currency);
			byte[] Bytes = null;
			SPParamDesc ProcParam;
			if (AProcParams == null)
			{
				ProcParam = new SPParamDesc();
			}
			else
			{
				ProcParam = null;
			}
			try
			{
				int I;
				TParam Work;
				TDBXParameter ValueParam;
				TTimeStamp TS;
				for (I = 0; I < Params.Count; I++)
				{
					if (AProcParams != null)
					{
						ProcParam = AProcParams.get_Items(I) as SPParamDesc;
					}
					else
					{
						Work = Params.get_Items(I);
						ProcParam.iParamNum = (ushort)(I + 1);
						ProcParam.szName = Work.Name;
						ProcParam.iArgType = Work.ParamType;
						ProcParam.iDataType = Work.DataType;
						ProcParam.iUnits1 = (short)Work.Precision;
						ProcParam.iUnits2 = (short)Work.NumericScale;
						ProcParam.iLen = (uint)(Work.GetDataSize());
					}
					switch (Params.get_Items(I).ParamType)
					{
						case TParamType.ptOutput:
						case TParamType.ptInputOutput:
						case TParamType.ptResult:
							{
								// Cursor-typed parameters carry no scalar value and are skipped.
								if (ProcParam.iDataType != TFieldType.ftCursor)
								{
									Work = Params.get_Items(I);
									ValueParam = FDBXCommand.Parameters.get_Parameter(I);
									ValueParam.ParameterDirection = ((int)Work.ParamType);
									ValueParam.DataType = Elrevia.Vcl.Units.SqlExpr.FldTypeMap[((int)Work.DataType)];
									ValueParam.Precision = Work.Size;
									// Blob-like types read Params[I].Size raw bytes; a null value
									// turns the parameter into Null, otherwise the bytes become
									// its blob data.
									if (Work.DataType == TFieldType.ftBlob || (Work.DataType >= TFieldType.ftGraphic && Work.DataType <= TFieldType.ftTypedBinary) || (Work.DataType == TFieldType.ftOraBlob || Work.DataType == TFieldType.ftOraClob))
									{
										ValueParam.Size = Params.get_Items(I).Size;
										Array.Resize(ref Bytes, Math.Max((int)ValueParam.Size, 0));
										ValueParam.Value.GetBytes(0L, Bytes, 0L, ValueParam.Size);
										if (ValueParam.Value.IsNull())
										{
											Work.Value = Elrevia.Vcl.Units.Variants.Null();
										}
										else
										{
											Work.SetBlobData(Bytes, (int)(ValueParam.Size));
										}
									}
									else
									{
										// Other types take their size from the descriptor's length
										// and are read with the getter that matches the
										// parameter's data type. An unhandled type raises
										// SBadFieldType naming the command parameter.
										ValueParam.Size = ProcParam.iLen;
										if (ValueParam.Value.IsNull())
										{
											Work.Value = Elrevia.Vcl.Units.Variants.Null();
										}
										else
										{
											switch (Work.DataType)
											{
												case TFieldType.ftString:
												case TFieldType.ftFixedChar:
													Work.AsString = ValueParam.Value.GetAnsiString();
													break;
												case TFieldType.ftSmallint:
													Work.AsSmallInt = ValueParam.Value.GetInt16();
													break;
												case TFieldType.ftInteger:
												case TFieldType.ftAutoInc:
													Work.Value = VariantHelper.op_Implicit(ValueParam.Value.GetInt32());
													break;
												case TFieldType.ftWord:
													Work.AsWord = ValueParam.Value.GetInt16();
													break;
												case TFieldType.ftBoolean:
													Work.AsBoolean = ValueParam.Value.GetBoolean();
													break;
												case TFieldType.ftFloat:
													Work.AsFloat = ValueParam.Value.GetDouble();
													break;
												case TFieldType.ftCurrency:
													Work.AsCurrency = (Currency)ValueParam.Value.GetDouble();
													break;
												case TFieldType.ftBCD:
													// A BCD value that does not convert to Currency is
													// stored as 0.
													if (Elrevia.Vcl.Units.FMTBcd.BCDToCurr(ValueParam.Value.GetBcd(), ref Curr))
													{
														Work.AsBCD = Curr;
													}
													else
													{
														Work.AsBCD = (Currency)0;
													}
													break;
												// Dates are rebuilt as a timestamp with time 0, and
												// times as a timestamp with a fixed date part,
												// before conversion to date-time.
												case TFieldType.ftDate:
													TS.Time = 0;
													TS.Date = ValueParam.Value.GetDate();
													Work.AsDate = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(TS);
													break;
												case TFieldType.ftTime:
													TS.Time = ValueParam.Value.GetTime();
													TS.Date = 693594;
													Work.AsTime = Elrevia.Vcl.Units.SysUtils.TimeStampToDateTime(TS);
													break;
												case TFieldType.ftMemo:
													Work.AsMemo = ValueParam.Value.GetAnsiString();
													break;
												case TFieldType.ftWideString:
												case TFieldType.ftWideMemo:
													Work.Value = VariantHelper.op_Implicit(ValueParam.Value.GetWideString());
													break;
												case TFieldType.ftTimeStamp:
													Work.AsSQLTimeStamp = ValueParam.Value.GetTimeStamp();
													break;
												case TFieldType.ftFMTBcd:
													Work.AsFMTBCD = ValueParam.Value.GetBcd();
													break;
												default:
													{
														Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Vcl.Units.DBConsts.SBadFieldType, new object[] {ValueParam.Name}, this);
														break;
													}
											}
										}
									}
								}
								break;
							}
					}
				}
			}
			finally
			{
				// Only the scratch descriptor is owned here; entries of AProcParams belong to that
				// list.
				if (AProcParams == null)
				{
					ProcParam.Free();
				}
			}
		}
		/// <summary>
		/// Moves forward only: each call advances the reader one row whatever GetMode is, so the
		/// dataset cannot move back. Calculated fields are filled for the new row, and grEOF is
		/// returned when the reader has no more rows.
		/// </summary>
		protected internal override TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
		{
			TGetResult Result;
			if (FDBXReader.Next())
			{
				GetCalcFields(Buffer);
				if (Buffer != IntPtr.Zero)
				{
					DBPlatform.TPlatformRecordBuffer.Copy(Buffer, FCalcFieldsBuffer, 0, FCalcFieldsBuffer != null ? FCalcFieldsBuffer.Length : 0);
				}
				Result = TGetResult.grOK;
			}
			else
			{
				Result = TGetResult.grEOF;
			}
			return Result;
		}
		protected internal string GetSortFieldNames()
		{
			string Result = FSortFieldNames;
			return Result;
		}
		protected internal override void InitRecord(IntPtr Buffer)
		{
		}
		/// <summary>
		/// Closes and reopens the cursor, with the state set to dsInactive during the reopen and
		/// back to dsBrowse afterwards.
		/// </summary>
		protected internal override void InternalRefresh()
		{
			SetState(TDataSetState.dsInactive);
			CloseCursor();
			OpenCursor(false);
			SetState(TDataSetState.dsBrowse);
		}
		protected internal override void Loaded()
		{
			base.Loaded();
		}
		/// <summary>
		/// Searches by rescanning from the first record, since the cursor only moves forward. Key
		/// fields may be separated by ';' or ','. Every field's value is saved first; if no row
		/// matches the keys, a second scan looks for a row equal to the saved values to return near
		/// the old position. Returns whether a key match was found.
		/// </summary>
		protected internal bool LocateRecord(string KeyFields, [Variant] object KeyValues, TLocateOptions Options, bool SyncCursor)
		{
			CheckBrowseMode();
			CursorPosChanged();
			int I;
			TStrings Fields;
			object Values;
			object OldValues;
			bool Found;
			TStrings FieldNames;
			Fields = new TStringList();
			FieldNames = new TStringList();
			try
			{
				Fields.CommaText = Elrevia.Vcl.Units.SysUtils.StringReplace(KeyFields, ";", ",", TReplaceFlags.rfReplaceAll);
				bool PartialKey = (Options & TLocateOptions.loPartialKey) != 0;
				bool CaseInsensitive = (Options & TLocateOptions.loCaseInsensitive) != 0;
				// A single key value is wrapped in a one-element variant array so
				// FieldsMatchValues can index it.
				if (Elrevia.Vcl.Units.Variants.VarIsArray(KeyValues))
				{
					Values = KeyValues;
				}
				else
				{
					object[] TempVar3 = new object[] {KeyValues};
					Values = Elrevia.Vcl.Units.Variants.VarArrayOf(TempVar3);
				}
				int[] TempVar4 = new int[] {0, base.FieldCount};
				OldValues = Elrevia.Vcl.Units.Variants.VarArrayCreate(TempVar4, 12);
				for (I = 0; I < base.FieldCount; I++)
				{
					VariantHelper.set_Items(OldValues, new int[]{I}, base.Fields.get_Fields(I).Value);
					FieldNames.Add(base.Fields.get_Fields(I).FieldName);
				}
				base.First();
				while (!base.Eof)
				{
					if (FieldsMatchValues(this, Fields, Values, CaseInsensitive, PartialKey))
					{
						break;
					}
					base.Next();
				}
				Found = !base.Eof;
				if (!Found)
				{
					base.First();
					while (!base.Eof)
					{
						if (FieldsMatchValues(this, FieldNames, OldValues, false, false))
						{
							break;
						}
						base.Next();
					}
				}
			}
			finally
			{
				Fields.Free();
				FieldNames.Free();
			}
			return Found;
		}
		/// <summary>
		/// Requires command text in plain-SQL mode, then connects, prepares, checks the result and
		/// pulls parameter values from a master data source. The statement is counted as active on
		/// the connection before the base class opens; CloseCursor undoes the count.
		/// </summary>
		protected internal override void OpenCursor(bool InfoQuery)
		{
			TSQLSchemaInfo Schema = SchemaInfo;
			if (Schema.FType == TSchemaType.stNoSchema)
			{
				if (CompareStrings(FCommandText, "") == 0)
				{
					Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SNoSqlStatement, null);
				}
			}
			CheckConnection(EConnectFlag.eConnect);
			SetPrepared(true);
			CheckPrepareError();
			if (FDataLink.DataSource != null)
			{
				SetParamsFromCursor();
			}
			if (SchemaInfo.FType == TSchemaType.stNoSchema)
			{
				FSQLConnection.FActiveStatements++;
			}
			base.OpenCursor(false);
		}
		/// <summary>
		/// Builds a metadata command string and executes it on the internal connection. Most kinds
		/// resolve catalog and schema with SetSchemaOption, join the quoted catalog, schema and
		/// object or pattern with AppendMetadataPart, and prefix the command name with
		/// BuildCommandString. Version 4.0 metadata changes a few forms: package-scoped procedure
		/// commands, GetSchemas instead of GetUsers, and no pattern for columns.
		/// </summary>
		protected internal virtual void OpenSchema()
		{
			if (FSQLConnection == null)
			{
				Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SConnectionNameMissing, null);
			}
			TSQLConnection SQLConnection;
			TDBXDatabaseMetaData MetaData;
			bool Version40;
			string Pattern = FSchemaInfo.Pattern;
			SQLConnection = GetInternalConnection();
			MetaData = SQLConnection.FDBXConnection.DatabaseMetaData;
			// Version40 is true only for the extended metadata class reporting exactly "4.0".
			if (MetaData is TDBXDatabaseMetaDataEx && CompareStrings(((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion, "4.0") == 0)
			{
				Version40 = true;
			}
			else
			{
				Version40 = false;
			}
			string Table = default(string), Owner = default(string);
			FDBXCommand = SQLConnection.DBXConnection.CreateCommand();
			FDBXCommand.CommandType = "Dbx.MetaData";
			string MetaOption = "";
			string MetaOptValue = "";
			TSchemaType tmpSwitchValue_8 = FSchemaInfo.FType;
			switch (tmpSwitchValue_8)
			{
				case TSchemaType.stTables:
					// Example with the '"' quote fallback, catalog "db", an empty schema and
					// pattern "T%": the option becomes "db".%."T%" and the text is GetTables, that
					// option and the table scope, separated by spaces.
					SetSchemaOption(ref Table, ref Owner);
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Table, false));
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Owner, false));
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Pattern, false));
					string TT = Elrevia.Vcl.Units.SqlExpr.GetTableScope(GetInternalConnection().FTableScope);
					MetaOptValue = BuildCommandString("GetTables", new string[]{MetaOption, TT});
					break;
				case TSchemaType.stSysTables:
					SetSchemaOption(ref Table, ref Owner);
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Table, false));
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Owner, false));
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Pattern, false));
					MetaOptValue = BuildCommandString("GetTables", new string[]{MetaOption, "SystemTable"});
					break;
				case TSchemaType.stColumns:
					SetSchemaOption(ref Table, ref Owner);
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Table, false));
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Owner, false));
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(FSchemaInfo.ObjectName, false));
					if (!Version40)
					{
						AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Pattern, false));
					}
					MetaOptValue = BuildCommandString("GetColumns", new string[] { MetaOption });
					break;
				case TSchemaType.stProcedures:
					SetSchemaOption(ref Table, ref Owner);
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Table, false));
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Owner, false));
					if (Version40 && (CompareStrings(FSchemaInfo.PackageName, "") != 0))
					{
						AppendMetadataPart(ref MetaOption, AddMetadataQuotes(FSchemaInfo.PackageName, false));
					}
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Pattern, true));
					if (Version40 && (CompareStrings(FSchemaInfo.PackageName, "") != 0))
					{
						MetaOptValue = BuildCommandString("GetPackageProcedures", new string[] { MetaOption });
					}
					else
					{
						MetaOptValue = BuildCommandString("GetProcedures", new string[] { MetaOption, FSchemaInfo.PackageName });
					}
					break;
				case TSchemaType.stPackages:
					MetaOptValue = BuildCommandString("GetPackages", new string[0]);
					break;
				case TSchemaType.stUserNames:
					if (Version40)
					{
						MetaOptValue = BuildCommandString("GetSchemas", new string[]{"%"});
					}
					else
					{
						MetaOptValue = BuildCommandString("GetUsers", new string[0]);
					}
					break;
				case TSchemaType.stProcedureParams:
					SetSchemaOption(ref Table, ref Owner);
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Table, false));
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Owner, false));
					if (Version40 && (CompareStrings(FSchemaInfo.PackageName, "") != 0))
					{
						AppendMetadataPart(ref MetaOption, AddMetadataQuotes(FSchemaInfo.PackageName, false));
					}
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(FSchemaInfo.ObjectName, true));
					if (Version40 && (CompareStrings(FSchemaInfo.PackageName, "") != 0))
					{
						MetaOptValue = BuildCommandString("GetPackageProcedureParameters", new string[] { MetaOption });
					}
					else
					{
						AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Pattern, false));
						MetaOptValue = BuildCommandString("GetProcedureParameters", new string[] { MetaOption, FSchemaInfo.PackageName });
					}
					break;
				case TSchemaType.stIndexes:
					SetSchemaOption(ref Table, ref Owner);
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Table, false));
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(Owner, false));
					AppendMetadataPart(ref MetaOption, AddMetadataQuotes(FSchemaInfo.ObjectName, false));
					MetaOptValue = BuildCommandString("GetIndexes", new string[] { MetaOption, FSchemaInfo.PackageName });
					break;
				// stNoSchema leaves the command text empty.
				case TSchemaType.stNoSchema:
					break;
			}
			FDBXCommand.Text = MetaOptValue;
			FDBXReader = FDBXCommand.ExecuteQuery();
		}
		/// <summary>
		/// Outside component loading, discards everything derived from the current command:
		/// unprepares and clears the native text, the cached record count, the command, the sort
		/// field names, the command text itself and all parameters. Setters that store a new value
		/// do so after this call.
		/// </summary>
		protected internal void PropertyChanged()
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
			{
				SetPrepared(false);
				FNativeCommand = "";
				FRecords = -1;
				FreeCommand();
				if (CompareStrings(SortFieldNames, "") != 0)
				{
					FSortFieldNames = "";
				}
				if (CompareStrings(FCommandText, "") != 0)
				{
					FCommandText = "";
				}
				FParams.Clear();
			}
		}
		protected internal override void SetBufListSize(int Value)
		{
		}
		/// <summary>
		/// Acts only on a real change and only while inactive. PropertyChanged clears state before
		/// the trimmed text is stored. Parameters are then parsed when a connection is set, text
		/// was given, ParamCheck is on and the command is not a table. A master data source on
		/// another TCustomSQLDataSet supplies types matched by parameter name; otherwise no dataset
		/// is passed and matching uses the parser's field names.
		/// </summary>
		protected internal virtual void SetCommandText(string Value)
		{
			if (CompareStrings(FCommandText, Value) != 0)
			{
				CheckInactive();
				PropertyChanged();
				FCommandText = Elrevia.Vcl.Units.SysUtils.Trim(Value);
				if (SQLConnection != null && (CompareStrings(Value, "") != 0) && FParamCheck && FCommandType != TSQLCommandType.ctTable)
				{
					bool fromFields = ((FDataLink.DataSource != null) && (FDataLink.DataSource.DataSet is TCustomSQLDataSet));
					TDataSet DS;
					if (fromFields)
					{
						DS = FDataLink.DataSource.DataSet;
					}
					else
					{
						DS = null;
					}
					SetParamsFromSQL(DS, !fromFields);
				}
				DataEvent(TDataEvent.dePropertyChange, null);
			}
		}
		/// <summary>
		/// Stores only calculated fields (FieldNo below 1); writes to data fields are ignored. A
		/// non-null buffer sets the flag byte at Offset to 1 and copies DataSize bytes after it; a
		/// null buffer sets the flag to 0. With Offset 4 and DataSize 8, byte 4 is the flag and
		/// bytes 5 to 12 hold the value.
		/// </summary>
		protected internal override void SetFieldData(TField Field, IntPtr Buffer)
		{
			byte[] NullBuf = FCalcFieldsBuffer;
			if (Field.FieldNo < 1)
			{
				if (Buffer != IntPtr.Zero)
				{
					NullBuf[Field.Offset] = 1;
					DBPlatform.TPlatformValueBuffer.Copy(Buffer, NullBuf, Field.Offset + 1, Field.DataSize);
				}
				else
				{
					NullBuf[Field.Offset] = 0;
				}
			}
		}
		/// <summary>
		/// Copies values from the master dataset's fields into parameters of the same name. Only
		/// unbound parameters are touched, and they become Null when the master is at its end.
		/// Bound is reset to false afterwards, so the parameters follow the master again on the
		/// next call.
		/// </summary>
		protected internal void SetParamsFromCursor()
		{
			if (FDataLink.DataSource != null && FParams.Count > 0)
			{
				TParam Param;
				int I;
				TDataSet DataSet = FDataLink.DataSource.DataSet;
				if (DataSet != null)
				{
					for (I = 0; I < FParams.Count; I++)
					{
						Param = FParams.get_Items(I);
						if (!Param.Bound)
						{
							if (!DataSet.Eof)
							{
								Param.AssignField(DataSet.FieldByName(Param.Name));
							}
							else
							{
								FParams.get_Items(I).Value = Elrevia.Vcl.Units.Variants.Null();
							}
							Param.Bound = false;
						}
					}
				}
			}
		}
		protected internal void SetSortFieldNames(string Value)
		{
			FSortFieldNames = Value;
		}
		/// <summary>
		/// Index definitions are loaded from the server again on each request.
		/// </summary>
		protected internal override void UpdateIndexDefs()
		{
			AddIndexDefs(this, "");
		}
		protected internal byte[] BlobBuffer
		{
			get
			{
				byte[] Result = FBlobBuffer;
				return Result;
			}
			set
			{
				FBlobBuffer = value;
			}
		}
		/// <summary>
		/// The setter goes through SetCurrentBlobSize so that the blob buffer is resized as well.
		/// </summary>
		protected internal long CurrentBlobSize
		{
			get
			{
				long Result = FCurrentBlobSize;
				return Result;
			}
			set
			{
				SetCurrentBlobSize(value);
			}
		}
		protected internal TDataLink DataLink
		{
			get
			{
				TDataLink Result = FDataLink;
				return Result;
			}
		}
		protected internal TSQLConnection InternalConnection
		{
			get
			{
				TSQLConnection Result = GetInternalConnection();
				return Result;
			}
		}
		protected internal TDBXError LastError
		{
			get
			{
				TDBXError Result = FLastError;
				return Result;
			}
			set
			{
				FLastError = value;
			}
		}
		protected internal string NativeCommand
		{
			get
			{
				string Result = FNativeCommand;
				return Result;
			}
			set
			{
				FNativeCommand = value;
			}
		}
		/// <summary>
		/// Reading this property may fetch procedure parameters from the server through
		/// GetProcParams.
		/// </summary>
		protected internal TList ProcParams
		{
			get
			{
				TList Result = GetProcParams();
				return Result;
			}
			set
			{
				FProcParams = value;
			}
		}
		protected internal int RowsAffected
		{
			get
			{
				int Result = GetRowsAffected();
				return Result;
			}
		}
		/// <summary>
		/// Also passes the new limit to a live command so it applies to the statement already
		/// created.
		/// </summary>
		protected internal void SetMaxBlobSize(int MaxSize)
		{
			FMaxBlobSize = MaxSize;
			if (FDBXCommand != null)
			{
				FDBXCommand.MaxBlobSize = MaxSize;
			}
		}
		/// <summary>
		/// Sets the text without PropertyChanged or parameter parsing; only the native command is
		/// cleared, so CheckStatement rebuilds it.
		/// </summary>
		protected internal void SetFCommandText(string Value)
		{
			CheckInactive();
			FCommandText = Value;
			FNativeCommand = "";
		}
		protected internal int ParamCount
		{
			get
			{
				int Result = GetParamCount();
				return Result;
			}
		}
		protected internal TSQLSchemaInfo SchemaInfo
		{
			get
			{
				TSQLSchemaInfo Result = FSchemaInfo;
				return Result;
			}
			set
			{
				FSchemaInfo = value;
			}
		}
		protected internal TSQLCommandType CommandType
		{
			get
			{
				TSQLCommandType Result = FCommandType;
				return Result;
			}
			set
			{
				SetCommandType(value);
			}
		}
		protected internal string DbxCommandType
		{
			get
			{
				string Result = FDbxCommandType;
				return Result;
			}
			set
			{
				SetDbxCommandType(value);
			}
		}
		protected internal TDataSource DataSource
		{
			get
			{
				TDataSource Result = GetDataSource();
				return Result;
			}
			set
			{
				SetDataSource(value);
			}
		}
		protected internal int MaxBlobSize
		{
			get
			{
				int Result = FMaxBlobSize;
				return Result;
			}
			set
			{
				SetMaxBlobSize(value);
			}
		}
		/// <summary>
		/// Returns the cached count or runs a separate count query through GetRows and caches the
		/// result. Tables count the whole quoted table. Queries need a parsable table name, no
		/// parameters and no " distinct "; their text from " where " onward is kept and any " order
		/// by " tail is cut off. Stored procedures are not supported.
		/// </summary>
		protected internal override int GetRecordCount()
		{
			string QueryStr = default(string);
			int Result;
			if (FRecords != -1)
			{
				Result = FRecords;
			}
			else
			{
				CheckConnection(EConnectFlag.eConnect);
				if (CompareStrings(CommandText, "") == 0)
				{
					Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SNoSqlStatement, null);
				}
				string Table;
				int I;
				switch (CommandType)
				{
					case TSQLCommandType.ctTable:
						QueryStr = "select count(*) from " + QuoteIdentifier(CommandText, false);
						break;
					case TSQLCommandType.ctQuery:
						Table = Elrevia.Vcl.Units.DBCommon.GetTableNameFromSQLEx(FCommandText, Elrevia.Vcl.Units.SqlExpr.GetIdOption(FSQLConnection));
						if (CompareStrings(Table, "") == 0 || Params.Count > 0)
						{
							Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SNOTSUPPORTED, null);
						}
						I = Elrevia.Delphi.Units.System.Pos(" distinct ", Elrevia.Vcl.Units.SysUtils.WideLowerCase(FCommandText));
						if (I == 0)
						{
							QueryStr = "select count(*) from ";
						}
						else
						{
							Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SNOTSUPPORTED, null);
						}
						// Example: "select a from T where x = 1 order by a" with table T becomes
						// select count(*) from, the quoted T, then " where x = 1", because the
						// tail from " order by " is dropped.
						I = Elrevia.Delphi.Units.System.Pos(" where ", Elrevia.Vcl.Units.SysUtils.WideLowerCase(FCommandText));
						if (I == 0)
						{
							QueryStr = QueryStr + GetQuoteChar() + Table + GetQuoteChar();
						}
						else
						{
							// CopyStr starts at I, the position of the space before "where", and
							// takes the rest of the text.
							QueryStr = QueryStr + GetQuoteChar() + Table + GetQuoteChar() + CopyStr(FCommandText, I, (FCommandText?.Length ?? 0) - (I - 1));
							I = Elrevia.Delphi.Units.System.Pos(" order by ", Elrevia.Vcl.Units.SysUtils.WideLowerCase(QueryStr));
							if (I > 0)
							{
								QueryStr = CopyStr(QueryStr, 1, I - 1);
							}
						}
						break;
					case TSQLCommandType.ctStoredProc:
						Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SNOTSUPPORTED, null);
						break;
				}
				FRecords = Elrevia.Vcl.Units.SqlExpr.GetRows(QueryStr, FSQLConnection);
				Result = FRecords;
			}
			return Result;
		}
		protected internal TParams Params
		{
			get
			{
				TParams Result = FParams;
				return Result;
			}
			set
			{
				SetParameters(value);
			}
		}
		protected internal bool ParamCheck
		{
			get
			{
				bool Result = FParamCheck;
				return Result;
			}
			set
			{
				FParamCheck = value;
			}
		}
		protected internal string SortFieldNames
		{
			get
			{
				string Result = GetSortFieldNames();
				return Result;
			}
			set
			{
				SetSortFieldNames(value);
			}
		}
		/// <summary>
		/// A new dataset is a unidirectional query with parameter checking on. FParamCount and
		/// FRecords start at -1, so both are computed on first use, and metadata mode starts as
		/// stNoSchema.
		/// </summary>
		public TCustomSQLDataSet(Component AOwner) : base(AOwner)
		{
			FParams = new TParams(this);
			FDataLink = new TSQLDataLink(this);
			FIndexDefs = new TIndexDefs(this);
			FCommandType = TSQLCommandType.ctQuery;
			FDbxCommandType = "Dbx.SQL";
			FCommandText = "";
			FParamCheck = true;
			FRecords = -1;
			FParamCount = -1;
			FSchemaInfo.FType = TSchemaType.stNoSchema;
			base.SetUniDirectional(true);
			ObjectView = false;
		}
		/// <summary>
		/// Runs once, guarded by Disposed_. It closes first, while the connection is still
		/// assigned, and then frees the reader, the command, the owned params and the index
		/// definitions. Next it unregisters from the connection and frees the procedure
		/// descriptors. After the base destructor, it frees the data link and buffers.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				base.Close();
				if (FDBXReader != null)
				{
					FreeReader();
				}
				if (FDBXCommand != null)
				{
					FreeCommand();
				}
				object TempObj0 = FParams;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObj0);
				FParams = TempObj0 as TParams;
				object TempObj1 = FIndexDefs;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref TempObj1);
				FIndexDefs = TempObj1 as TIndexDefs;
				SetConnection(null);
				Elrevia.Vcl.Units.SqlExpr.FreeProcParams(ref FProcParams);
				base.Destroy();
				FDataLink.Free();
				FreeBuffers();
				Disposed_ = true;
			}
		}
		[Browsable(false)]
		public string CommandText
		{
			get
			{
				string Result = FCommandText;
				return Result;
			}
			set
			{
				SetCommandText(value);
			}
		}
		/// <summary>
		/// The cast requires Field to be a TBlobField.
		/// </summary>
		public override TStream CreateBlobStream(TField Field, TBlobStreamMode Mode)
		{
			TStream Result = new TSQLBlobStream((TBlobField) Field, Mode);
			return Result;
		}
		/// <summary>
		/// Reads a whole blob column of the current row into Buffer. Buffer grows when it is
		/// smaller than CurrentBlobSize as it stands after GetBlobLength, and it is never shrunk.
		/// Returns the byte count, or 0 when the size is 0 or the reader reports failure.
		/// </summary>
		public override int GetBlobFieldData(int FieldNo, ref byte[] Buffer)
		{
			int FieldID;
			int Result = 0;
			FieldID = FieldNo - 1;
			Elrevia.Vcl.Units.SqlExpr.GetBlobLength(this, FieldNo);
			if (FDBXReader == null)
			{
				Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.DBConsts.SDataSetClosed, this);
			}
			LongBool Fail = default(LongBool);
			if (FCurrentBlobSize > 0)
			{
				if ((Buffer != null ? Buffer.Length : 0) < CurrentBlobSize)
				{
					Array.Resize(ref Buffer, Math.Max((int)CurrentBlobSize, 0));
				}
				FDBXReader.ByteReader.GetBytes(FieldID, 0L, Buffer, 0L, FCurrentBlobSize, ref Fail);
				if (Fail == (LongBool)0)
				{
					Result = (int)CurrentBlobSize;
				}
			}
			return Result;
		}
		public void GetCommandNames(TStrings List)
		{
			// Lists the command names the driver offers for the current command type.
			FSQLConnection.FDBXConnection.GetCommands(FDbxCommandType, List);
		}
		/// <summary>
		/// Pairs each parameter with a master field of the same name and, when one is found, with
		/// the detail field of that name here. A detail field missing here adds nothing to
		/// DetailFields, so the two lists can differ in length.
		/// </summary>
		public override void GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields)
		{
			MasterFields.Clear();
			DetailFields.Clear();
			if (DataSource != null && DataSource.DataSet != null)
			{
				for (int I1 = 0; I1 < Params.Count; I1++)
				{
					if (AddFieldToList(Params.get_Items(I1).Name, DataSource.DataSet, MasterFields))
					{
						AddFieldToList(Params.get_Items(I1).Name, this, DetailFields);
					}
				}
			}
		}
		/// <summary>
		/// Copies one column of the current row from the reader into Buffer and returns false for
		/// null. Field numbers below 1, a position past the end, and an empty closed reader return
		/// false at once. WasNull starts as true, so type codes without a reading branch, such as
		/// 0, also report null.
		/// </summary>
		public override bool GetFieldData(int FieldNo, IntPtr Buffer)
		{
			if (FDBXReader == null)
			{
				Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.DBConsts.SDataSetClosed, this);
			}
			int Size, Index;
			TDBXValueType ValueType;
			ushort FldType;
			bool Result;
			LongBool WasNull;
			TField Field;
			ushort Precision;
			ushort SubType;
			TDBXByteReader ByteReader;
			byte[] Bytes = null;
			if (FieldNo < 1)
			{
				Result = false;
			}
			else if ((Eof) && (!Bof))
			{
				Result = false;
			}
			else if ((Eof) && (Bof) && (FDBXReader.Closed))
			{
				Result = false;
			}
			else
			{
				WasNull = unchecked((LongBool)(-1));
				Index = FieldNo - 1;
				ValueType = FDBXReader.get_ValueType(Index);
				Size = (int)ValueType.Size;
				FldType = (ushort)ValueType.DataType;
				long Size64;
				// The scratch buffer only grows, and it is not resized for code 3, which takes its
				// size from CurrentBlobSize instead.
				if ((FFieldBuffer != null ? FFieldBuffer.Length : 0) < Size && FldType != 3)
				{
					Array.Resize(ref FFieldBuffer, Math.Max(Size, 0));
				}
				ByteReader = FDBXReader.ByteReader;
				switch (FldType)
				{
					case 1:
						ByteReader.GetAnsiString(Index, FFieldBuffer, 0, ref WasNull);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(FFieldBuffer, 0, Buffer, Size);
						}
						break;
					case 26:
						// Code 26 is read with GetWideString into twice the size in bytes; a size
						// of 10 gives 20 bytes copied.
						if ((FFieldBuffer != null ? FFieldBuffer.Length : 0) < Size << 1)
						{
							Array.Resize(ref FFieldBuffer, Math.Max(Size << 1, 0));
						}
						ByteReader.GetWideString(Index, FFieldBuffer, 0, ref WasNull);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(FFieldBuffer, 0, Buffer, Size << 1);
						}
						break;
					case 5:
					case 12:
						ByteReader.GetInt16(Index, FFieldBuffer, 0, ref WasNull);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(FFieldBuffer, 0, Buffer, Size);
						}
						break;
					case 6:
					case 13:
						ByteReader.GetInt32(Index, FFieldBuffer, 0, ref WasNull);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(FFieldBuffer, 0, Buffer, Size);
						}
						break;
					case 18:
						ByteReader.GetInt64(Index, FFieldBuffer, 0, ref WasNull);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(FFieldBuffer, 0, Buffer, Size);
						}
						break;
					case 7:
						ByteReader.GetDouble(Index, FFieldBuffer, 0, ref WasNull);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(FFieldBuffer, 0, Buffer, Size);
						}
						break;
					case 8:
						// BCD values are normalised to the precision and size of the bound field,
						// which must be a TBCDField or TFMTBCDField; with no field found nothing
						// is copied.
						ByteReader.GetBcd(Index, FFieldBuffer, 0, ref WasNull);
						Field = base.FieldByNumber(FieldNo);
						if (WasNull == (LongBool)0 && Field != null)
						{
							if (Field.DataType == TFieldType.ftBCD)
							{
								Precision = ((ushort)(((TBCDField) Field).Precision));
								SubType = ((ushort)(((TBCDField) Field).Size));
							}
							else
							{
								Precision = ((ushort)(((TFMTBCDField) Field).Precision));
								SubType = ((ushort)(((TFMTBCDField) Field).Size));
							}
							Elrevia.Vcl.Units.SqlExpr.NormalizeBcdData(FFieldBuffer, Buffer, Precision, SubType);
						}
						break;
					case 2:
						ByteReader.GetDate(Index, FFieldBuffer, 0, ref WasNull);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(FFieldBuffer, 0, Buffer, Size);
						}
						break;
					case 10:
						ByteReader.GetTime(Index, FFieldBuffer, 0, ref WasNull);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(FFieldBuffer, 0, Buffer, Size);
						}
						break;
					case 24:
						ByteReader.GetTimeStamp(Index, FFieldBuffer, 0, ref WasNull);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(FFieldBuffer, 0, Buffer, Size);
						}
						break;
					// Code 4 is read with GetInt16, and exactly 2 bytes are copied.
					case 4:
						ByteReader.GetInt16(Index, FFieldBuffer, 0, ref WasNull);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(FFieldBuffer, 0, Buffer, 2);
						}
						break;
					case 15:
						// Code 15 is copied with a two-byte little-endian length prefix. If 300
						// bytes are read, the prefix bytes are 44 and 1, followed by the data,
						// Size + 2 bytes in all.
						Size = (int)FDBXReader.get_ValueType(Index).Size;
						Array.Resize(ref Bytes, Math.Max(Size + 2, 0));
						Size64 = ByteReader.GetBytes(Index, 0L, Bytes, 2L, Size, ref WasNull);
						Bytes[0] = (byte)Size64;
						Bytes[1] = (byte)(Size64 >> 8);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(Bytes, 0, Buffer, Size + 2);
						}
						break;
					case 9:
						Size = (int)FDBXReader.get_ValueType(Index).Size;
						Array.Resize(ref Bytes, Math.Max(Size, 0));
						ByteReader.GetBytes(Index, 0L, Bytes, 0L, Size, ref WasNull);
						if (WasNull == (LongBool)0)
						{
							DBPlatform.TPlatformValueBuffer.Copy(Bytes, 0, Buffer, Size);
						}
						break;
					case 3:
						// A zero CurrentBlobSize counts as null without touching the reader.
						if (CurrentBlobSize == 0)
						{
							WasNull = unchecked((LongBool)(-1));
						}
						else
						{
							Array.Resize(ref Bytes, Math.Max((int)CurrentBlobSize, 0));
							ByteReader.GetBytes(Index, 0L, Bytes, 0L, CurrentBlobSize, ref WasNull);
							if (WasNull == (LongBool)0)
							{
								DBPlatform.TPlatformValueBuffer.Copy(Bytes, 0, Buffer, (int)CurrentBlobSize);
							}
						}
						break;
					case 0:
						break;
				}
				Result = (WasNull == (LongBool)0);
			}
			return Result;
		}
		/// <summary>
		/// With a null Buffer the call only tests for null. Blob fields ask the reader for their
		/// byte length's null flag and always count as null at Eof. Other fields are read into a
		/// temporary buffer sized to the larger of Size and DataSize, freed in finally. Calculated
		/// fields go to GetCalculatedField, others to the column-number overload.
		/// </summary>
		public override bool GetFieldData(TField Field, IntPtr Buffer)
		{
			long BlobSize = default(long);
			LongBool LBO = default(LongBool);
			if (!Active)
			{
				Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.DBConsts.SDataSetClosed, null);
			}
			ushort FieldNo = (ushort)Field.FieldNo;
			bool Result;
			IntPtr BufferToFree;
			IntPtr BufferToGet;
			if (Buffer == IntPtr.Zero)
			{
				if (Field is TBlobField)
				{
					if (Eof)
					{
						LBO = unchecked((LongBool)(-1));
					}
					else
					{
						FDBXReader.ByteReader.GetByteLength(FieldNo - 1, ref BlobSize, ref LBO);
					}
					Result = ((int)LBO == 0);
					return Result;
				}
				if (Field.Size > Field.DataSize)
				{
					BufferToFree = DBPlatform.TPlatformValueBuffer.CreateValueBuffer(Field.Size);
				}
				else
				{
					BufferToFree = DBPlatform.TPlatformValueBuffer.CreateValueBuffer(Field.DataSize);
				}
				BufferToGet = BufferToFree;
			}
			else
			{
				BufferToGet = Buffer;
				BufferToFree = IntPtr.Zero;
			}
			try
			{
				if (Field.FieldNo < 1)
				{
					Result = GetCalculatedField(Field, ref BufferToGet);
				}
				else
				{
					Result = GetFieldData(FieldNo, BufferToGet);
				}
			}
			finally
			{
				if (BufferToFree != IntPtr.Zero)
				{
					DBPlatform.TPlatformValueBuffer.Free(BufferToFree);
				}
			}
			return Result;
		}
		/// <summary>
		/// Loads index definitions if needed and fills List with each index's field string; returns
		/// the number of indexes.
		/// </summary>
		public int GetKeyFieldNames(TStrings List)
		{
			int I;
			if (!FIndexDefsLoaded)
			{
				AddIndexDefs(this, "");
			}
			int Result = IndexDefs.Count;
			List.BeginUpdate();
			try
			{
				List.Clear();
				for (I = 0; I < Result; I++)
				{
					List.Add(IndexDefs.get_Items(I).Fields);
				}
			}
			finally
			{
				List.EndUpdate();
			}
			return Result;
		}
		/// <summary>
		/// Same value as PSGetQuoteChar: empty without a connection.
		/// </summary>
		public virtual string GetQuoteChar()
		{
			string Result = PSGetQuoteChar();
			return Result;
		}
		public TParam ParamByName(string Value)
		{
			TParam Result = FParams.ParamByName(Value);
			return Result;
		}
		/// <summary>
		/// Builds and prepares the command. For non-procedures the first token of CommandText
		/// decides whether this is a select, which raises the connection's FSelectStatements; for
		/// tables FCommandText is replaced by the parsed table name. After CheckStatement creates
		/// the command, the final text from GetQueryFromType is checked again and counted only if
		/// the first check did not count. Detail parameters are added when Params is non-empty, and
		/// the command's parameter count is set before Prepare.
		/// </summary>
		public virtual void PrepareStatement()
		{
			TSQLToken SQLToken = default(TSQLToken);
			IDENTIFIEROption IDOption;
			string SQLTableName, Query;
			int Index;
			bool Counted = false;
			if (string.IsNullOrEmpty(CommandText))
			{
				Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Vcl.Units.SqlConst.SEmptySQLStatement, this);
			}
			IDOption = Elrevia.Vcl.Units.SqlExpr.GetIdOption(FSQLConnection);
			if (CommandType != TSQLCommandType.ctStoredProc)
			{
				SQLToken = TSQLToken.stUnknown;
				Index = 1;
				SQLToken = Elrevia.Vcl.Units.SqlExpr.Platform_NextSQLToken(CommandText, ref Index, out SQLTableName, SQLToken, IDOption);
				if (SQLToken == TSQLToken.stSelect || CommandType == TSQLCommandType.ctTable)
				{
					FSQLConnection.FSelectStatements += 1;
					Counted = true;
				}
				if (CommandType == TSQLCommandType.ctTable)
				{
					FCommandText = SQLTableName;
				}
			}
			CheckStatement(false);
			Query = GetQueryFromType();
			if (CommandType != TSQLCommandType.ctStoredProc)
			{
				Index = 1;
				SQLToken = Elrevia.Vcl.Units.SqlExpr.Platform_NextSQLToken(Query, ref Index, out SQLTableName, SQLToken, IDOption);
				if ((SQLToken == TSQLToken.stSelect || CommandType == TSQLCommandType.ctTable) && !Counted)
				{
					FSQLConnection.FSelectStatements += 1;
				}
				if (Params.Count > 0)
				{
					Query = CheckDetail(Query);
				}
				FDBXCommand.CommandType = FDbxCommandType;
			}
			else
			{
				FDBXCommand.CommandType = FDbxCommandType;
			}
			FDBXCommand.Text = Query;
			if (Params.Count > 0)
			{
				FDBXCommand.Parameters.SetCount(Params.Count);
			}
			FDBXCommand.Prepare();
		}
		[Browsable(false)]
		public TIndexDefs IndexDefs
		{
			get
			{
				TIndexDefs Result = FIndexDefs;
				return Result;
			}
			set
			{
				FIndexDefs = value;
			}
		}
		/// <summary>
		/// Records have no sequence numbers in this forward-only result.
		/// </summary>
		public override bool IsSequenced()
		{
			bool Result = false;
			return Result;
		}
		/// <summary>
		/// After-scroll handling runs only when the record is found; a failed search has still
		/// fired BeforeScroll.
		/// </summary>
		public override bool Locate(string KeyFields, [Variant] object KeyValues, TLocateOptions Options)
		{
			DoBeforeScroll();
			bool Result = LocateRecord(KeyFields, KeyValues, Options, true);
			if (Result)
			{
				Resync(TResyncMode.rmExact | TResyncMode.rmCenter);
				DoAfterScroll();
			}
			return Result;
		}
		/// <summary>
		/// Searches with exact, case-sensitive matching, computes calculated fields in a temporary
		/// dsCalcFields state and returns the ResultFields values, or Null when nothing matches.
		/// The state is restored to dsBrowse even if reading fails.
		/// </summary>
		[return: Variant]
		public override object Lookup(string KeyFields, [Variant] object KeyValues, string ResultFields)
		{
			object Result = Elrevia.Vcl.Units.Variants.Null();
			if (LocateRecord(KeyFields, KeyValues, default(TLocateOptions), false))
			{
				SetTempState(TDataSetState.dsCalcFields);
				try
				{
					CalculateFields(IntPtr.Zero);
					Result = base.get_FieldValues(ResultFields);
				}
				finally
				{
					base.RestoreState(TDataSetState.dsBrowse);
				}
			}
			return Result;
		}
		/// <summary>
		/// Frees any existing command first so that the next open builds one for the new metadata
		/// request; stNoSchema returns to plain SQL execution.
		/// </summary>
		public void SetSchemaInfo(TSchemaType SchemaType, string SchemaObjectName, string SchemaPattern, string PackageName = "")
		{
			FreeCommand();
			FSchemaInfo.FType = SchemaType;
			FSchemaInfo.ObjectName = SchemaObjectName;
			FSchemaInfo.Pattern = SchemaPattern;
			FSchemaInfo.PackageName = PackageName;
		}
		[Browsable(false)]
		public bool Prepared
		{
			get
			{
				bool Result = FPrepared;
				return Result;
			}
			set
			{
				SetPrepared(value);
			}
		}
		[Browsable(false)]
		public string DesignerData
		{
			get
			{
				string Result = FDesignerData;
				return Result;
			}
			set
			{
				FDesignerData = value;
			}
		}
		[Browsable(false)]
		public int RecordCount
		{
			get
			{
				int Result = GetRecordCount();
				return Result;
			}
		}
		[Browsable(false)]
		public TSQLConnection SQLConnection
		{
			get
			{
				TSQLConnection Result = FSQLConnection;
				return Result;
			}
			set
			{
				SetConnection(value);
			}
		}
		[Browsable(false)]
		public short TransactionLevel
		{
			get
			{
				short Result = FTransactionLevel;
				return Result;
			}
			set
			{
				FTransactionLevel = value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TParseSqlEvent get_ParseSelectSql()
		{
			TParseSqlEvent Result = FParseSelectSql;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_ParseSelectSql(TParseSqlEvent Value)
		{
			FParseSelectSql = Value;
		}
		/// <summary>
		/// Only one handler is kept: adding replaces the stored handler, and removing clears it
		/// whichever handler is passed.
		/// </summary>
		public event TParseSqlEvent ParseSelectSql
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_ParseSelectSql(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				set_ParseSelectSql(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TParseSqlEvent get_ParseDeleteSql()
		{
			TParseSqlEvent Result = FParseDeleteSql;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_ParseDeleteSql(TParseSqlEvent Value)
		{
			FParseDeleteSql = Value;
		}
		/// <summary>
		/// Keeps a single handler like ParseSelectSql: add replaces it and remove clears it.
		/// </summary>
		public event TParseSqlEvent ParseDeleteSql
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_ParseDeleteSql(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				set_ParseDeleteSql(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TParseSqlEvent get_ParseUpdateSql()
		{
			TParseSqlEvent Result = FParseUpdateSql;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_ParseUpdateSql(TParseSqlEvent Value)
		{
			FParseUpdateSql = Value;
		}
		/// <summary>
		/// Keeps a single handler like ParseSelectSql: add replaces it and remove clears it.
		/// </summary>
		public event TParseSqlEvent ParseUpdateSql
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_ParseUpdateSql(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				set_ParseUpdateSql(null);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TParseInsertSqlEvent get_ParseInsertSql()
		{
			TParseInsertSqlEvent Result = FParseInsertSql;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_ParseInsertSql(TParseInsertSqlEvent Value)
		{
			FParseInsertSql = Value;
		}
		/// <summary>
		/// Keeps a single handler like ParseSelectSql: add replaces it and remove clears it.
		/// </summary>
		public event TParseInsertSqlEvent ParseInsertSql
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_ParseInsertSql(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				set_ParseInsertSql(null);
			}
		}
		[Browsable(true)]
		public string SchemaName
		{
			get
			{
				string Result = FSchemaName;
				return Result;
			}
			set
			{
				SetSchemaName(value);
			}
		}
		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool GetMetadata
		{
			get
			{
				bool Result = FGetMetadata;
				return Result;
			}
			set
			{
				FGetMetadata = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool NumericMapping
		{
			get
			{
				bool Result = FNumericMapping;
				return Result;
			}
			set
			{
				FNumericMapping = value;
			}
		}
		[Browsable(true)]
		[DefaultValue((short)0)]
		public new bool ObjectView
		{
			get
			{
				bool Result = base.ObjectView;
				return Result;
			}
			set
			{
				base.ObjectView = value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeOpen()
		{
			TDataSetNotifyEvent Result = base.BeforeOpen;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeOpen(TDataSetNotifyEvent Value)
		{
			base.BeforeOpen = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterOpen()
		{
			TDataSetNotifyEvent Result = base.AfterOpen;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterOpen(TDataSetNotifyEvent Value)
		{
			base.AfterOpen = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeClose()
		{
			TDataSetNotifyEvent Result = base.BeforeClose;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeClose(TDataSetNotifyEvent Value)
		{
			base.BeforeClose = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterClose()
		{
			TDataSetNotifyEvent Result = base.AfterClose;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterClose(TDataSetNotifyEvent Value)
		{
			base.AfterClose = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeScroll()
		{
			TDataSetNotifyEvent Result = base.BeforeScroll;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeScroll(TDataSetNotifyEvent Value)
		{
			base.BeforeScroll = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterScroll()
		{
			TDataSetNotifyEvent Result = base.AfterScroll;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterScroll(TDataSetNotifyEvent Value)
		{
			base.AfterScroll = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_BeforeRefresh()
		{
			TDataSetNotifyEvent Result = base.BeforeRefresh;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_BeforeRefresh(TDataSetNotifyEvent Value)
		{
			base.BeforeRefresh = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_AfterRefresh()
		{
			TDataSetNotifyEvent Result = base.AfterRefresh;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_AfterRefresh(TDataSetNotifyEvent Value)
		{
			base.AfterRefresh = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDataSetNotifyEvent get_OnCalcFields()
		{
			TDataSetNotifyEvent Result = base.OnCalcFields;
			return Result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCalcFields(TDataSetNotifyEvent Value)
		{
			base.OnCalcFields = Value;
		}
		[DefaultValue((short)0)]
		[Browsable(true)]
		public new bool Active
		{
			get
			{
				bool Result = base.Active;
				return Result;
			}
			set
			{
				base.Active = value;
			}
		}
		/// <summary>
		/// Runs the SqlExpr unit's static constructor first, so that its tables such as DataTypeMap
		/// and BlobTypeMap are ready before any dataset code reads them.
		/// </summary>
		static TCustomSQLDataSet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
		}
		/// <summary>
		/// True when parameters exist; for tables it also asks SQLRequiresParams about the native
		/// name, or about CommandText when no native text exists.
		/// </summary>
		private static bool RequiresParams(TCustomSQLDataSet Self)
		{
			bool Result = Self.FParams.Count != 0;
			if (Result && Self.FCommandType == TSQLCommandType.ctTable)
			{
				string TableName;
				if (CompareStrings(Self.FNativeCommand, "") != 0)
				{
					TableName = Self.FNativeCommand;
				}
				else
				{
					TableName = Self.FCommandText;
				}
				Result = Elrevia.Vcl.Units.DBCommon.SQLRequiresParams(TableName);
			}
			return Result;
		}
		/// <summary>
		/// Adds the field to List when DataSet has it and reports whether it did.
		/// </summary>
		private static bool AddFieldToList(string FieldName, TDataSet DataSet, TList List)
		{
			TField Field;
			Field = DataSet.FindField(FieldName);
			if (Field != null)
			{
				List.Add(Field);
			}
			bool Result = Field != null;
			return Result;
		}
		/// <summary>
		/// DesignerData is written when it differs from the ancestor's, or, with no ancestor, when
		/// it is non-empty.
		/// </summary>
		private static bool HasDesignerDataChanged(TCustomSQLDataSet Self, ref FilerHolder p)
		{
			bool Result;
			if (p.Filer.Ancestor != null)
			{
				Result = CompareStrings((p.Filer.Ancestor as TCustomSQLDataSet).DesignerData, Self.DesignerData) != 0;
			}
			else
			{
				Result = CompareStrings(Self.DesignerData, "") != 0;
			}
			return Result;
		}
		/// <summary>
		/// True for stored procedures and for queries that IsMultiTableQuery flags; a true result
		/// also marks index definitions as loaded. Tables give false.
		/// </summary>
		private static bool ShouldLoadIndexDefs(TCustomSQLDataSet Self)
		{
			bool Fld;
			switch (Self.CommandType)
			{
				case TSQLCommandType.ctQuery:
				case TSQLCommandType.ctStoredProc:
					Fld = true;
					break;
				default:
					Fld = false;
					break;
			}
			if (Fld && Self.CommandType == TSQLCommandType.ctQuery)
			{
				Fld = Elrevia.Vcl.Units.DBCommon.IsMultiTableQuery(Self.CommandText);
			}
			if (Fld)
			{
				Self.FIndexDefsLoaded = true;
			}
			return Fld;
		}
		/// <summary>
		/// Removes a table qualifier from a quoted column name. With quote '"' and "T"."C", the
		/// pair ." is found at position 4, copying from 6 gives C" and the trailing quote is
		/// dropped, leaving C. An empty or space quote character returns the value unchanged.
		/// </summary>
		private static string StripTableQualifier(TCustomSQLDataSet Self, string Value)
		{
			string Result = Value;
			int P;
			string Quote = Self.GetQuoteChar();
			if (!(CompareStrings(Quote, "") == 0 || CompareStrings(Quote, " ") == 0))
			{
				P = Elrevia.Delphi.Units.System.Pos("." + Quote, Value);
				if (P == 0)
				{
					P = Elrevia.Delphi.Units.System.Pos(Quote + ".", Value);
				}
				if (P != 0)
				{
					Result = CopyStr(Value, P + 2, (Value?.Length ?? 0) - P);
					if (Elrevia.Delphi.Units.System.Pos(Quote, Result) > 0)
					{
						Result = CopyStr(Result, 1, (Result?.Length ?? 0) - 1);
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Joins the command name and each argument with single spaces: "GetProcedures" with "a.b"
		/// and "pkg" gives "GetProcedures a.b pkg". An empty argument still adds a trailing space.
		/// </summary>
		private static string BuildCommandString(string CommandName, params string[] Args)
		{
			if (Args != null)
			{
				Args = (string[])Args.Clone();
			}
			int I;
			string Result = CommandName;
			int Count = Args != null ? Args.Length : 0;
			for (I = 0; I < Count; I++)
			{
				Result = Result + " " + Args[I];
			}
			return Result;
		}
		/// <summary>
		/// Appends one dotted part. An empty part becomes the wildcard ".%", but only after
		/// something is already present, so leading empty parts vanish: "" then "s" gives s, while
		/// "c" then "" gives c.%.
		/// </summary>
		private static void AppendMetadataPart(ref string Identifier, string NewElement)
		{
			if (CompareStrings(NewElement, "") == 0)
			{
				if (CompareStrings(Identifier, "") != 0)
				{
					Identifier = Identifier + ".%";
				}
			}
			else if (CompareStrings(Identifier, "") == 0)
			{
				Identifier = NewElement;
			}
			else
			{
				Identifier = Identifier + "." + NewElement;
			}
		}
		/// <summary>
		/// Checks each comma-separated index field by substring search in the comma text of this
		/// dataset's field names, so a name contained in a longer field name also counts as
		/// present.
		/// </summary>
		private static bool IndexFieldsExist(TCustomSQLDataSet Self, string IdxFields)
		{
			int I;
			TStrings IndexFields;
			bool Result = true;
			IndexFields = new TStringList();
			try
			{
				IndexFields.CommaText = IdxFields;
				TStrings FieldNames;
				FieldNames = new TStringList();
				try
				{
					Self.Fields.GetFieldNames(FieldNames);
					string FldList = FieldNames.CommaText;
					for (I = 0; I < IndexFields.Count; I++)
					{
						if (Elrevia.Delphi.Units.System.Pos(IndexFields.get_Strings(I), FldList) == 0)
						{
							Result = false;
							break;
						}
					}
				}
				finally
				{
					FieldNames.Free();
				}
			}
			finally
			{
				IndexFields.Free();
			}
			return Result;
		}
		/// <summary>
		/// Compares field values in order against Values[I] and stops at the first mismatch. String
		/// and fixed-char fields use the case and partial-match options. An empty field list
		/// matches.
		/// </summary>
		private static bool FieldsMatchValues(TCustomSQLDataSet Self, TStrings AFields, [Variant] object Values, bool CaseInsensitive, bool PartialLength)
		{
			int I;
			TField CurField;
			bool Result = true;
			for (I = 0; I < AFields.Count; I++)
			{
				CurField = Self.FieldByName(AFields.get_Strings(I));
				if (!CompareValue(CurField.Value, VariantHelper.get_Items(Values, new int[]{I}), CurField.DataType == TFieldType.ftString || CurField.DataType == TFieldType.ftFixedChar, CaseInsensitive, PartialLength))
				{
					Result = false;
					break;
				}
			}
			return Result;
		}
		/// <summary>
		/// Ordinal comparison with null treated as empty, so CompareStrings(x, "") &gt; 0 tests for
		/// a non-empty string.
		/// </summary>
		private static int CompareStrings(string S1, string S2)
		{
			return string.CompareOrdinal(S1 ?? "", S2 ?? "");
		}
		/// <summary>
		/// 1-based substring. An Index below 1 is treated as 1, Count is clipped to what remains,
		/// and an empty string comes back instead of an exception. CopyStr("abcdef", 3, 10) gives
		/// "cdef", and an Index past the end or a null S gives "".
		/// </summary>
		private static string CopyStr(string S, int Index, int Count)
		{
			int Len = S?.Length ?? 0;
			if (Index < 1)
			{
				Index = 1;
			}
			if (Count > Len - Index + 1)
			{
				Count = Len - Index + 1;
			}
			if (Count <= 0)
			{
				return "";
			}
			return S.Substring(Index - 1, Count);
		}
	}
}

/*
 * Implements a BDE-backed SQL query dataset together with its helper types. SQL text held in a
 * string list is parsed into parameters whenever the list changes. The text is then prepared into
 * a statement handle and executed either for a result cursor or for its side effects only. A data
 * link lets a master dataset supply values for unbound parameters and reopen the query when the
 * master moves. The parameters and any binary SQL are streamed through custom filer properties. A
 * parameter buffer class and a string list of index files kept in step with an owning table
 * complete the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 0414
namespace Elrevia.Vcl
{
      [TUnitName("Elrevia.Vcl.DBTables")]
      public partial class TQuery : TDBDataSet
      {
        /// <summary>
        /// Bit masks tested against the component's state flags: reading suppresses the full
        /// reparse in QueryChanged, destroying suppresses status checks in FreeStatement, and
        /// designing forces parameter parsing even when ParamCheck is off.
        /// </summary>
        private const int csReading = 2;

        private const int csDestroying = 8;

        private const int csDesigning = 16;

        /// <summary>
        /// Forces the unit class holding the shared BDE helpers to initialize before any TQuery
        /// member runs.
        /// </summary>
        static TQuery()
        {
          RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBTables).TypeHandle);
        }

        /// <summary>
        /// Decides whether ParamData must be written. With an ancestor, it is written only when the
        /// params differ from the ancestor's. Without one, it is written whenever at least one
        /// param exists.
        /// </summary>
        private static bool HasChangedParams([In] TQuery Self, [In] ref FilerHolder Holder)
        {
          bool Changed;

		  if (Holder.Filer.Ancestor != null)
		  {
              Changed = !Self.FParams.IsEqual((Holder.Filer.Ancestor as TQuery).FParams);
		  }
		  else
		  {
              Changed = Self.FParams.Count > 0;
		  }

			return Changed;
        }

        /// <summary>
        /// Adds the dataset's field with the given name to the list. It returns whether such a
        /// field was found, so callers can pair master and detail fields.
        /// </summary>
        private static bool AddDetailFieldIfFound([In] string FieldName, TDataSet DataSet, TList List)
        {
          TField Field = DataSet.FindField(FieldName);
		  if (Field != null)
		  {
			  List.Add(Field);
		  }

		  return Field != null;
        }

        internal TStrings FSQL;

        internal bool FPrepared;

        internal TParams FParams;

        internal string FText;

        internal TDataLink FDataLink;

        internal bool FLocal;

        internal int FRowsAffected;

        internal bool FUniDirectional;

        internal bool FRequestLive;

        internal byte[] FSQLBinary;

        internal bool FConstrained;

        internal bool FParamCheck;

        internal bool FExecSQL;

        internal bool FCheckRowsAffected;

        /// <summary>
        /// Prepares the statement if needed, fills parameters from a master source and executes.
        /// GenHandle true asks for a result cursor (the CreateHandle path), and false runs the
        /// statement for side effects (the ExecSQL path).
        /// </summary>
        internal IntPtr CreateCursor([In] bool GenHandle)
        {
		  IntPtr Result = new IntPtr();

		  if (SQL.Count > 0)
		  {
			  // FExecSQL tells GetStatementHandle to skip the result-type property when no cursor
			  // is wanted. The finally resets it even if preparing fails.
			  FExecSQL = !GenHandle;
			  try
			  {
				  SetPrepared(true);
			  }
			  finally
			  {
				  FExecSQL = false;
			  }

			  // Unbound params take their values from same-named fields of the master dataset
			  // before execution.
			  if (FDataLink.DataSource != null)
			  {
				  SetParamsFromCursor();
			  }

			  Result = GetQueryCursor(GenHandle);
		  }
		  else
		  {
			  // An SQL list with zero lines is reported as an empty statement instead of being
			  // prepared.
			  Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.BDEConst), "Elrevia.Vcl.BDEConst:SEmptySQLStatement"), this);
			  Result = IntPtr.Zero;
		  }

		  // Rows affected are cached at unprepare only when no cursor came back, meaning the
		  // statement was run for its side effects.
		  FCheckRowsAffected = Result == IntPtr.Zero;

			return Result;
        }

        /// <summary>
        /// Binds the current param values to the prepared statement, then executes it. The cursor
        /// stays IntPtr.Zero when GenHandle is false, because the overload without a cursor output
        /// is used.
        /// </summary>
        internal IntPtr GetQueryCursor([In] bool GenHandle)
        {
          IntPtr Cursor = IntPtr.Zero;

		  if (FParams.Count > 0)
		  {
			  Units.DBTables.SetQueryParams(this, StmtHandle, Params);
		  }

		  if (GenHandle)
		  {
			  Units.DBTables.Check(Units.BDE.DbiQExec(StmtHandle, out Cursor));
		  }
		  else
		  {
			  Units.DBTables.Check(Units.BDE.DbiQExec(StmtHandle));
		  }

			return Cursor;
        }

        /// <summary>
        /// While prepared, the count is read live from the statement handle, and a nonzero status
        /// gives -1. Otherwise the value cached by SetPrepared is returned, which is -1 until a
        /// prepared statement has been released.
        /// </summary>
        internal int GetRowsAffected()
        {
          int Rows;

		  if (Prepared)
		  {
			  ushort Length;

			  if (Units.BDE.DbiGetProp(StmtHandle, 393236, out Rows, 4, out Length) != 0)
			  {
				  Rows = -1;
			  }
		  }
		  else
		  {
			  Rows = FRowsAffected;
		  }

			return Rows;
        }

        internal void PrepareSQL([In] string Value)
        {
          GetStatementHandle(Value);
		  if (!Local)
		  {
			  // The boolean is passed in LongBool form, so true becomes -1 and false becomes 0.
			  // This setting is applied only when Local is false.
			  Units.DBTables.SetBoolProp(StmtHandle, 393232, (LongBool)(-(FUniDirectional ? 1 : 0)));
		  }
        }

        /// <summary>
        /// Handles the SQL list's OnChange event. In normal use it closes and unprepares the query,
        /// clears the binary SQL and rebuilds FText and the param list. While the component is
        /// being read from a stream, it only parses the text against the existing params, because
        /// ParamData restores them separately.
        /// </summary>
        internal void QueryChanged(object Sender)
        {
          TParams List;

		  if (((int)TComponentHelper.get_ComponentState(this) & csReading) == 0)
		  {
			  Disconnect();
			  FSQLBinary = new byte[0];

			  if (ParamCheck || ((int)TComponentHelper.get_ComponentState(this) & csDesigning) != 0)
			  {
				  // Parses into a fresh list, copies in the values of the existing params, then
				  // replaces the contents of FParams. Rebuilding this way keeps values for params
				  // that still appear in the new SQL.
				  List = new TParams(this);
				  try
				  {
					  FText = List.ParseSQL(SQL.Text, true);
					  List.AssignValues(FParams);
					  FParams.Clear();
					  FParams.Assign(List);
				  }
				  finally
				  {
					  ((TCollection)(List)).Free();
				  }
			  }
			  else
			  {
				  FText = SQL.Text;
			  }

			  DataEvent(TDataEvent.dePropertyChange, null);
		  }
		  else
		  {
			  FText = FParams.ParseSQL(SQL.Text, false);
		  }
        }

        /// <summary>
        /// Resizes FSQLBinary to the stream's size and then reads the whole stream into it; a
        /// negative size is clamped to zero.
        /// </summary>
        internal void ReadBinaryData([In] TStream Stream)
        {
          byte[] Buffer = FSQLBinary;
          int Size = (int)Stream.Size;
			FSQLBinary = new byte[Size < 0 ? 0 : Size];

            if (Size > 0 && Buffer != null)
            {
                Array.Copy(Buffer, FSQLBinary, Buffer.Length > Size ? Size : Buffer.Length);
            }

          Stream.ReadBuffer(SQLBinary, (int)Stream.Size);
        }

        /// <summary>
        /// Skips the collection marker the reader expects, then loads the streamed items into the
        /// existing FParams instance.
        /// </summary>
        internal void ReadParamData([In] TReader Reader)
        {
          Reader.ReadValue();
		  Reader.ReadCollection(FParams);
        }

        /// <summary>
        /// Reopens the query so that its params pick up the master's current record. Controls are
        /// disabled around the reopen, and nothing happens while the master is inactive or in
        /// dsSetKey state.
        /// </summary>
        internal void RefreshParams()
        {
          TDataSet DataSet;

		  DisableControls();
		  try
		  {
			  if (FDataLink.DataSource != null)
			  {
				  DataSet = FDataLink.DataSource.DataSet;
				  if ((DataSet != null) && DataSet.Active && DataSet.State != TDataSetState.dsSetKey)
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
        /// Refuses a data source that would link this query back to itself, since that would create
        /// a circular master-detail chain.
        /// </summary>
        internal void SetDataSource([In] TDataSource Value)
        {
          if (IsLinkedTo(Value))
		  {
			  Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.DBConsts), "Elrevia.Vcl.DBConsts:SCircularDataLink"), this);
		  }

		  FDataLink.DataSource = Value;
        }

        /// <summary>
        /// Identical text is ignored, so assigning the same SQL does not close the query.
        /// BeginUpdate and EndUpdate around Assign let QueryChanged run once for the whole change
        /// rather than once per line.
        /// </summary>
        internal void SetQuery([In] TStrings Value)
        {
          if (Elrevia.Delphi.Units.System.WStrCmp(SQL.Text, Value.Text) != 0)
		  {
			  Disconnect();
			  SQL.BeginUpdate();
			  try
			  {
				  SQL.Assign(Value);
			  }
			  finally
			  {
				  SQL.EndUpdate();
			  }
		  }
        }

        internal void SetParamsList([In] TParams Value)
        {
          FParams.AssignValues(Value);
        }

        /// <summary>
        /// Refreshes the master's field definitions first, so that FieldByName can resolve each
        /// unbound param by its name.
        /// </summary>
        internal void SetParamsFromCursor()
        {
          TParam Param;
		  int Result;
		  int I;
		  TDataSet DataSet;

		  if (FDataLink.DataSource != null)
		  {
			  DataSet = FDataLink.DataSource.DataSet;
			  if (DataSet != null)
			  {
				  DataSet.FieldDefs.Update();
				  for (Result = FParams.Count - 1, I = 0; I <= Result; I++)
				  {
					  Param = FParams[I];
					  if (!Param.Bound)
					  {
						  Param.AssignField(DataSet.FieldByName(Param.Name));
						  Param.Bound = false;
					  }
				  }
			  }
		  }
        }

        /// <summary>
        /// Preparing or unpreparing is refused while the dataset has an open handle. Switching to
        /// the current state does nothing.
        /// </summary>
        internal void SetPrepared([In] bool Value)
        {
          string SQLText;

		  if (Handle != IntPtr.Zero)
		  {
			  Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.DBConsts), "Elrevia.Vcl.DBConsts:SDataSetOpen"), this);
		  }

		  if (Value != Prepared)
		  {
			  if (Value)
			  {
				  // Resets the cached count and re-enables capture, so that the next unprepare
				  // records the statement's rows affected unless CreateCursor clears the flag.
				  FRowsAffected = -1;
				  FCheckRowsAffected = true;
				  SQLText = Text;
				  // Parsed text must be longer than one character. For example, a null or
				  // single-character FText is reported as an empty statement.
				  if ((SQLText == null ? 0 : SQLText.Length) > 1)
				  {
					  PrepareSQL(Text);
				  }
				  else
				  {
					  Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.BDEConst), "Elrevia.Vcl.BDEConst:SEmptySQLStatement"), this);
				  }
			  }
			  else
			  {
				  if (FCheckRowsAffected)
				  {
					  // RowsAffected still reads from the live handle at this point, because
					  // FPrepared is cleared only after FreeStatement.
					  FRowsAffected = RowsAffected;
				  }

				  FreeStatement();
			  }

			  FPrepared = Value;
		  }
        }

        /// <summary>
        /// Backs the Prepared setter by routing to Prepare or UnPrepare, so the database flag is
        /// toggled along with the prepared state.
        /// </summary>
        internal void SetPrepare([In] bool Value)
        {
          if (Value)
            Prepare();
          else
            UnPrepare();
        }

        /// <summary>
        /// Writes the whole binary SQL buffer, or zero bytes when it is null.
        /// </summary>
        internal void WriteBinaryData([In] TStream Stream)
        {
          Stream.WriteBuffer(SQLBinary, SQLBinary == null ? 0 : SQLBinary.Length);
        }

        internal void WriteParamData([In] TWriter Writer)
        {
          Writer.WriteCollection(this.Params);
        }

        protected internal override void PSExecute()
        {
          ExecSQL();
        }

        protected internal override string PSGetCommandText()
        {
          string Result;

		  Result = SQL.Text;

			return Result;
        }

        protected internal override TPSCommandType PSGetCommandType()
        {
          TPSCommandType Result = new TPSCommandType();

		  Result = TPSCommandType.ctQuery;

			return Result;
        }

        /// <summary>
        /// When the base class finds no default order, an index is derived from the ORDER BY clause
        /// of the SQL text.
        /// </summary>
        protected internal override TIndexDef PSGetDefaultOrder()
        {
          TIndexDef Result;

		  Result = base.PSGetDefaultOrder();
		  if (Result == null)
		  {
			  Result = DBCommon.GetIndexForOrderBy(SQL.Text, this);
		  }

			return Result;
        }

        protected internal override TParams PSGetParams()
        {
          TParams Result;

		  Result = Params;

			return Result;
        }

        protected internal override string PSGetTableName()
        {
          string Result;

		  Result = DBCommon.GetTableNameFromSQL(SQL.Text);

			return Result;
        }

        /// <summary>
        /// An empty command text leaves the current SQL untouched.
        /// </summary>
        protected internal override void PSSetCommandText([In] string CommandText)
        {
          if (Elrevia.Delphi.Units.System.WStrCmp(CommandText, "") != 0)
		  {
			  SQL.Text = CommandText;
		  }
        }

        /// <summary>
        /// An empty params collection keeps the current params. The query is closed in either case,
        /// so the next open uses the new values.
        /// </summary>
        protected internal override void PSSetParams([In] TParams AParams)
        {
          if (AParams.Count != 0)
		  {
			  Params.Assign(AParams);
		  }

		  Close();
        }

        protected internal override IntPtr CreateHandle()
        {
          IntPtr Result;

			Result = CreateCursor(true);

			return Result;
        }

        /// <summary>
        /// Registers two custom stream properties. Data is written only when binary SQL exists, and
        /// ParamData is written only when HasChangedParams says so. The holder struct lets the
        /// static helper read the filer's ancestor.
        /// </summary>
        protected internal override void DefineProperties([In] TFiler Filer)
        {
          FilerHolder Holder = new FilerHolder();

		  Holder.Filer = Filer;
		  base.DefineProperties(Holder.Filer);
		  Holder.Filer.DefineBinaryProperty("Data", new TStreamProc(ReadBinaryData), new TStreamProc(WriteBinaryData), (SQLBinary == null ? 0 : SQLBinary.Length) != 0);
		  Holder.Filer.DefineProperty("ParamData", new TReaderProc(ReadParamData), new TWriterProc(WriteParamData), HasChangedParams(this, ref Holder));
        }

        /// <summary>
        /// Closing comes before unpreparing, because SetPrepared refuses to change state while a
        /// handle is open.
        /// </summary>
        protected internal override void Disconnect()
        {
          Close();
		  UnPrepare();
        }

        /// <summary>
        /// Releases the statement handle. The status is checked only when the component is not
        /// being destroyed, so teardown does not report BDE errors.
        /// </summary>
        protected internal virtual void FreeStatement()
        {
          ushort Status;

		  if (StmtHandle != IntPtr.Zero)
		  {
			  Status = Units.BDE.DbiQFree(ref FStmtHandle);
			  if (((int)TComponentHelper.get_ComponentState(this) & csDestroying) == 0)
			  {
				  Units.DBTables.Check(Status);
			  }
		  }
        }

        protected internal override TDataSource GetDataSource()
        {
          TDataSource Result;

		  Result = FDataLink.DataSource;

			return Result;
        }

        protected internal ushort GetParamsCount()
        {
          ushort Result;

		  Result = (ushort)FParams.Count;

			return Result;
        }

        /// <summary>
        /// Allocates an SQL statement on the database handle, applies the statement properties and
        /// prepares the text. On any failure the statement is freed, the field is zeroed and the
        /// exception is rethrown, so FStmtHandle never holds a half-prepared statement.
        /// </summary>
        protected internal virtual void GetStatementHandle([In] string SQLText)
        {
          Units.DBTables.Check(Units.BDE.DbiQAlloc(DBHandle, DBIQryLang.qrylangSQL, out FStmtHandle));
		  try
		  {
			  if (!FExecSQL)
			  {
				  // The DataType entry at index 1 is used only when a live result is requested and
				  // ForceUpdateCallback returns false; otherwise entry 0 is used.
				  Units.DBTables.Check(Units.BDE.DbiSetProp(StmtHandle, 393249, Units.DBTables.DataType[(RequestLive && !ForceUpdateCallback()) ? 1 : 0]));
			  }

			  if (Local)
			  {
				  Units.DBTables.SetBoolProp(StmtHandle, 393254, (LongBool)0);
				  if (RequestLive && Constrained)
				  {
					  Units.DBTables.SetBoolProp(StmtHandle, 393265, unchecked((LongBool)(-1)));
				  }

				  Units.DBTables.SetBoolProp(StmtHandle, 393282, unchecked((LongBool)(-1)));
			  }

			  // The prepare call is repeated until CheckOpen accepts its status.
			  while (!CheckOpen(Units.BDE.DbiQPrepare(FStmtHandle, SQLText)))
				  ;
		  }
		  catch (System.Exception E)
		  {
			  // A RuntimeWrappedException is unwrapped, so CurrentException holds the inner object
			  // that was actually thrown.
			  Elrevia.Delphi.Units.System.CurrentException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
			  Units.BDE.DbiQFree(ref FStmtHandle);
			  FStmtHandle = IntPtr.Zero;
			  throw;
		  }
        }

        protected internal TDataLink DataLink
        {
          get { return this.FDataLink; }
        }

        /// <summary>
        /// Wires the SQL list's OnChange event to QueryChanged before any text is assigned, and
        /// creates the params and the master data link. ParamCheck starts as true, and the
        /// rows-affected cache starts at -1.
        /// </summary>
        public TQuery(Component AOwner) : base(AOwner)
        {
          FSQL = new TStringList();
		  ((TStringList)(SQL)).OnChange = new TNotifyEvent(QueryChanged);
		  FParams = new TParams(this);
          FDataLink = new QueryDataLink(this);
          RequestLive = false;
          ParamCheck = true;
          FRowsAffected = -1;
        }

        /// <summary>
        /// Runs at most once. Destroying is called first, so the destroying flag is set before
        /// Disconnect frees the statement, and FreeStatement then skips its status check.
        /// </summary>
        public override void Destroy()
        {
          if (!Disposed_)
          {
            Destroying();
            Disconnect();
            SQL.Free();
            ((TCollection)(FParams)).Free();
            FDataLink.Free();
            base.Destroy();
            Disposed_ = true;
          }
        }

        /// <summary>
        /// Runs the statement without a result cursor. It requires an inactive dataset, and
        /// database flag 2 is set only for the duration of the call.
        /// </summary>
        public void ExecSQL()
        {
          CheckInactive();
		  SetDBFlag(2, true);
			try
			{
				CreateCursor(false);
			}
			finally
			{
				SetDBFlag(2, false);
			}
        }

        /// <summary>
        /// Fills both lists from the params whose names match a field in the master dataset. For
        /// each match it also looks for a same-named field in this query. Both lists are cleared
        /// first, and they stay empty when no master dataset is present.
        /// </summary>
        public override void GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields)
        {
          int I;

		  MasterFields.Clear();
		  DetailFields.Clear();
		  if ((DataSource != null) && (DataSource.DataSet != null))
		  {
			  for (I = 0; I <= Params.Count - 1; I++)
			  {
				  if (AddDetailFieldIfFound(Params[I].Name, DataSource.DataSet, MasterFields))
				  {
					  AddDetailFieldIfFound(Params[I].Name, this, DetailFields);
				  }
			  }
		  }
        }

        public TParam ParamByName([In] string Value)
        {
          TParam Result;

          Result = FParams.ParamByName(Value);

		  return Result;
        }

        /// <summary>
        /// Sets database flag 1 before preparing, and UnPrepare clears it only after unpreparing,
        /// so the flag is on throughout the prepared period.
        /// </summary>
        public void Prepare()
        {
          SetDBFlag(1, true);
		  SetPrepared(true);
        }

        public void UnPrepare()
        {
          SetPrepared(false);
		  SetDBFlag(1, false);
        }

        [Browsable(false)]
        public bool Prepared
        {
          get
          {
            bool Result;

			Result = FPrepared;

			  return Result;
          }
          set
          {
            SetPrepare(value);
          }
        }

        [Browsable(false)]
        public ushort ParamCount
        {
          get
          {
            ushort Result;

			Result = GetParamsCount();

			  return Result;
          }
        }

        [Browsable(false)]
        public bool Local
        {
          get
          {
            bool Result;

			Result = FLocal;

			  return Result;
          }
        }

        /// <summary>
        /// Hides the base member, but reads and writes pass straight through to the base
        /// StmtHandle.
        /// </summary>
        [Browsable(false)]
        public new IntPtr StmtHandle
        {
          get
          {
            IntPtr Result;

            Result = base.StmtHandle;

            return Result;
          }

          set
          {
            base.StmtHandle = value;
          }
        }

        /// <summary>
        /// Holds the parsed form of the SQL produced by QueryChanged, and this is the text that
        /// SetPrepared sends to the statement.
        /// </summary>
        [Browsable(false)]
        public string Text
        {
          get
          {
            string Result = "";

			Result = FText;

              return Result;
          }
        }

        [Browsable(false)]
        public int RowsAffected
        {
          get
          {
            int Result;

			Result = GetRowsAffected();

			  return Result;
          }
        }

        [Browsable(false)]
        public byte[] SQLBinary
        {
          get
          {
            byte[] Result = null;

			Result = FSQLBinary;

			  return Result;
          }
          set
          {
            FSQLBinary = value;
          }
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public bool Constrained
        {
          get
          {
            bool Result;

			Result = FConstrained;

			  return Result;
          }
          set
          {
            FConstrained = value;
          }
        }

        [Browsable(true)]
        public new TCheckConstraints Constraints
        {
          get
          {
            TCheckConstraints Result;

			Result = base.Constraints;

			  return Result;
          }
          set
          {
            base.Constraints = value;
          }
        }

        /// <summary>
        /// Streaming predicate for Constraints, deferring to the base class's ConstraintsStored
        /// check.
        /// </summary>
        public bool stored_Constraints()
        {
          bool Result;
		  Result = ConstraintsStored();
		  return Result;
        }

        [Browsable(true)]
        public TDataSource DataSource
        {
          get
          {
            TDataSource Result;

			Result = GetDataSource();

			  return Result;
          }
          set
          {
            SetDataSource(value);
          }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        public bool ParamCheck
        {
          get
          {
            bool Result;

			Result = FParamCheck;

			  return Result;
          }
          set
          {
            FParamCheck = value;
          }
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public bool RequestLive
        {
          get
          {
            bool Result;

			Result = FRequestLive;

			  return Result;
          }
          set
          {
            FRequestLive = value;
          }
        }

        [Browsable(true)]
        public TStrings SQL
        {
          get
          {
            TStrings Result;

			Result = FSQL;

			  return Result;
          }
          set
          {
            SetQuery(value);
          }
        }

        public new TParams Params
        {
          get
          {
            TParams Result = null;

			Result = FParams;

			  return Result;
          }
          set
          {
            SetParamsList(value);
          }
        }

        /// <summary>
        /// Always false, so Params is never streamed as a normal property and the ParamData filer
        /// property carries the params instead.
        /// </summary>
        public bool stored_Params()
        {
          bool Result = false;
		  return Result;
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public bool UniDirectional
        {
          get
          {
            bool Result;

			Result = FUniDirectional;

			  return Result;
          }
          set
          {
            FUniDirectional = value;
          }
        }

        [DefaultValue(TUpdateMode.upWhereAll)]
        [Browsable(true)]
        public new TUpdateMode UpdateMode
        {
          get
          {
            TUpdateMode Result;

			Result = base.UpdateMode;

			  return Result;
          }
          set
          {
            base.UpdateMode = value;
          }
        }

        [Browsable(true)]
        public new TDataSetUpdateObject UpdateObject
        {
          get
          {
            TDataSetUpdateObject Result;

			Result = base.UpdateObject;

			  return Result;
          }
          set
          {
            base.UpdateObject = value;
          }
        }
      }

      /// <summary>
      /// Connects the query to its master data source. When the master opens or moves to another
      /// record, the query is reopened through RefreshParams so its params follow the master.
      /// </summary>
      internal class QueryDataLink : TDetailDataLink
      {
        static QueryDataLink()
        {
          RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBTables).TypeHandle);
        }

        internal TQuery FQuery;

        protected internal override void ActiveChanged()
        {
          if (FQuery.Active)
		  {
			  FQuery.RefreshParams();
		  }
        }

        /// <summary>
        /// A null field means the whole record changed rather than one field. Only then, and only
        /// while the query is active, are the params refreshed.
        /// </summary>
        protected internal override void RecordChanged([In] TField Field)
        {
          if (Field == null && FQuery.Active)
		  {
			  FQuery.RefreshParams();
		  }
        }

        protected internal override TDataSet GetDetailDataSet()
        {
          TDataSet Result;

		  Result = FQuery;

			return Result;
        }

        /// <summary>
        /// Forwards the browse-mode check to the query only while the query is active.
        /// </summary>
        protected internal override void CheckBrowseMode()
        {
          if (FQuery.Active)
		  {
			  FQuery.CheckBrowseMode();
		  }
        }

        public QueryDataLink([In] TQuery AQuery)
        {
          FQuery = AQuery;
        }
      }

      [TUnitName("Elrevia.Vcl.DBTables")]
      public partial class TParamList : IDisposable
      {
        /// <summary>
        /// Holds a field-descriptor array, a count and an unmanaged record buffer. Dispose releases
        /// the buffer only once, guarded by Disposed_. The remaining members forward the
        /// object-model queries to TObjectHelper with this instance or its factory.
        /// </summary>
        static TParamList()
        {
          RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBTables).TypeHandle);
        }

        internal int FFieldCount;

        internal BDEFLDDesc[] FFieldDescs;

        internal IntPtr FBuffer;

        internal ushort FBufSize;

        protected internal bool Disposed_ = false;

        public virtual void Dispose()
        {
          if (!Disposed_)
          {
            Units.DBTables.BDEBuffers.FreeHGlobal(FBuffer);
            Disposed_ = true;
          }
        }

        [Browsable(false)]
        public IntPtr Buffer
        {
          get
          {
            IntPtr Result;

			Result = FBuffer;

			  return Result;
          }
        }

        [Browsable(false)]
        public int FieldCount
        {
          get
          {
            int Result;

			Result = FFieldCount;

			  return Result;
          }
        }

        [Browsable(false)]
        public BDEFLDDesc[] FieldDescs
        {
          get
          {
            BDEFLDDesc[] Result = null;

			Result = FFieldDescs;

			  return Result;
          }
        }

        public void Free()
        {
          TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ObjectFactory))]
        public ObjectFactory ClassType()
        {
          return TObjectHelper.ClassType(this);
        }

        public object FieldAddress([In] string AName)
        {
          return TObjectHelper.FieldAddress(this, AName);
        }

        [TMethod(4u)]
        public static string ClassName(ParamListFactory Self)
        {
          return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(ParamListFactory Self, [In] string Name)
        {
          return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ObjectFactory))]
        public static ObjectFactory ClassParent(ParamListFactory Self)
        {
          return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(ParamListFactory Self)
        {
          return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(ParamListFactory Self, ObjectFactory AClass)
        {
          return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(ParamListFactory Self, [In] string AName)
        {
          return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(ParamListFactory Self, MemberInfo ACode)
        {
          return TObjectHelper.MethodName(Self, ACode);
        }

        public void Dispatch(ref object Message)
        {
          TObjectHelper.Dispatch(this, ref Message);
        }
      }

      /// <summary>
      /// Declares a distinct type name for index names; GetImplType reports that it is implemented
      /// as string.
      /// </summary>
      [TAlias(typeof(string))]
      public class TIndexName : TUniqueTypeModifier
      {
        public static Type GetImplType()
        {
          Type Result = typeof(string);
          return Result;
        }
      }

      /// <summary>
      /// A list of index file names kept in step with the owning table. While the table is active,
      /// each change opens or closes the matching index file, and adding or deleting an entry marks
      /// the table's index definitions as out of date.
      /// </summary>
      [TUnitName("Elrevia.Vcl.DBTables")]
      public class TIndexFiles : TStringList
      {
        static TIndexFiles()
        {
          RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBTables).TypeHandle);
        }

        internal TTable FOwner;

        public TIndexFiles([In] TTable AOwner)
        {
          FOwner = AOwner;
        }

        /// <summary>
        /// The file is opened before the name is stored, so if OpenIndexFile fails the list keeps
        /// its previous entries.
        /// </summary>
        public override int Add([In] string S)
        {
          int Result;
		  TTable LOwner = FOwner;
		  if (LOwner.Active)
          {
            LOwner.OpenIndexFile(S);
          }
        
		  LOwner.IndexDefs.Updated = false;
		  Result = base.Add(S);

            return Result;
        }

        public override void Clear()
        {
          int Result, I;
		  TTable LOwner = FOwner;
		  if (LOwner.Active)
		  {
			  // Every listed file is closed before the entries are removed. Unlike Add and Delete,
			  // IndexDefs.Updated is not reset here.
			  for (Result = Count - 1, I = 0; I <= Result; I++)
				  LOwner.CloseIndexFile(base[I]);
		  }

		  base.Clear();
        }

        public override void Delete([In] int Index)
        {
          TTable LOwner = FOwner;
		  if (LOwner.Active)
        {
          // The name is read by index before the entry is removed, because it is needed to close
          // the matching file.
          LOwner.CloseIndexFile(base[Index]);
		  }
		  LOwner.IndexDefs.Updated = false;
		  base.Delete(Index);
        }

        public override void Insert([In] int Index, [In] string S)
        {
          // Unlike Add, the name is inserted before the file is opened, so it stays in the list
          // even if opening the file fails.
          base.Insert(Index, S);
		  TTable LOwner = FOwner;
		  if (LOwner.Active)
	        {
	          LOwner.OpenIndexFile(S);
			  }
		  LOwner.IndexDefs.Updated = false;
        }
      }
}

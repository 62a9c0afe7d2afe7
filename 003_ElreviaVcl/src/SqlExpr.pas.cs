/*
 * Defines four dataset components on top of TCustomSQLDataSet: a general command dataset, a query
 * fed by a SQL string list, a stored-procedure caller and a table reader. Each constructor sets
 * FCommandType and FGetMetadata, and many published properties simply forward to the base class.
 * Each PrepareStatement override first checks or builds the command text and then calls
 * CheckStatement. It then copies FNativeCommand, or a quoted procedure name, into FDBXCommand,
 * sizes its parameter list to Params.Count and calls Prepare. TSQLTable also writes its own select
 * text from the table, schema, index and master-detail settings, and restores ctTable afterwards.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Data.Units;
namespace Elrevia.Vcl
{
  using Elrevia.Vcl;
  /// <summary>
  /// Publishes the base dataset's command properties in the designer and otherwise adds no
  /// behaviour of its own.
  /// </summary>
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public class TSQLDataSet : TCustomSQLDataSet
  {
    /// <summary>
    /// Defaults to a query command with metadata fetching on, whereas TSQLQuery turns metadata off.
    /// </summary>
    public  TSQLDataSet(System.ComponentModel.Component AOwner) : base(AOwner)
    {
      FCommandType = TSQLCommandType.ctQuery;
      FGetMetadata = true;
    }

    protected internal override int ExecSQL([DefaultParameterValue(false)]bool ExecDirect)
    {
      int Result = base.ExecSQL(ExecDirect);
      return Result;
    }


    [Browsable(true)]
    public string CommandText
    {
      get
      {
        string Result = base.CommandText;
        return Result;
      }
      [param: In]
      set
      {
        base.CommandText = value;
      }
    }

    [Browsable(true)]
    [DefaultValue((short)1)]
    public TSQLCommandType CommandType
    {
      get
      {
        TSQLCommandType Result = base.CommandType;
        return Result;
      }
      [param: In]
      set
      {
        base.CommandType = value;
      }
    }

    [Browsable(true)]
    public string DbxCommandType
    {
      get
      {
        string Result = base.DbxCommandType;
        return Result;
      }
      [param: In]
      set
      {
        base.DbxCommandType = value;
      }
    }

    [Browsable(true)]
    public TDataSource DataSource
    {
      get
      {
        TDataSource Result = base.DataSource;
        return Result;
      }
      set
      {
        base.DataSource = value;
      }
    }

    [DefaultValue(0)]
    [Browsable(true)]
    public int MaxBlobSize
    {
      get
      {
        int Result = base.MaxBlobSize;
        return Result;
      }
      set
      {
        base.MaxBlobSize = value;
      }
    }

    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool ParamCheck
    {
      get
      {
        bool Result = base.ParamCheck;
        return Result;
      }
      set
      {
        base.ParamCheck = value;
      }
    }

    [Browsable(true)]
    public TParams Params
    {
      get
      {
        TParams Result = base.Params;
        return Result;
      }
      [param: In]
      set
      {
        base.Params = value;
      }
    }

    [Browsable(true)]
    public string SortFieldNames
    {
      get
      {
        string Result = base.SortFieldNames;
        return Result;
      }
      set
      {
        base.SortFieldNames = value;
      }
    }

    [Browsable(true)]
    public TSQLConnection SQLConnection
    {
      get
      {
        TSQLConnection Result = base.SQLConnection;
        return Result;
      }
      [param: In]
      set
      {
        base.SQLConnection = value;
      }
    }
    /// <summary>
    /// Forces the SqlExpr unit's class constructor to run before any TSQLDataSet member is used.
    /// </summary>
    static TSQLDataSet()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
    }
  }

  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public class TSQLQuery : TCustomSQLDataSet
  {
  /// <summary>
  /// Backing list for SQL. It is created in the constructor, its OnChange event drives
  /// QueryChanged, and it is freed in Destroy.
  /// </summary>
  internal TStrings FSQL;
  /// <summary>
  /// Holds the SQL text last seen by QueryChanged. While the component is being read from a stream
  /// it holds the result of FParams.ParseSQL; otherwise it holds the raw list text. The Text
  /// property returns it.
  /// </summary>
  internal string FText;
  /// <summary>
  /// Runs on each change of the SQL list. Outside streaming it closes and unprepares the dataset,
  /// so a statement prepared for the old text is not reused. It then notifies data links with
  /// dePropertyChange. While reading from a stream it only parses the text and leaves the dataset
  /// state alone.
  /// </summary>
  internal void QueryChanged(Object Sender)
  {
    if ((TComponentHelper.get_ComponentState(this) & ComponentStateType.csReading) == 0)
    {
      Close();
      SetPrepared(false);
      // Parameters are rebuilt from the SQL only when ParamCheck is on or at design time. At run
      // time with ParamCheck off, the existing Params are left untouched.
      if (ParamCheck || ((TComponentHelper.get_ComponentState(this) & ComponentStateType.csDesigning) != 0))
      {
        FCommandText = SQL.Text;
        FText = FCommandText;
        SetParamsFromSQL(null, false);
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
    // Reached from both branches, so the command text always ends up equal to FText.
    SetFCommandText(FText);
  }

  /// <summary>
  /// Copies Value into the SQL list only when its text differs, and closes the dataset first. The
  /// try/finally keeps BeginUpdate and EndUpdate balanced even if Assign throws.
  /// </summary>
  internal void SetSQL(TStrings Value)
  {
    if (String.Compare(SQL.Text, Value.Text) != 0)
    {
      Close();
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

    /// <summary>
    /// FSQL must exist before the handler is attached, because SQL returns FSQL. Metadata fetching
    /// is off here, unlike the other three types.
    /// </summary>
    public  TSQLQuery(System.ComponentModel.Component AOwner) : base(AOwner)
    {
      FCommandType = TSQLCommandType.ctQuery;
      FSQL = new TStringList();
      FGetMetadata = false;
      ((object)SQL as TStringList).OnChange += new TNotifyEvent(QueryChanged);
    }
    /// <summary>
    /// Disposed_ keeps a second call from freeing FSQL twice. The list is freed before the base
    /// teardown runs.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        FSQL.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }
    protected internal override int ExecSQL([DefaultParameterValue(false)]bool ExecDirect)
    {
      int Result = base.ExecSQL(ExecDirect);
      return Result;
    }
    /// <summary>
    /// An empty command text raises SEmptySQLStatement through DatabaseError. The first token is
    /// read only to count select statements on the connection. CheckStatement then produces
    /// FNativeCommand, which becomes the driver's command text.
    /// </summary>
    public override void PrepareStatement()
    {
      if (String.Compare(FCommandText, "") == 0)
      {
        SetSQL(SQL);
      }
      TSQLToken T;
      int I;
      string FirstWord, ErrorToken;
      string CommandText = this.CommandText;
      if ((CommandText?.Length ?? 0) == 0)
      {
        Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SEmptySQLStatement"), this);
      }
      T = 0;
      I = 1;
      T = Elrevia.Vcl.Units.SqlExpr.Platform_NextSQLToken(CommandText, ref I, out ErrorToken, T, Elrevia.Vcl.Units.SqlExpr.GetIdOption(FSQLConnection));
      // Only a statement whose first token is select increments FSelectStatements. For example, an
      // update statement leaves the counter unchanged.
      if (T == TSQLToken.stSelect)
      {
        FSQLConnection.FSelectStatements = FSQLConnection.FSelectStatements + 1;
      }
      CheckStatement(false);
      FirstWord = FNativeCommand;
      FDBXCommand.CommandType = FDbxCommandType;
      FDBXCommand.Text = FirstWord;
      // The driver parameter list is sized to Params.Count before Prepare.
      FDBXCommand.Parameters.SetCount(Params.Count);
      FDBXCommand.Prepare();
    }

    [Browsable(false)]
    public int RowsAffected
    {
      get
      {
        int Result = base.RowsAffected;
        return Result;
      }
    }
    /// <summary>
    /// Returns FText as last set by QueryChanged, not the live content of the SQL list.
    /// </summary>
    [Browsable(false)]
    public string Text
    {
      get
      {
        string Result = FText;
        return Result;
      }
    }
    [Browsable(true)]
    public TDataSource DataSource
    {
      get
      {
        TDataSource Result = base.DataSource;
        return Result;
      }
      set
      {
        base.DataSource = value;
      }
    }
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool GetMetadata
    {
      get
      {
        bool Result = base.GetMetadata;
        return Result;
      }
      set
      {
        base.GetMetadata = value;
      }
    }
    [Browsable(true)]
    [DefaultValue(0)]
    public int MaxBlobSize
    {
      get
      {
        int Result = base.MaxBlobSize;
        return Result;
      }
      set
      {
        base.MaxBlobSize = value;
      }
    }
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool ParamCheck
    {
      get
      {
        bool Result = base.ParamCheck;
        return Result;
      }
      set
      {
        base.ParamCheck = value;
      }
    }
    [Browsable(true)]
    public TParams Params
    {
      get
      {
        TParams Result = base.Params;
        return Result;
      }
      [param: In]
      set
      {
        base.Params = value;
      }
    }
    /// <summary>
    /// The setter copies the content through SetSQL instead of replacing FSQL, so the OnChange hook
    /// stays attached to the same list.
    /// </summary>
    [Browsable(true)]
    public TStrings SQL
    {
      get
      {
        TStrings Result = FSQL;
        return Result;
      }
      set
      {
        SetSQL(value);
      }
    }
    [Browsable(true)]
    public TSQLConnection SQLConnection
    {
      get
      {
        TSQLConnection Result = base.SQLConnection;
        return Result;
      }
      [param: In]
      set
      {
        base.SQLConnection = value;
      }
    }
    static TSQLQuery()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
    }
  }

  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public class TSQLStoredProc : TCustomSQLDataSet
  {
    /// <summary>
    /// Procedure name. SetStoredProcName also writes it into the command text.
    /// </summary>
    internal string FStoredProcName;
    /// <summary>
    /// Optional package qualifier. It starts empty, so no package prefix is used until one is set.
    /// </summary>
    internal string FPackageName = "";
    /// <summary>
    /// Stores the name and makes it the command text. It frees any cached FProcParams so parameters
    /// from a previous procedure are not reused.
    /// </summary>
    internal void SetStoredProcName(string Value)
    {
      FStoredProcName = Value;
      SetCommandText(Value);
      if (FProcParams != null)
      {
        Elrevia.Vcl.Units.SqlExpr.FreeProcParams(ref FProcParams);
      }
    }
    /// <summary>
    /// Does nothing for an unchanged value. A new package is forwarded to FSchemaInfo, drops the
    /// cached FProcParams, and clears both the procedure name and the command text, so a procedure
    /// must be chosen again after the change.
    /// </summary>
    internal void SetPackageName(string Value)
    {
      if (!(String.Compare(FPackageName, Value) == 0))
      {
        FPackageName = Value;
        FSchemaInfo.PackageName = Value;
        if (FProcParams != null)
        {
          Elrevia.Vcl.Units.SqlExpr.FreeProcParams(ref FProcParams);
        }
        FStoredProcName = "";
        SetCommandText("");
      }
    }

    public  TSQLStoredProc(System.ComponentModel.Component AOwner) : base(AOwner)
    {
      FCommandType = TSQLCommandType.ctStoredProc;
      FGetMetadata = true;
    }
    /// <summary>
    /// Runs the procedure without ExecDirect and returns ExecSQL's result.
    /// </summary>
    public virtual int ExecProc()
    {
      int Result = ExecSQL(false);
      return Result;
    }
    /// <summary>
    /// Moves to the driver's next result set by closing the cursor and reopening it with
    /// FGetNextRecordSet set. FieldDefs are marked not updated so the previous set's definitions
    /// aren't treated as current. The finally block clears the flag even if opening throws. Returns
    /// this when a reader was obtained and null otherwise.
    /// </summary>
    public TCustomSQLDataSet NextRecordSet()
    {

      TCustomSQLDataSet Result;
      FGetNextRecordSet = true;
      SetState(TDataSetState.dsInactive);
      CloseCursor();
      if (FieldDefs != null)
      {
        FieldDefs.Updated = false;
      }
      try
      {
        Active = true;
      }
      finally
      {
        FGetNextRecordSet = false;
      }
      if (FDBXReader != null)
      {
        Result = this;
      }
      else
      {
        Result = null;
      }
      return Result;
    }
    /// <summary>
    /// When the command text is empty, SetStoredProcName first writes FStoredProcName back into it,
    /// and only then is emptiness checked. The driver text is the quoted name
    /// FSchemaName.FNativeCommand when a schema is set. If a package is set, the quoted
    /// FPackageName.FNativeCommand replaces it; for example, schema S, package P and native command
    /// X give the quoted form of P.X.
    /// </summary>
    public override void PrepareStatement()
    {
      if (String.Compare(FCommandText, "") == 0)
      {
        SetStoredProcName(FStoredProcName);
      }
      string ErrorToken;
      string CommandText = this.CommandText;
      if ((CommandText?.Length ?? 0) == 0)
      {
        Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SEmptySQLStatement"), this);
      }
      CheckStatement(false);
      // The command type is fixed to stored procedure here, rather than taken from FDbxCommandType
      // as the other prepares do.
      FDBXCommand.CommandType = "Dbx.StoredProcedure";
      if (String.Compare(FSchemaName, "") != 0)
      {
        ErrorToken = QuoteIdentifier(FSchemaName + "." + FNativeCommand, true);
      }
      else
      {
        ErrorToken = QuoteIdentifier(FNativeCommand, true);
      }
      if (String.Compare(FPackageName, "") != 0)
      {
        ErrorToken = QuoteIdentifier(FPackageName + "." + FNativeCommand, true);
      }
      FDBXCommand.Text = ErrorToken;
      FDBXCommand.Parameters.SetCount(Params.Count);
      FDBXCommand.Prepare();
    }


    [Browsable(true)]
    [DefaultValue(0)]
    public int MaxBlobSize
    {
      get
      {
        int Result = base.MaxBlobSize;
        return Result;
      }
      set
      {
        base.MaxBlobSize = value;
      }
    }
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool ParamCheck
    {
      get
      {
        bool Result = base.ParamCheck;
        return Result;
      }
      set
      {
        base.ParamCheck = value;
      }
    }
    [Browsable(true)]
    public TParams Params
    {
      get
      {
        TParams Result = base.Params;
        return Result;
      }
      [param: In]
      set
      {
        base.Params = value;
      }
    }
    [Browsable(true)]
    public string PackageName
    {
      get
      {
        string Result = FPackageName;
        return Result;
      }
      set
      {
        SetPackageName(value);
      }
    }
    [Browsable(true)]
    public TSQLConnection SQLConnection
    {
      get
      {
        TSQLConnection Result = base.SQLConnection;
        return Result;
      }
      [param: In]
      set
      {
        base.SQLConnection = value;
      }
    }
    [Browsable(true)]
    public string StoredProcName
    {
      get
      {
        string Result = FStoredProcName;
        return Result;
      }
      set
      {
        SetStoredProcName(value);
      }
    }
    static TSQLStoredProc()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
    }
  }


  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public partial class TSQLTable : TCustomSQLDataSet
  {
    /// <summary>
    /// True after PrepareStatement built a master-detail select. OpenCursor then skips loading
    /// index defs.
    /// </summary>
    internal bool FIsDetail;
    /// <summary>
    /// Cached TField list for the current IndexName, filled by RefreshIndexFields.
    /// </summary>
    internal TList FIndexFields;
    internal string FIndexFieldNames = "";
    internal string FIndexName = "";
    internal TMasterDataLink FMasterLink;
    internal string FTableName = "";
    /// <summary>
    /// A value of -1 makes GetIndexField and GetIndexFieldCount call RefreshIndexFields. A value of
    /// 0 or more is returned as is by GetIndexFieldCount.
    /// </summary>
    internal int FIndexFieldCount;
    /// <summary>
    /// Appends a where clause built from Params to NativeCommand, unless it already contains a '?'.
    /// Each parameter becomes (Name = ?), or (Name is NULL) when its value is null, and the parts
    /// are joined with and. For example, parameters A (set) and B (null) turn 'select * from T'
    /// into 'select * from T where (A = ?) and (B is NULL)'.
    /// </summary>
    internal void AddParamsToQuery()
    {
      if (Elrevia.Delphi.Units.System.Pos("?", NativeCommand) == 0)
      {
        int /*byte*/ i = 0;
        for (int i_up = (Params.Count - 1), _end_ = i_up; i <= _end_; i++)
        {
          string S;
          if (Params.get_Items(i).IsNull)
          {
            S = "is NULL";
          }
          else
          {
            S = "= ?";
          }
          if (i == 0)
          {
            NativeCommand = Units.SysUtils.Format("%s%s(%s %s)", new object[] {NativeCommand, " where ", Params.get_Items(i).Name, S});
          }
          else
          {
            NativeCommand = Units.SysUtils.Format("%s%s(%s %s)", new object[] {NativeCommand, " and ", Params.get_Items(i).Name, S});
          }
        }
      }
    }

    internal string GetMasterFields()
    {
      string Result = FMasterLink.FieldNames;
      return Result;
    }
    /// <summary>
    /// Returns null when no IndexName is set. Otherwise it refreshes the cache if stale and indexes
    /// into it, so Index must be below the refreshed count.
    /// </summary>
    internal TField GetIndexField(int Index)
    {

      TField Result;
      if (String.Compare(IndexName, "") == 0)
      {
        Result = null;
      }
      else
      {
        if (FIndexFieldCount == -1)
        {
          RefreshIndexFields();
        }
        Result = FIndexFields.get_Items(Index) as TField;
      }
      return Result;
    }
    /// <summary>
    /// Returns zero without an index name. Otherwise it returns the cached count, or a fresh count
    /// from RefreshIndexFields while the cache is marked -1.
    /// </summary>
    internal int GetIndexFieldCount()
    {

      int Result;
      if (String.Compare(IndexName, "") == 0)
      {
        Result = 0;
      }
      else if (FIndexFieldCount >= 0)
      {
        Result = FIndexFieldCount;
      }
      else
      {
        Result = RefreshIndexFields();
      }
      return Result;
    }
    /// <summary>
    /// Loads index defs if needed, then finds the first def whose name matches IndexName
    /// case-insensitively and collects its fields in order. Collection stops at the first name
    /// FindField can't resolve, so fields 'A;X;B' with no field X give a count of 1. Returns 0 when
    /// no def matches.
    /// </summary>
    internal int RefreshIndexFields()
    {
      TField Field;
      int I, I_up;
      int Result = 0;
      if (!FIndexDefsLoaded)
      {
        AddIndexDefs(this, "");
      }
      FIndexFields.Clear();
      I_up = (IndexDefs.Count - 1);
      I = 0;
      for (; I <= I_up; I++)
      {
        if (Units.SysUtils.WideCompareText(IndexDefs.get_Items(I).Name, IndexName) == 0)
        {
          int StartIndex;
          string Fields = IndexDefs.get_Items(I).Fields;
          StartIndex = 1;
          while (StartIndex <= (Fields?.Length ?? 0))
          {
            Field = FindField(Units.Db.ExtractFieldName(Fields, ref StartIndex));
            if (Field == null)
            {
              break;
            }
            FIndexFields.Add(Field);
            Result = Result + 1;
          }
          break;
        }
      }
      return Result;
    }

    /// <summary>
    /// At design time, outside loading, a non-empty value with no TableName raises SNoTableName. A
    /// non-empty value clears IndexName, since the two settings exclude each other. The generated
    /// text is then dropped and the dataset unprepared, so the next prepare rebuilds the ordering.
    /// </summary>
    internal void SetIndexFieldNames(string Value)
    {
      if (!(String.Compare(FIndexFieldNames, Value) == 0))
      {
        if (((TComponentHelper.get_ComponentState(this) & ComponentStateType.csDesigning) != 0) && ((TComponentHelper.get_ComponentState(this) & ComponentStateType.csLoading) == 0) && (String.Compare(TableName, "") == 0) && !(String.Compare(Value, "") == 0))
        {
          Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SNoTableName"), this);
        }
        FIndexFieldNames = Value;
        if (String.Compare(FIndexFieldNames, "") != 0)
        {
          // SetIndexName with an empty value doesn't call back into this setter, so the two
          // setters don't recurse.
          SetIndexName("");
        }
        FNativeCommand = "";
        SetPrepared(false);
      }
    }
    /// <summary>
    /// Applies the same design-time table-name check as SetIndexFieldNames. With a connection, a
    /// changed non-empty name clears IndexFieldNames and, at design time, loads the index defs for
    /// it. FIndexFieldCount is reset to -1 on every call, even when the name is unchanged.
    /// </summary>
    internal void SetIndexName(string Value)
    {
      if (((TComponentHelper.get_ComponentState(this) & ComponentStateType.csDesigning) != 0) && ((TComponentHelper.get_ComponentState(this) & ComponentStateType.csLoading) == 0) && (String.Compare(TableName, "") == 0) && !(String.Compare(Value, "") == 0))
      {
        Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SNoTableName"), this);
      }
      if (!(String.Compare(FIndexName, Value) == 0))
      {
        FIndexName = Value;
        FNativeCommand = "";
        if ((FSQLConnection != null) && !(String.Compare(Value, "") == 0))
        {
          SetIndexFieldNames("");
          if (((TComponentHelper.get_ComponentState(this) & ComponentStateType.csDesigning) != 0) && ((TComponentHelper.get_ComponentState(this) & ComponentStateType.csLoading) == 0))
          {
            AddIndexDefs(this, Value);
          }
        }
        SetPrepared(false);
      }
      FIndexFieldCount = -1;
    }
    /// <summary>
    /// Outside loading, a change closes the dataset, frees the command, and clears the generated
    /// text and Params, so the next prepare writes the where clause again.
    /// </summary>
    internal void SetMasterFields(string Value)
    {
      FMasterLink.FieldNames = Value;
      if ((TComponentHelper.get_ComponentState(this) & ComponentStateType.csLoading) == 0)
      {
        Close();
        FreeCommand();
        FNativeCommand = "";
        FParams.Clear();
      }
    }
    /// <summary>
    /// A new name clears FNativeCommand so the next prepare rebuilds the select, and the name
    /// becomes the command text.
    /// </summary>
    internal void SetTableName(string Value)
    {
      if (!(String.Compare(FTableName, Value) == 0))
      {
        FNativeCommand = "";
        FTableName = Value;
        SetCommandText(Value);
      }
    }

    /// <summary>
    /// Prefers the already generated FNativeCommand and falls back to the base only when it is
    /// empty.
    /// </summary>
    internal override string GetQueryFromType()
    {

      string Result;
      if (String.Compare(FNativeCommand, "") != 0)
      {
        Result = FNativeCommand;
      }
      else
      {
        Result = base.GetQueryFromType();
      }
      return Result;
    }
    internal void SetDataSource(TDataSource Value)
    {
      base.SetDataSource(Value);
    }
    /// <summary>
    /// Index defs are loaded after opening only for a non-detail table that hasn't loaded them yet.
    /// </summary>
    protected internal override void OpenCursor(bool InfoQuery)
    {
      base.OpenCursor(InfoQuery);
      if (!(FIsDetail) && !(FIndexDefsLoaded))
      {
        AddIndexDefs(this, "");
      }
    }
    /// <summary>
    /// Copies the value into the existing index field. GetIndexField returns null without an
    /// IndexName, so this needs one set.
    /// </summary>
    protected internal void SetIndexField(int Index, TField Value)
    {
      GetIndexField(Index).Assign(Value);
    }
    protected internal TMasterDataLink MasterLink
    {
      get
      {
        TMasterDataLink Result = FMasterLink;
        return Result;
      }
    }
    /// <summary>
    /// FIndexFieldCount starts at -1 so the first index lookup refreshes the cache.
    /// </summary>
    public  TSQLTable(System.ComponentModel.Component AOwner) : base(AOwner)
    {
      FCommandType = TSQLCommandType.ctTable;
      FGetMetadata = true;
      FIndexFieldCount = -1;
      FMasterLink = new TMasterDataLink(this);
      FIndexFields = new TList();
    }
    /// <summary>
    /// FreeAndNil through temporary object variables leaves both fields null after freeing.
    /// Disposed_ prevents a second pass.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        object TempObj = FMasterLink;
        Units.SysUtils.FreeAndNil(ref TempObj);
        FMasterLink = TempObj as TMasterDataLink;
        object TempObj_ = FIndexFields;
        Units.SysUtils.FreeAndNil(ref TempObj_);
        FIndexFields = TempObj_ as TList;
        base.Destroy();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Sends a delete with no where clause for the quoted table name directly through the
    /// connection, not through the dataset's own command.
    /// </summary>
    public void DeleteRecords()
    {
      SQLConnection.ExecuteDirect("delete from " + QuoteIdentifier(TableName, false));
    }
    public void GetIndexNames(TStrings List)
    {
      FSQLConnection.GetIndexNames(FTableName, List);
    }
    /// <summary>
    /// Without a cached FNativeCommand it builds a select. A table with a data source and
    /// MasterFields gets a where clause; otherwise it gets a plain select over the schema-qualified
    /// table, ordered by IndexFieldNames or the index's fields. With a cached command it only
    /// appends parameter filters. Afterwards the command type and text go back to ctTable and the
    /// table name, so the published state still describes a table.
    /// </summary>
    public override void PrepareStatement()
    {
      string I_IndexFieldNames;
      int I_StartSource;
      string I_Fields;
      int I_StartDest;
      string I_sWhere="";
      string ss;
      string I_Order;
      string I_FieldName;
      int J;
      string I_IndexFieldName;
      string I_TableName;
      string TableText = FTableName;
      if ((TableText?.Length ?? 0) == 0)
      {
        Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SqlConst), "Elrevia.Vcl.SqlConst:SEmptySQLStatement"), this);
      }
      if (String.Compare(FNativeCommand, "") == 0)
      {
        // Each master field pairs with the index field at the same position, or with itself once
        // the index list runs out. For example, MasterFields 'ID;Kind' with IndexFieldNames
        // 'OrderID' give ' where OrderID = :ID and Kind = :Kind'.
        if ((FDataLink.DataSource != null) && !(String.Compare(MasterFields, "") == 0))
        {
          FIsDetail = true;
          I_StartSource = 1;
          I_StartDest = 1;
          J = 1;
          I_Fields = MasterFields;
          I_IndexFieldNames = IndexFieldNames;
          while (I_StartSource <= (I_Fields?.Length ?? 0))
          {
            I_FieldName = Units.Db.ExtractFieldName(I_Fields, ref I_StartSource);
            I_IndexFieldName = Units.Db.ExtractFieldName(I_IndexFieldNames, ref I_StartDest);
            // An empty extracted master field ends the clause.
            if (String.Compare(I_FieldName, "") == 0)
            {
              break;
            }
            if (J == 1)
            {
              I_sWhere = " where ";
            }
            else
            {
              I_sWhere = I_sWhere + " and ";
            }
            if (String.Compare(I_IndexFieldName, "") == 0)
            {
              I_sWhere = I_sWhere + I_FieldName + " = :" + I_FieldName;
            }
            else
            {
              I_sWhere = I_sWhere + I_IndexFieldName + " = :" + I_FieldName;
            }
            J++;
          }
          FCommandType = TSQLCommandType.ctQuery;
          SetCommandText(" select * from " + QuoteIdentifier(FTableName, false) + I_sWhere);
        }
        else
        {
          FIsDetail = false;
          // IndexFieldNames takes precedence over IndexName. The ';' separators become commas, so
          // 'A;B' yields 'order by A,B'.
          I_Order = ResolveSortFields(this, IndexFieldNames, IndexName);
          if (String.Compare(FSchemaName, "") != 0)
          {
            I_TableName = QuoteIdentifier(FSchemaName + "." + FTableName, false);
          }
          else
          {
            I_TableName = QuoteIdentifier(FTableName, false);
          }
          if (String.Compare(I_Order, "") == 0)
          {
            FCommandText = " select * from " + I_TableName;
          }
          else
          {
            FCommandText = " select * from " + I_TableName + " order by " + Units.SysUtils.StringReplace(I_Order, ";", ",", TReplaceFlags.rfReplaceAll);
          }
        }
      }
      else
      {
        if (Params.Count > 0)
        {
          AddParamsToQuery();
        }
      }
      // Every table prepare counts as one select on the connection, detail or not.
      FSQLConnection.FSelectStatements = FSQLConnection.FSelectStatements + 1;
      CheckStatement(false);
      ss = FNativeCommand;
      FDBXCommand.CommandType = FDbxCommandType;
      FDBXCommand.Text = ss;
      FDBXCommand.Parameters.SetCount(Params.Count);
      FDBXCommand.Prepare();
      // Restores the table identity that the detail branch and FCommandText changed above.
      FCommandType = TSQLCommandType.ctTable;
      FCommandText = FTableName;
    }


    /// <summary>
    /// Index fields of the current IndexName; reading with an empty IndexName gives null.
    /// </summary>
    [IndexerName("IndexFields")]
    [Browsable(false)]
    public TField this[int Index]
    {
      get
      {
        TField Result = GetIndexField(Index);
        return Result;
      }
      set
      {
        SetIndexField(Index, value);
      }
    }
    [Browsable(false)]
    public int IndexFieldCount
    {
      get
      {
        int Result = GetIndexFieldCount();
        return Result;
      }
    }
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool Active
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
    [Browsable(true)]
    public string IndexFieldNames
    {
      get
      {
        string Result = FIndexFieldNames;
        return Result;
      }
      set
      {
        SetIndexFieldNames(value);
      }
    }
    [Browsable(true)]
    public string IndexName
    {
      get
      {
        string Result = FIndexName;
        return Result;
      }
      set
      {
        SetIndexName(value);
      }
    }
    [Browsable(true)]
    public string MasterFields
    {
      get
      {
        string Result = GetMasterFields();
        return Result;
      }
      set
      {
        SetMasterFields(value);
      }
    }
    [Browsable(true)]
    public TDataSource MasterSource
    {
      get
      {
        TDataSource Result = this.GetDataSource();
        return Result;
      }
      set
      {
        SetDataSource(value);
      }
    }
    [DefaultValue(0)]
    [Browsable(true)]
    public int MaxBlobSize
    {
      get
      {
        int Result = base.MaxBlobSize;
        return Result;
      }
      set
      {
        base.MaxBlobSize = value;
      }
    }
    [Browsable(true)]
    public TSQLConnection SQLConnection
    {
      get
      {
        TSQLConnection Result = base.SQLConnection;
        return Result;
      }
      [param: In]
      set
      {
        base.SQLConnection = value;
      }
    }
    [Browsable(true)]
    public string TableName
    {
      get
      {
        string Result = FTableName;
        return Result;
      }
      set
      {
        SetTableName(value);
      }
    }
    static TSQLTable()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
    }
    /// <summary>
    /// Explicit field names take precedence. With only an index name, the order comes from
    /// IndexOrder; with neither, the result is empty and no order by is added.
    /// </summary>
    private static string ResolveSortFields([In] TSQLTable Self, string FieldNames, string IndexName)
    {
      string Result;
      if (String.Compare(FieldNames, "") == 0 && String.Compare(IndexName, "") == 0)
      {
        Result = "";
      }
      else if (String.Compare(FieldNames, "") != 0)
      {
        Result = FieldNames;
      }
      else
      {
        Result = IndexOrder(Self, IndexName);
      }
      return Result;
    }
  }
}

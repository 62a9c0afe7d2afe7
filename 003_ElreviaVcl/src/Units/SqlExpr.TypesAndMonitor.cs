/*
 * Declares the supporting types for SQL expression components, including connection flags and
 * states, schema and table scopes, isolation levels, parser and trace delegates, a
 * connection-admin interface and small holder structs, plus a trace monitor component. TSQLMonitor
 * attaches to a TSQLConnection by registering itself there. While it is active and the connection
 * has a DBX connection, it installs InvokeCallBack as that connection's trace event. Each trace
 * message that passes the flag test is added to a string list, passed to OnLogTrace and, with
 * AutoSave, written to FileName. The shared fields FActive, FSQLConnection and FKeepConnection tie
 * SetActive, SetSQLConnection and SwitchConnection together, so their call order matters. Nearly
 * all remaining component and persistence members forward to TComponentHelper, TPersistentHelper
 * or TObjectHelper.
 */
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Elrevia.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

//Disable warnings about unnecessary new modifiers
#pragma warning disable 109
//Disable warnings about missing XML comments
#pragma warning disable 1591
//Disable warnings about empty statement blocks
#pragma warning disable 642
//Disable warnings about CLS compliance of overloads
#pragma warning disable 3006
//Disable warnings about optional parameter order
#pragma warning disable 1737

namespace Elrevia.Vcl.Units
{
  public sealed class DBXpress
  {
    
    /// <summary>
    /// Runs the class constructor of the Delphi System unit type before calling Initialize, whose
    /// body is empty.
    /// </summary>
    static DBXpress()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXpress).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      Initialize();
    }
    
    public static void Initialize()
    {
    }
    
  }
}

namespace Elrevia.Vcl
{
  /// <summary>
  /// Each of the three holder structs wraps a single reference field: a parameter list, a property
  /// list or a filer.
  /// </summary>
  [StructLayout(LayoutKind.Auto)]
  internal struct DriverParamsHolder
  {
    public TStrings Params;
  }
  
  [StructLayout(LayoutKind.Auto)]
  internal struct ConnectionPropsHolder
  {
    public TStrings ConnectionProps;
  }
  
  [StructLayout(LayoutKind.Auto)]
  internal struct FilerHolder
  {
    public TFiler Filer;
  }
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public enum EConnectFlag : byte
  {
    eConnect,
    eReconnect,
    eDisconnect
  }
  
  /// <summary>
  /// Lookup methods fill the TStrings argument they receive and return an int. GetDriverLibNames
  /// returns its two library names through ref parameters.
  /// </summary>
  [TUnitName("Elrevia.Vcl.DBConnAdmin")]
  public interface IConnectionAdmin
  {
    int GetDriverNames(TStrings List);
    int GetDriverParams([In] string DriverName, TStrings Params);
    void GetDriverLibNames([In] string DriverName, ref string LibraryName, ref string VendorLibrary);
    int GetConnectionNames(TStrings List, string DriverName);
    int GetConnectionParams([In] string ConnectionName, TStrings Params);
    void GetConnectionParamValues([In] string ParamName, TStrings Values);
    void AddConnection([In] string ConnectionName, [In] string DriverName);
    void DeleteConnection([In] string ConnectionName);
    void ModifyConnection([In] string ConnectionName, TStrings Params);
    void RenameConnection([In] string OldName, [In] string NewName);
    void ModifyDriverParams([In] string DriverName, TStrings Params);
  }
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public enum TConnectionState : byte
  {
    csStateClosed,
    csStateOpen,
    csStateConnecting,
    csStateExecuting,
    csStateFetching,
    csStateDisconnecting
  }
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public enum TConnectionUserType : byte
  {
    eUserMonitor,
    eUserDataSet
  }
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public unsafe delegate int TGetDriverFunc(char* SVendorLib, char* SResourceFile, out object Obj);
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public delegate void TParseInsertSqlEvent(ref TStrings FieldNames, string SQL, ref bool BindAllFields, ref string TableName);
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public delegate void TParseSqlEvent(ref TStrings FieldNames, string SQL, ref string TableName);
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public delegate void TSQLConnectionLoginEvent(TSQLConnection Database, TStrings LoginParams);
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public enum TSQLExceptionType : byte
  {
    exceptConnection,
    exceptCommand,
    exceptCursor,
    exceptMetaData,
    exceptUseLast
  }
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public enum TSchemaType : byte
  {
    stNoSchema,
    stTables,
    stSysTables,
    stProcedures,
    stColumns,
    stProcedureParams,
    stIndexes,
    stPackages,
    stUserNames
  }
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public enum TTableScope : byte
  {
    tsSynonym,
    tsSysTable,
    tsTable,
    tsView
  }
  
  /// <summary>
  /// Set form of TTableScope in which each element's ordinal i maps to bit 1 &lt;&lt; i. For
  /// example, tsTable has ordinal 2 and maps to 4, and a scope of tables plus views is 4 | 8 = 12.
  /// </summary>
  [TSetElementType(typeof(TTableScope))]
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  [Flags()]
  [Serializable]
  public enum TTableScopes : byte
  {
    tsSynonym = 1,
    tsSysTable = 2,
    tsTable = 4,
    tsView = 8
  }
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public delegate void TTraceEvent(object Sender, TDBXTraceInfo TraceInfo, ref bool LogTrace);
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public delegate void TTraceLogEvent(object Sender, TDBXTraceInfo TraceInfo);
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public enum TTransIsolationLevel : byte
  {
    xilREADCOMMITTED,
    xilREPEATABLEREAD,
    xilDIRTYREAD,
    xilCUSTOM
  }
  
  [TUnitName("Elrevia.Vcl.SqlExpr")]
  public partial class TSQLMonitor : Component, IDisposable, IComponentLifecycle, IPersistentOwner
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MonitorFactory : ClassReference
    {
      /// <summary>
      /// Records TSQLMonitor's type handle so the class reference stands for the monitor class.
      /// </summary>
      public MonitorFactory()
      {
        FInstanceTypeHandle = typeof(TSQLMonitor).TypeHandle;
      }
      
      /// <summary>
      /// Creates the single shared factory Instance, then makes sure TSQLMonitor's own static
      /// constructor has run.
      /// </summary>
      static MonitorFactory()
      {
        Instance = new TSQLMonitor.MonitorFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLMonitor).TypeHandle);
      }
      
      /// <summary>
      /// Builds a new monitor owned by AOwner and returns it as an object.
      /// </summary>
      public virtual object CreateInstance(System.ComponentModel.Component AOwner)
      {
        object result;
        result = new TSQLMonitor(AOwner);
        return result;
      }
      
      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }
    
    /// <summary>
    /// Called before the connection changes. An active monitor that is being designed or loaded is
    /// quietly switched off. At run time an active monitor raises a database error instead, so
    /// callers must deactivate it first, as SwitchConnection does.
    /// </summary>
    internal void CheckInactive()
    {
      if (FActive)
        if (((TComponentHelper.get_ComponentState(this) & TComponentStateHelper.csDesigning) != 0 || (TComponentHelper.get_ComponentState(this) & TComponentStateHelper.csLoading) != 0))
          SetActive(false);
        else
          Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SMonitorActive"), this);
    }
    
    internal int GetTraceCount()
    {
      int result;
      result = FTraceList.Count;
      return result;
    }
    
    /// <summary>
    /// Trace callback installed on the connection by UpdateTraceCallBack. It returns 0 on every
    /// path and does nothing while the component is being destroyed. A message is logged only when
    /// the record's TraceFlag shares no bits with FTraceFlags. For example, with FTraceFlags
    /// holding bit 4, a record flagged 4 gives 4 &amp; 4 = 4, which is not zero, so it is not
    /// logged. OnTrace is still raised for every record.
    /// </summary>
    protected internal CBRType InvokeCallBack(TDBXTraceInfo TraceInfo)
    {
      CBRType result;
      bool LogTrace;
      result = 0;
      if ((TComponentHelper.get_ComponentState(this) & TComponentStateHelper.csDestroying) == 0)
        {
          LogTrace = (TraceInfo.TraceFlag & FTraceFlags) == 0;
          Trace(TraceInfo, LogTrace);
          if (LogTrace)
            {
              string Message;
              Message = TraceInfo.Message;
              // A limit of -1 means unlimited. With a limit of 10, messages are added while the
              // count is below 10, so the list stops at 10 entries, yet later messages still reach
              // OnLogTrace and AutoSave.
              if ((FMaxTraceCount == -1 || TraceCount < FMaxTraceCount))
                FTraceList.Add(Message);
              if (FOnLogTrace != null)
                FOnLogTrace(this, TraceInfo);
              // Passing an empty name makes SaveToFile fall back to FFileName, so the whole list
              // is rewritten to disk after each logged message.
              if ((FAutoSave && !string.IsNullOrEmpty(FFileName)))
                SaveToFile("");
            }
        }
      return result;
    }
    
    /// <summary>
    /// Turns tracing on or off. While the component is being read from a stream, the value is only
    /// remembered in FStreamedActive for SetStreamedActive. Otherwise, unless the component is
    /// being destroyed, a missing connection raises an error for both true and false. FActive is
    /// assigned last, so any error raised earlier leaves the state unchanged.
    /// </summary>
    protected internal void SetActive(bool Value)
    {
      FileStream F;
      if (FActive != Value)
        if ((TComponentHelper.get_ComponentState(this) & TComponentStateHelper.csReading) != 0)
          FStreamedActive = Value;
        else
          {
            if ((TComponentHelper.get_ComponentState(this) & TComponentStateHelper.csDestroying) == 0)
              if (FSQLConnection == null)
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SConnectionNameMissing"), null);
            // When activating with a file name, an empty file is created if none exists, and a
            // failed create raises SCannotCreateFile. An existing file is left untouched.
            if ((Value && !string.IsNullOrEmpty(FileName)))
              if (!SysUtils.FileExists(FileName))
                {
                  F = SysUtils.FileCreate(FileName);
                  if (F == null)
                    Elrevia.Vcl.Units.Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(SqlConst), "Elrevia.Vcl.SqlConst:SCannotCreateFile"), new object[]{FileName}, null);
                  else
                    SysUtils.FileClose(F);
                }
            // Activation installs the callback through UpdateTraceCallBack, and deactivation
            // clears the connection's trace event.
            if (FSQLConnection != null)
              if (Value)
                UpdateTraceCallBack();
              else
                FSQLConnection.SetTraceEvent(null);
            FActive = Value;
          }
    }
    
    /// <summary>
    /// Moves the monitor to another connection. RestoreActive is read before CheckInactive, so in
    /// design or load mode an active monitor is switched off, detached, and switched back on
    /// against the new connection. Assigning null leaves the monitor inactive.
    /// </summary>
    protected internal void SetSQLConnection(TSQLConnection Value)
    {
      bool RestoreActive;
      if (!object.Equals(Value, FSQLConnection))
        {
          RestoreActive = Active;
          CheckInactive();
          // The old connection keeps this monitor registered while FKeepConnection is set, which
          // happens only inside SwitchConnection.
          if ((FSQLConnection != null && !FKeepConnection))
            SQLConnection.UnregisterTraceMonitor(this);
          FSQLConnection = Value;
          if (FSQLConnection != null)
            {
              FSQLConnection.RegisterTraceMonitor(this);
              Active = RestoreActive;
            }
        }
    }
    
    /// <summary>
    /// Applies an Active value that SetActive deferred while the component was being read. A stored
    /// false is ignored because the monitor starts inactive.
    /// </summary>
    protected internal void SetStreamedActive()
    {
      if (FStreamedActive)
        SetActive(true);
    }
    
    /// <summary>
    /// Copies the contents of Value into the monitor's own list rather than replacing the list
    /// object, so the reference held in FTraceList stays the same. The try/finally guarantees
    /// EndUpdate runs even if Assign throws. Assigning the list to itself is skipped.
    /// </summary>
    protected internal void SetTraceList(TStrings Value)
    {
      if (!object.Equals(FTraceList, Value))
        {
          FTraceList.BeginUpdate();
          try
            {
              FTraceList.Assign(Value);
            }
          finally
            {
              FTraceList.EndUpdate();
            }
        }
    }
    
    /// <summary>
    /// Only stores the name. The file is created by SetActive on activation, or written by
    /// SaveToFile.
    /// </summary>
    protected internal void SetFileName([In] string Value)
    {
      FFileName = Value;
    }
    
    /// <summary>
    /// Changes connection without tripping CheckInactive's run-time error. It deactivates first,
    /// and SetSQLConnection then restores that false state. It reactivates afterwards only if the
    /// new connection is non-null. FKeepConnection is set for the whole switch, so the old
    /// connection is not unregistered, and it is cleared at the end.
    /// </summary>
    protected internal void SwitchConnection([In] TSQLConnection Value)
    {
      bool MonitorActive;
      FKeepConnection = true;
      MonitorActive = Active;
      if (MonitorActive)
        SetActive(false);
      SQLConnection = Value;
      if ((MonitorActive && Value != null))
        SetActive(true);
      FKeepConnection = false;
    }
    
    /// <summary>
    /// Overridable hook that raises OnTrace with a reference to its LogTrace parameter.
    /// </summary>
    protected internal virtual void Trace(TDBXTraceInfo TraceInfo, bool LogTrace)
    {
      if (FOnTrace != null)
        FOnTrace(this, TraceInfo, ref LogTrace);
    }
    
    /// <summary>
    /// The callback is installed only when the connection already has a DBX connection object.
    /// Otherwise any existing trace event on the connection is cleared.
    /// </summary>
    protected internal void UpdateTraceCallBack()
    {
      if (FSQLConnection != null)
        if (FSQLConnection.DBXConnection != null)
          FSQLConnection.SetTraceEvent(new TDBXTraceEvent(InvokeCallBack));
        else
          FSQLConnection.SetTraceEvent(null);
    }
    
    /// <summary>
    /// The trace list exists before component setup runs. FMaxTraceCount starts at -1, meaning no
    /// limit on stored messages.
    /// </summary>
    public TSQLMonitor(Component AOwner) : base()
    {
      FTraceList = new TStringList();
      FMaxTraceCount = -1;
      TComponentHelper.Create(this, AOwner);
    }
    
    /// <summary>
    /// Disposed_ makes repeated calls do nothing. Tracing is switched off before the connection is
    /// detached, so CheckInactive has nothing to reject and SetSQLConnection(null) unregisters the
    /// monitor. The list is freed last, and FTraceList is then taken from the variable FreeAndNil
    /// cleared.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
        {
          if (Active)
            SetActive(false);
          SetSQLConnection(null);
          base.Dispose();
          
          object TraceListObject = FTraceList;
          SysUtils.FreeAndNil(ref TraceListObject);
          FTraceList = TraceListObject as TStrings;
          Disposed_ = true;
        }
    }
    
    /// <summary>
    /// The name argument wins, then FileName, and if both are empty a SFileNameBlank error is
    /// raised. The loaded file replaces the list's current contents.
    /// </summary>
    public void LoadFromFile(string AFileName)
    {
      if (!string.IsNullOrEmpty(AFileName))
        FTraceList.LoadFromFile(AFileName);
      else
        if (!string.IsNullOrEmpty(FFileName))
          FTraceList.LoadFromFile(FFileName);
        else
          Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SFileNameBlank"), null);
    }
    
    /// <summary>
    /// Uses the same name precedence as LoadFromFile. For example, SaveToFile("") with FileName set
    /// to trace.log writes the whole list to trace.log.
    /// </summary>
    public void SaveToFile(string AFileName)
    {
      if (!string.IsNullOrEmpty(AFileName))
        FTraceList.SaveToFile(AFileName);
      else
        if (!string.IsNullOrEmpty(FFileName))
          FTraceList.SaveToFile(FFileName);
        else
          Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SFileNameBlank"), null);
    }
    
    /// <summary>
    /// -1 disables the limit. Lowering the value only stores it and does not trim entries already
    /// in the list.
    /// </summary>
    [Browsable(false)]
    public int MaxTraceCount
    {
      get
      {
        int result;
        result = FMaxTraceCount;
        return result;
      }
      set
      {
        FMaxTraceCount = value;
      }
    }

    
    /// <summary>
    /// Counts the messages currently held in the trace list, which may be fewer than were traced
    /// once MaxTraceCount is reached.
    /// </summary>
    [Browsable(false)]
    public int TraceCount
    {
      get
      {
        int result;
        result = GetTraceCount();
        return result;
      }
    }

    [DefaultValue((short)0), Browsable(true)]
    public bool Active
    {
      get
      {
        bool result;
        result = FActive;
        return result;
      }
      // Goes through SetActive, so all of its connection, streaming and file checks apply to
      // property assignments as well.
      set
      {
        SetActive(value);
      }
    }

    [DefaultValue((short)0), Browsable(true)]
    public bool AutoSave
    {
      get
      {
        bool result;
        result = FAutoSave;
        return result;
      }
      set
      {
        FAutoSave = value;
      }
    }

    [Browsable(true)]
    public string FileName
    {
      get
      {
        string result;
        result = FFileName;
        return result;
      }
      [param: In()]
      set
      {
        SetFileName(value);
      }
    }

    /// <summary>
    /// Holds one handler only. Adding a handler replaces any previous one instead of combining
    /// them, and removing clears the field only when the given delegate is the one stored.
    /// </summary>
    public event TTraceLogEvent OnLogTrace
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnLogTrace(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (FOnLogTrace == value)
          set_OnLogTrace(null);
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TTraceLogEvent get_OnLogTrace()
    {
      TTraceLogEvent result;
      result = FOnLogTrace;
      return result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnLogTrace(TTraceLogEvent Value)
    {
      FOnLogTrace = Value;
    }

    /// <summary>
    /// Uses the same single-handler storage as OnLogTrace. The accessors are synchronized on the
    /// instance.
    /// </summary>
    public event TTraceEvent OnTrace
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnTrace(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (FOnTrace == value)
          set_OnTrace(null);
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TTraceEvent get_OnTrace()
    {
      TTraceEvent result;
      result = FOnTrace;
      return result;
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnTrace(TTraceEvent Value)
    {
      FOnTrace = Value;
    }
    
    public TStrings TraceList
    {
      [SpecialName]
      get
      {
        TStrings result;
        result = FTraceList;
        return result;
      }
      [SpecialName]
      set
      {
        SetTraceList(value);
      }
    }
    
    /// <summary>
    /// Reports false in every case, so anything consulting it treats TraceList as not stored.
    /// </summary>
    public bool stored_TraceList()
    {
      bool result;
      result = false;
      return result;
    }

    [Browsable(true)]
    public TSQLConnection SQLConnection
    {
      get
      {
        TSQLConnection result;
        result = FSQLConnection;
        return result;
      }
      set
      {
        SetSQLConnection(value);
      }
    }
    
    [return: TComponentName()]
    protected internal string GetName()
    {
      return TComponentHelper.GetName(this);
    }
    
    [SpecialName]
    [return: TComponentName()]
    public string get_Name()
    {
      string result;
      result = GetName();
      return result;
    }
    
    protected internal virtual void SetName([In][TComponentName()] string NewName)
    {
      
      TComponentHelper.SetName(this, NewName);
    }
    
    /// <summary>
    /// Explicit interface members such as this one forward to the protected virtual methods, so a
    /// subclass override also runs when the monitor is called through IComponentLifecycle or
    /// IPersistentOwner.
    /// </summary>
    void IComponentLifecycle.SetName(string NewName)
    {
      this.SetName(NewName);
    }
    
    [SpecialName]
    public void set_Name([In][TComponentName()] string NewName)
    {
      SetName(NewName);
    }
    
    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }
    
    /// <summary>
    /// Tag reading and writing are handled entirely by TComponentHelper; the monitor keeps no field
    /// for the value.
    /// </summary>
    [return: Variant]
    protected internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }

    [Browsable(true)]
    [Variant]
    public object Tag
    {
      [return: Variant]
      get
      {
        object result;
        result = GetTag();
        return result;
      }
      [param: Variant]
      set
      {
        SetTag(value);
      }
    }
    
    protected internal void SetTag([Variant] object Value)
    {
      
      TComponentHelper.SetTag(this, Value);
    }
    
    protected internal void ChangeName([In][TComponentName()] string NewName)
    {
      
      TComponentHelper.ChangeName(this, NewName);
    }
    
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      
      TComponentHelper.DefineProperties(this, Filer);
    }
    
    void IPersistentOwner.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }
    
    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
    {
      
      TComponentHelper.GetChildren(this, Proc, Root);
    }
    
    void IComponentLifecycle.GetChildren(TGetChildProc Proc, Component Root)
    {
      this.GetChildren(Proc, Root);
    }
    
    protected internal virtual Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }
    
    Component IComponentLifecycle.GetChildOwner()
    {
      return this.GetChildOwner();
    }
    
    protected internal virtual Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }
    
    Component IComponentLifecycle.GetChildParent()
    {
      return this.GetChildParent();
    }
    
    protected internal virtual MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }
    
    MarshalByRefObject IPersistentOwner.GetOwner()
    {
      return this.GetOwner();
    }
    
    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }
    
    protected internal void HandleDisposed(object Sender, EventArgs Args)
    {
      
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }
    
    protected internal virtual void Loaded()
    {
      
      TComponentHelper.Loaded(this);
    }
    
    void IComponentLifecycle.Loaded()
    {
      this.Loaded();
    }
    
    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      
      TComponentHelper.Notification(this, AComponent, Operation);
    }
    
    void IComponentLifecycle.Notification(Component AComponent, TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }
    
    protected internal virtual void PaletteCreated()
    {
      
      TComponentHelper.PaletteCreated(this);
    }
    
    void IComponentLifecycle.PaletteCreated()
    {
      this.PaletteCreated();
    }
    
    protected internal virtual void ReadState(TReader Reader)
    {
      
      TComponentHelper.ReadState(this, Reader);
    }
    
    void IComponentLifecycle.ReadState(TReader Reader)
    {
      this.ReadState(Reader);
    }
    
    protected internal void SetAncestor(bool Value)
    {
      
      TComponentHelper.SetAncestor(this, Value);
    }
    
    /// <summary>
    /// SetChildren defaults to true when the caller omits it.
    /// </summary>
    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
    {
      
      TComponentHelper.SetDesigning(this, Value, SetChildren);
    }
    
    protected internal void SetInline(bool Value)
    {
      
      TComponentHelper.SetInline(this, Value);
    }
    
    protected internal void SetDesignInstance(bool Value)
    {
      
      TComponentHelper.SetDesignInstance(this, Value);
    }
    
    protected internal virtual void SetChildOrder(Component Child, int Order)
    {
      
      TComponentHelper.SetChildOrder(this, Child, Order);
    }
    
    void IComponentLifecycle.SetChildOrder(Component Child, int Order)
    {
      this.SetChildOrder(Child, Order);
    }
    
    protected internal virtual void Updating()
    {
      
      TComponentHelper.Updating(this);
    }
    
    void IComponentLifecycle.Updating()
    {
      this.Updating();
    }
    
    protected internal virtual void Updated()
    {
      
      TComponentHelper.Updated(this);
    }
    
    void IComponentLifecycle.Updated()
    {
      this.Updated();
    }
    
    protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
    {
      
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }
    
    void IComponentLifecycle.ValidateRename(Component AComponent, string CurName, string NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }
    
    protected internal virtual void ValidateContainer(Component AComponent)
    {
      
      TComponentHelper.ValidateContainer(this, AComponent);
    }
    
    void IComponentLifecycle.ValidateContainer(Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }
    
    protected internal virtual void ValidateInsert(Component AComponent)
    {
      
      TComponentHelper.ValidateInsert(this, AComponent);
    }
    
    void IComponentLifecycle.ValidateInsert(Component AComponent)
    {
      this.ValidateInsert(AComponent);
    }
    
    protected internal virtual void WriteState(TWriter Writer)
    {
      
      TComponentHelper.WriteState(this, Writer);
    }
    
    void IComponentLifecycle.WriteState(TWriter Writer)
    {
      this.WriteState(Writer);
    }
    
    /// <summary>
    /// The public component API from here on passes each call straight to TComponentHelper with
    /// this monitor as the target.
    /// </summary>
    public void DestroyComponents()
    {
      
      TComponentHelper.DestroyComponents(this);
    }
    
    public void Destroying()
    {
      
      TComponentHelper.Destroying(this);
    }
    
    public virtual bool ExecuteAction(TBasicAction Action)
    {
      
      return TComponentHelper.ExecuteAction(this, Action);
    }
    
    public Component FindComponent([In] string AName)
    {
      return TComponentHelper.FindComponent(this, AName);
    }
    
    public void FreeNotification(Component AComponent)
    {
      
      TComponentHelper.FreeNotification(this, AComponent);
    }
    
    public void RemoveFreeNotification(Component AComponent)
    {
      
      TComponentHelper.RemoveFreeNotification(this, AComponent);
    }
    
    public TComponentEnumerator GetEnumerator()
    {
      return TComponentHelper.GetEnumerator(this);
    }
    
    public virtual Component GetParentComponent()
    {
      return TComponentHelper.GetParentComponent(this);
    }
    
    public virtual string GetNamePath()
    {
      
      return TComponentHelper.GetNamePath(this);
    }
    
    public virtual bool HasParent()
    {
      
      return TComponentHelper.HasParent(this);
    }
    
    public void InsertComponent(Component AComponent)
    {
      
      TComponentHelper.InsertComponent(this, AComponent);
    }
    
    public void RemoveComponent(Component AComponent)
    {
      
      TComponentHelper.RemoveComponent(this, AComponent);
    }
    
    public virtual void SetParentComponent(Component Value)
    {
      
      TComponentHelper.SetParentComponent(this, Value);
    }
    
    public void SetSubComponent(bool IsSubComponent)
    {
      
      TComponentHelper.SetSubComponent(this, IsSubComponent);
    }
    
    public virtual bool UpdateAction(TBasicAction Action)
    {
      
      return TComponentHelper.UpdateAction(this, Action);
    }
    
    public bool IsImplementorOf([In][IInterface] object I)
    {
      
      return TComponentHelper.IsImplementorOf(this, I);
    }
    
    public bool ReferenceInterface([In][IInterface] object I, TOperation Operation)
    {
      
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }
    
    public static void ChangeComponentName(Component Instance, [In] string NewName)
    {
      
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }
    
    public static void SetComponentParent(Component Instance, Component Parent)
    {
      
      TComponentHelper.SetComponentParent(Instance, Parent);
    }
    
    /// <summary>
    /// AssignTo and Assign use TPersistentHelper, and Free and ClassType use TObjectHelper.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      
      TPersistentHelper.AssignTo(this, Dest);
    }
    
    void IPersistentOwner.AssignTo(MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }
    
    public virtual void Assign(MarshalByRefObject Source)
    {
      
      TPersistentHelper.Assign(this, Source);
    }
    
    public virtual IDesignerNotify GetRootDesigner()
    {
      
      return TPersistentHelper.GetRootDesigner(this);
    }
    
    public void Free()
    {
      
      TObjectHelper.Free(this);
    }
    
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    
    /// <summary>
    /// These class-level queries take the MonitorFactory class reference as Self instead of an
    /// instance, and pass it to TObjectHelper.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(MonitorFactory Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    
    [TMethod(4u)]
    public static bool ClassNameIs(MonitorFactory Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(MonitorFactory Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    
    [TMethod(4u)]
    public static Type ClassInfo(MonitorFactory Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    
    [TMethod(4u)]
    public static bool InheritsFrom(MonitorFactory Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    [TMethod(4u)]
    public static MemberInfo MethodAddress(MonitorFactory Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    
    [TMethod(4u)]
    public static string MethodName(MonitorFactory Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    
    /// <summary>
    /// FieldAddress and Dispatch pass this instance to TObjectHelper.
    /// </summary>
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Makes sure the SqlExpr unit type's static constructor runs before the monitor type is used.
    /// </summary>
    static TSQLMonitor()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
    }
    
  }
}

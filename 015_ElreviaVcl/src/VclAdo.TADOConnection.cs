/*
 * Wraps an ADO connection COM object as a connection component. The constructor creates the object
 * and subscribes this instance to its event connection point, and most properties then read or
 * write that object directly, converting between enum ordinals and ADO values through the tables
 * in the ADODB unit. The base class opens and closes through DoConnect and DoDisconnect, while
 * CheckActive opens on demand before Execute and the schema queries. The COM object calls back
 * through the ConnectionEventsVt methods, which convert arguments, invoke the single handler held
 * in each event field and write changes back. FTransactionLevel and KeepConnection decide when
 * CheckDisconnect may close, and Destroy closes, detaches clients and unsubscribes before dropping
 * the COM object.
 */
namespace Elrevia.Vcl
{
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Elrevia.Vcl;
  using Elrevia.Delphi;

  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ADODB")]
  public class TADOConnection : TCustomConnection, ConnectionEventsVt
  {
    #region fields

    /// <summary>
    /// Standalone commands registered through RegisterClient; commands owned by a TCustomADODataSet
    /// are never added, so CommandCount and the Commands indexer cover only the standalone ones.
    /// </summary>
    internal TList FCommands;
    internal _Connection FConnectionObject;
    /// <summary>
    /// Cookie returned by Advise on the event connection point; Unadvise needs it when the
    /// connection object is swapped or the component is destroyed.
    /// </summary>
    internal int FConnEventsID;
    /// <summary>
    /// Copy of the last string passed to SetConnectionString, returned instead of the live value
    /// while the component is being written and connected.
    /// </summary>
    internal string FConnectionString;
    internal string FDefaultDatabase;
    /// <summary>
    /// Credentials used by DoConnect; Open(UserID, Password) fills them only for the duration of
    /// the connect and resets them to empty strings afterwards.
    /// </summary>
    internal string FUserID;
    internal string FPassword;
    /// <summary>
    /// Kept only here, not on the COM object; DoConnect converts it through ConnectOptionValues
    /// when opening.
    /// </summary>
    internal TConnectOption FConnectOptions;
    /// <summary>
    /// Cached ordinal so GetIsolationLevel can return the ordinal last set when its table value
    /// still matches the live value.
    /// </summary>
    internal TIsolationLevel FIsolationLevel;
    /// <summary>
    /// Nesting depth taken from BeginTrans and reduced by CommitTrans and RollbackTrans, never
    /// below zero; InTransaction is true while it is above zero.
    /// </summary>
    internal int FTransactionLevel;
    internal bool FKeepConnection;
    internal TBeginTransCompleteEvent FOnBeginTransComplete;
    internal TConnectErrorEvent FOnConnectComplete;
    internal TConnectErrorEvent FOnCommitTransComplete;
    internal TConnectErrorEvent FOnRollbackTransComplete;
    internal TDisconnectEvent FOnDisconnect;
    internal TInfoMessageEvent FOnInfoMessage;
    internal TWillConnectEvent FOnWillConnect;
    internal TExecuteCompleteEvent FOnExecuteComplete;
    internal TWillExecuteEvent FOnWillExecute;

    /// <summary>
    /// Write-only; publishes an exception to the shared CurrentException slot so code reached
    /// during handling can see it, then the callers reset it to null.
    /// </summary>
    private static object ExceptionObject
    {
      set { Elrevia.Delphi.Units.System.CurrentException = value; }
    }

    #endregion

    #region properties

    [Browsable(false)]
    new public _Connection ConnectionObject { get {return FConnectionObject;} set {SetConnectionObject(value);}}

    [Browsable(false)]
    new public int CommandCount { get {return GetCommandCount();} }
    [IndexerName("Commands")]
    [Browsable(false)]
    new public TADOCommand this[int Index] { get {return GetCommand(Index);} }
    /// <summary>
    /// Base-class datasets cast to TCustomADODataSet; a dataset of any other type makes the cast
    /// throw.
    /// </summary>
    new public TCustomADODataSet get_DataSets(int Index) { return GetADODataSet(Index); }
    [Browsable(false)]
    new public Errors Errors { get {return GetErrors();} }
    [Browsable(false)]
    new public bool InTransaction { get {return GetInTransaction();} }
    [Browsable(false)]
    new public Properties Properties { get {return GetProperties();} }
    [Browsable(false)]
    new public TObjectStates State { get {return GetState();} }
    [Browsable(false)]
    new public string Version { get {return GetVersion();} }

    [DefaultValue((short)0)]
    [Browsable(true)]
    new public TXactAttributes Attributes { get {return GetAttributes();} set {SetAttributes(value);}}
    [DefaultValue(30)]
    [Browsable(true)]
    new public int CommandTimeout { get {return GetCommandTimeout();} set {SetCommandTimeout(value);}}

    [DefaultValue((short)0)]
    [Browsable(true)]
    new public bool Connected { get {return base.Connected;} set {base.Connected = value;}}
    [Browsable(true)]
    new public string ConnectionString { get {return GetConnectionString();} set {SetConnectionString(value);}}
    [DefaultValue(15)]
    [Browsable(true)]
    new public int ConnectionTimeout { get {return GetConnectionTimeout();} set {SetConnectionTimeout(value);}}
    [DefaultValue((short)0)]
    [Browsable(true)]
    new public TConnectOption ConnectOptions { get {return FConnectOptions;} set {SetConnectOptions(value);}}
    [DefaultValue((short)1)]
    [Browsable(true)]
    new public TCursorLocation CursorLocation { get {return GetCursorLocation();} set {SetCursorLocation(value);}}
    new public string DefaultDatabase { get {return GetDefaultDatabase();} set {SetDefaultDatabase(value);}}
    [DefaultValue((short)4)]
    [Browsable(true)]
    new public TIsolationLevel IsolationLevel { get {return GetIsolationLevel();} set {SetIsolationLevel(value);}}
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    new public bool KeepConnection { get {return FKeepConnection;} set {SetKeepConnection(value);}}
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    new public bool LoginPrompt { get {return base.LoginPrompt;} set {base.LoginPrompt = value;}}
    [DefaultValue((short)0)]
    [Browsable(true)]
    new public TConnectMode Mode { get {return GetMode();} set {SetMode(value);}}
    new public string Provider { get {return GetProvider();} set {SetProvider(value);}}

    #endregion

    #region methods

    #region internal methods

    /// <summary>
    /// Each pass clears the Connection of item 0, so both loops end only once clearing the
    /// reference removes the client from its list; Destroy calls this after Close.
    /// </summary>
    internal void ClearRefs()
    {
      if (FCommands != null)
      {
        while (FCommands.Count > 0)
          (FCommands.get_Items(0) as TADOCommand).Connection = null;
      }
      while (DataSetCount > 0)
        get_DataSets(0).Connection = null;
    }

    /// <summary>
    /// Stored only when the provider differs from the value expected in the current state:
    /// "MSDASQL.1" while connected, "MSDASQL" otherwise.
    /// </summary>
    internal bool IsProviderStored()
    {
      bool result;
      if (Connected)
        result = Provider != "MSDASQL.1";
      else
        result = Provider != "MSDASQL";
      return result;
    }


    internal bool IsDefaultDatabaseStored()
    {
      bool result = !string.IsNullOrEmpty(FDefaultDatabase);
      return result;
    }

    internal TCustomADODataSet GetADODataSet(int Index)
    {
      TCustomADODataSet result = (TCustomADODataSet)GetDataSet(Index);
      return result;
    }

    /// <summary>
    /// Converts the COM bit mask into a set: for ordinals 0 and 1, when the table value for that
    /// ordinal shares a bit with Val, bit 1 &lt;&lt; ordinal is set in the result; a zero Val
    /// yields the empty set.
    /// </summary>
    internal TXactAttributes GetAttributes()
    {
      TXactAttribute Attribute;
      TXactAttributes result = 0;
      int Val = ConnectionObject.Attributes;
      if (Val != 0)
      {
        for (Attribute = TXactAttribute.xaCommitRetaining; (int)Attribute <= 1; Attribute = (TXactAttribute)((int)Attribute + 1))
        {
          if ((((int)Elrevia.Vcl.Units.ADODB.XactAttributeValues[(int)Attribute] & Val) != 0) && ((int)Attribute < 8))
            result |= (TXactAttributes)(1 << (int)Attribute);
        }
      }
      return result;
    }

    internal TADOCommand GetCommand(int Index)
    {
      TADOCommand result = FCommands.get_Items(Index) as TADOCommand;
      return result;
    }

    internal int GetCommandCount()
    {
      int result = FCommands.Count;
      return result;
    }

    internal int GetCommandTimeout()
    {
      int result = ConnectionObject.CommandTimeout;
      return result;
    }

    /// <summary>
    /// While the component is being streamed out and connected, the live string on the COM object
    /// is bypassed and the stored copy is written instead.
    /// </summary>
    internal string GetConnectionString()
    {
      string result;
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csWriting) != 0 && Connected)
        result = FConnectionString;
      else
        result = ConnectionObject.ConnectionString;
      return result;
    }

    internal int GetConnectionTimeout()
    {
      int result = ConnectionObject.ConnectionTimeout;
      return result;
    }

    internal TCursorLocation GetCursorLocation()
    {
      TCursorLocation result = (TCursorLocation)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.CursorLocationValues, ConnectionObject.CursorLocation);
      return result;
    }

    /// <summary>
    /// When connected the live value is read and any exception is published then cleared, leaving
    /// the result null; when not connected the locally stored value is returned.
    /// </summary>
    internal string GetDefaultDatabase()
    {
      string result = null;
      if (Connected)
      {
        try
        {
          result = ConnectionObject.DefaultDatabase;
        }
        catch (Exception E)
        {
          ExceptionObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
          ExceptionObject = null;
        }
      }
      else
        result = FDefaultDatabase;
      return result;
    }

    /// <summary>
    /// If the table value of the cached ordinal equals the live value the cached ordinal wins;
    /// otherwise the live value is mapped back with OleEnumToOrd and becomes the new cache.
    /// </summary>
    internal TIsolationLevel GetIsolationLevel()
    {
      TIsolationLevel result;
      uint Val = ConnectionObject.IsolationLevel;
      if (Elrevia.Vcl.Units.ADODB.IsolationLevelValues[(int)FIsolationLevel] == Val)
        result = FIsolationLevel;
      else
      {
        result = (TIsolationLevel)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.IsolationLevelValues, Val);
        FIsolationLevel = result;
      }
      return result;
    }

    internal TConnectMode GetMode()
    {
      TConnectMode result = (TConnectMode)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.ConnectModeValues, ConnectionObject.Mode);
      return result;
    }

    internal Properties GetProperties()
    {
      Properties result = ConnectionObject.Properties;
      return result;
    }

    internal string GetProvider()
    {
      string result = ConnectionObject.Provider;
      return result;
    }

    internal TObjectStates GetState()
    {
      TObjectStates result = Elrevia.Vcl.Units.ADODB.GetStates(ConnectionObject.State);
      return result;
    }

    internal string GetVersion()
    {
      string result = ConnectionObject.Version;
      return result;
    }

    /// <summary>
    /// Inverse of GetAttributes: for ordinals 0 and 1 present in Value, their table values are
    /// summed into Val; an empty set writes 0.
    /// </summary>
    internal void SetAttributes([In] TXactAttributes Value)
    {
      TXactAttribute Attribute;
      uint Val = 0;
      if (Value != 0)
      {
        for (Attribute = TXactAttribute.xaCommitRetaining; (int)Attribute <= 1; Attribute = (TXactAttribute)((int)Attribute + 1))
        {
          if ((((int)Attribute < 8) ? ((int)Value & (1 << (int)Attribute)) : 0) != 0)
            Val += Elrevia.Vcl.Units.ADODB.XactAttributeValues[(int)Attribute];
        }
      }
      ConnectionObject.Attributes = (int)Val;
    }

    internal void SetCommandTimeout([In] int Value)
    {
      ConnectionObject.CommandTimeout = Value;
    }

    /// <summary>
    /// Each setter of this kind compares against the current property value first, so an unchanged
    /// value neither closes a design-time connection nor touches the COM object.
    /// </summary>
    internal void SetConnectionString([In] string Value)
    {
      if (ConnectionString != Value)
      {
        CheckInactive();
        ConnectionObject.ConnectionString = Value;
        FConnectionString = Value;
      }
    }

    internal void SetConnectionTimeout([In] int Value)
    {
      if (ConnectionTimeout != Value)
      {
        CheckInactive();
        ConnectionObject.ConnectionTimeout = Value;
      }
    }

    internal void SetCursorLocation([In] TCursorLocation Value)
    {
      ConnectionObject.CursorLocation = Elrevia.Vcl.Units.ADODB.CursorLocationValues[(int)Value];
    }

    /// <summary>
    /// Always remembers the value; it is pushed to the COM object only when connected, otherwise
    /// DoConnect applies it after the next open.
    /// </summary>
    internal void SetDefaultDatabase([In] string Value)
    {
      if (DefaultDatabase != Value)
      {
        FDefaultDatabase = Value;
        if (Connected)
          ConnectionObject.DefaultDatabase = Value;
      }
    }

    /// <summary>
    /// Writes the COM value and the cache together so GetIsolationLevel returns this exact ordinal
    /// later.
    /// </summary>
    internal void SetIsolationLevel([In] TIsolationLevel Value)
    {
      ConnectionObject.IsolationLevel = Elrevia.Vcl.Units.ADODB.IsolationLevelValues[(int)Value];
      FIsolationLevel = Value;
    }

    internal void SetMode([In] TConnectMode Value)
    {
      if (Mode != Value)
      {
        CheckInactive();
        ConnectionObject.Mode = Elrevia.Vcl.Units.ADODB.ConnectModeValues[(int)Value];
      }
    }

    internal void SetProvider([In] string Value)
    {
      if (Provider != Value)
      {
        CheckInactive();
        ConnectionObject.Provider = Value;
      }
    }

    internal void SetConnectOptions([In] TConnectOption Value)
    {
      if (ConnectOptions != Value)
      {
        CheckInactive();
        FConnectOptions = Value;
      }
    }

    internal bool GetInTransaction()
    {
      bool result = FTransactionLevel > 0;
      return result;
    }

    /// <summary>
    /// A null value is ignored; otherwise the event subscription is moved: unsubscribe from the old
    /// object's connection point, swap, then subscribe to the new one, in that order because
    /// ConnectionPoint reads the current object.
    /// </summary>
    internal void SetConnectionObject([In] _Connection Value)
    {
      CheckInactive();
      if (Value != null)
      {
        ConnectionPoint().Unadvise(FConnEventsID);
        FConnectionObject = Value;
        ConnectionPoint().Advise(this, out FConnEventsID);
      }
    }

    /// <summary>
    /// Turning KeepConnection off may close the link at once through CheckDisconnect.
    /// </summary>
    internal void SetKeepConnection([In] bool Value)
    {
      if (FKeepConnection != Value)
      {
        FKeepConnection = Value;
        CheckDisconnect();
      }
    }

    #endregion

    #region protected and internal methods
   
    /// <summary>
    /// Looked up again on every call from whichever object ConnectionObject currently holds, so it
    /// always refers to the object now in use.
    /// </summary>
    protected internal IConnectionPoint ConnectionPoint()
    {
      IConnectionPoint result;
      Guid IID_ConnectionEvents = new Guid("{00000400-0000-0010-8000-00AA006D2EA4}");
      IConnectionPointContainer Container = (IConnectionPointContainer)ConnectionObject;
      Container.FindConnectionPoint(IID_ConnectionEvents, out result);
      return result;
    }

    /// <summary>
    /// Callback pattern shared by the event methods below: when a handler is assigned, adStatus is
    /// mapped to a TEventStatus ordinal, the handler may change it, and the ordinal is mapped back
    /// through EventStatusValues so the COM caller sees the new status.
    /// </summary>
    protected internal void InfoMessage([In] Error pError, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      TEventStatus tmpadStatus;
      if (FOnInfoMessage != null)
      {
        tmpadStatus = (TEventStatus)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
        FOnInfoMessage(this, pError, ref tmpadStatus);
        adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(int)tmpadStatus];
      }
    }
    /// <summary>
    /// Explicit interface member the COM event source calls; it only forwards to the protected
    /// method, as do the other ConnectionEventsVt members.
    /// </summary>
    void ConnectionEventsVt.InfoMessage(Error pError, ref uint adStatus, _Connection pConnection)
    {
      InfoMessage(pError, ref adStatus, pConnection);
    }

    protected internal void BeginTransComplete(int TransactionLevel, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      TEventStatus tmpadStatus;
      if (FOnBeginTransComplete != null)
      {
        tmpadStatus = (TEventStatus)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
        FOnBeginTransComplete(this, TransactionLevel, pError, ref tmpadStatus);
        adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(int)tmpadStatus];
      }
    }
    void ConnectionEventsVt.BeginTransComplete(int TransactionLevel, Error pError, ref uint adStatus, _Connection pConnection)
    {
      BeginTransComplete(TransactionLevel, pError, ref adStatus, pConnection);
    }

    protected internal void CommitTransComplete([In] Error pError, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      TEventStatus tmpadStatus;
      if (FOnCommitTransComplete != null)
      {
        tmpadStatus = (TEventStatus)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
        FOnCommitTransComplete(this, pError, ref tmpadStatus);
        adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(int)tmpadStatus];
      }
    }
    void ConnectionEventsVt.CommitTransComplete(Error pError, ref uint adStatus, _Connection pConnection)
    {
      CommitTransComplete(pError, ref adStatus, pConnection);
    }

    protected internal void RollbackTransComplete([In] Error pError, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      TEventStatus tmpadStatus;
      if (FOnRollbackTransComplete != null)
      {
        tmpadStatus = (TEventStatus)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
        FOnRollbackTransComplete(this, pError, ref tmpadStatus);
        adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(int)tmpadStatus];
      }
    }
    void ConnectionEventsVt.RollbackTransComplete(Error pError, ref uint adStatus, _Connection pConnection)
    {
      RollbackTransComplete(pError, ref adStatus, pConnection);
    }

    /// <summary>
    /// Options carries both the command type and the execute options; they are split before the
    /// handler runs and recombined afterwards as the command type's table value plus the execute
    /// options ordinal.
    /// </summary>
    protected internal void WillExecute(ref string Source, [TOleEnum] ref uint CursorType, [TOleEnum] ref uint LockType, ref int Options, [TOleEnum] ref uint adStatus, [In] _Command pCommand, [In] _Recordset pRecordset, [In] _Connection pConnection)
    {
      TCursorType tmpCursorType;
      TADOLockType tmpLockType;
      TCommandType tmpCommandType;
      TEventStatus tmpadStatus;
      TExecuteOptions tmpOptions;
      if (FOnWillExecute != null)
      {
        tmpCursorType = (TCursorType)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.CursorTypeValues, CursorType);
        tmpLockType = (TADOLockType)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.LockTypeValues, LockType);
        // OptionsToCommandType reads Options without changing it, so OrdToExecuteOptions on the
        // next line sees the same value.
        tmpCommandType = OptionsToCommandType(ref Options);
        tmpOptions = Elrevia.Vcl.Units.ADODB.OrdToExecuteOptions(Options);
        tmpadStatus = (TEventStatus)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
        FOnWillExecute(this, ref Source, ref tmpCursorType, ref tmpLockType, ref tmpCommandType, ref tmpOptions, ref tmpadStatus, pCommand, pRecordset);
        CursorType = Elrevia.Vcl.Units.ADODB.CursorTypeValues[(int)tmpCursorType];
        LockType = Elrevia.Vcl.Units.ADODB.LockTypeValues[(int)tmpLockType];
        Options = (int)Elrevia.Vcl.Units.ADODB.CommandTypeValues[(int)tmpCommandType] + Elrevia.Vcl.Units.ADODB.ExecuteOptionsToOrd(tmpOptions);
        adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(int)tmpadStatus];
      }
    }
    void ConnectionEventsVt.WillExecute(ref string Source, ref uint CursorType, ref uint LockType, ref int Options, ref uint adStatus, _Command pCommand, _Recordset pRecordset, _Connection pConnection)
    {
      WillExecute(ref Source, ref CursorType, ref LockType, ref Options, ref adStatus, pCommand, pRecordset, pConnection);
    }

    /// <summary>
    /// Besides the handler, finishes asynchronous opens: the first dataset whose Recordset is this
    /// recordset and whose ExecuteOptions include eoAsyncExecute gets OpenCursorComplete.
    /// </summary>
    protected internal void ExecuteComplete(int RecordsAffected, [In] Error pError, [TOleEnum] ref uint adStatus, [In] _Command pCommand, [In] _Recordset pRecordset, [In] _Connection pConnection)
    {
      TEventStatus tmpadStatus;
      TCustomADODataSet DataSet;
      int I;
      if (FOnExecuteComplete != null)
      {
        tmpadStatus = (TEventStatus)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
        FOnExecuteComplete(this, RecordsAffected, pError, ref tmpadStatus, pCommand, pRecordset);
        adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(int)tmpadStatus];
      }
      try
      {
        // Proceeds only without an error, with a recordset, and when bit 1 of its State is set.
        if (pError == null && pRecordset != null && (pRecordset.State & 1) != 0)
        {
          for (I = 0; I <= DataSetCount-1; I++)
          {
            DataSet = get_DataSets(I);
            if (DataSet.Recordset == pRecordset && (DataSet.ExecuteOptions & TExecuteOptions.eoAsyncExecute) != 0)
            {
              DataSet.OpenCursorComplete();
              break;
            }
          }
        }
      }
      catch (Exception E)
      {
        ExceptionObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        Elrevia.Vcl.Units.ADODB.ApplicationHandleException(this);
        ExceptionObject = null;
      }
    }
    void ConnectionEventsVt.ExecuteComplete(int RecordsAffected, Error pError, ref uint adStatus, _Command pCommand, _Recordset pRecordset, _Connection pConnection)
    {
      ExecuteComplete(RecordsAffected, pError, ref adStatus, pCommand, pRecordset, pConnection);
    }

    /// <summary>
    /// Order: the OnWillConnect handler, then the login dialog if LoginPrompt is set, then OnLogin
    /// with whatever UserID and Password result from the first two steps.
    /// </summary>
    protected internal void WillConnect(ref string ConnectionString, ref string UserID, ref string Password, ref int Options, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      TEventStatus tmpadStatus;
      TConnectOption tmpOptions;
      string LoginStr = default(string), Password_ = default(string);
      if (FOnWillConnect != null)
      {
        tmpadStatus = (TEventStatus)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
        tmpOptions = (TConnectOption)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.ConnectOptionValues, (uint)Options);
        FOnWillConnect(this, ref ConnectionString, ref UserID, ref Password, ref tmpOptions, ref tmpadStatus);
        adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(int)tmpadStatus];
        Options = (int)Elrevia.Vcl.Units.ADODB.ConnectOptionValues[(int)tmpOptions];
      }
      if (LoginPrompt)
      {
        // The dialog is seeded with the given UserID, or else with a user id parsed from the
        // connection string or the file it names.
        if (string.IsNullOrEmpty(UserID))
          LoginStr = GetLoginUsername(ConnectionString);
        else
          LoginStr = UserID;
        if (Elrevia.Vcl.Units.Db.LoginDialogExProc != null)
        {
          if (Elrevia.Vcl.Units.Db.LoginDialogExProc(Name, ref LoginStr, ref Password_, false))
          {
            UserID = LoginStr;
            Password = Password_;
          }
          else
            adStatus = 4;
        }
      }
      if (get_OnLogin() != null)
        get_OnLogin()(this, UserID, Password);
    }
    void ConnectionEventsVt.WillConnect(ref string ConnectionString, ref string UserID, ref string Password, ref int Options, ref uint adStatus, _Connection pConnection)
    {
      WillConnect(ref ConnectionString, ref UserID, ref Password, ref Options, ref adStatus, pConnection);
    }

    protected internal void ConnectComplete([In] Error pError, [TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      TEventStatus tmpadStatus;
      if (FOnConnectComplete != null)
      {
        tmpadStatus = (TEventStatus)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
        FOnConnectComplete(this, pError, ref tmpadStatus);
        adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(int)tmpadStatus];
      }
    }
    void ConnectionEventsVt.ConnectComplete(Error pError, ref uint adStatus, _Connection pConnection)
    {
      ConnectComplete(pError, ref adStatus, pConnection);
    }

    /// <summary>
    /// After the handler, each dataset whose RecordsetState includes stClosed is closed as well.
    /// </summary>
    protected internal void Disconnect([TOleEnum] ref uint adStatus, [In] _Connection pConnection)
    {
      TEventStatus tmpadStatus;
      TCustomADODataSet DataSet;
      int I;
      if (FOnDisconnect != null)
      {
        tmpadStatus = (TEventStatus)Elrevia.Vcl.Units.ADODB.OleEnumToOrd(Elrevia.Vcl.Units.ADODB.EventStatusValues, adStatus);
        FOnDisconnect(this, ref tmpadStatus);
        adStatus = Elrevia.Vcl.Units.ADODB.EventStatusValues[(int)tmpadStatus];
      }
      for (I = 0; I <= DataSetCount-1; I++)
      {
        DataSet = get_DataSets(I);
        if ((DataSet.RecordsetState & TObjectStates.stClosed) != 0)
          DataSet.Close();
      }
    }
    void ConnectionEventsVt.Disconnect(ref uint adStatus, _Connection pConnection)
    {
      Disconnect(ref adStatus, pConnection);
    }

    /// <summary>
    /// Opens through the base class and then blocks until the COM object leaves its pending state,
    /// so callers can use the connection straight away.
    /// </summary>
    protected internal void CheckActive()
    {
      if (!Connected)
      {
        base.Open();
        WaitForConnectComplete();
      }
    }

    /// <summary>
    /// Closes only when connected, KeepConnection is off, no transaction is open, the component is
    /// not loading and every dataset is inactive; one active dataset keeps the link open.
    /// </summary>
    protected internal virtual void CheckDisconnect()
    {
      int I;
      if (Connected && !KeepConnection && !InTransaction && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
      {
        for (I = 0; I <= DataSetCount-1; I++)
        {
          if (get_DataSets(I).State != TDataSetState.dsInactive)
            return;
        }
        Close();
      }
    }

    /// <summary>
    /// Only closes at design time; at run time it does nothing, so the COM object receives the new
    /// value even while connected.
    /// </summary>
    protected internal void CheckInactive()
    {
      if (Connected && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
        Close();
    }
    
    /// <summary>
    /// The connection string is read back from the COM object itself. FDefaultDatabase is applied
    /// after Open because SetDefaultDatabase only pushes it while connected.
    /// </summary>
    protected override void DoConnect()
    {
      ConnectionObject.Open(ConnectionObject.ConnectionString, FUserID, FPassword, (int)Elrevia.Vcl.Units.ADODB.ConnectOptionValues[(int)FConnectOptions]);
      if (!string.IsNullOrEmpty(FDefaultDatabase))
        ConnectionObject.DefaultDatabase = FDefaultDatabase;
    }

    /// <summary>
    /// Each RollbackTrans lowers FTransactionLevel by one, so the loop ends once the counted
    /// transactions are undone and the close happens outside any transaction.
    /// </summary>
    protected override void DoDisconnect()
    {
      if (ConnectionObject != null)
      {
        while (InTransaction)
          RollbackTrans();
        ConnectionObject.Close();
      }
    }

    /// <summary>
    /// Waits first so the bit test sees a settled State; connected means the object exists and bit
    /// 1 of its State is set.
    /// </summary>
    protected override bool GetConnected()
    {
      WaitForConnectComplete();
      int LResult;
      if ((ConnectionObject == null) || ((1 & ConnectionObject.State) == 0))
        LResult = 0;
      else
        LResult = 1;
      bool result = LResult != 0;
      return result;
    }

    protected internal Errors GetErrors()
    {
      Errors result = ConnectionObject.Errors;
      return result;
    }

    /// <summary>
    /// A failure while finishing load is reported through ApplicationHandleException instead of
    /// propagating to the loader.
    /// </summary>
    protected override void Loaded()
    {
      try
      {
        base.Loaded();
      }
      catch (Exception E)
      {
        ExceptionObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        Elrevia.Vcl.Units.ADODB.ApplicationHandleException(this);
        ExceptionObject = null;
      }
    }

    /// <summary>
    /// The base class registers every client; only a TADOCommand not owned by a TCustomADODataSet
    /// is also added to FCommands, and UnRegisterClient removes it the same way.
    /// </summary>
    protected override void RegisterClient(object Client, TConnectChangeEvent Event = null)
    {
      base.RegisterClient(Client, Event);
      if (Client is TADOCommand && !(TComponentHelper.get_Owner(Client as TADOCommand) is TCustomADODataSet))
        FCommands.Add(Client);
    }

    protected override void UnRegisterClient(object Client)
    {
      base.UnRegisterClient(Client);
      if (Client is TADOCommand && !(TComponentHelper.get_Owner(Client as TADOCommand) is TCustomADODataSet))
        FCommands.Remove(Client);
    }

    /// <summary>
    /// Pumps application messages while the object's State equals 2, so the caller blocks but
    /// events can still be delivered meanwhile.
    /// </summary>
    protected internal virtual void WaitForConnectComplete()
    {
      if (ConnectionObject != null)
      {
        while (ConnectionObject.State == 2)
          Elrevia.Vcl.Units.Db.DBApplication.ProcessMessages();
      }
    }
    #endregion

    #region private methods

    /// <summary>
    /// 1-based substring with clamping: a null string gives "", an Index below 1 becomes 1, and
    /// Count is cut to the remaining length; for example CopyStr("abcdef", 3, 10) clamps Count to 4
    /// and returns "cdef".
    /// </summary>
    private static string CopyStr(string S, int Index, int Count)
    {
      if (S == null)
        return "";
      if (Index < 1)
        Index = 1;
      if (Index > S.Length || Count <= 0)
        return "";
      if (Count > S.Length - Index + 1)
        Count = S.Length - Index + 1;
      return S.Substring(Index - 1, Count);
    }

    /// <summary>
    /// Finds "USER ID=" case-insensitively and returns the text up to the next ";" or up to 255
    /// characters. For "Provider=X;User ID=bob;Pwd=1" the key is found at position 12, so Start is
    /// 20; the tail "bob;Pwd=1" has ";" at 4, Len is 3 and the result is "bob".
    /// </summary>
    private static string GetUserIdFromConnectionString(string ConnStr)
    {
      string result;
      int Start = Elrevia.Delphi.Units.System.Pos("USER ID=", Elrevia.Vcl.Units.SysUtils.WideUpperCase(ConnStr)) + 8;
      // A Pos result of 0 gives Start = 8, so this check treats it as no match and returns an
      // empty string.
      if (Start > 8)
      {
        int Len = Elrevia.Delphi.Units.System.Pos(";", CopyStr(ConnStr, Start, 255)) - 1;
        // No ";" after the value makes Pos return 0 and Len -1, so the rest of the string, capped
        // at 255 characters, is taken.
        if (Len < 0)
          Len = 255;
        result = CopyStr(ConnStr, Start, Len);
      }
      else
        result = "";
      return result;
    }

    /// <summary>
    /// A string starting with "FILE NAME=" (compared without case) is treated as a file reference:
    /// characters 11 onward, up to 260, are the file name, and the connection string loaded from it
    /// is parsed instead. If loading fails the result stays null.
    /// </summary>
    private static string GetLoginUsername(string ConnStr)
    {
      string result = null;
      if (Elrevia.Vcl.Units.SysUtils.CompareText(CopyStr(ConnStr, 1, 10), "FILE NAME=") == 0)
      {
        IDataInitialize DataInit = (IDataInitialize)Elrevia.Vcl.Units.ComObj.CreateComObject(new Guid("{2206CDB2-19C1-11D1-89E0-00C04FD7A829}"));
        string FileName = CopyStr(ConnStr, 11, 260);
        IntPtr InitString;
        int HResult = DataInit.LoadStringFromStorage(FileName, out InitString);
        if (HResult >= 0)
          result = GetUserIdFromConnectionString(Marshal.PtrToStringUni(InitString));
      }
      else
        result = GetUserIdFromConnectionString(ConnStr);
      return result;
    }

    /// <summary>
    /// Returns the first command type, in ordinal order 0 to 5, whose table value shares a bit with
    /// Options, falling back to cmdText when none does.
    /// </summary>
    private static TCommandType OptionsToCommandType([In] ref int Options)
    {
      TCommandType result;
      for (result = TCommandType.cmdUnknown; (int)result <= 5; result = (TCommandType)((int)result + 1))
      {
        if (((int)Elrevia.Vcl.Units.ADODB.CommandTypeValues[(int)result] & Options) != 0)
          return result;
      }
      return TCommandType.cmdText;
    }

    #endregion

    #endregion

    #region constructors

    /// <summary>
    /// The event subscription is made right after the COM object is created, so the callbacks are
    /// live before any property is set; CursorLocation goes through its setter and is written to
    /// the COM object.
    /// </summary>
    public TADOConnection(Component AOwner)
      : base(AOwner)
    {
      FConnectionObject = (_Connection)Elrevia.Vcl.Units.ADODB.CreateADOObject(new Guid("{00000514-0000-0010-8000-00AA006D2EA4}"));
      ConnectionPoint().Advise(this, out FConnEventsID);
      FCommands = new TList();
      LoginPrompt = true;
      FIsolationLevel = TIsolationLevel.ilCursorStability;
      CursorLocation = TCursorLocation.clUseClient;
      FKeepConnection = true;
    }

    #endregion

    #region destructors

    /// <summary>
    /// Runs once, guarded by Disposed_. Close comes before ClearRefs so clients are detached from a
    /// closed connection, and Unadvise runs only when a cookie above zero was obtained.
    /// </summary>
    public override void Destroy()
    {
      if (!Disposed_)
      {
        Destroying();
        Close();
        ClearRefs();
        // FreeAndNil takes an object by reference, so the list goes through a local and the nulled
        // result is copied back into FCommands.
        object Commands = FCommands;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Commands);
        FCommands = Commands as TList;
        if (FConnEventsID > 0)
          ConnectionPoint().Unadvise(FConnEventsID);
        FConnEventsID = 0;
        FConnectionObject = null;
        base.Destroy();
        Disposed_ = true;
      }
    }

    #endregion

    /// <summary>
    /// The level returned by the COM object replaces FTransactionLevel rather than being added to
    /// it.
    /// </summary>
    public int BeginTrans()
    {
      int result = ConnectionObject.BeginTrans();
      FTransactionLevel = result;
      return result;
    }

    public void Cancel()
    {
      ConnectionObject.Cancel();
    }

    /// <summary>
    /// After committing, the counter drops by one and the link may close if KeepConnection is off
    /// and nothing else holds it.
    /// </summary>
    public void CommitTrans()
    {
      ConnectionObject.CommitTrans();
      if (FTransactionLevel > 0)
        FTransactionLevel--;
      CheckDisconnect();
    }

    /// <summary>
    /// Fixes the command type by adding 1 to the execute options ordinal and returns the affected
    /// row count through Convert.ToInt32.
    /// </summary>
    public void Execute([In] string CommandText, ref int RecordsAffected, [In] TExecuteOptions ExecuteOptions = TExecuteOptions.eoExecuteNoRecords)
    {
      CheckActive();
      object vRecordsAffected;
      ConnectionObject.Execute(CommandText, out vRecordsAffected, 1 + Elrevia.Vcl.Units.ADODB.ExecuteOptionsToOrd(ExecuteOptions));
      RecordsAffected = Convert.ToInt32(vRecordsAffected);
    }

    /// <summary>
    /// Combines the command type's table value with the execute options ordinal and returns the
    /// recordset, discarding the affected row count.
    /// </summary>
    public _Recordset Execute([In] string CommandText, [In] TCommandType CommandType = TCommandType.cmdText, [In] TExecuteOptions ExecuteOptions = default(TExecuteOptions))
    {
      CheckActive();
      _Recordset result;
      object vRecordsAffected;
      result = ConnectionObject.Execute(CommandText, out vRecordsAffected, (int)Elrevia.Vcl.Units.ADODB.CommandTypeValues[(int)CommandType] + Elrevia.Vcl.Units.ADODB.ExecuteOptionsToOrd(ExecuteOptions));
      return result;
    }

    /// <summary>
    /// Appends to List without clearing it; the temporary dataset is freed even when the schema
    /// query or a field lookup throws.
    /// </summary>
    public void GetProcedureNames(TStrings List)
    {
      CheckActive();
      TADODataSet DataSet = new TADODataSet(null);
      try
      {
        OpenSchema(TSchemaInfo.siProcedures, Elrevia.Vcl.Units.ADODB.EmptyParam, Elrevia.Vcl.Units.ADODB.EmptyParam, DataSet);
        TField Field = DataSet.FieldByName("PROCEDURE_NAME");
        while (!DataSet.Eof)
        {
          List.Add(Field.AsString);
          DataSet.Next();
        }
      }
      finally
      {
        DataSet.Free();
      }
    }

    /// <summary>
    /// Calls OpenSchema on the COM object directly with the restriction array [Null, Null,
    /// TableName] and clears List before filling it from COLUMN_NAME.
    /// </summary>
    public void GetFieldNames([In] string TableName, TStrings List)
    {
      CheckActive();
      _Recordset Recordset = ConnectionObject.OpenSchema(4, Elrevia.Vcl.Units.Variants.VarArrayOf(new object[]{Elrevia.Vcl.Units.Variants.Null(), Elrevia.Vcl.Units.Variants.Null(), TableName}), Elrevia.Vcl.Units.ADODB.EmptyParam);
      List.BeginUpdate();
      try
      {
        List.Clear();
        while (Recordset.EOF == false)
        {
          List.Add(Elrevia.Vcl.Units.ADODB.OleVarToStr(Recordset.Fields["COLUMN_NAME"].Value));
          Recordset.MoveNext();
        }
      }
      finally
      {
        List.EndUpdate();
      }
    }

    /// <summary>
    /// Rows of type "TABLE" and "VIEW" are always listed and "SYSTEM TABLE" rows only when
    /// SystemTables is true; the match is case-sensitive.
    /// </summary>
    public void GetTableNames(TStrings List, bool SystemTables = false)
    {
      CheckActive();
      TADODataSet DataSet = new TADODataSet(null);
      try
      {
        OpenSchema(TSchemaInfo.siTables, Elrevia.Vcl.Units.ADODB.EmptyParam, Elrevia.Vcl.Units.ADODB.EmptyParam, DataSet);
        TField TypeField = DataSet.FieldByName("TABLE_TYPE");
        TField NameField = DataSet.FieldByName("TABLE_NAME");
        List.BeginUpdate();
        try
        {
          List.Clear();
          while (!DataSet.Eof)
          {
            string s = TypeField.AsString;
            if (s == "TABLE" || s == "VIEW" || (SystemTables && s == "SYSTEM TABLE"))
              List.Add(NameField.AsString);
            DataSet.Next();
          }
        }
        finally
        {
          List.EndUpdate();
        }
      }
      finally
      {
        DataSet.Free();
      }
    }

    /// <summary>
    /// The credentials are placed where DoConnect reads them only for this call and are reset to
    /// empty strings in the finally block, whether or not connecting succeeds.
    /// </summary>
    public void Open(
       [In]string UserID, 
       [In]string Password)
    {
      FUserID = UserID;
      FPassword = Password;
      try
      {
        SetConnected(true);
      }
      finally
      {
        FUserID = "";
        FPassword = "";
      }
    }

    public void OpenSchema(
       [In]TSchemaInfo Schema, 
       [OleVariant][In]object Restrictions, 
       [OleVariant][In]object SchemaID, 
       TADODataSet DataSet)
    {
      CheckActive();

      uint _Schema;
      // siProviderSpecific is sent as uint.MaxValue; every other schema is sent as its ordinal.
      if (Schema == TSchemaInfo.siProviderSpecific)
        _Schema = uint.MaxValue;
      else
        _Schema = (uint)Schema;
      DataSet.Recordset = ConnectionObject.OpenSchema(_Schema, Restrictions, SchemaID);
    }

    /// <summary>
    /// Called repeatedly by DoDisconnect; each call lowers the counter by one and may close the
    /// link through CheckDisconnect.
    /// </summary>
    public void RollbackTrans()
    {
      ConnectionObject.RollbackTrans();
      if (FTransactionLevel > 0)
        FTransactionLevel--;
      CheckDisconnect();
    }

    /// <summary>
    /// Expose the Is...Stored checks under the stored_ names.
    /// </summary>
    public bool stored_DefaultDatabase() { return IsDefaultDatabaseStored(); }
    public bool stored_Provider() { return IsProviderStored(); }

    /// <summary>
    /// Synchronized instance methods take a lock on this object, so reading and replacing a handler
    /// never overlap with each other.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_AfterConnect() { return base.AfterConnect; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_AfterConnect(TNotifyEvent Value) { base.AfterConnect = Value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_BeforeConnect() { return base.BeforeConnect; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_BeforeConnect(TNotifyEvent Value) { base.BeforeConnect = Value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_AfterDisconnect() { return base.AfterDisconnect; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_AfterDisconnect(TNotifyEvent Value) { base.AfterDisconnect = Value; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_BeforeDisconnect() { return base.BeforeDisconnect; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_BeforeDisconnect(TNotifyEvent Value) { base.BeforeDisconnect = Value; }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDisconnectEvent get_OnDisconnect() { return FOnDisconnect; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDisconnect(TDisconnectEvent Value) { FOnDisconnect = Value; }
    /// <summary>
    /// Single-handler event: add replaces any handler already set, and remove clears the field only
    /// when given that same delegate; the other events below follow the same rule.
    /// </summary>
    public event TDisconnectEvent OnDisconnect
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnDisconnect(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (FOnDisconnect == value) set_OnDisconnect(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TInfoMessageEvent get_OnInfoMessage() { return FOnInfoMessage; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnInfoMessage(TInfoMessageEvent Value) { FOnInfoMessage = Value; }
    public event TInfoMessageEvent OnInfoMessage
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnInfoMessage(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (FOnInfoMessage == value) set_OnInfoMessage(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TBeginTransCompleteEvent get_OnBeginTransComplete() { return FOnBeginTransComplete; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnBeginTransComplete(TBeginTransCompleteEvent Value) { FOnBeginTransComplete = Value; }
    public event TBeginTransCompleteEvent OnBeginTransComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnBeginTransComplete(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (FOnBeginTransComplete == value) set_OnBeginTransComplete(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TConnectErrorEvent get_OnCommitTransComplete() { return FOnCommitTransComplete; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCommitTransComplete(TConnectErrorEvent Value) { FOnCommitTransComplete = Value; }
    public event TConnectErrorEvent OnCommitTransComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnCommitTransComplete(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (FOnCommitTransComplete == value) set_OnCommitTransComplete(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TConnectErrorEvent get_OnRollbackTransComplete() { return FOnRollbackTransComplete; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnRollbackTransComplete(TConnectErrorEvent Value) { FOnRollbackTransComplete = Value; }
    public event TConnectErrorEvent OnRollbackTransComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnRollbackTransComplete(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (FOnRollbackTransComplete == value) set_OnRollbackTransComplete(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TConnectErrorEvent get_OnConnectComplete() { return FOnConnectComplete; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnConnectComplete(TConnectErrorEvent Value) { FOnConnectComplete = Value; }
    public event TConnectErrorEvent OnConnectComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnConnectComplete(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (FOnConnectComplete == value) set_OnConnectComplete(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TWillConnectEvent get_OnWillConnect() { return FOnWillConnect; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnWillConnect(TWillConnectEvent Value) { FOnWillConnect = Value; }
    public event TWillConnectEvent OnWillConnect
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnWillConnect(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (FOnWillConnect == value) set_OnWillConnect(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TExecuteCompleteEvent get_OnExecuteComplete() { return FOnExecuteComplete; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnExecuteComplete(TExecuteCompleteEvent Value) { FOnExecuteComplete = Value; }
    public event TExecuteCompleteEvent OnExecuteComplete
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnExecuteComplete(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (FOnExecuteComplete == value) set_OnExecuteComplete(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TWillExecuteEvent get_OnWillExecute() { return FOnWillExecute; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnWillExecute(TWillExecuteEvent Value) { FOnWillExecute = Value; }
    public event TWillExecuteEvent OnWillExecute
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnWillExecute(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { if (FOnWillExecute == value) set_OnWillExecute(null); }
    }

    /// <summary>
    /// OnLogin is kept by the base class; WillConnect calls it through this getter after the login
    /// dialog.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TLoginEvent get_OnLogin() { return base.OnLogin; }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnLogin(TLoginEvent Value) { base.OnLogin = Value; }
  }
}

/*
 * Runs a server stored procedure through the BDE API and exchanges parameter values with it.
 * Preparing either reads the procedure's parameter list from the server into Params when Params is
 * empty, or hands the existing Params to SetServerParams. Executing binds the parameters, runs the
 * statement with DbiQExec and copies output values back from an unmanaged record buffer.
 * FPrepared, the statement handle, FRecordBuffer and the descriptor arrays belong together, and
 * FreeStatement resets them as one unit. Changing the procedure name or overload outside of
 * loading discards that state and the parameter list. The second namespace declares Win32 entry
 * points used through P/Invoke.
 */
namespace Elrevia.Vcl {
using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

/// <summary>
/// Holds a 65-byte ParamName buffer and a bind type. A default struct leaves ParamName null until
/// __Initialize__ allocates it. Because ParamName is an array reference, struct copies share one
/// buffer until CloneParamName gives a copy its own.
/// </summary>
[StructLayout(LayoutKind.Auto)]
[TUnitNameAttribute("Elrevia.Vcl.DBTables")]
public struct TServerDesc {
  public byte[] ParamName;
  public TFieldType BindType;
  public void __Initialize__() {
    ParamName = new byte[65];
  }
  public void CloneParamName() {
    ParamName = (byte[])ParamName . Clone();
  }
}

[TUnitNameAttribute("Elrevia.Vcl.DBTables")]
public partial class TStoredProc : TDBDataSet {
  internal String FProcName;
  internal TParams FParams;
  internal BDESPParamDesc[] FParamDescs;
  internal TServerDesc[] FServerDescs;
  internal int FRecBufSize;
  /// <summary>
  /// Unmanaged buffer read by GetResults. It holds parameter values laid out in Params order,
  /// followed by one Int16 status word per parameter at the end. FRecBufSize is its total size in
  /// bytes.
  /// </summary>
  internal IntPtr FRecordBuffer;
  internal UInt16 FOverLoad;
  internal Boolean FPrepared;
  /// <summary>
  /// Set only by CopyParams. SetPrepared then builds the parameter list but skips PrepareProc.
  /// </summary>
  internal Boolean FQueryMode;
  internal TParamBindMode FBindMode;
  
  /// <summary>
  /// An empty StoredProcName yields IntPtr.Zero, and nothing is prepared or executed. Otherwise the
  /// procedure is prepared first, because GetCursor executes the prepared statement.
  /// </summary>
  internal IntPtr CreateCursor(Boolean GenHandle) {
    IntPtr Result = default(IntPtr);
    if (!string.IsNullOrEmpty(StoredProcName)) {
      SetPrepared(true);
      Result = GetCursor(GenHandle);
    }
    else  Result = IntPtr.Zero;
    return Result;
  }
  
  internal void CreateParamDesc() {
    String AName = null;
    TParam NewParam = default(TParam);
    TFieldType DataType = default(TFieldType);
    BDESPParamDesc ParamDesc = new BDESPParamDesc();
    IntPtr Cursor = default(IntPtr);
    // Converts the name to the database locale, capped at 64 characters, before passing it to the
    // BDE.
    String TempName = DBTables.AnsiToNative(DBLocale, StoredProcName, 64);
    // The list is read only when the open call returns 0. On any other code no error is raised and
    // Params stays as it was.
    if (BDE.DbiOpenSPParamList(DBHandle, TempName, false, Overload, out Cursor) == 0) {
      try {
        // Each record describes one parameter and is appended to FParams in cursor order.
        // GetResults later uses that index order to walk the record buffer.
        while (BDE.DbiGetNextRecord(Cursor, DBILockType.dbiNOLOCK, out ParamDesc, IntPtr.Zero) == 0) {
          DBTables.NativeToAnsi(DBLocale, ParamDesc.szName, ref AName);
          if ((TParamType)ParamDesc.eParamType == TParamType.ptResult && string.IsNullOrEmpty(AName)) AName = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.BDEConst), "Elrevia.Vcl.BDEConst:SResultName");
          // Field type codes below 25 index DataTypeMap, and any other code gives ftUnknown. Type
          // 3 with subtype 22..36 is then remapped through BlobTypeMap at subtype-22, so subtype
          // 22 uses entry 0 and 36 uses entry 14. Type 7 with subtype 21 becomes ftCurrency.
          if (ParamDesc.uFldType < 25) DataType = DBTables.DataTypeMap[ParamDesc.uFldType];
          else  DataType = TFieldType.ftUnknown;
          switch (ParamDesc.uFldType) {
            case 3:
            if (ParamDesc.uSubType >= 22 && ParamDesc.uSubType <= 36) DataType = DBTables.BlobTypeMap[ParamDesc.uSubType - 22];
            break;
            
            case 7:
            if (ParamDesc.uSubType == 21) DataType = TFieldType.ftCurrency;
            break;
            
          }
          NewParam = (FParams.Add() as TParam);
          NewParam . ParamType = (TParamType)ParamDesc.eParamType;
          NewParam . DataType = DataType;
          NewParam . Name = AName;
        }
        SetServerParams();
      }
      finally {
        // The cursor is closed even if adding a parameter or SetServerParams throws.
        BDE.DbiCloseCursor(ref Cursor);
      }
    }
  }
  
  /// <summary>
  /// Each step first checks for or resets its resource, so calling this again on already-freed
  /// state frees nothing twice. It leaves FParams untouched, so parameter definitions survive
  /// unpreparing.
  /// </summary>
  internal void FreeStatement() {
    if (StmtHandle != IntPtr.Zero) BDE.DbiQFree(ref FStmtHandle);
    FParamDescs = null;
    FServerDescs = null;
    if (FRecordBuffer != IntPtr.Zero) DBTables.BDEBuffers.FreeHGlobal(FRecordBuffer);
    FRecordBuffer = IntPtr.Zero;
    FPrepared = false;
  }
  
  /// <summary>
  /// DbiQExec runs the prepared statement, and Check raises on a nonzero result before GetResults
  /// runs. When GenHandle is false, the handle DbiQExec returns is not kept and the result stays
  /// IntPtr.Zero.
  /// </summary>
  internal IntPtr GetCursor(Boolean GenHandle) {
    IntPtr Result = default(IntPtr);
    IntPtr Handle = default(IntPtr);
    if (GenHandle) Handle = Result;
    else  Handle = IntPtr.Zero;
    BindParams();
    DBTables.Check(BDE.DbiQExec(StmtHandle, out Handle));
    if (GenHandle) Result = Handle;
    GetResults();
    return Result;
  }
  
  /// <summary>
  /// Counterpart of WriteParamData for the ParamData stream property. It consumes one value before
  /// reading the collection into Params.
  /// </summary>
  internal void ReadParamData(TReader Reader) {
    Reader . ReadValue();
    Reader . ReadCollection(Params);
  }
  
  /// <summary>
  /// The dataset must be closed. A prepared procedure is unprepared, given the new list and
  /// prepared again. Because Params is then non-empty, SetPrepared passes them to SetServerParams
  /// instead of re-reading them from the server.
  /// </summary>
  internal void SetParamsList(TParams Value) {
    CheckInactive();
    if (Prepared) {
      SetPrepared(false);
      FParams . Assign(Value);
      SetPrepared(true);
    }
    else  FParams . Assign(Value);
  }
  
  internal void WriteParamData(TWriter Writer) {
    Writer . WriteCollection(Params);
  }
  
  /// <exclude/>
  protected internal override void PSExecute() {
    ExecProc();
  }
  
  /// <exclude/>
  protected internal override String PSGetCommandText() {
    String Result = default(String);
    Result = FProcName;
    return Result;
  }
  
  /// <exclude/>
  protected internal override TPSCommandType PSGetCommandType() {
    TPSCommandType Result = default(TPSCommandType);
    Result = TPSCommandType.ctStoredProc;
    return Result;
  }
  
  /// <exclude/>
  protected internal override String PSGetTableName() {
    String Result = default(String);
    Result = base.PSGetTableName();
    return Result;
  }
  
  /// <exclude/>
  protected internal override TParams PSGetParams() {
    TParams Result = default(TParams);
    Result = Params;
    return Result;
  }
  
  /// <exclude/>
  protected internal override void PSSetCommandText( string CommandText) {
    // An empty command text is ignored and the current procedure name is kept.
    if (!string.IsNullOrEmpty(CommandText)) {
      StoredProcName = CommandText;
    }
  }
  
  /// <exclude/>
  protected internal override void PSSetParams(TParams AParams) {
    // An empty parameter list leaves the current Params in place, but the dataset is closed in
    // either case.
    if (AParams . Count > 0) FParams . Assign(AParams);
    Close();
  }
  
  /// <exclude/>
  protected internal override IntPtr CreateHandle() {
    IntPtr Result = default(IntPtr);
    Result = CreateCursor(true);
    return Result;
  }
  
  /// <exclude/>
  protected internal override void DefineProperties(TFiler Filer) {
    FilerState State = default(FilerState);
    State.Filer = Filer;
    base.DefineProperties(State.Filer);
    State.Filer.DefineProperty("ParamData", ReadParamData, WriteParamData, ShouldWriteParamData(this, ref State));
  }
  
  /// <exclude/>
  protected internal override void Disconnect() {
    // Close must come first, because SetPrepared raises SDataSetOpen while Handle is nonzero.
    Close();
    UnPrepare();
  }
  
  /// <exclude/>
  protected internal UInt16 GetParamsCount() {
    UInt16 Result = default(UInt16);
    Result = (UInt16)(FParams . Count);
    return Result;
  }
  
  /// <exclude/>
  protected internal void SetOverLoad(UInt16 Value) {
    // While the component is loading, the value is only stored. This skips the inactive check and
    // keeps parameters that are streamed in alongside it.
    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0) {
      CheckInactive();
      if (Value != Overload) {
        FOverLoad = Value;
        // A different overload invalidates the prepared statement and the parameter list. The next
        // prepare then reads the list for the new overload from the server.
        FreeStatement();
        FParams . Clear();
      }
    }
    else  FOverLoad = Value;
  }
  
  /// <exclude/>
  protected internal void SetProcName( string Value) {
    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0) {
      CheckInactive();
      // Null and empty names compare equal here, so switching between them does not clear Params.
      if ((Value ?? "") != (FProcName ?? "")) {
        FProcName = Value;
        FreeStatement();
        FParams . Clear();
      }
    }
    else {
      FProcName = Value;
    }
  }
  
  /// <exclude/>
  protected internal void SetPrepared(Boolean Value) {
    // Both preparing and unpreparing are refused while the dataset has an open handle.
    if (Handle != IntPtr.Zero) Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.DBConsts), "Elrevia.Vcl.DBConsts:SDataSetOpen"), this);
    if (Prepared != Value) {
      if (Value) {
        try {
          // Parameters come from the server only when none are defined yet. On any failure
          // FreeStatement undoes partial state before the exception is rethrown, so FPrepared
          // stays false.
          if (FParams . Count == 0) CreateParamDesc();
          else  SetServerParams();
          if (!FQueryMode) PrepareProc();
          FPrepared = true;
        }
        catch (Exception) {
          FreeStatement();
          throw;
        }
      }
      else  FreeStatement();
    }
  }
  
  /// <exclude/>
  protected internal void SetPrepare(Boolean Value) {
    if (Value) Prepare();
    else  UnPrepare();
  }
  
  public TStoredProc(Component AOwner) : base(AOwner) {
    FParams = new TParams(this);
  }
  
  /// <summary>
  /// Destroys an instance of TStoredProc.
  /// </summary>
  public override void Destroy() {
    if (!Disposed_) {
      Destroying();
      Disconnect();
      FParams . Free();
      base.Destroy();
      Disposed_ = true;
    }
  }
  
  /// <summary>
  /// Copies parameter data from the TStoredProc component to supplied parameters.
  /// </summary>
  /// <param name="Value">
  /// TParams: Parameters to which input parameters are copied.
  /// </param>
  /// <remarks>
  /// Use DescriptionsAvailable to determine whether server descriptors are accessible before calling CopyParams.
  /// </remarks>
  public void CopyParams(TParams Value) {
    // With no parameters and no prepared statement, the descriptions are fetched by a temporary
    // prepare in query mode, which skips PrepareProc. FParams keeps the fetched entries after
    // UnPrepare, because FreeStatement does not clear them.
    if (!Prepared && FParams . Count == 0) {
      try {
        FQueryMode = true;
        Prepare();
        Value . Assign(FParams);
      }
      finally {
        UnPrepare();
        FQueryMode = false;
      }
    }
    else  Value . Assign(FParams);
  }
  
  /// <summary>
  /// Determines whether the server is capable of obtaining internal descriptions.
  /// </summary>
  public Boolean DescriptionsAvailable() {
    Boolean Result = default(Boolean);
    // Flag 8 is set only around the probe, and the finally block clears it even if the open call
    // throws.
    SetDBFlag(8, true);
    try {
      IntPtr Cursor = default(IntPtr);
      String TempName = DBTables.AnsiToNative(DBLocale, StoredProcName, 64);
      // True exactly when the parameter-list cursor opens. The cursor is closed right away, since
      // only availability is being tested.
      Result = BDE.DbiOpenSPParamList(DBHandle, TempName, false, Overload, out Cursor) == 0;
      if (Result) BDE.DbiCloseCursor(ref Cursor);
    }
    finally {
      SetDBFlag(8, false);
    }
    return Result;
  }
  
  /// <summary>
  /// Call ExecProc to execute a stored procedure and return its output parameters.
  /// </summary>
  public void ExecProc() {
    // Flag 7 wraps the execution. CreateCursor(false) keeps no cursor handle, so only output
    // parameters carry results.
    CheckInactive();
    SetDBFlag(7, true);
    try {
      CreateCursor(false);
    }
    finally {
      SetDBFlag(7, false);
    }
  }
  
  public TParam ParamByName( string Value) {
    TParam Result = default(TParam);
    Result = FParams . ParamByName(Value);
    return Result;
  }
  
  /// <summary>
  /// Prepares an SQL statement for execution.
  /// </summary>
  /// <remarks>
  /// Prepare sends a prepare query request to the BDE or SQL Link driver. Since the driver needs only to make these request once, preparing the statement ensures that the execution of the stored procedure will go as quickly as possible.
  /// </remarks>
  public void Prepare() {
    // Sets flag 6 before preparing, and UnPrepare clears it afterwards in the reverse order.
    // Setting the Prepared property goes through these same two methods.
    SetDBFlag(6, true);
    SetPrepared(true);
  }
  
  public void GetResults() {
    TParam ParamObj = null;
    int I = default(int);
    int J = default(int);
    int L = default(int);
    // No record buffer means there are no server values to copy, so Params is left unchanged.
    if (FRecordBuffer != IntPtr.Zero) {
      IntPtr ValuePtr = FRecordBuffer;
      for (L = 0, I = FParams . Count - 1; L <= I; L++) {
        ParamObj = Params [L];
        switch (ParamObj . ParamType) {
          case TParamType.ptOutput:
          case TParamType.ptInputOutput:
          case TParamType.ptResult:
          {
            // String values are converted in place from the native locale up to their first zero
            // byte.
            if ((ParamObj.DataType == TFieldType.ftString) || (ParamObj.DataType == TFieldType.ftFixedChar)) {
              J = 0;
              while (Marshal.ReadByte(ValuePtr, J) != 0) ++(J);
              DBTables.NativeToAnsiBuf(Locale, ValuePtr, ValuePtr, J);
            }
            // Status words are stored backwards from the end of the buffer, one Int16 per
            // parameter. With FRecBufSize 300, parameter 0 reads offset 298 and parameter 1 reads
            // offset 296.
            IntPtr StatusPtr = (IntPtr)(FRecordBuffer.ToInt64() + FRecBufSize - 2 * (L + 1));
            Int16 Status = Marshal.ReadInt16(StatusPtr);
            // A status of -1 gives the parameter a Null value. A status of -2 raises
            // STruncationError naming the parameter. Any other status loads the value from the
            // buffer.
            if (Status == -1) ParamObj . Value = Elrevia.Vcl.Units.Variants.Null();
            else if (Status == -2) Db.DatabaseErrorFmt(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.BDEConst), "Elrevia.Vcl.BDEConst:STruncationError"), new System.Object[]{ParamObj . Name}, null);
            else  ParamObj.SetData(ValuePtr);
            break;
          }
        }
        // The offset advances for every parameter, input ones included, so later values stay
        // aligned. String and fixed-char slots take 255 bytes, so with an input string followed by
        // an output integer, the integer is read at offset 255.
        if ((ParamObj.DataType == TFieldType.ftString) || (ParamObj.DataType == TFieldType.ftFixedChar)) ValuePtr = (IntPtr)(ValuePtr.ToInt64() + 255);
        else  ValuePtr = (IntPtr)(ValuePtr.ToInt64() + DBTables.GetParamDataSize(Params [L]));
      }
    }
  }
  
  /// <summary>
  /// Implements application-controlled deallocation of server resources without losing component property values.
  /// </summary>
  /// <remarks>
  /// Call UnPrepare explicitly to deallocate statement-related resources on the client side of a client/ server, when your application does not need to execute the stored procedure in the near future, but needs to retain its parameter list property values.
  /// </remarks>
  public void UnPrepare() {
    SetPrepared(false);
    SetDBFlag(6, false);
  }
  
  /// <summary>
  /// Returns a handle for the currently prepared stored procedure.
  /// </summary>
  [Browsable(false)]
  public IntPtr Handle {
    get {
      IntPtr result = GetHandle();
      return result;
    }
  }
  
  /// <summary>
  /// Returns the number of parameters in the parameter list, ParamList.
  /// </summary>
  [Browsable(false)]
  public UInt16 ParamCount {
    get {
      // The count is narrowed to UInt16, so a count above 65535 would wrap.
      UInt16 result = GetParamsCount();
      return result;
    }
  }
  
  /// <summary>
  /// Returns or sets the handle to the BDE statement curently in use.
  /// </summary>
  [Browsable(false)]
  public new IntPtr StmtHandle {
    get {
      IntPtr result = base.StmtHandle;
      return result;
    }
    set {
      base.StmtHandle = value;
    }
  }
  
  /// <summary>
  /// Indicates whether a TStoredProc component has prepared its associated stored procedure.
  /// </summary>
  [Browsable(false)]
  public Boolean Prepared {
    get {
      Boolean result = FPrepared;
      return result;
    }
    set {
      SetPrepare(value);
    }
  }
  
  /// <summary>
  /// Specifies the name of the stored procedure on the server that a TStoredProc encapsulates.
  /// </summary>
  [Browsable(true)]
  public String StoredProcName {
    get {
      String result = FProcName;
      return result;
    }
    set {
      SetProcName(value);
    }
  }
  
  [Browsable(true)]
  [DefaultValue((short)0)]
  public UInt16 Overload {
    get {
      UInt16 result = FOverLoad;
      return result;
    }
    set {
      SetOverLoad(value);
    }
  }
  
  /// <summary>
  /// Contains the parameters passed to the stored procedure.
  /// </summary>
  /// <remarks>
  /// Access the Params property in code to specify and examine the parameter list that's to be passed to a stored procedure on the server.
  /// </remarks>
  public TParams Params {
    get {
      TParams result = FParams;
      return result;
    }
    set {
      SetParamsList(value);
    }
  }
  
  /// <summary>
  /// Returns false unconditionally. Parameter contents are persisted through the ParamData property
  /// defined in DefineProperties.
  /// </summary>
  public Boolean stored_Params() {
    Boolean Result = default(Boolean);
    Result = false;
    return Result;
  }
  
  [DefaultValue((short)0)]
  [Browsable(true)]
  public TParamBindMode ParamBindMode {
    get {
      TParamBindMode result = FBindMode;
      return result;
    }
    set {
      FBindMode = value;
    }
  }
  
  [Browsable(true)]
  public new TDataSetUpdateObject UpdateObject {
    get {
      TDataSetUpdateObject result = base.UpdateObject;
      return result;
    }
    set {
      base.UpdateObject = value;
    }
  }
  
  /// <summary>
  /// With an ancestor, data is written only when this component's Params differ from the
  /// ancestor's. Without one, it is written only when at least one parameter exists.
  /// </summary>
  private static Boolean ShouldWriteParamData(TStoredProc Self, ref FilerState State) {
    Boolean Result = default(Boolean);
    if (State.Filer.Ancestor != null) Result = !Self.FParams . IsEqual((State.Filer.Ancestor as TStoredProc).FParams);
    else  Result = Self.FParams . Count > 0;
    return Result;
  }
}
}


namespace Elrevia.Vcl.Units {
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;

internal sealed class ActiveX {
}

/// <summary>
/// Win32 kernel32 and user32 imports for module loading, tick counts, ANSI/OEM character conversion
/// and timers. BOOL results come back as LongBool.
/// </summary>
internal sealed class Windows {
  [SuppressUnmanagedCodeSecurity]
  [DllImport("kernel32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="FreeLibrary")]
  internal extern static LongBool FreeLibrary([Elrevia.Vcl . THandle]IntPtr hLibModule);
  
  [SuppressUnmanagedCodeSecurity]
  [DllImport("kernel32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="GetModuleHandle")]
  [return: Elrevia.Vcl.THandle]
  internal extern static IntPtr GetModuleHandle(string lpModuleName);
  
  [SuppressUnmanagedCodeSecurity]
  [DllImport("kernel32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="GetTickCount")]
  internal extern static UInt32 GetTickCount();
  
  [SuppressUnmanagedCodeSecurity]
  [DllImport("kernel32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Auto, EntryPoint="LoadLibrary")]
  [return: Elrevia.Vcl.THandle]
  internal extern static IntPtr LoadLibrary(string lpLibFileName);
  
  /// <summary>
  /// CharToOemA converts an ANSI string into the OEM code page, writing into the caller-sized
  /// StringBuilder. The Buff variant converts a given number of characters.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("user32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CharToOemA")]
  internal extern static LongBool CharToOemA(string lpszSrc,
    [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpszDst);
  
  [SuppressUnmanagedCodeSecurity]
  [DllImport("user32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="CharToOemBuffA")]
  internal extern static LongBool CharToOemBuffA(string lpszSrc,
    [MarshalAs(UnmanagedType.LPStr)] StringBuilder lpszDst, UInt32 cchDstLength);
  
  [SuppressUnmanagedCodeSecurity]
  [DllImport("user32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="KillTimer")]
  internal extern static LongBool KillTimer([Elrevia.Vcl . THandle]IntPtr hWnd, [Elrevia.Vcl . THandle]IntPtr uIDEvent);
  
  /// <summary>
  /// The reverse direction, converting OEM code page text to ANSI, with a length-limited variant
  /// below.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("user32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="OemToCharA")]
  internal extern static LongBool OemToCharA([MarshalAs(UnmanagedType.LPStr)] string lpszSrc, StringBuilder lpszDst);
  
  [SuppressUnmanagedCodeSecurity]
  [DllImport("user32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="OemToCharBuffA")]
  internal extern static LongBool OemToCharBuffA(
    [MarshalAs(UnmanagedType.LPStr)] string lpszSrc,
    StringBuilder lpszDst,
    UInt32 cchDstLength);
  
  /// <summary>
  /// SetTimer returns the timer identifier as a handle. KillTimer takes that identifier together
  /// with the same window handle.
  /// </summary>
  [SuppressUnmanagedCodeSecurity]
  [DllImport("user32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Ansi, EntryPoint="SetTimer")]
  [return: Elrevia.Vcl.THandle]
  internal extern static IntPtr SetTimer([Elrevia.Vcl . THandle]IntPtr hWnd, [Elrevia.Vcl . THandle]IntPtr nIDEvent, UInt32 uElapse, TFNTimerProc lpTimerFunc);
  
  private class Win32Types {
    private Elrevia.Delphi.LongBool BOOL;
    private IntPtr LPCWSTR;
    private IntPtr PSID;
    private IntPtr PSECURITY_DESCRIPTOR;
    private IntPtr FARPROC;
    private IntPtr TFarProc;
    private IntPtr PROC_22;
    private IntPtr ENUMRESTYPEPROC;
    private IntPtr ENUMRESNAMEPROC;
    private IntPtr ENUMRESLANGPROC;
    private IntPtr TWinTrustSubject;
    private IntPtr HDEVNOTIFY;
  }
}
}

/*
 * Manages one BDE database connection owned by a session: the constructor binds the component to
 * its owning TSession or the default session, and DoConnect opens the handle after checking the
 * name and session, resolving the alias or driver parameters and optionally prompting for a login.
 * FHandle.FHandle is the shared state every member tests, where nonzero means connected, and most
 * setters go through CheckInactive so they can only change while closed. Execute prepares SQL
 * through GetQuery, which can keep prepared statements in FStmtList keyed by hash and text until
 * ClearStatements frees them on disconnect. StartTransaction, Commit and Rollback act on the open
 * handle, and ApplyUpdates wraps several datasets in one transaction.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Class TDatabase defined in Elrevia.Vcl.DBTables.pas
    /// </summary>
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.DBTables")]
    public partial class TDatabase : TCustomConnection
    {

        #region Constants
        /// <summary>
        /// Bits that HasState tests against the component state: reading makes the name setters
        /// store values without checks, destroying skips session rebinding, and designing makes
        /// CheckInactive close the connection instead of raising.
        /// </summary>
        private const int StateReading = 2;
        private const int StateDestroying = 8;
        private const int StateDesigning = 16;

        /// <summary>
        /// Property identifiers for the BDE property calls; the db ones are used on the database
        /// handle and the stmt ones on statement handles from DbiQAlloc.
        /// </summary>
        private const int dbDATABASETYPE = 0x00040002;
        private const int dbFORMATONLY = 0x00040004;
        private const int dbTABLELEVEL = 0x00040005;
        private const int dbTRACEMASK = 0x04040007;
        private const int dbTRIMSCHEMA = 0x04040011;
        private const int dbPSEUDOINDEX = unchecked((int)0xFF030001);
        private const int stmtNATIVELANG = 0x00060010;
        private const int stmtROWSAFFECTED = 0x00060014;
        private const int stmtQUERYHANDLETYPE = 0x00060021;
        private const int stmtPASSTHRU = 0x00060026;
        private const int stmtLOCALSQL = 0x00060042;
        /// <summary>
        /// Query handle type that GetQuery sets on a new statement when the caller supplies a
        /// cursor pointer.
        /// </summary>
        private const int qryhltSTMT = 2;
        /// <summary>
        /// DbiQPrepare result that makes GetQuery ask the session for a password and prepare again
        /// instead of failing.
        /// </summary>
        private const ushort ErrPasswordRequired = 0x2902;

        /// <summary>
        /// Boolean property values passed to SetBoolProp and DbiGetProp; SetDatabaseFlags treats
        /// any value other than LongFalse as true.
        /// </summary>
        private static readonly LongBool LongTrue = unchecked((LongBool)(-1));
        private static readonly LongBool LongFalse = (LongBool)0;
        #endregion Constants

        #region Fields
        internal TTransIsolation FTransIsolation;
        internal bool FKeepConnection;
        internal bool FTemporary;
        internal bool FSessionAlias;
        internal bool FLocaleLoaded;
        internal bool FAliased;
        internal bool FSQLBased;
        /// <summary>
        /// True only when the handle came in through SetHandle; DoDisconnect then leaves that
        /// handle open instead of asking the session to close it.
        /// </summary>
        internal bool FAcquiredHandle;
        internal bool FPseudoIndexes;
        internal bool FHandleShared;
        internal bool FExclusive;
        internal bool FReadOnly;
        /// <summary>
        /// Reference count checked by SetKeepConnection and ValidateName, and reset to zero by
        /// DoDisconnect.
        /// </summary>
        internal int FRefCount;
        /// <summary>
        /// Finalizer wrapper whose FHandle field holds the BDE database handle; zero means closed.
        /// </summary>
        internal TDatabaseFinalizer FHandle;
        /// <summary>
        /// Starts as the session's locale and is replaced by a loaded language driver when
        /// LoadLocale succeeds, which FLocaleLoaded records so DoDisconnect can unload it.
        /// </summary>
        internal nint FLocale;
        internal TStrings FParams;
        /// <summary>
        /// Statement cache created on first use by FindStmt; each entry pairs a hash and SQL text
        /// with a prepared handle.
        /// </summary>
        internal TList FStmtList;
        internal string FSessionName;
        internal string FDatabaseName;
        /// <summary>
        /// Holds either an alias name or a driver name, and FAliased says which; AliasName and
        /// DriverName both read and write this one field.
        /// </summary>
        internal string FDatabaseType;
        internal TDatabaseLoginEvent FOnLogin;
        #endregion Fields

        #region Constructor & Destructor
        /// <summary>
        /// The session comes from the owner when it is a TSession and from the default session
        /// otherwise.
        /// </summary>
        public TDatabase(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            if (this.FSession == null)
                if (AOwner is TSession)
                    FSession = AOwner as TSession;
                else
                    FSession = DBTables.DefaultSession();

            // Must exist before SessionName is assigned, because that setter calls CheckInactive,
            // which reads FHandle.FHandle.
            FHandle = new TDatabaseFinalizer();
            this.SessionName = FSession.SessionName;
            FSession.AddDatabase(this);
            FParams = new Elrevia.Vcl.TStringList();
            ((this.FParams as TStringList)!).OnChanging = this.ParamsChanging;
            this.LoginPrompt = true;
            this.FKeepConnection = true;
            this.FLocale = this.FSession.Locale;
            this.FTransIsolation = Elrevia.Vcl.TTransIsolation.tiReadCommitted;
        }

        /// <summary>
        /// Disposed_ makes repeated calls do nothing. Close runs before the database leaves its
        /// session so DoDisconnect can still reach FSession, and the finalizer is suppressed
        /// because the handle is already closed.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                Destroying();
                this.Close();
                if (this.FSession != null)
                {
                    this.FSession.RemoveDatabase(this);
                }
                GC.SuppressFinalize(FHandle);
                base.Destroy();
                this.FParams.Free();
                this.FStmtList?.Free();
                Disposed_ = true;
            }
        }

        #endregion Constructor & Destructor

        #region Methods
        /// <summary>
        /// Loads a message from the BDEConst resources, keyed by the unit name followed by Ident.
        /// </summary>
        private static string ResStr(string Ident)
        {
            return Elrevia.Delphi.Units.System.LoadResourceString(typeof(BDEConst), "Elrevia.Vcl.BDEConst:" + Ident);
        }

        private bool HasState(int State)
        {
            return ((int)TComponentHelper.get_ComponentState(this) & State) != 0;
        }

        /// <summary>
        /// Raises SDatabaseClosed when no handle is open; the transaction methods call it first.
        /// </summary>
        internal void CheckActive()
        {
            if (FHandle.FHandle == IntPtr.Zero)
            {
                Db.DatabaseError(ResStr("SDatabaseClosed"), this);
            }
        }

        /// <summary>
        /// Does nothing when closed; when open it closes the connection at design time and raises
        /// SDatabaseOpen otherwise.
        /// </summary>
        internal void CheckInactive()
        {
            if (FHandle.FHandle != IntPtr.Zero)
                if (HasState(StateDesigning))
                {
                    this.Close();
                }
                else
                {
                    Db.DatabaseError(ResStr("SDatabaseOpen"), this);
                }
        }

        internal void CheckDatabaseName()
        {
            // An empty name is accepted only for a temporary database.
            if (string.IsNullOrEmpty(this.FDatabaseName) && !this.Temporary)
            {
                Db.DatabaseError(ResStr("SDatabaseNameMissing"), this);
            }
        }

        /// <summary>
        /// Resolves the login password and the alias parameters before DoConnect opens the
        /// database. With no AliasName or DriverName set, DatabaseName itself is treated as an
        /// alias; for example a directory path is not a known alias, so DbiGetDatabaseDesc fails
        /// and the method returns early with Password empty and no session alias. When the
        /// parameters contain a user name, a login is taken from OnLogin, a dialog or Params.
        /// AddPasswordToAlias then decides whether a session alias named after DatabaseName must be
        /// added with the merged parameters.
        /// </summary>
        internal void CheckDatabaseAlias(ref string Password)
        {
            Password = "";
            this.FSessionAlias = false;
            AliasInfo Alias = default;
            Alias.AliasParams = new TStringList();
            try
            {
                TStringList LoginParams;
                string PType;
                string DbType;
                if (!string.IsNullOrEmpty(this.FDatabaseType))
                {
                    PType = this.FDatabaseType;
                    Alias.Aliased = this.FAliased;
                }
                else
                {
                    PType = this.FDatabaseName;
                    Alias.Aliased = true;
                }
                if (Alias.Aliased)
                {
                    DBDesc desc;
                    // A nonzero result means no such alias; the early return still frees
                    // AliasParams in the finally block.
                    if (BDE.DbiGetDatabaseDesc(DBTables.StrToOem(PType), out desc) != 0)
                        return;
                    StringBuilder PathBuf = new StringBuilder(32);
                    // Converts the descriptor's type name from the OEM code page into PathBuf,
                    // which gives the driver type for the session alias.
                    Windows.OemToCharA(desc.szDbType, PathBuf);
                    DbType = PathBuf.ToString();
                    this.FSession.GetAliasParams(PType, Alias.AliasParams);
                }
                else
                {
                    this.FSession.GetDriverParams(PType, Alias.AliasParams);
                    DbType = this.FDatabaseType;
                }
                // Only parameter sets that contain a user name take part in the login.
                if (Alias.AliasParams.IndexOfName("USER NAME") != -1)
                {
                    if (this.LoginPrompt)
                    {
                        LoginParams = new TStringList();
                        try
                        {
                            // A user name given in Params wins over the alias's; the name entered
                            // at login is then written back to Params for later connections.
                            if (string.IsNullOrEmpty(this.FParams.get_Values("USER NAME")))
                                this.FParams.set_Values("USER NAME", Alias.AliasParams.get_Values("USER NAME"));
                            LoginParams.set_Values("USER NAME", this.FParams.get_Values("USER NAME"));
                            Login(LoginParams);
                            Password = LoginParams.get_Values("PASSWORD");
                            this.FParams.set_Values("USER NAME", LoginParams.get_Values("USER NAME"));
                        }
                        finally
                        {
                            LoginParams.Free();
                        }
                    }
                    else
                        Password = FParams.get_Values("PASSWORD");
                }
                // When true, a session-level alias registered under FDatabaseName carries the
                // merged parameters, and DoConnect then opens by that name. FSessionAlias records
                // it so the alias is deleted on disconnect or when the open fails.
                if (AddPasswordToAlias(this, ref Alias))
                {
                    this.FSession.InternalAddAlias(this.FDatabaseName, DbType, Alias.AliasParams, TConfigMode.cfmSession, false);
                    this.FSessionAlias = true;
                }
            }
            finally
            {
                Alias.AliasParams.Free();
            }
        }

        /// <summary>
        /// Moves the database to the session named by FSessionName when that session differs from
        /// the current one. With Required the lookup goes through Sessions.get_List; otherwise
        /// FindSession is used and a null result leaves the binding unchanged.
        /// </summary>
        internal void CheckSessionName(bool Required)
        {
            TSession Session;
            if (Required)
            {
                Session = DBTables.Sessions.get_List(FSessionName);
            }
            else
            {
                Session = DBTables.Sessions.FindSession(this.FSessionName);
            }
            if (Session != null && !object.Equals(Session, this.FSession))
            {
                if (this.FSession != null)
                {
                    this.FSession.RemoveDatabase(this);
                }
                this.FSession = Session;
                // FreeNotification makes the new session's removal reach Notification, which then
                // closes this database.
                this.FSession.FreeNotification(this);
                this.FSession.AddDatabase(this);
                try
                {
                    // The name must also be unique in the new session; on a clash the name is
                    // cleared before the exception propagates.
                    ValidateName(this.FDatabaseName);
                }
                catch (Exception)
                {
                    this.FDatabaseName = "";
                    throw;
                }
            }
            // Only a required binding activates the session, as happens before opening.
            if (Required)
                this.FSession.Active = true;
        }

        /// <summary>
        /// Frees every cached statement handle and empties the list while keeping the list object.
        /// DoDisconnect calls it first, while the database handle is still valid.
        /// </summary>
        internal void ClearStatements()
        {
            nint stmt;
            int i;
            if (this.FStmtList != null)
            {
                {
                    int stop = this.FStmtList.Count - 1;
                    for (i = 0; i <= stop; i++)
                    {
                        stmt = ((StatementEntry)this.FStmtList.get_Items(i)).StmtHandle;
                        BDE.DbiQFree(ref stmt);
                    }
                }
                this.FStmtList.Clear();
            }
        }

        internal void EndTransaction(eXEnd TransEnd)
        {
            // Transaction calls pass IntPtr.Zero as the transaction handle, so StartTransaction
            // discards the handle from DbiBeginTran.
            DBTables.Check(BDE.DbiEndTran(this.FHandle.FHandle, IntPtr.Zero, TransEnd));
        }

        /// <summary>
        /// Returns FDatabaseType only when it was set as an alias; after AliasName "X" this gives
        /// "X" and GetDriverName gives "".
        /// </summary>
        internal string GetAliasName()
        {
            string Result;
            if (this.FAliased)
            {
                Result = this.FDatabaseType;
            }
            else
            {
                Result = "";
            }
            return Result;
        }

        /// <summary>
        /// Reads the working directory of an open database into a 261-character buffer and converts
        /// it in place from OEM; when closed it returns "".
        /// </summary>
        internal string GetDirectory()
        {
            StringBuilder D;
            if (this.Handle != IntPtr.Zero)
            {
                D = new StringBuilder(261);
                DBTables.Check(BDE.DbiGetDirectory(this.Handle, LongFalse, D));
                Windows.OemToCharA(D.ToString(), D);
                return D.ToString();
            }
            else
                return "";
        }

        internal string GetDriverName()
        {
            string Result;
            if (this.FAliased)
            {
                Result = "";
            }
            else
            {
                Result = FDatabaseType;
            }
            return Result;
        }

        internal nint GetHandle()
        {
            nint Result;
            Result = this.FHandle.FHandle;
            return Result;
        }

        /// <summary>
        /// True only when a handle is open, DbiGetTranInfo succeeds and the state is active; a
        /// failed call reads as not in a transaction.
        /// </summary>
        internal Boolean GetInTransaction()
        {
            Boolean Result;
            Boolean Tran;
            XInfo TInfo;
            if (this.Handle != IntPtr.Zero && (BDE.DbiGetTranInfo(this.Handle, IntPtr.Zero, out TInfo) == 0) && TInfo.exState == eXState.xsACTIVE)
                Tran = true;
            else
                Tran = false;
            Result = Tran;
            return Result;
        }

        /// <summary>
        /// Reads the trace mask only for an open SQL-based database, narrowed to 16 bits; otherwise
        /// the result is 0.
        /// </summary>
        internal TTraceFlags GetTraceFlags()
        {
            TTraceFlags Result;
            if (this.Connected && this.IsSQLBased)
            {
                Result = (TTraceFlags)(ushort)DBTables.GetIntProp(this.FHandle.FHandle, dbTRACEMASK);
            }
            else
            {
                Result = 0;
            }
            return Result;
        }

        /// <summary>
        /// Only SQL-based databases get their own language driver, looked up by symbolic name; if
        /// either call fails the current locale is kept.
        /// </summary>
        internal void LoadLocale()
        {
            StringBuilder buf = new StringBuilder(32);
            nint h = default;
            if (this.IsSQLBased && (BDE.DbiGetLdNameFromDb(this.FHandle.FHandle, IntPtr.Zero, buf) == 0) && (BDE.OsLdLoadBySymbName(buf.ToString(), ref h) == 0))
            {
                this.FLocale = h;
                this.FLocaleLoaded = true;
            }
        }

        /// <summary>
        /// An assigned OnLogin handler fills LoginParams itself. Otherwise the login dialog gets
        /// the current user name and an empty password, and a false return raises SLoginError. With
        /// no dialog assigned, the user name stays as it was and the password is written as "".
        /// </summary>
        internal void Login(TStrings LoginParams)
        {
            if (FOnLogin != null)
            {
                this.FOnLogin(this, LoginParams);
            }
            else
            {
                var userName = LoginParams.get_Values("USER NAME");
                var password = "";
                if (Db.LoginDialogExProc != null && !Db.LoginDialogExProc!(this.DatabaseName, ref userName, ref password, false))
                    Db.DatabaseErrorFmt(ResStr("SLoginError"), new object[] { this.DatabaseName }, null);
                LoginParams.set_Values("USER NAME", userName);
                LoginParams.set_Values("PASSWORD", password);
            }
        }

        /// <summary>
        /// Assigning Handle runs SetHandle, which checks the session, reads the database flags and
        /// sets FAcquiredHandle; the flag is then cleared so DoDisconnect hands the shared handle
        /// back through CloseDatabaseHandle. Returns false when the session has no open handle
        /// under this name.
        /// </summary>
        internal Boolean OpenFromExistingDB()
        {
            Boolean Result;
            this.Handle = this.FSession.FindDatabaseHandle(this.DatabaseName);
            this.FAcquiredHandle = false;
            Result = (this.Handle != IntPtr.Zero);
            return Result;
        }

        internal void ParamsChanging(System.Object Sender)
        {
            this.CheckInactive();
        }

        internal void SetAliasName([In] string Value)
        {
            SetDatabaseType(Value, true);
        }

        /// <summary>
        /// Any database type other than STANDARD (compared case-insensitively) counts as SQL-based.
        /// Pseudo-indexes count as on only when the property read succeeds and returns a nonzero
        /// flag.
        /// </summary>
        internal void SetDatabaseFlags()
        {
            StringBuilder PathBuf = new StringBuilder(32);
            ushort l;
            DBTables.Check(BDE.DbiGetProp(this.FHandle.FHandle, dbDATABASETYPE, PathBuf, (ushort)PathBuf.Capacity, out l));
            this.FSQLBased = (SysUtils.CompareText(PathBuf.ToString(), "STANDARD") != 0);
            this.FPseudoIndexes = BDE.DbiGetProp(this.FHandle.FHandle, dbPSEUDOINDEX, out Elrevia.Delphi.LongBool Flag, 4, out l) == 0 && !(Flag == LongFalse);
        }

        /// <summary>
        /// During streaming the name is stored without checks. Otherwise a change (null and ""
        /// count as equal) needs a closed connection and a name that is unique in the session.
        /// </summary>
        internal void SetDatabaseName([In] string Value)
        {
            if (HasState(StateReading))
            {
                FDatabaseName = Value;
            }
            else
            {
                if ((this.FDatabaseName ?? "") != (Value ?? ""))
                {
                    this.CheckInactive();
                    this.ValidateName(Value);
                    this.FDatabaseName = Value;
                }
            }
        }

        internal void SetDatabaseType([In] string Value, bool Aliased)
        {
            this.CheckInactive();
            this.FDatabaseType = Value;
            this.FAliased = Aliased;
        }

        /// <summary>
        /// Ignored while closed; DoConnect calls it just after opening a directory-based database.
        /// </summary>
        internal void SetDirectory([In] string Value)
        {
            if (this.Handle != IntPtr.Zero)
            {
                DBTables.Check(BDE.DbiSetDirectory(this.Handle, DBTables.StrToOem(Value)));
            }
        }

        internal void SetDriverName([In] string Value)
        {
            SetDatabaseType(Value, false);
        }

        internal void SetExclusive(bool Value)
        {
            this.CheckInactive();
            this.FExclusive = Value;
        }

        /// <summary>
        /// Adopts a handle opened elsewhere: any current connection is closed first, and the handle
        /// must belong to this database's session or SDatabaseHandleSet is raised. Assigning zero
        /// only closes the connection.
        /// </summary>
        internal void SetHandle(nint Value)
        {
            if (this.Connected)
                this.Close();
            if (Value != IntPtr.Zero)
            {
                nint hSes;
                DBTables.Check(BDE.DbiGetObjFromObj(Value, DBIOBJType.objSESSION, out hSes));
                this.CheckDatabaseName();
                this.CheckSessionName(true);
                if (this.FSession.Handle != hSes)
                {
                    Db.DatabaseError(ResStr("SDatabaseHandleSet"), this);
                }
                this.FHandle.FHandle = Value;
                this.SetDatabaseFlags();
                this.LoadLocale();
                this.Session.DBNotification(TDatabaseEvent.dbOpen, this);
                // Marks the handle as acquired so DoDisconnect doesn't close it through the
                // session.
                this.FAcquiredHandle = true;
            }
        }

        internal void SetKeepConnection(bool Value)
        {
            if (this.FKeepConnection != Value)
            {
                this.FKeepConnection = Value;
                // Turning the setting off closes the connection at once, but only when FRefCount
                // is zero.
                if (!Value && this.FRefCount == 0)
                {
                    this.Close();
                }
            }
        }

        internal void SetParams(TStrings Value)
        {
            this.CheckInactive();
            this.FParams.Assign(Value);
        }

        internal void SetReadOnly(Boolean Value)
        {
            this.CheckInactive();
            this.FReadOnly = Value;
        }

        /// <summary>
        /// Ignored unless connected and SQL-based; the result of DbiSetProp isn't checked.
        /// </summary>
        internal void SetTraceFlags(TTraceFlags Value)
        {
            if (this.Connected && this.IsSQLBased)
                BDE.DbiSetProp(this.FHandle.FHandle, dbTRACEMASK, (ushort)Value);
        }

        /// <summary>
        /// Unlike SetDatabaseName, CheckInactive runs even when the value is unchanged. During
        /// destruction the name is stored without rebinding the session.
        /// </summary>
        internal void SetSessionName([In] string Value)
        {
            if (HasState(StateReading))
            {
                FSessionName = Value;
            }
            else
            {
                this.CheckInactive();
                if ((this.FSessionName ?? "") != (Value ?? ""))
                {
                    this.FSessionName = Value;
                    if (!HasState(StateDestroying))
                    {
                        this.CheckSessionName(false);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when a handle is already open. After the name and session checks,
        /// HandleShared may reuse a handle the session already has open under the same name.
        /// Otherwise the open runs under the session lock, and the session's ConfigMode is restored
        /// and the lock released on every path.
        /// </summary>
        protected internal override void DoConnect()
        {
            TConfigMode SaveMode;
            ushort OptFields;
            ushort OpenMode;
            string DatabaseName;
            string Password = default(string);
            nint FieldDescs;
            nint OptParams = default;
            if (this.FHandle.FHandle == IntPtr.Zero)
            {
                this.CheckDatabaseName();
                this.CheckSessionName(true);
                if (!this.HandleShared || !this.OpenFromExistingDB())
                {
                    this.FSession.LockSession();

                    try
                    {
                        SaveMode = this.FSession.ConfigMode;
                        try
                        {
                            this.CheckDatabaseAlias(ref Password);
                            try
                            {
                                // A database with no alias or driver whose name is a directory is
                                // opened with an empty name, and that path is then set as its
                                // directory. For example "C:\Data" is opened as "" and followed by
                                // SetDirectory("C:\Data").
                                if (string.IsNullOrEmpty(this.FDatabaseType) && DBTables.IsDirectory(this.FDatabaseName))
                                {
                                    DatabaseName = "";
                                }
                                else
                                {
                                    DatabaseName = DBTables.StrToOem(this.FDatabaseName);
                                }
                                OpenMode = 0;
                                OptFields = 0;
                                FieldDescs = IntPtr.Zero;
                                // ReadOnly and Exclusive index the open and share mode tables as 0
                                // or 1, and the password from CheckDatabaseAlias is passed in OEM
                                // form.
                                DBTables.Check(BDE.DbiOpenDatabase(DatabaseName, IntPtr.Zero, (DBIOpenMode)(DBTables.OpenModes[FReadOnly ? 1 : 0] | OpenMode), DBTables.ShareModes[(FExclusive ? 1 : 0)], DBTables.StrToOem(Password), OptFields, FieldDescs, OptParams, out this.FHandle.FHandle));
                                if (string.IsNullOrEmpty(DatabaseName))
                                {
                                    this.SetDirectory(this.FDatabaseName);
                                }
                                DBTables.SetBoolProp(this.FHandle.FHandle, dbTABLELEVEL, LongTrue);
                                DBTables.SetBoolProp(this.FHandle.FHandle, dbFORMATONLY, LongTrue);
                                DBTables.SetBoolProp(this.FHandle.FHandle, dbTRIMSCHEMA, LongTrue);
                                // The flags are read before LoadLocale and the SM client load,
                                // because both depend on IsSQLBased.
                                this.SetDatabaseFlags();
                                this.LoadLocale();
                                if (this.IsSQLBased)
                                {
                                    this.FSession.LoadSMClient(HasState(StateDesigning));
                                }
                                // The setter applies the session's trace flags only to SQL-based
                                // databases.
                                this.TraceFlags = this.FSession.FTraceFlags;
                                this.Session.DBNotification(TDatabaseEvent.dbOpen, this);
                                this.FHandle.Register(this.FSession);

                            }
                            catch (Exception)
                            {
                                // A session alias added for this open is removed when any later
                                // step fails, and the exception is rethrown.
                                if (this.FSessionAlias)
                                    this.FSession.InternalDeleteAlias(this.FDatabaseName, TConfigMode.cfmSession, false);
                                throw;
                            }
                        }
                        finally
                        {
                            this.FSession.ConfigMode = SaveMode;
                        }
                    }
                    finally
                    {
                        this.FSession.UnlockSession();
                    }
                }
            }
        }

        /// <summary>
        /// Undoes DoConnect in order: cached statements are freed while the handle is still valid,
        /// the session and datasets are told, and the locale falls back to the default session's. A
        /// handle that wasn't acquired through SetHandle goes back to the session; an acquired
        /// handle is left open. Then the handle is zeroed, the finalizer unregistered, FRefCount
        /// reset and any session alias deleted.
        /// </summary>
        protected internal override void DoDisconnect()
        {
            if (this.FHandle.FHandle != IntPtr.Zero)
            {
                this.ClearStatements();
                this.Session.DBNotification(TDatabaseEvent.dbClose, this);
                this.CloseDataSets();
                if (this.FLocaleLoaded)
                {
                    BDE.OsLdUnloadObj(ref this.FLocale);
                }
                this.FLocaleLoaded = false;
                this.FLocale = DBTables.DefaultSession().Locale;
                if (!this.FAcquiredHandle)
                {
                    this.FSession.CloseDatabaseHandle(this);
                }
                else
                {
                    this.FAcquiredHandle = false;
                }
                this.FSQLBased = false;
                this.FHandle.FHandle = IntPtr.Zero;
                this.FHandle.Unregister();
                this.FRefCount = 0;
                if (this.FSessionAlias)
                {
                    this.FSession.InternalDeleteAlias(this.FDatabaseName, TConfigMode.cfmSession, true);
                    this.FSessionAlias = false;
                }
            }
        }

        /// <summary>
        /// Connected means only that a handle is held; the connection is not probed.
        /// </summary>
        protected internal override bool GetConnected()
        {
            Boolean Result;
            Result = (this.FHandle.FHandle != IntPtr.Zero);
            return Result;
        }

        /// <summary>
        /// The base dataset is cast to TDBDataSet, so any other type throws InvalidCastException.
        /// </summary>
        protected internal TDBDataSet GetDataSet(int Index)
        {
            TDBDataSet Result;
            Result = (TDBDataSet)base.GetDataSet(Index);
            return Result;
        }

        protected internal override void Loaded()
        {
            base.Loaded();
            // SetSessionName skipped session binding while reading, so it is done here. When the
            // component was streamed connected, binding is left to DoConnect, which calls
            // CheckSessionName(true).
            if (!StreamedConnected)
                this.CheckSessionName(false);
        }

        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            // When its own non-default session is being removed, the database closes and clears
            // its session name so it no longer refers to that session.
            if (Operation == TOperation.opRemove && this.FSession == AComponent && this.FSession != DBTables.DefaultSession())
            {
                this.Close();
                this.SessionName = "";
            }
        }

        protected internal override void RegisterClient(object Client, [DefaultParameterValue(null)] TConnectChangeEvent Event)
        {
            base.RegisterClient(Client, Event);
        }

        protected internal override void UnRegisterClient(object Client)
        {
            base.UnRegisterClient(Client);
        }

        /// <summary>
        /// Hashes SQL text for the statement cache. Texts under 16 characters use every character
        /// with multiplier 37, so "abc" gives ((97*37+98)*37)+99 = 136518. Longer texts sample
        /// every (length/8)-th character from the first with multiplier 39; a 20-character text
        /// samples positions 0, 2, through 18. Null or empty text gives 0. Raw character codes are
        /// used, so texts that differ only in case usually hash apart and get separate entries.
        /// </summary>
        private static int SQLHashCode([In] string Str)
        {
            Int32 len, i, inc;
            Int32 result;
            result = 0;
            i = 1;
            len = Str?.Length ?? 0;
            if (len < 16)
            {
                for (len -= 1; len >= 0; len -= 1)
                {
                    result = 37 * result + Str[i - 1];
                    i = i + 1;
                }
            }
            else
            {
                inc = len / 8;
                for (len -= 1; len >= 0; len -= inc)
                {
                    result = 39 * result + Str[i - 1];
                    i = i + inc;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the index of the cache entry for SQL, creating the list on first use. Entries
        /// are compared by hash first, then by case-insensitive text. When none matches, a
        /// placeholder with a zero handle and empty text is appended, and GetQuery fills it after a
        /// successful prepare.
        /// </summary>
        private static int FindStmt([In] TDatabase Self, string SQL)
        {
            int Result;
            Int32 i, Hash, ResultCode;
            Result = -1;
            StatementEntry F = default;
            if (Self.FStmtList == null)
            {
                Self.FStmtList = new TList();
            }
            Boolean Found = false;
            Hash = SQLHashCode(SQL);

            {
                int stop = Self.FStmtList.Count - 1;
                for (i = 0; i <= stop; i++)
                {
                    F = (StatementEntry)Self.FStmtList.get_Items(i);
                    if (F.HashCode == Hash)
                    {
                        var SQLText = F.SQLText;
                        ResultCode = string.Compare(SQLText, SQL, true);
                        if (ResultCode == 0)
                        {
                            Result = i;
                            Found = true;
                            break;
                        }
                    }
                }
            }
            if (!Found)
            {
                F = new StatementEntry();
                F.HashCode = Hash;
                F.StmtHandle = IntPtr.Zero;
                F.SQLText = "";
                Result = Self.FStmtList.Add(F);
            }
            return Result;
        }

        /// <summary>
        /// Returns a prepared statement handle. With caching, an entry that already has a handle is
        /// returned as it is, without preparing again. Otherwise a new SQL statement is allocated
        /// on this database, set for local SQL or native language depending on IsSQLBased, and
        /// prepared.
        /// </summary>
        private static nint GetQuery([In] TDatabase Self, ref StatementInfo ExecInfo)
        {
            nint Result;
            ushort result;
            Int32 Index;
            Boolean HaveStmt;
            Boolean Prepared;
            StatementEntry Stmt = default;
            Index = -1;
            HaveStmt = false;
            nint StmtHandle = IntPtr.Zero;
            if (ExecInfo.Cache)
            {
                Index = FindStmt((Self), ExecInfo.SQL!);
                Stmt = (StatementEntry)Self.FStmtList.get_Items(Index);
                StmtHandle = Stmt.StmtHandle;
                HaveStmt = true;
            }
            if (StmtHandle == IntPtr.Zero)
            {
                DBTables.Check(BDE.DbiQAlloc(Self.Handle, DBIQryLang.qrylangSQL, out StmtHandle));
                if (ExecInfo.Cursor != IntPtr.Zero)
                {
                    DBTables.Check(BDE.DbiSetProp(StmtHandle, stmtQUERYHANDLETYPE, qryhltSTMT));
                }
                if (!Self.IsSQLBased)
                {
                    DBTables.SetBoolProp(StmtHandle, stmtPASSTHRU, LongFalse);
                    DBTables.SetBoolProp(StmtHandle, stmtLOCALSQL, LongTrue);
                }
                else
                {
                    DBTables.SetBoolProp(StmtHandle, stmtNATIVELANG, LongTrue);
                }
                Prepared = false;
                // A password-required result retries the prepare after each successful GetPassword
                // from the session; any other nonzero result goes to DbiError.
                while (!Prepared)
                {
                    result = BDE.DbiQPrepare(StmtHandle, ExecInfo.SQL!);
                    switch (result)
                    {
                        case 0:
                            Prepared = true;
                            break;
                        case ErrPasswordRequired:
                            if (!Self.FSession.GetPassword())
                            {
                                DBTables.DbiError(result);
                            }
                            break;
                        default:
                            DBTables.DbiError(result);
                            break;
                    }
                }
                // Only a cached lookup stores the new handle and text back at Index; uncached
                // handles are freed by Execute.
                if (HaveStmt)
                {
                    Stmt.SQLText = ExecInfo.SQL;
                    Stmt.StmtHandle = StmtHandle;
                    Self.FStmtList.set_Items(Index, Stmt);
                }
            }
            Result = (StmtHandle);
            return Result;
        }

        /// <summary>
        /// Decides whether CheckDatabaseAlias must add a session alias. It starts false only when
        /// the database uses an alias named like itself (no type set, or the type equals
        /// DatabaseName). Any Params line not already present verbatim whose name exists in the
        /// alias parameters overrides that value and forces true. For example, with alias and
        /// database both "Sales", Params "USER NAME=bob" against alias "USER NAME=" makes the
        /// result true. PASSWORD lines are skipped because DoConnect passes the password to
        /// DbiOpenDatabase separately.
        /// </summary>
        private static bool AddPasswordToAlias([In] TDatabase Self, [In] ref AliasInfo Alias)
        {
            Boolean Result;
            Int32 ParamNum;
            Result =
                !(Alias.Aliased &&
                 (string.IsNullOrEmpty(Self.FDatabaseType) || (Self.FDatabaseName ?? "") == (Self.FDatabaseType ?? "")));
            {
                int stop = Self.FParams.Count - 1;
                for (ParamNum = 0; ParamNum <= stop; ParamNum++)
                {
                    if (!(Alias.AliasParams.IndexOf(Self.FParams.get_Strings(ParamNum)) > -1))
                    {
                        var Name = Self.FParams.get_Names(ParamNum);
                        if (SysUtils.CompareText(Name, "PASSWORD") != 0 && Alias.AliasParams.IndexOfName(Name) > -1)
                        {
                            Result = true;
                            Alias.AliasParams.set_Values(Name, Self.FParams.get_Values(Name));
                        }

                    }
                }
            }
            return Result;
        }
        #endregion Methods

        #region Properties
        [IndexerName("DataSets")]
        [Browsable(false)]
        public TDBDataSet this[int Index]
        {
            get
            {
                TDBDataSet Result;
                Result = this.GetDataSet(Index);
                return Result;
            }
        }

        /// <summary>
        /// Reads "" while closed, and writes are ignored while closed.
        /// </summary>
        [Browsable(false)]
        public string Directory
        {
            get
            {
                string Result;
                Result = this.GetDirectory();
                return Result;
            }
            set
            {
                this.SetDirectory(value);
            }
        }

        [Browsable(false)]
        public nint Handle
        {
            get
            {
                nint Result;
                Result = this.GetHandle();
                return Result;
            }
            set
            {
                this.SetHandle(value);
            }
        }

        [Browsable(false)]
        public bool IsSQLBased
        {
            get
            {
                Boolean Result;
                Result = this.FSQLBased;
                return Result;
            }
        }

        [Browsable(false)]
        public bool InTransaction
        {
            get
            {
                Boolean Result;
                Result = this.GetInTransaction();
                return Result;
            }
        }

        [Browsable(false)]
        public nint Locale
        {
            get
            {
                nint Result;
                Result = this.FLocale;
                return Result;
            }
        }

        [Browsable(false)]
        public TSession Session
        {
            get
            {
                TSession Result;
                Result = this.FSession;
                return Result;
            }
        }

        /// <summary>
        /// Can be set without checks; a temporary database may have an empty name and may be freed
        /// by ValidateName when another database claims its name.
        /// </summary>
        [Browsable(false)]
        public bool Temporary
        {
            get
            {
                Boolean Result;
                Result = this.FTemporary;
                return Result;
            }
            set
            {
                this.FTemporary = value;
            }
        }

        [Browsable(false)]
        public bool SessionAlias
        {
            get
            {
                Boolean Result;
                Result = this.FSessionAlias;
                return Result;
            }
        }

        /// <summary>
        /// Reads 0 and ignores writes unless connected and SQL-based.
        /// </summary>
        [Browsable(false)]
        public TTraceFlags TraceFlags
        {
            get
            {
                TTraceFlags Result;
                Result = this.GetTraceFlags();
                return Result;
            }
            set
            {
                this.SetTraceFlags(value);
            }
        }

        /// <summary>
        /// Setting AliasName or DriverName overwrites the same field, and only the property set
        /// last reads back a value.
        /// </summary>
        [Browsable(true)]
        public string AliasName
        {
            get
            {
                string Result;
                Result = this.GetAliasName();
                return Result;
            }
            set
            {
                this.SetAliasName(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public Boolean Connected
        {
            get
            {
                return base.Connected;
            }
            set
            {
                base.Connected = value;
            }
        }

        [Browsable(true)]
        public string DatabaseName
        {
            get
            {
                string Result;
                Result = this.FDatabaseName;
                return Result;
            }
            set
            {
                this.SetDatabaseName(value);
            }
        }

        [Browsable(true)]
        public string DriverName
        {
            get
            {
                string Result;
                Result = this.GetDriverName();
                return Result;
            }
            set
            {
                this.SetDriverName(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool Exclusive
        {
            get
            {
                Boolean Result;
                Result = this.FExclusive;
                return Result;
            }
            set
            {
                this.SetExclusive(value);
            }
        }

        /// <summary>
        /// Not guarded by CheckInactive; it is read by DoConnect and ValidateName.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool HandleShared
        {
            get
            {
                Boolean Result;
                Result = this.FHandleShared;
                return Result;
            }
            set
            {
                this.FHandleShared = value;
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool KeepConnection
        {
            get
            {
                Boolean Result;
                Result = this.FKeepConnection;
                return Result;
            }
            set
            {
                this.SetKeepConnection(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool LoginPrompt
        {
            get
            {
                Boolean Result;
                Result = base.LoginPrompt;
                return Result;
            }
            set
            {
                base.LoginPrompt = value;
            }
        }

        [Browsable(true)]
        public TStrings Params
        {
            get
            {
                TStrings Result;
                Result = this.FParams;
                return Result;
            }
            set
            {
                this.SetParams(value);
            }
        }

        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool ReadOnly
        {
            get
            {
                Boolean Result;
                Result = this.FReadOnly;
                return Result;
            }
            set
            {
                this.SetReadOnly(value);
            }
        }

        [Browsable(true)]
        public string SessionName
        {
            get
            {
                string Result;
                Result = this.FSessionName;
                return Result;
            }
            set
            {
                this.SetSessionName(value);
            }
        }

        /// <summary>
        /// Can be changed without checks and takes effect at the next StartTransaction, where it is
        /// cast to the BDE isolation level.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)1)]
        public TTransIsolation TransIsolation
        {
            get
            {
                TTransIsolation Result;
                Result = this.FTransIsolation;
                return Result;
            }
            set
            {
                this.FTransIsolation = value;
            }
        }
        #endregion Properties

        #region Events
        /// <summary>
        /// Connection events are forwarded to the base class; the Synchronized attribute makes each
        /// accessor lock on the instance.
        /// </summary>
        public new TNotifyEvent AfterConnect {[MethodImpl(MethodImplOptions.Synchronized)] get => base.AfterConnect;[MethodImpl(MethodImplOptions.Synchronized)] set => base.AfterConnect=value; }
        public new TNotifyEvent AfterDisconnect {[MethodImpl(MethodImplOptions.Synchronized)] get => base.AfterDisconnect;[MethodImpl(MethodImplOptions.Synchronized)] set => base.AfterDisconnect=value; }
        public new TNotifyEvent BeforeConnect {[MethodImpl(MethodImplOptions.Synchronized)] get => base.BeforeConnect;[MethodImpl(MethodImplOptions.Synchronized)] set => base.BeforeConnect=value; }
        public new TNotifyEvent BeforeDisconnect {[MethodImpl(MethodImplOptions.Synchronized)] get => base.BeforeDisconnect;[MethodImpl(MethodImplOptions.Synchronized)] set => base.BeforeDisconnect=value; }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDatabaseLoginEvent get_OnLogin()
        {
            return this.FOnLogin;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnLogin(TDatabaseLoginEvent Value)
        {
            this.FOnLogin = Value;
        }

        /// <summary>
        /// Adding a handler stores it through set_OnLogin and replaces any earlier handler, since
        /// Login calls only the single FOnLogin.
        /// </summary>
        public event TDatabaseLoginEvent OnLogin {[MethodImpl(MethodImplOptions.Synchronized)] add => this.set_OnLogin(value);[MethodImpl(MethodImplOptions.Synchronized)] remove { } }
        #endregion Events

        #region Public Methods
        /// <summary>
        /// Applies the cached updates of several datasets in one transaction. A dataset from
        /// another database raises inside the try block, so it also rolls back, as does any failed
        /// ApplyUpdates. CommitUpdates runs only after Commit returns. With null or no datasets, an
        /// empty transaction is started and committed.
        /// </summary>
        public void ApplyUpdates([In] params TDBDataSet[] DataSets)
        {
            this.StartTransaction();
            try
            {
                for (int i = 0, tops2 = (DataSets != null ? DataSets.Length : 0); i < tops2; i++)
                {
                    var DataSet = DataSets[i];
                    if (!object.Equals(DataSet.Database, this))
                        Db.DatabaseError(SysUtils.Format(ResStr("SUpdateWrongDB"), new object[] { DataSet.Name, this.Name }), null);
                    DataSets[i].ApplyUpdates();
                }
                this.Commit();
            }
            catch
            {
                this.Rollback();
                throw;
            }
            for (int i = 0, tops2 = (DataSets != null ? DataSets.Length : 0); i < tops2; i++)
                DataSets[i].CommitUpdates();
        }

        public void Commit()
        {
            // Requires an open handle, as Rollback and StartTransaction do.
            this.CheckActive();
            this.EndTransaction(eXEnd.xendCOMMIT);
        }

        /// <summary>
        /// Opens the connection if needed. Every call runs a statement from GetQuery, so its
        /// rows-affected count can be read; only calls with parameters use the statement cache,
        /// without parameters Cache has no effect.
        /// </summary>
        public int Execute([In] string SQL, [DefaultParameterValue(null)] TParams Params, [DefaultParameterValue(false)] bool Cache, [DefaultParameterValue(0)] nint Cursor)
        {
            int Result = default;
            StatementInfo ExecInfo = default;
            ExecInfo.Cursor = Cursor;
            ExecInfo.Cache = Cache && Params?.Count > 0;
            ExecInfo.SQL = SQL;
            // Opening first gives GetQuery a valid Handle for DbiQAlloc.
            this.Open();
            nint Query = default;
            Query = GetQuery(this, ref ExecInfo);
            try
            {
                // Parameters are bound on every call, including when a cached statement is reused.
                if (Params?.Count > 0)
                    DBTables.SetQueryParams(this, Query, Params);
                // ExecInfo.Cursor carries the caller's pointer into GetQuery and then receives the
                // new cursor, while the Cursor parameter keeps the caller's pointer for the write
                // below.
                DBTables.Check(BDE.DbiQExec(Query, out ExecInfo.Cursor));
                // The result is 0 when a cursor was returned or the rows-affected count can't be read;
                // it is read before an uncached statement is freed.
                ushort l;
                if (ExecInfo.Cursor == IntPtr.Zero &&
                    (BDE.DbiGetProp(Query, stmtROWSAFFECTED, out Result, 4, out l) != 0))
                    Result = 0;
                // A result set's cursor is written where a given Cursor points (the caller closes it);
                // without one it is closed here.
                if (Cursor != 0)
                    Marshal.WriteIntPtr(Cursor, ExecInfo.Cursor);
                else if (ExecInfo.Cursor != IntPtr.Zero)
                    BDE.DbiCloseCursor(ref ExecInfo.Cursor);
            }
            finally
            {
                // Cached statements stay allocated in FStmtList until ClearStatements runs at
                // disconnect.
                if (!ExecInfo.Cache)
                {
                    BDE.DbiQFree(ref Query);
                }
            }
            return Result;
        }

        public void FlushSchemaCache([In] string TableName)
        {
            // Does nothing unless connected and SQL-based.
            if (this.Connected && this.IsSQLBased)
            {
                DBTables.Check(BDE.DbiSchemaCacheFlush(this.FHandle.FHandle, TableName));
            }
        }

        public void GetFieldNames([In] string TableName, TStrings List)
        {
            // Both name lookups are delegated to the session by DatabaseName and do nothing
            // without a session; tables are listed with an empty pattern.
            if (this.FSession != null)
            {
                this.FSession.GetFieldNames(this.DatabaseName, TableName, List);
            }
        }

        public void GetTableNames(TStrings List, [DefaultParameterValue(false)] bool SystemTables)
        {
            if (this.FSession != null)
            {
                this.FSession.GetTableNames(this.DatabaseName, "", false, SystemTables, List);
            }
        }

        public void Rollback()
        {
            this.CheckActive();
            this.EndTransaction(eXEnd.xendABORT);
        }

        /// <summary>
        /// Local (non-SQL) databases accept only dirty-read isolation. The transaction handle th is
        /// not kept, because Commit and Rollback pass IntPtr.Zero.
        /// </summary>
        public void StartTransaction()
        {
            CheckActive();
            if (!this.IsSQLBased && (this.TransIsolation != Elrevia.Vcl.TTransIsolation.tiDirtyRead))
            {
                Db.DatabaseError(ResStr("SLocalTransDirty"), this);
            }
            nint th;
            DBTables.Check(BDE.DbiBeginTran(this.FHandle.FHandle, (eXILType)this.FTransIsolation, out th));
        }

        /// <summary>
        /// Makes sure no other database in the session uses Name. A match is allowed when both
        /// share handles. Otherwise a temporary match with FRefCount zero is freed to make room,
        /// and any other match raises SDuplicateDatabaseName. An empty name or a missing session
        /// skips the check.
        /// </summary>
        public void ValidateName([In] string Name)
        {
            if (!string.IsNullOrEmpty(Name) && this.FSession != null)
            {
                var E = (this.FSession.FindDatabase(Name));
                if (E != null && !E.Equals(this))
                {
                    if (!(E.HandleShared && this.HandleShared))
                    {
                        if (!E.Temporary || E.FRefCount != 0)
                        {
                            Db.DatabaseErrorFmt(ResStr("SDuplicateDatabaseName"), new object[] { Name }, null);
                        }
                        E.Free();
                    }
                }
            }
        }
        #endregion Public Methods

        /// <summary>
        /// Forces the DBTables static initializer to run before any TDatabase is used, since the
        /// constructor relies on DBTables.DefaultSession.
        /// </summary>
        static TDatabase()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBTables).TypeHandle);
        }
    }
}

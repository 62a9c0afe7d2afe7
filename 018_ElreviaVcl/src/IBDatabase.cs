// The IBX unit IBDatabase: TIBDatabase (an attachment through isc_attach_database), TIBTransaction
// (isc_start_multiple / commit / rollback) and TIBBase, the link of a statement or data set to both.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.IBDatabase")]
	public partial class TIBDatabase : TComponent
	{
		internal IGDSLibrary FGDSLibrary;
		/// <summary>Native cell holding the isc_db_handle; Handle is its address.</summary>
		internal IntPtr FHandle;
		internal string FDatabaseName = "";
		internal TStrings FParams = new TStringList();
		internal bool FLoginPrompt = true;
		internal int FSQLDialect = 3;
		internal int FDBSQLDialect;
		internal TIBTransaction FDefaultTransaction;
		internal TIBTransaction FInternalTransaction;
		internal List<TIBTransaction> FTransactions = new List<TIBTransaction>();
		internal List<TIBBase> FSQLObjects = new List<TIBBase>();
		internal TIBDatabaseLoginEvent FOnLogin;
		internal bool FAllowStreamedConnected = true;

		public TIBDatabase(Component AOwner) : base(AOwner)
		{
			FGDSLibrary = IBIntf.GetGDSLibrary();
			FHandle = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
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
				if (Connected)
					InternalClose(true);
				foreach (TIBBase B in FSQLObjects.ToArray())
					B.DoDatabaseFree();
				foreach (TIBTransaction T in FTransactions.ToArray())
					T.RemoveDatabase(this);
				if (FInternalTransaction != null)
					FInternalTransaction.Free();
				FInternalTransaction = null;
				Marshal.FreeHGlobal(FHandle);
				FHandle = IntPtr.Zero;
			}
		}

		/// <summary>Address of the database handle.</summary>
		public IntPtr Handle { get { return FHandle; } }
		public bool HandleIsSet { get { return FHandle != IntPtr.Zero && Marshal.ReadInt32(FHandle) != 0; } }

		public string DatabaseName
		{
			get { return FDatabaseName; }
			set
			{
				if (FDatabaseName != value)
				{
					CheckInactive();
					FDatabaseName = value;
				}
			}
		}

		public TStrings Params { get { return FParams; } set { FParams.Assign(value); } }
		/// <summary>There is no login dialog here: with LoginPrompt the OnLogin handler may fill the parameters.</summary>
		public bool LoginPrompt { get { return FLoginPrompt; } set { FLoginPrompt = value; } }
		public TIBDatabaseLoginEvent OnLogin { get { return FOnLogin; } set { FOnLogin = value; } }
		/// <summary>Whether a data set streamed as active may connect the database while loading.</summary>
		public bool AllowStreamedConnected { get { return FAllowStreamedConnected; } set { FAllowStreamedConnected = value; } }
		public int SQLDialect { get { return FSQLDialect; } set { FSQLDialect = value; } }

		public bool Connected
		{
			get { return HandleIsSet; }
			set
			{
				if (value)
					Open();
				else
					Close();
			}
		}

		public TIBTransaction DefaultTransaction
		{
			get { return FDefaultTransaction; }
			set
			{
				if (value != null && !FTransactions.Contains(value))
					AddTransaction(value);
				FDefaultTransaction = value;
			}
		}

		internal void AddTransaction(TIBTransaction TR)
		{
			if (!FTransactions.Contains(TR))
				FTransactions.Add(TR);
			if (!TR.FDatabases.Contains(this))
				TR.AddDatabase(this);
		}

		internal void RemoveTransaction(TIBTransaction TR)
		{
			FTransactions.Remove(TR);
			if (FDefaultTransaction == TR)
				FDefaultTransaction = null;
		}

		public void CheckActive()
		{
			if (!Connected)
				IB.IBError(TIBClientError.ibxeDatabaseClosed, new object[] { null });
		}

		public void CheckInactive()
		{
			if (Connected)
				IB.IBError(TIBClientError.ibxeDatabaseOpen, new object[] { null });
		}

		/// <summary>The DPB from Params (user_name, password, lc_ctype, sql_role_name).</summary>
		byte[] GenerateDPB()
		{
			List<byte> DPB = new List<byte>();
			DPB.Add(IBHeader.isc_dpb_version1);
			for (int i = 0; i < FParams.Count; i++)
			{
				string Line = FParams[i];
				int Eq = Line.IndexOf('=');
				string Name = (Eq < 0 ? Line : Line.Substring(0, Eq)).Trim().ToLowerInvariant();
				string Value = Eq < 0 ? "" : Line.Substring(Eq + 1);
				if (Name.StartsWith("isc_dpb_"))
					Name = Name.Substring(8);
				int Code;
				switch (Name)
				{
					case "user_name": Code = IBHeader.isc_dpb_user_name; break;
					case "password": Code = IBHeader.isc_dpb_password; break;
					case "lc_ctype": Code = IBHeader.isc_dpb_lc_ctype; break;
					case "sql_role_name": Code = IBHeader.isc_dpb_sql_role_name; break;
					case "":
						continue;
					default:
						IB.IBError(TIBClientError.ibxeDPBConstantUnknownEx, new object[] { Name });
						continue;
				}
				byte[] B = Encoding.Default.GetBytes(Value);
				DPB.Add((byte)Code);
				DPB.Add((byte)B.Length);
				DPB.AddRange(B);
			}
			DPB.Add(IBHeader.isc_dpb_sql_dialect);
			DPB.Add(4);
			DPB.AddRange(BitConverter.GetBytes(FSQLDialect));
			return DPB.ToArray();
		}

		public void Open()
		{
			if (Connected)
				return;
			if (FDatabaseName == "")
				IB.IBError(TIBClientError.ibxeDatabaseNameMissing, new object[] { null });
			if (FLoginPrompt && FOnLogin != null)
			{
				TStrings LoginParams = new TStringList();
				LoginParams.Assign(FParams);
				FOnLogin(this, LoginParams);
				FParams.Assign(LoginParams);
			}
			FGDSLibrary.CheckIBLoaded();
			byte[] DPB = GenerateDPB();
			byte[] Name = Encoding.Default.GetBytes(FDatabaseName);
			IntPtr PName = Marshal.AllocHGlobal(Name.Length + 1);
			IntPtr PDPB = Marshal.AllocHGlobal(DPB.Length);
			try
			{
				Marshal.Copy(Name, 0, PName, Name.Length);
				Marshal.WriteByte(PName, Name.Length, 0);
				Marshal.Copy(DPB, 0, PDPB, DPB.Length);
				if (FGDSLibrary.isc_attach_database(IB.StatusVector, (short)Name.Length, PName, FHandle, (short)DPB.Length, PDPB) > 0)
				{
					Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
					IB.IBDataBaseError();
				}
			}
			finally
			{
				Marshal.FreeHGlobal(PName);
				Marshal.FreeHGlobal(PDPB);
			}
			FDBSQLDialect = GetInfoInteger(IBHeader.isc_info_db_sql_dialect);
			if (FDBSQLDialect > 0 && FDBSQLDialect < FSQLDialect)
				FSQLDialect = FDBSQLDialect;
			IBSQLMonitor.MonitorHook().DBConnect(this);
		}

		public void Close()
		{
			if (Connected)
				InternalClose(false);
		}

		/// <summary>Ends the transactions (their default action), closes the statements and data sets, detaches.</summary>
		internal void InternalClose(bool Force)
		{
			CheckActive();
			foreach (TIBTransaction T in FTransactions.ToArray())
			{
				try
				{
					if (T.InTransaction)
						T.EndTransaction(Force ? TIBTransactionAction.TARollback : T.DefaultAction, Force);
				}
				catch (Exception)
				{
					if (!Force)
						throw;
				}
			}
			if (FInternalTransaction != null && FInternalTransaction.InTransaction)
				FInternalTransaction.EndTransaction(TIBTransactionAction.TACommit, true);
			foreach (TIBBase B in FSQLObjects.ToArray())
				B.DoBeforeDatabaseDisconnect();
			if (FGDSLibrary.isc_detach_database(IB.StatusVector, FHandle) > 0 && !Force)
				IB.IBDataBaseError();
			Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
			foreach (TIBBase B in FSQLObjects.ToArray())
				B.DoAfterDatabaseDisconnect();
			IBSQLMonitor.MonitorHook().DBDisconnect(this);
		}

		/// <summary>One integer item of isc_database_info.</summary>
		internal int GetInfoInteger(int Item)
		{
			IntPtr Items = Marshal.AllocHGlobal(2);
			IntPtr Buffer = Marshal.AllocHGlobal(32);
			try
			{
				Marshal.WriteByte(Items, (byte)Item);
				Marshal.WriteByte(Items, 1, IBHeader.isc_info_end);
				IB.Call(FGDSLibrary.isc_database_info(IB.StatusVector, FHandle, 2, Items, 32, Buffer), true);
				if (Marshal.ReadByte(Buffer) != Item)
					return 0;
				int Len = Marshal.ReadByte(Buffer, 1) | (Marshal.ReadByte(Buffer, 2) << 8);
				int Result = 0;
				for (int i = 0; i < Len; i++)
					Result |= Marshal.ReadByte(Buffer, 3 + i) << (8 * i);
				return Result;
			}
			finally
			{
				Marshal.FreeHGlobal(Items);
				Marshal.FreeHGlobal(Buffer);
			}
		}

		/// <summary>Runs a one-row metadata query in the internal transaction; true when Column is not null.</summary>
		bool MetadataNotNull(string SQLText, string Column, string Relation, string Field)
		{
			CheckActive();
			if (FInternalTransaction == null)
			{
				FInternalTransaction = new TIBTransaction(null);
				FInternalTransaction.Params.Add("read_committed");
				FInternalTransaction.Params.Add("rec_version");
				FInternalTransaction.Params.Add("nowait");
				FInternalTransaction.DefaultDatabase = this;
			}
			if (!FInternalTransaction.InTransaction)
				FInternalTransaction.StartTransaction();
			TIBSQL Query = new TIBSQL(null);
			try
			{
				Query.Database = this;
				Query.Transaction = FInternalTransaction;
				Query.SQL.Text = SQLText;
				Query.Params.ByName("RELATION").AsString = Relation;
				Query.Params.ByName("FIELDNAME").AsString = Field;
				Query.ExecQuery();
				return !Query.Eof && !Query.FieldByName(Column).IsNull;
			}
			finally
			{
				Query.Free();
			}
		}

		public bool Has_COMPUTED_BLR(string Relation, string Field)
		{
			return MetadataNotNull("select f.RDB$COMPUTED_BLR from RDB$RELATION_FIELDS r, RDB$FIELDS f " +
				"where r.RDB$RELATION_NAME = :RELATION and r.RDB$FIELD_NAME = :FIELDNAME and r.RDB$FIELD_SOURCE = f.RDB$FIELD_NAME",
				"RDB$COMPUTED_BLR", Relation, Field);
		}

		public bool Has_DEFAULT_VALUE(string Relation, string Field)
		{
			return MetadataNotNull("select RDB$DEFAULT_VALUE from RDB$RELATION_FIELDS " +
				"where RDB$RELATION_NAME = :RELATION and RDB$FIELD_NAME = :FIELDNAME",
				"RDB$DEFAULT_VALUE", Relation, Field);
		}

		/// <summary>Whether the column belongs to the relation's primary key.</summary>
		public bool In_Key(string Relation, string Field)
		{
			return MetadataNotNull("select s.RDB$FIELD_NAME from RDB$RELATION_CONSTRAINTS c, RDB$INDEX_SEGMENTS s " +
				"where c.RDB$RELATION_NAME = :RELATION and c.RDB$CONSTRAINT_TYPE = 'PRIMARY KEY' " +
				"and c.RDB$INDEX_NAME = s.RDB$INDEX_NAME and s.RDB$FIELD_NAME = :FIELDNAME",
				"RDB$FIELD_NAME", Relation, Field);
		}
	}

	[TUnitName("Elrevia.Vcl.IBDatabase")]
	public partial class TIBTransaction : TComponent
	{
		internal IGDSLibrary FGDSLibrary;
		/// <summary>Native cell holding the isc_tr_handle; Handle is its address.</summary>
		internal IntPtr FHandle;
		internal List<TIBDatabase> FDatabases = new List<TIBDatabase>();
		internal List<TIBBase> FSQLObjects = new List<TIBBase>();
		internal TStrings FParams = new TStringList();
		internal TIBTransactionAction FDefaultAction = TIBTransactionAction.TACommit;
		internal TAutoStopAction FAutoStopAction = TAutoStopAction.saNone;
		internal bool FAllowAutoStart = true;

		public TIBTransaction(Component AOwner) : base(AOwner)
		{
			FGDSLibrary = IBIntf.GetGDSLibrary();
			FHandle = Marshal.AllocHGlobal(IntPtr.Size);
			Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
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
				if (InTransaction)
					EndTransaction(TIBTransactionAction.TARollback, true);
				foreach (TIBBase B in FSQLObjects.ToArray())
					B.DoTransactionFree();
				foreach (TIBDatabase D in FDatabases.ToArray())
					D.RemoveTransaction(this);
				FDatabases.Clear();
				Marshal.FreeHGlobal(FHandle);
				FHandle = IntPtr.Zero;
			}
		}

		/// <summary>Address of the transaction handle.</summary>
		public IntPtr Handle { get { return FHandle; } }
		public bool InTransaction { get { return FHandle != IntPtr.Zero && Marshal.ReadInt32(FHandle) != 0; } }
		public bool Active { get { return InTransaction; } set { if (value && !InTransaction) StartTransaction(); else if (!value && InTransaction) Rollback(); } }
		public TStrings Params { get { return FParams; } set { FParams.Assign(value); } }
		public TIBTransactionAction DefaultAction { get { return FDefaultAction; } set { FDefaultAction = value; } }

		public TIBDatabase DefaultDatabase
		{
			get { return FDatabases.Count > 0 ? FDatabases[0] : null; }
			set
			{
				if (value != null && !FDatabases.Contains(value))
				{
					FDatabases.Insert(0, value);
					value.AddTransaction(this);
				}
			}
		}

		internal void AddDatabase(TIBDatabase db)
		{
			if (!FDatabases.Contains(db))
				FDatabases.Add(db);
			db.AddTransaction(this);
		}

		internal void RemoveDatabase(TIBDatabase db)
		{
			FDatabases.Remove(db);
		}

		public void CheckInTransaction()
		{
			if (!InTransaction)
				IB.IBError(TIBClientError.ibxeNotInTransaction, new object[] { null });
		}

		public void CheckNotInTransaction()
		{
			if (InTransaction)
				IB.IBError(TIBClientError.ibxeInTransaction, new object[] { null });
		}

		/// <summary>The TPB from Params (read_committed, rec_version, nowait, concurrency...).</summary>
		byte[] GenerateTPB()
		{
			if (FParams.Count == 0)
				return new byte[0];
			List<byte> TPB = new List<byte> { IBHeader.isc_tpb_version3 };
			for (int i = 0; i < FParams.Count; i++)
			{
				string Name = FParams[i].Trim().ToLowerInvariant();
				if (Name.StartsWith("isc_tpb_"))
					Name = Name.Substring(8);
				switch (Name)
				{
					case "consistency": TPB.Add(1); break;
					case "concurrency": TPB.Add(2); break;
					case "wait": TPB.Add(6); break;
					case "nowait": TPB.Add(7); break;
					case "read": TPB.Add(8); break;
					case "write": TPB.Add(9); break;
					case "read_committed": TPB.Add(15); break;
					case "rec_version": TPB.Add(17); break;
					case "no_rec_version": TPB.Add(18); break;
					case "": break;
					default:
						IB.IBError(TIBClientError.ibxeTPBConstantUnknownEx, new object[] { Name });
						break;
				}
			}
			return TPB.ToArray();
		}

		public void StartTransaction()
		{
			CheckNotInTransaction();
			if (FDatabases.Count == 0)
				IB.IBError(TIBClientError.ibxeNoDatabasesInTransaction, new object[] { null });
			foreach (TIBDatabase D in FDatabases)
				D.CheckActive();
			byte[] TPB = GenerateTPB();
			int ps = IntPtr.Size;
			IntPtr PTPB = Marshal.AllocHGlobal(System.Math.Max(TPB.Length, 1));
			IntPtr TEB = Marshal.AllocHGlobal(3 * ps * FDatabases.Count);
			try
			{
				Marshal.Copy(TPB, 0, PTPB, TPB.Length);
				for (int i = 0; i < FDatabases.Count; i++)
				{
					Marshal.WriteIntPtr(TEB, i * 3 * ps, FDatabases[i].Handle);
					Marshal.WriteIntPtr(TEB, i * 3 * ps + ps, IntPtr.Zero);
					Marshal.WriteInt32(TEB, i * 3 * ps + ps, TPB.Length);
					Marshal.WriteIntPtr(TEB, i * 3 * ps + 2 * ps, TPB.Length > 0 ? PTPB : IntPtr.Zero);
				}
				IB.Call(FGDSLibrary.isc_start_multiple(IB.StatusVector, FHandle, (short)FDatabases.Count, TEB), true);
			}
			finally
			{
				Marshal.FreeHGlobal(PTPB);
				Marshal.FreeHGlobal(TEB);
			}
			IBSQLMonitor.MonitorHook().TRStart(this);
		}

		/// <summary>Tells the linked statements and data sets, then commits or rolls back.</summary>
		internal void EndTransaction(TIBTransactionAction Action, bool Force)
		{
			CheckInTransaction();
			if (Action == TIBTransactionAction.TACommit || Action == TIBTransactionAction.TARollback)
				foreach (TIBBase B in FSQLObjects.ToArray())
					B.DoBeforeTransactionEnd();
			int Status;
			switch (Action)
			{
				case TIBTransactionAction.TACommit:
					Status = FGDSLibrary.isc_commit_transaction(IB.StatusVector, FHandle);
					break;
				case TIBTransactionAction.TARollback:
					Status = FGDSLibrary.isc_rollback_transaction(IB.StatusVector, FHandle);
					break;
				case TIBTransactionAction.TACommitRetaining:
					Status = FGDSLibrary.isc_commit_retaining(IB.StatusVector, FHandle);
					break;
				default:
					Status = FGDSLibrary.isc_rollback_retaining(IB.StatusVector, FHandle);
					break;
			}
			if (Status > 0)
			{
				if (!Force)
					IB.IBDataBaseError();
				Marshal.WriteIntPtr(FHandle, IntPtr.Zero);
			}
			if (Action == TIBTransactionAction.TACommit || Action == TIBTransactionAction.TARollback)
				foreach (TIBBase B in FSQLObjects.ToArray())
					B.DoAfterTransactionEnd();
			IBSQLMonitor.MonitorHook().TREnd(this, Action);
		}

		public void Commit() { EndTransaction(TIBTransactionAction.TACommit, false); }
		public void Rollback() { EndTransaction(TIBTransactionAction.TARollback, false); }
		public void CommitRetaining() { EndTransaction(TIBTransactionAction.TACommitRetaining, false); }
		public void RollbackRetaining() { EndTransaction(TIBTransactionAction.TARollbackRetaining, false); }

		/// <summary>Starts a transaction for a statement that needs one, when auto start is allowed.</summary>
		public void AutoStartTransaction()
		{
			if (FAllowAutoStart && !InTransaction)
				StartTransaction();
		}

		/// <summary>With an AutoStopAction, ends the transaction once no linked data set is open.</summary>
		public void CheckAutoStop()
		{
			if (FAutoStopAction == TAutoStopAction.saNone || !InTransaction)
				return;
			foreach (TIBBase B in FSQLObjects)
				if (B.Owner is TIBCustomDataSet && ((TIBCustomDataSet)B.Owner).Active)
					return;
			EndTransaction((TIBTransactionAction)((int)FAutoStopAction - 1), false);
		}
	}

	/// <summary>Links a statement or data set to its database and transaction and relays their events.</summary>
	[TUnitName("Elrevia.Vcl.IBDatabase")]
	public partial class TIBBase
	{
		internal object FOwner;
		internal TIBDatabase FDatabase;
		internal TIBTransaction FTransaction;
		internal TNotifyEvent FBeforeDatabaseDisconnect, FAfterDatabaseDisconnect, FOnDatabaseFree;
		internal TNotifyEvent FBeforeTransactionEnd, FAfterTransactionEnd, FOnTransactionFree;

		public TIBBase(object AOwner) { FOwner = AOwner; }

		public void Free()
		{
			Database = null;
			Transaction = null;
		}

		public object Owner { get { return FOwner; } }

		public TIBDatabase Database
		{
			get { return FDatabase; }
			set
			{
				if (FDatabase == value)
					return;
				if (FDatabase != null)
					FDatabase.FSQLObjects.Remove(this);
				FDatabase = value;
				if (FDatabase != null)
				{
					FDatabase.FSQLObjects.Add(this);
					if (FTransaction == null)
						Transaction = FDatabase.DefaultTransaction;
				}
			}
		}

		public TIBTransaction Transaction
		{
			get { return FTransaction; }
			set
			{
				if (FTransaction == value)
					return;
				if (FTransaction != null)
					FTransaction.FSQLObjects.Remove(this);
				FTransaction = value;
				if (FTransaction != null)
				{
					FTransaction.FSQLObjects.Add(this);
					if (FDatabase == null)
						Database = FTransaction.DefaultDatabase;
				}
			}
		}

		public IntPtr DBHandle { get { return FDatabase == null ? IntPtr.Zero : FDatabase.Handle; } }
		public IntPtr TRHandle { get { return FTransaction == null ? IntPtr.Zero : FTransaction.Handle; } }

		public void CheckDatabase()
		{
			if (FDatabase == null)
				IB.IBError(TIBClientError.ibxeDatabaseNotAssigned, new object[] { null });
			FDatabase.CheckActive();
		}

		public void CheckTransaction()
		{
			if (FTransaction == null)
				IB.IBError(TIBClientError.ibxeTransactionNotAssigned, new object[] { null });
			FTransaction.CheckInTransaction();
		}

		public void set_BeforeDatabaseDisconnect(TNotifyEvent Value) { FBeforeDatabaseDisconnect = Value; }
		public void set_AfterDatabaseDisconnect(TNotifyEvent Value) { FAfterDatabaseDisconnect = Value; }
		public void set_OnDatabaseFree(TNotifyEvent Value) { FOnDatabaseFree = Value; }
		public void set_BeforeTransactionEnd(TNotifyEvent Value) { FBeforeTransactionEnd = Value; }
		public void set_AfterTransactionEnd(TNotifyEvent Value) { FAfterTransactionEnd = Value; }
		public void set_OnTransactionFree(TNotifyEvent Value) { FOnTransactionFree = Value; }

		internal void DoBeforeDatabaseDisconnect() { if (FBeforeDatabaseDisconnect != null) FBeforeDatabaseDisconnect(FOwner); }
		internal void DoAfterDatabaseDisconnect() { if (FAfterDatabaseDisconnect != null) FAfterDatabaseDisconnect(FOwner); }
		internal void DoDatabaseFree()
		{
			if (FOnDatabaseFree != null)
				FOnDatabaseFree(FOwner);
			FDatabase = null;
		}
		internal void DoBeforeTransactionEnd() { if (FBeforeTransactionEnd != null) FBeforeTransactionEnd(FOwner); }
		internal void DoAfterTransactionEnd() { if (FAfterTransactionEnd != null) FAfterTransactionEnd(FOwner); }
		internal void DoTransactionFree()
		{
			if (FOnTransactionFree != null)
				FOnTransactionFree(FOwner);
			FTransaction = null;
		}
	}

	/// <summary>Database information through isc_database_info.</summary>
	[TUnitName("Elrevia.Vcl.IBDatabaseInfo")]
	public partial class TIBDatabaseInfo : TComponent
	{
		internal TIBDatabase FDatabase;

		public TIBDatabaseInfo(Component AOwner) : base(AOwner) { }

		public TIBDatabase Database { get { return FDatabase; } set { FDatabase = value; } }

		public int ODSMajorVersion { get { FDatabase.CheckActive(); return FDatabase.GetInfoInteger(IBHeader.isc_info_ods_version); } }
		public int ODSMinorVersion { get { FDatabase.CheckActive(); return FDatabase.GetInfoInteger(IBHeader.isc_info_ods_minor_version); } }

		/// <summary>The on-disk structure version as major.minor, e.g. 12.0 for Firebird 3.</summary>
		public double FullODS
		{
			get { return ODSMajorVersion + ODSMinorVersion / 10.0; }
		}
	}
}

// Replacement of the VCL unit Db (connection and link part): TCustomConnection, TDataSource, TDataLink and the
// master/detail links.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>TCustomConnection: a connection with its clients (data sets), connect events and login prompt.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TCustomConnection : TComponent
	{
		protected internal bool Disposed_;
		internal readonly List<object> FClients = new List<object>();
		internal readonly List<TDataSet> FDataSets = new List<TDataSet>();
		internal readonly Dictionary<object, TConnectChangeEvent> FConnectEvents = new Dictionary<object, TConnectChangeEvent>();
		internal bool FLoginPrompt, FStreamedConnected;
		internal TNotifyEvent FAfterConnect, FAfterDisconnect, FBeforeConnect, FBeforeDisconnect;
		internal TLoginEvent FOnLogin;

		public TCustomConnection(Component AOwner) : base(AOwner) { }

		protected override void Dispose(bool disposing)
		{
			if (disposing) Destroy();
			base.Dispose(disposing);
		}

		public virtual void Destroy()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
				TComponentHelper.Destroying(this);
				ClearConnectionUsers();
			}
		}

		protected internal void Destroying() { TComponentHelper.Destroying(this); }

		/// <summary>Detaches every client; data sets are closed first.</summary>
		protected internal void ClearConnectionUsers()
		{
			foreach (object C in FClients.ToArray())
			{
				TDataSet DS = C as TDataSet;
				if (DS != null) DS.Close();
				UnRegisterClient(C);
			}
		}

		public void Open() { Connected = true; }
		public void Close() { Connected = false; }

		public bool Connected { get { return GetConnected(); } set { SetConnected(value); } }
		protected internal bool StreamedConnected { get { return FStreamedConnected; } set { FStreamedConnected = value; } }
		public bool LoginPrompt { get { return FLoginPrompt; } set { FLoginPrompt = value; } }

		protected internal virtual bool GetConnected() { return false; }

		protected internal virtual void SetConnected(bool Value)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0 && Value)
			{
				FStreamedConnected = true;
				return;
			}
			if (Value == GetConnected()) return;
			if (Value)
			{
				if (FBeforeConnect != null) FBeforeConnect(this);
				DoConnect();
				SendConnectEvent(true);
				if (FAfterConnect != null) FAfterConnect(this);
			}
			else
			{
				if (FBeforeDisconnect != null) FBeforeDisconnect(this);
				SendConnectEvent(false);
				DoDisconnect();
				if (FAfterDisconnect != null) FAfterDisconnect(this);
			}
		}

		protected internal virtual void DoConnect() { }
		protected internal virtual void DoDisconnect() { }

		protected internal override void Loaded()
		{
			base.Loaded();
			try
			{
				if (FStreamedConnected) SetConnected(true);
			}
			catch (Exception)
			{
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) throw;
			}
		}

		protected internal void SendConnectEvent(bool Connecting)
		{
			foreach (object C in FClients.ToArray())
			{
				TConnectChangeEvent E;
				if (FConnectEvents.TryGetValue(C, out E) && E != null) E(this, Connecting);
				TDataSet DS = C as TDataSet;
				if (DS != null) DS.DataEvent(TDataEvent.deConnectChange, Connecting);
			}
		}

		protected internal virtual void RegisterClient(object Client, TConnectChangeEvent Event = null)
		{
			if (FClients.Contains(Client)) return;
			FClients.Add(Client);
			if (Client is TDataSet) FDataSets.Add((TDataSet)Client);
			if (Event != null) FConnectEvents[Client] = Event;
		}

		protected internal virtual void UnRegisterClient(object Client)
		{
			FClients.Remove(Client);
			if (Client is TDataSet) FDataSets.Remove((TDataSet)Client);
			FConnectEvents.Remove(Client);
		}

		/// <summary>RegisterClient / UnRegisterClient for the classes of a connection's own unit (Delphi's unit-wide access)
		/// that live in another assembly than this class.</summary>
		public void ConnectClient(object Client, TConnectChangeEvent Event) { RegisterClient(Client, Event); }
		public void DisconnectClient(object Client) { UnRegisterClient(Client); }

		/// <summary>Closes every data set of this connection.</summary>
		protected internal void CloseDataSets()
		{
			foreach (TDataSet DS in FDataSets.ToArray()) DS.Close();
		}

		public int DataSetCount { get { return GetDataSetCount(); } }
		protected internal virtual int GetDataSetCount() { return FDataSets.Count; }
		protected internal virtual TDataSet GetDataSet(int Index) { return FDataSets[Index]; }
		public TDataSet get_DataSets(int Index) { return GetDataSet(Index); }

		public TNotifyEvent AfterConnect { get { return FAfterConnect; } set { FAfterConnect = value; } }
		public TNotifyEvent AfterDisconnect { get { return FAfterDisconnect; } set { FAfterDisconnect = value; } }
		public TNotifyEvent BeforeConnect { get { return FBeforeConnect; } set { FBeforeConnect = value; } }
		public TNotifyEvent BeforeDisconnect { get { return FBeforeDisconnect; } set { FBeforeDisconnect = value; } }
		public TLoginEvent OnLogin { get { return FOnLogin; } set { FOnLogin = value; } }
	}

	/// <summary>TDataSource: links data-aware consumers (data links) to a data set.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDataSource : TComponent
	{
		internal TDataSet FDataSet;
		internal readonly List<TDataLink> FDataLinks = new List<TDataLink>();
		internal bool FEnabled = true, FAutoEdit = true;
		internal TDataSetState FState = TDataSetState.dsInactive;
		internal TNotifyEvent FOnStateChange, FOnDataChange, FOnUpdateData;

		public TDataSource(Component AOwner) : base(AOwner) { }

		public TDataSet DataSet
		{
			get { return FDataSet; }
			set
			{
				if (value == FDataSet) return;
				if (value != null && value.IsLinkedTo(this)) Db.DatabaseError(DBConsts.SCircularDataLink, this);
				if (FDataSet != null) FDataSet.FDataSources.Remove(this);
				FDataSet = value;
				if (FDataSet != null) { FDataSet.FDataSources.Add(this); FDataSet.UpdateBufferCount(); }
				NotifyDataLinks();
			}
		}
		public bool Enabled { get { return FEnabled; } set { FEnabled = value; NotifyDataLinks(); } }
		public bool AutoEdit { get { return FAutoEdit; } set { FAutoEdit = value; } }
		public TDataSetState State { get { return FDataSet == null || !FEnabled ? TDataSetState.dsInactive : FDataSet.State; } }
		public TNotifyEvent OnStateChange { get { return FOnStateChange; } set { FOnStateChange = value; } }
		public TNotifyEvent OnDataChange { get { return FOnDataChange; } set { FOnDataChange = value; } }
		public TNotifyEvent OnUpdateData { get { return FOnUpdateData; } set { FOnUpdateData = value; } }

		public bool IsLinkedTo(TDataSet DataSet)
		{
			TDataSource S = this;
			while (S != null && S.FDataSet != null)
			{
				if (S.FDataSet == DataSet) return true;
				S = S.FDataSet.GetDataSource();
			}
			return false;
		}

		public void Edit() { if (FAutoEdit && State == TDataSetState.dsBrowse) FDataSet.Edit(); }

		internal void AddDataLink(TDataLink L) { FDataLinks.Add(L); if (FDataSet != null) FDataSet.UpdateBufferCount(); }
		internal void RemoveDataLink(TDataLink L) { FDataLinks.Remove(L); if (FDataSet != null) FDataSet.UpdateBufferCount(); }

		void NotifyDataLinks()
		{
			foreach (TDataLink L in FDataLinks.ToArray()) L.UpdateState();
		}

		internal void DataEvent(TDataEvent Event, object Info)
		{
			if (Event == TDataEvent.deUpdateState)
			{
				if (State != FState)
				{
					FState = State;
					foreach (TDataLink L in FDataLinks.ToArray()) L.UpdateState();
					if (FOnStateChange != null) FOnStateChange(this);
				}
			}
			else if (FEnabled)
			{
				foreach (TDataLink L in FDataLinks.ToArray()) L.DataEvent(Event, Info);
				if ((Event == TDataEvent.deFieldChange || Event == TDataEvent.deRecordChange || Event == TDataEvent.deDataSetChange ||
					Event == TDataEvent.deDataSetScroll || Event == TDataEvent.deLayoutChange) && FOnDataChange != null) FOnDataChange(this);
				else if (Event == TDataEvent.deUpdateRecord && FOnUpdateData != null) FOnUpdateData(this);
			}
		}
	}

	/// <summary>TDataLink: a consumer of a data source's events.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDataLink : TPersistent
	{
		protected internal bool Disposed_;
		internal TDataSource FDataSource;
		internal int FBufferCount = 1, FFirstRecord;
		internal bool FActive, FReadOnly, FEditing, FUpdating;

		public TDataLink() { }

		public TDataSource DataSource
		{
			get { return FDataSource; }
			set
			{
				if (value == FDataSource) return;
				if (FDataSource != null) FDataSource.RemoveDataLink(this);
				FDataSource = value;
				if (FDataSource != null) FDataSource.AddDataLink(this);
				UpdateState();
			}
		}
		public TDataSet DataSet { get { return FDataSource == null ? null : FDataSource.DataSet; } }
		public bool Active { get { return FActive; } }
		public bool Editing { get { return FEditing; } }
		public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; } }
		public int BufferCount { get { return FBufferCount; } set { FBufferCount = value; if (DataSet != null) DataSet.UpdateBufferCount(); } }
		public int ActiveRecord
		{
			get { TDataSet DS = DataSet; return DS == null ? 0 : DS.FActiveRecord - FFirstRecord; }
			set { TDataSet DS = DataSet; if (DS != null && DS.FState != TDataSetState.dsSetKey) DS.FActiveRecord = value + FFirstRecord; }
		}
		public int RecordCount { get { TDataSet DS = DataSet; return DS == null ? 0 : global::System.Math.Min(DS.FRecordCount, FBufferCount); } }

		internal void UpdateState()
		{
			bool NewActive = FDataSource != null && FDataSource.State != TDataSetState.dsInactive;
			if (NewActive != FActive)
			{
				FActive = NewActive;
				ActiveChanged();
			}
			bool NewEditing = FDataSource != null && (FDataSource.State == TDataSetState.dsEdit || FDataSource.State == TDataSetState.dsInsert || FDataSource.State == TDataSetState.dsSetKey) && !FReadOnly;
			if (NewEditing != FEditing) { FEditing = NewEditing; EditingChanged(); }
		}

		internal void DataEvent(TDataEvent Event, object Info)
		{
			switch (Event)
			{
				case TDataEvent.deFieldChange: case TDataEvent.deRecordChange:
					if (!FUpdating) RecordChanged(Info as TField);
					break;
				case TDataEvent.deDataSetChange: case TDataEvent.deDataSetScroll: case TDataEvent.deLayoutChange:
					if (Event == TDataEvent.deLayoutChange) LayoutChanged(); else if (Event == TDataEvent.deDataSetScroll) DataSetScrolled(Info is int ? (int)Info : 0); else DataSetChanged();
					break;
				case TDataEvent.deUpdateRecord: UpdateRecord(); break;
				case TDataEvent.deCheckBrowseMode: CheckBrowseMode(); break;
				case TDataEvent.deFocusControl: FocusControl(Info as TField); break;
			}
		}

		public void UpdateRecord()
		{
			FUpdating = true;
			try { UpdateData(); }
			finally { FUpdating = false; }
		}

		public bool Edit()
		{
			if (!FReadOnly && FDataSource != null) FDataSource.Edit();
			return FEditing;
		}

		protected internal virtual void ActiveChanged() { }
		protected internal virtual void EditingChanged() { }
		protected internal virtual void CheckBrowseMode() { }
		protected internal virtual void DataSetChanged() { RecordChanged(null); }
		protected internal virtual void DataSetScrolled(int Distance) { DataSetChanged(); }
		protected internal virtual void FocusControl(TField Field) { }
		protected internal virtual void LayoutChanged() { DataSetChanged(); }
		protected internal virtual void RecordChanged(TField Field) { }
		protected internal virtual void UpdateData() { }
		protected internal virtual TDataSet GetDetailDataSet() { return null; }

		public virtual void Free()
		{
			if (!Disposed_) { Disposed_ = true; DataSource = null; }
		}
	}

	/// <summary>TDetailDataLink: a data link whose owner is a detail data set.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDetailDataLink : TDataLink
	{
		public TDetailDataLink() { }
		public TDataSet DetailDataSet { get { return GetDetailDataSet(); } }
	}

	/// <summary>TMasterDataLink: the link from a detail data set to its master, over the master fields.</summary>
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TMasterDataLink : TDetailDataLink
	{
		internal TDataSet FDataSet;
		internal string FFieldNames = "";
		internal TList FFields = new TList();
		internal TNotifyEvent FOnMasterChange, FOnMasterDisable;

		public TMasterDataLink(TDataSet DataSet) { FDataSet = DataSet; }
		public string FieldNames { get { return FFieldNames; } set { FFieldNames = value ?? ""; UpdateFields(); } }
		public TList Fields { get { return FFields; } }
		public TNotifyEvent OnMasterChange { get { return FOnMasterChange; } set { FOnMasterChange = value; } }
		public TNotifyEvent OnMasterDisable { get { return FOnMasterDisable; } set { FOnMasterDisable = value; } }
		protected internal override TDataSet GetDetailDataSet() { return FDataSet; }

		void UpdateFields()
		{
			FFields.Clear();
			if (Active && FFieldNames != "")
			{
				int Pos = 1;
				while (Pos <= FFieldNames.Length) FFields.Add(DataSet.FieldByName(Db.ExtractFieldName(FFieldNames, ref Pos)));
			}
		}

		protected internal override void ActiveChanged()
		{
			UpdateFields();
			if (Active) { if (FOnMasterChange != null) FOnMasterChange(this); }
			else if (FOnMasterDisable != null) FOnMasterDisable(this);
		}

		protected internal override void LayoutChanged() { ActiveChanged(); }

		protected internal override void RecordChanged(TField Field)
		{
			if (DataSource != null && DataSource.State != TDataSetState.dsSetKey && FFields.Count > 0 && (Field == null || FFields.IndexOf(Field) >= 0))
				if (FOnMasterChange != null) FOnMasterChange(this);
		}

		protected internal override void CheckBrowseMode()
		{
			if (FDataSet != null && FDataSet.Active) FDataSet.CheckBrowseMode();
		}
	}
}

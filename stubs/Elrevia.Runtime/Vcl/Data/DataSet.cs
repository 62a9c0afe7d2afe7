// Replacement of the VCL unit Db (data set part): TDataSet with Delphi's record-buffer model (a window of record
// buffers filled through GetRecord, field values read through GetFieldData), and the provider (IProviderSupport) hooks.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Db")]
	public partial class TDataSet : TComponent
	{
		protected internal bool Disposed_;
		internal TFields FFields;
		internal TFieldDefs FFieldDefs;
		internal List<TDataSource> FDataSources = new List<TDataSource>();
		internal IntPtr[] FBuffers = new IntPtr[0];
		internal int FBufListSize, FBufferCount, FRecordCount, FActiveRecord, FCurrentRecord = -1;
		internal IntPtr FCalcBuffer;
		internal int FCalcFieldsSize, FRecordSize;
		internal bool FBOF = true, FEOF = true, FIsUniDirectional, FDefaultFields, FInternalOpenComplete, FFieldsChanged;
		internal bool FStreamedActive, FObjectView, FSparseArrays, FFiltered, FAutoCalcFields = true, FModified;
		internal int FDisableCount;
		internal TDataSetState FState = TDataSetState.dsInactive, FDisableState;
		internal TDataSetNotifyEvent FBeforeOpen, FAfterOpen, FBeforeClose, FAfterClose, FBeforeInsert, FAfterInsert,
			FBeforeEdit, FAfterEdit, FBeforePost, FAfterPost, FBeforeCancel, FAfterCancel, FBeforeDelete, FAfterDelete,
			FBeforeScroll, FAfterScroll, FBeforeRefresh, FAfterRefresh, FOnCalcFields, FOnNewRecord;
		internal TDataSetErrorEvent FOnPostError, FOnEditError, FOnDeleteError;
		internal TFilterRecordEvent FOnFilterRecord;
		internal string FFilterText = "";

		public TDataSet(Component AOwner) : base(AOwner)
		{
			FFields = new TFields(this);
			FFieldDefs = new TFieldDefs(this);
		}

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
				try { Close(); } catch (Exception) { }
				foreach (TDataSource S in FDataSources.ToArray()) S.DataSet = null;
				DestroyFields();
				SetBufListSize(0);
				FBuffers = new IntPtr[0];
			}
		}

		protected internal void Destroying() { TComponentHelper.Destroying(this); }

		protected internal override void Loaded()
		{
			base.Loaded();
			if (FStreamedActive) Active = true;
		}
		protected internal override void Notification(Component AComponent, TOperation Operation) { base.Notification(AComponent, Operation); }
		protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }

		// ---- state ----
		public TDataSetState State { get { return FState; } }
		public bool Active { get { return FState != TDataSetState.dsInactive && FState != TDataSetState.dsOpening; } set { SetActive(value); } }
		public bool Bof { get { return FBOF; } }
		public bool Eof { get { return FEOF; } }
		public bool BOF { get { return FBOF; } }
		public bool EOF { get { return FEOF; } }
		public bool Modified { get { return FModified; } }
		public bool IsUniDirectional { get { return FIsUniDirectional; } }
		public bool DefaultFields { get { return FDefaultFields; } }
		public TFields Fields { get { return FFields; } }
		public TFieldDefs FieldDefs { get { return FFieldDefs; } set { FFieldDefs.Assign(value); } }
		public int FieldCount { get { return FFields.Count; } }
		public bool ObjectView { get { return FObjectView; } set { FObjectView = value; } }
		public bool SparseArrays { get { return FSparseArrays; } set { FSparseArrays = value; } }
		public bool AutoCalcFields { get { return FAutoCalcFields; } set { FAutoCalcFields = value; } }
		public int CalcFieldsSize { get { return FCalcFieldsSize; } }
		public int RecordSize { get { return GetRecordSize(); } }
		public int RecordCount { get { CheckActive(); return GetRecordCount(); } }
		public int RecNo { get { return GetRecNo(); } set { SetRecNo(value); } }
		public bool CanModify { get { return GetCanModify(); } }
		public TDataSource DataSource { get { return GetDataSource(); } }
		public int BufferCount { get { return FBufferCount; } }
		public bool Filtered { get { return FFiltered; } set { FFiltered = value; } }
		public string Filter { get { return FFilterText; } set { FFilterText = value ?? ""; } }
		protected internal int ActiveRecord { get { return FActiveRecord; } }
		protected internal int CurrentRecord { get { return FCurrentRecord; } }
		protected internal IntPtr[] Buffers { get { return FBuffers; } }
		protected internal IntPtr CalcBuffer { get { return FCalcBuffer; } }
		protected internal int BufListSize { get { return FBufListSize; } }

		protected internal IntPtr ActiveBuffer()
		{
			return FActiveRecord >= 0 && FActiveRecord < FBuffers.Length ? FBuffers[FActiveRecord] : IntPtr.Zero;
		}
		protected internal IntPtr TempBuffer() { return FRecordCount < FBuffers.Length ? FBuffers[FRecordCount] : IntPtr.Zero; }
		public bool IsEmpty() { return FActiveRecord >= FRecordCount && FState != TDataSetState.dsInsert; }

		protected internal void SetUniDirectional(bool Value) { FIsUniDirectional = Value; }

		protected internal void SetState(TDataSetState Value)
		{
			if (FState != Value)
			{
				FState = Value;
				FModified = false;
				DataEvent(TDataEvent.deUpdateState, null);
			}
		}

		protected internal TDataSetState SetTempState(TDataSetState Value)
		{
			TDataSetState Result = FState;
			FState = Value;
			FDisableCount++;
			return Result;
		}

		protected internal void RestoreState(TDataSetState Value)
		{
			FState = Value;
			FDisableCount--;
		}

		// ---- open / close ----
		protected internal virtual void SetActive(bool Value)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0)
			{
				FStreamedActive = Value;
				return;
			}
			if (Active == Value) return;
			if (Value)
			{
				DoBeforeOpen();
				try
				{
					OpenCursor(false);
				}
				finally
				{
					if (FState != TDataSetState.dsOpening) OpenCursorComplete();
				}
			}
			else
			{
				bool Destroying = (TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) != 0;
				if (!Destroying) DoBeforeClose();
				SetState(TDataSetState.dsInactive);
				CloseCursor();
				if (!Destroying) DoAfterClose();
			}
		}

		public void Open() { Active = true; }
		public void Close() { Active = false; }

		protected internal virtual void OpenCursor(bool InfoQuery)
		{
			if (InfoQuery) InternalInitFieldDefs();
			else if (FState != TDataSetState.dsOpening) DoInternalOpen();
		}

		protected internal void OpenCursorComplete()
		{
			try
			{
				if (FState == TDataSetState.dsOpening) DoInternalOpen();
			}
			finally
			{
				if (FInternalOpenComplete)
				{
					SetState(TDataSetState.dsBrowse);
					DoAfterOpen();
					if (!IsEmpty()) DoAfterScroll();
				}
				else
				{
					SetState(TDataSetState.dsInactive);
					CloseCursor();
				}
			}
		}

		protected internal void DoInternalOpen()
		{
			FInternalOpenComplete = false;
			FDefaultFields = FieldCount == 0;
			InternalOpen();
			FInternalOpenComplete = true;
			UpdateBufferCount();
			FBOF = true;
		}

		protected internal virtual void CloseCursor()
		{
			FInternalOpenComplete = false;
			SetBufferCount(0);
			ClearBuffers();
			if (IsCursorOpen() || FDefaultFields || FState == TDataSetState.dsInactive) InternalClose();
		}

		protected internal virtual void Disconnect() { Close(); }

		/// <summary>Reads the field definitions: from the open cursor, else by opening the cursor for them only.</summary>
		protected internal void InitFieldDefs()
		{
			if (IsCursorOpen()) InternalInitFieldDefs();
			else
			{
				try { OpenCursor(true); }
				finally { CloseCursor(); }
			}
		}

		protected internal void CheckActive() { if (FState == TDataSetState.dsInactive) Db.DatabaseError(DBConsts.SDataSetClosed, this); }
		protected internal void CheckInactive()
		{
			if (Active)
			{
				if ((TComponentHelper.get_ComponentState(this) & (TComponentState.csUpdating | TComponentState.csDesigning)) != 0) Close();
				else Db.DatabaseError(DBConsts.SDataSetOpen, this);
			}
		}
		protected internal void CheckBiDirectional() { if (FIsUniDirectional) Db.DatabaseError(DBConsts.SDataSetUnidirectional, this); }
		protected internal virtual void CheckBrowseMode()
		{
			CheckActive();
			DataEvent(TDataEvent.deCheckBrowseMode, null);
			switch (FState)
			{
				case TDataSetState.dsEdit:
				case TDataSetState.dsInsert:
					UpdateRecord();
					if (FModified) Post(); else Cancel();
					break;
				case TDataSetState.dsSetKey:
					Post();
					break;
			}
		}
		protected internal void CheckCanModify() { if (!CanModify) Db.DatabaseError(DBConsts.SDataSetReadOnly, this); }

		// ---- buffers ----
		protected internal void UpdateBufferCount()
		{
			if (!IsCursorOpen()) return;
			int Count = 1;
			foreach (TDataSource S in FDataSources)
				foreach (TDataLink L in S.FDataLinks)
					if (L.BufferCount > Count) Count = L.BufferCount;
			if (FIsUniDirectional) Count = 1;
			SetBufferCount(Count);
		}

		protected internal void SetBufferCount(int Value)
		{
			if (FBufferCount == Value && FBuffers.Length == (Value > 0 ? Value + 1 : 0)) return;
			int Size = Value > 0 ? Value + 1 : 0;
			if (Size < FBuffers.Length) SetBufListSize(Size);
			IntPtr[] New = new IntPtr[Size];
			Array.Copy(FBuffers, New, global::System.Math.Min(Size, FBuffers.Length));
			FBuffers = New;
			if (Size > FBufListSize) SetBufListSize(Size);
			FBufferCount = Value;
			if (FRecordCount > FBufferCount) FRecordCount = FBufferCount;
			if (FActiveRecord >= FBufferCount && FBufferCount > 0) FActiveRecord = FBufferCount - 1;
			if (Value > 0 && FCalcBuffer == IntPtr.Zero && FCalcFieldsSize > 0)
				FCalcBuffer = AllocRecordBuffer();
			if (Value == 0 && FCalcBuffer != IntPtr.Zero)
				FreeRecordBuffer(ref FCalcBuffer);
			if (Value > 0 && Active || FState == TDataSetState.dsOpening || Value > 0 && FInternalOpenComplete)
			{
				GetNextRecords();
				if (FRecordCount < FBufferCount && !FIsUniDirectional) GetPriorRecords();
			}
		}

		/// <summary>Allocates (AllocRecordBuffer) or frees the record buffers so that Value of them exist.</summary>
		protected internal virtual void SetBufListSize(int Value)
		{
			if (FBufListSize == Value) return;
			if (Value > FBuffers.Length) Array.Resize(ref FBuffers, Value);
			for (int I = FBufListSize; I < Value; I++) FBuffers[I] = AllocRecordBuffer();
			for (int I = Value; I < FBufListSize && I < FBuffers.Length; I++) FreeRecordBuffer(ref FBuffers[I]);
			FBufListSize = Value;
		}

		protected internal virtual IntPtr AllocRecordBuffer() { return IntPtr.Zero; }
		protected internal virtual void FreeRecordBuffer(ref IntPtr Buffer) { Buffer = IntPtr.Zero; }
		protected internal virtual ushort GetRecordSize() { return 0; }

		protected internal void ClearBuffers()
		{
			FRecordCount = 0;
			FActiveRecord = 0;
			FCurrentRecord = -1;
			FBOF = true;
			FEOF = true;
		}

		protected internal void ActivateBuffers()
		{
			FRecordCount = 1;
			FActiveRecord = 0;
			FCurrentRecord = 0;
			FBOF = false;
			FEOF = false;
		}

		protected internal void MoveBuffer(int CurIndex, int NewIndex)
		{
			if (CurIndex == NewIndex) return;
			IntPtr Buffer = FBuffers[CurIndex];
			if (CurIndex < NewIndex) Array.Copy(FBuffers, CurIndex + 1, FBuffers, CurIndex, NewIndex - CurIndex);
			else Array.Copy(FBuffers, NewIndex, FBuffers, NewIndex + 1, CurIndex - NewIndex);
			FBuffers[NewIndex] = Buffer;
		}

		protected internal void SetCurrentRecord(int Index)
		{
			if (FCurrentRecord != Index)
			{
				if (!FIsUniDirectional)
				{
					IntPtr Buffer = FBuffers[Index];
					switch (GetBookmarkFlag(Buffer))
					{
						case TBookmarkFlag.bfCurrent:
						case TBookmarkFlag.bfInserted: InternalSetToRecord(Buffer); break;
						case TBookmarkFlag.bfBOF: InternalFirst(); break;
						case TBookmarkFlag.bfEOF: InternalLast(); break;
					}
				}
				FCurrentRecord = Index;
			}
		}

		protected internal void CursorPosChanged() { FCurrentRecord = -1; }
		protected internal void UpdateCursorPos() { if (FRecordCount > 0) SetCurrentRecord(FActiveRecord); }

		protected internal virtual bool GetNextRecord()
		{
			TGetMode GetMode = TGetMode.gmNext;
			if (FRecordCount > 0)
			{
				SetCurrentRecord(FRecordCount - 1);
				if (FState == TDataSetState.dsInsert && FCurrentRecord == FActiveRecord && GetBookmarkFlag(ActiveBuffer()) == TBookmarkFlag.bfCurrent)
					GetMode = TGetMode.gmCurrent;
			}
			bool Result = GetRecord(FBuffers[FRecordCount], GetMode, true) == TGetResult.grOK;
			if (Result)
			{
				if (FRecordCount == 0) ActivateBuffers();
				else if (FRecordCount < FBufferCount) FRecordCount++;
				else MoveBuffer(0, FRecordCount);
				FCurrentRecord = FRecordCount - 1;
			}
			else CursorPosChanged();
			return Result;
		}

		protected internal virtual bool GetPriorRecord()
		{
			CheckBiDirectional();
			if (FRecordCount > 0) SetCurrentRecord(0);
			bool Result = GetRecord(FBuffers[FRecordCount], TGetMode.gmPrior, true) == TGetResult.grOK;
			if (Result)
			{
				if (FRecordCount == 0) ActivateBuffers();
				else
				{
					MoveBuffer(FRecordCount, 0);
					if (FRecordCount < FBufferCount) { FRecordCount++; FActiveRecord++; }
				}
				FCurrentRecord = 0;
			}
			else CursorPosChanged();
			return Result;
		}

		protected internal int GetNextRecords()
		{
			int Result = 0;
			while (FRecordCount < FBufferCount && GetNextRecord()) Result++;
			return Result;
		}

		protected internal int GetPriorRecords()
		{
			int Result = 0;
			while (FRecordCount < FBufferCount && GetPriorRecord()) Result++;
			return Result;
		}

		// ---- navigation ----
		public void First()
		{
			CheckBrowseMode();
			DoBeforeScroll();
			if (!FIsUniDirectional) ClearBuffers();
			else if (!FBOF)
			{
				Active = false;
				Active = true;
			}
			try
			{
				InternalFirst();
				if (!FIsUniDirectional) GetNextRecords();
			}
			finally
			{
				FBOF = true;
				DataEvent(TDataEvent.deDataSetChange, null);
				DoAfterScroll();
			}
		}

		public void Last()
		{
			CheckBiDirectional();
			CheckBrowseMode();
			DoBeforeScroll();
			ClearBuffers();
			try
			{
				InternalLast();
				GetPriorRecords();
			}
			finally
			{
				FEOF = true;
				DataEvent(TDataEvent.deDataSetChange, null);
				DoAfterScroll();
			}
		}

		public void Next() { MoveBy(1); }
		public void Prior() { MoveBy(-1); }

		public int MoveBy(int Distance)
		{
			CheckBrowseMode();
			int Result = 0;
			DoBeforeScroll();
			if ((Distance > 0 && !FEOF) || (Distance < 0 && !FBOF))
			{
				FBOF = false;
				FEOF = false;
				int ScrollCount = 0;
				try
				{
					while (Distance > 0)
					{
						if (FActiveRecord < FRecordCount - 1) FActiveRecord++;
						else
						{
							int I = FRecordCount < FBufferCount ? 0 : 1;
							if (GetNextRecord())
							{
								ScrollCount -= I;
								if (FActiveRecord < FRecordCount - 1) FActiveRecord++;
							}
							else
							{
								FEOF = true;
								break;
							}
						}
						Distance--;
						Result++;
					}
					while (Distance < 0)
					{
						if (FActiveRecord > 0) FActiveRecord--;
						else
						{
							int I = FRecordCount < FBufferCount ? 0 : 1;
							if (GetPriorRecord())
							{
								ScrollCount += I;
								if (FActiveRecord > 0) FActiveRecord--;
							}
							else
							{
								FBOF = true;
								break;
							}
						}
						Distance++;
						Result--;
					}
				}
				finally
				{
					DataEvent(TDataEvent.deDataSetScroll, ScrollCount);
					DoAfterScroll();
				}
			}
			return Result;
		}

		public void Refresh()
		{
			CheckBrowseMode();
			DoBeforeRefresh();
			UpdateCursorPos();
			InternalRefresh();
			Resync(0);
			DoAfterRefresh();
		}

		public virtual void Resync(TResyncMode Mode)
		{
			if (FIsUniDirectional) return;
			if ((Mode & TResyncMode.rmExact) != 0)
			{
				CursorPosChanged();
				if (GetRecord(FBuffers[FRecordCount], TGetMode.gmCurrent, true) != TGetResult.grOK)
					Db.DatabaseError(DBConsts.SRecordNotFound, this);
			}
			else if (GetRecord(FBuffers[FRecordCount], TGetMode.gmCurrent, false) != TGetResult.grOK &&
				GetRecord(FBuffers[FRecordCount], TGetMode.gmNext, false) != TGetResult.grOK &&
				GetRecord(FBuffers[FRecordCount], TGetMode.gmPrior, false) != TGetResult.grOK)
			{
				ClearBuffers();
				DataEvent(TDataEvent.deDataSetChange, null);
				return;
			}
			int Count = (Mode & TResyncMode.rmCenter) != 0 ? (FBufferCount - 1) / 2 : FActiveRecord;
			MoveBuffer(FRecordCount, 0);
			ActivateBuffers();
			try
			{
				while (Count > 0 && GetPriorRecord()) Count--;
				GetNextRecords();
				GetPriorRecords();
			}
			finally
			{
				DataEvent(TDataEvent.deDataSetChange, null);
			}
		}

		// ---- editing ----
		public void Edit()
		{
			if (FState == TDataSetState.dsEdit || FState == TDataSetState.dsInsert) return;
			if (FRecordCount == 0) { Insert(); return; }
			CheckBrowseMode();
			CheckCanModify();
			DoBeforeEdit();
			InternalEdit();
			GetCalcFields(ActiveBuffer());
			SetState(TDataSetState.dsEdit);
			DataEvent(TDataEvent.deRecordChange, null);
			DoAfterEdit();
		}

		void BeginInsertAppend()
		{
			CheckBrowseMode();
			CheckCanModify();
			DoBeforeInsert();
			DoBeforeScroll();
		}

		void EndInsertAppend()
		{
			SetState(TDataSetState.dsInsert);
			try { DoOnNewRecord(); }
			catch (Exception) { UpdateCursorPos(); FreeFieldBuffers(); SetState(TDataSetState.dsBrowse); Resync(0); throw; }
			FModified = false;
			DataEvent(TDataEvent.deDataSetChange, null);
			DoAfterInsert();
			DoAfterScroll();
		}

		public void Insert()
		{
			BeginInsertAppend();
			IntPtr OldCurrent = FRecordCount > 0 ? GetBookmark() : IntPtr.Zero;
			try
			{
				MoveBuffer(FRecordCount, FActiveRecord);
				IntPtr Buffer = ActiveBuffer();
				InitRecord(Buffer);
				if (FRecordCount == 0) SetBookmarkFlag(Buffer, TBookmarkFlag.bfBOF);
				else SetBookmarkData(Buffer, OldCurrent);
			}
			finally { FreeBookmark(ref OldCurrent); }
			if (FRecordCount < FBufferCount) FRecordCount++;
			InternalInsert();
			EndInsertAppend();
		}

		public void Append()
		{
			BeginInsertAppend();
			ClearBuffers();
			IntPtr Buffer = FBuffers[0];
			InitRecord(Buffer);
			SetBookmarkFlag(Buffer, TBookmarkFlag.bfEOF);
			FRecordCount = 1;
			FBOF = false;
			GetPriorRecords();
			InternalInsert();
			EndInsertAppend();
		}

		public virtual void Post()
		{
			UpdateRecord();
			switch (FState)
			{
				case TDataSetState.dsEdit:
				case TDataSetState.dsInsert:
					DataEvent(TDataEvent.deCheckBrowseMode, null);
					DoBeforePost();
					InternalPost();
					FreeFieldBuffers();
					SetState(TDataSetState.dsBrowse);
					Resync(0);
					DoAfterPost();
					break;
			}
		}

		public virtual void Cancel()
		{
			switch (FState)
			{
				case TDataSetState.dsEdit:
				case TDataSetState.dsInsert:
					DataEvent(TDataEvent.deCheckBrowseMode, null);
					DoBeforeCancel();
					bool DoScrollEvents = FState == TDataSetState.dsInsert;
					if (DoScrollEvents) DoBeforeScroll();
					UpdateCursorPos();
					InternalCancel();
					FreeFieldBuffers();
					SetState(TDataSetState.dsBrowse);
					Resync(0);
					DoAfterCancel();
					if (DoScrollEvents) DoAfterScroll();
					break;
			}
		}

		public void Delete()
		{
			CheckActive();
			if (FState == TDataSetState.dsInsert || FState == TDataSetState.dsSetKey) { Cancel(); return; }
			if (FRecordCount == 0) Db.DatabaseError(DBConsts.SDataSetEmpty, this);
			DataEvent(TDataEvent.deCheckBrowseMode, null);
			DoBeforeDelete();
			DoBeforeScroll();
			UpdateCursorPos();
			InternalDelete();
			FreeFieldBuffers();
			SetState(TDataSetState.dsBrowse);
			Resync(0);
			DoAfterDelete();
			DoAfterScroll();
		}

		public void UpdateRecord()
		{
			if (FState != TDataSetState.dsEdit && FState != TDataSetState.dsInsert && FState != TDataSetState.dsSetKey)
				Db.DatabaseError(DBConsts.SNotEditing, this);
			DataEvent(TDataEvent.deUpdateRecord, null);
		}

		protected internal virtual void FreeFieldBuffers() { }
		public virtual TUpdateStatus UpdateStatus() { return TUpdateStatus.usUnmodified; }

		// ---- data events ----
		protected internal virtual void DataEvent(TDataEvent Event, object Info)
		{
			switch (Event)
			{
				case TDataEvent.deFieldChange:
					TField F = Info as TField;
					if (F != null && F.FieldKind == TFieldKind.fkData || F != null && F.FieldKind == TFieldKind.fkInternalCalc) FModified = true;
					if (FState != TDataSetState.dsSetKey && F != null && F.FieldKind == TFieldKind.fkData && FAutoCalcFields && FCalcFieldsSize > 0)
						CalculateFields(ActiveBuffer());
					break;
			}
			if (FDisableCount == 0)
				foreach (TDataSource S in FDataSources.ToArray()) S.DataEvent(Event, Info);
		}

		public void DisableControls() { FDisableCount++; }
		public void EnableControls()
		{
			if (FDisableCount > 0 && --FDisableCount == 0) DataEvent(TDataEvent.deDataSetChange, null);
		}

		protected internal virtual void RecordChanged(TField Field) { }
		protected internal virtual void ActiveChanged() { }

		// ---- fields ----
		public TField FindField(string FieldName) { return FFields.FindField(FieldName); }
		public TField FieldByName(string FieldName) { return FFields.FieldByName(FieldName); }
		public TField FieldByNumber(int FieldNo) { return FFields.FieldByNumber(FieldNo); }
		public void GetFieldNames(TStrings List)
		{
			if (FFields.Count > 0) { FFields.GetFieldNames(List); return; }
			FFieldDefs.Update();
			List.BeginUpdate();
			try { List.Clear(); for (int I = 0; I < FFieldDefs.Count; I++) List.Add(FFieldDefs.get_Items(I).Name); }
			finally { List.EndUpdate(); }
		}

		[Variant]
		public object get_FieldValues(string FieldName)
		{
			if (FieldName.IndexOf(';') < 0) return FieldByName(FieldName).Value;
			List<object> Values = new List<object>();
			int Pos = 1;
			while (Pos <= FieldName.Length) Values.Add(FieldByName(Db.ExtractFieldName(FieldName, ref Pos)).Value);
			return Values.ToArray();
		}
		public void set_FieldValues(string FieldName, [Variant] object Value) { FieldByName(FieldName).Value = Value; }

		protected internal virtual TField.MetaTField GetFieldClass(TFieldType FieldType) { return TFieldDef.DefaultFieldClass(FieldType); }

		protected internal virtual void CreateFields()
		{
			if (FObjectView)
			{
				for (int I = 0; I < FFieldDefs.Count; I++)
				{
					TFieldDef D = FFieldDefs.get_Items(I);
					if (D.DataType != TFieldType.ftUnknown && (D.Attributes & TFieldAttributes.faHiddenCol) == 0) D.CreateField(this, null, "", false);
				}
			}
			else
			{
				TFieldDefList List = FFieldDefs.FieldDefList();
				for (int I = 0; I < List.Count; I++)
				{
					TFieldDef D = List.get_FieldDefs(I);
					if (D.DataType != TFieldType.ftUnknown && D.DataType != TFieldType.ftADT && D.DataType != TFieldType.ftArray &&
						(D.Attributes & TFieldAttributes.faHiddenCol) == 0)
						D.CreateField(this, null, List.get_Strings(I), false);
				}
			}
		}

		protected internal void DestroyFields() { FFields.Clear(); }

		/// <summary>Links each data field to its FieldDef (FieldNo) and lays out the calculated fields' buffer.</summary>
		protected internal virtual void BindFields(bool Binding)
		{
			FCalcFieldsSize = 0;
			int FieldIndex = 0;
			for (int I = 0; I < FFields.Count; I++)
			{
				TField Field = FFields.get_Fields(I);
				if (Binding)
				{
					if (Field.FieldKind != TFieldKind.fkData && Field.FieldKind != TFieldKind.fkInternalCalc)
					{
						Field.FFieldNo = -1;
						Field.FOffset = FCalcFieldsSize;
						FCalcFieldsSize += Field.DataSize + 1;
					}
					else
					{
						TFieldDef D = FFieldDefs.Find(Field.FullName);
						if (D == null) D = FFieldDefs.Find(Field.FieldName);
						if (D == null) Db.DatabaseErrorFmt(DBConsts.SFieldNotFound, new object[] { Field.DisplayName }, this);
						FieldIndex = D.FieldNo;
						Field.FFieldNo = FieldIndex;
						if (Field.FieldKind == TFieldKind.fkInternalCalc)
						{
							Field.FOffset = FCalcFieldsSize;
							FCalcFieldsSize += Field.DataSize + 1;
						}
					}
				}
				Field.Bind(Binding);
			}
		}

		protected internal virtual void GetCalcFields(IntPtr Buffer)
		{
			if (FCalcFieldsSize > 0 && FState != TDataSetState.dsInternalCalc)
				CalculateFields(Buffer);
		}

		protected internal void CalculateFields(IntPtr Buffer)
		{
			if (FOnCalcFields == null) return;
			TDataSetState SaveState = SetTempState(TDataSetState.dsCalcFields);
			try { ClearCalcFields(Buffer); FOnCalcFields(this); }
			finally { RestoreState(SaveState); }
		}

		protected internal virtual void ClearCalcFields(IntPtr Buffer) { }

		protected internal virtual void InitRecord(IntPtr Buffer)
		{
			InternalInitRecord(Buffer);
			ClearCalcFields(Buffer);
			SetBookmarkFlag(Buffer, TBookmarkFlag.bfInserted);
		}

		internal object GetStateFieldValue(TDataSetState AState, TField Field)
		{
			TDataSetState Save = SetTempState(AState);
			try { return Field.Value; }
			finally { RestoreState(Save); }
		}

		internal void SetStateFieldValue(TDataSetState AState, TField Field, object Value)
		{
			TDataSetState Save = SetTempState(AState);
			try { Field.Value = Value; }
			finally { RestoreState(Save); }
		}

		// ---- field data (virtual, implemented by descendants) ----
		public virtual bool GetFieldData(int FieldNo, IntPtr Buffer) { return false; }
		public virtual bool GetFieldData(TField Field, IntPtr Buffer) { return false; }
		/// <summary>The non-native format of ftBCD is Currency (8-byte OLE-Automation Int64), converted from the native TBcd.</summary>
		public virtual bool GetFieldData(TField Field, IntPtr Buffer, bool NativeFormat)
		{
			if (NativeFormat || Field.DataType != TFieldType.ftBCD || Buffer == IntPtr.Zero) return GetFieldData(Field, Buffer);
			IntPtr Temp = DBPlatform.TPlatformValueBuffer.CreateValueBuffer(global::System.Math.Max(Field.DataSize, 34));
			try
			{
				bool Result = GetFieldData(Field, Temp);
				if (Result)
				{
					byte[] B = new byte[34];
					Marshal.Copy(Temp, B, 0, 34);
					Marshal.WriteInt64(Buffer, decimal.ToOACurrency(FMTBcd.BcdToDecimal(FMTBcd.BcdFromBytes(B))));
				}
				return Result;
			}
			finally { DBPlatform.TPlatformValueBuffer.Free(Temp); }
		}
		protected internal virtual void SetFieldData(TField Field, IntPtr Buffer) { Db.DatabaseError(DBConsts.SDataSetReadOnly, this); }
		protected internal virtual void SetFieldData(TField Field, IntPtr Buffer, bool NativeFormat) { SetFieldData(Field, Buffer); }
		public virtual int GetBlobFieldData(int FieldNo, ref byte[] Buffer) { return 0; }
		public virtual TStream CreateBlobStream(TField Field, TBlobStreamMode Mode) { return null; }
		public virtual bool GetCurrentRecord(IntPtr Buffer) { return false; }

		// ---- cursor (virtual, implemented by descendants) ----
		protected internal virtual TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck) { return TGetResult.grError; }
		protected internal virtual void InternalOpen() { }
		protected internal virtual void InternalClose() { }
		protected internal virtual bool IsCursorOpen() { return false; }
		protected internal virtual void InternalInitFieldDefs() { }
		protected internal virtual void InternalHandleException() { }
		protected internal virtual void InternalFirst() { }
		protected internal virtual void InternalLast() { }
		protected internal virtual void InternalRefresh() { }
		protected internal virtual void InternalEdit() { }
		protected internal virtual void InternalInsert() { }
		protected internal virtual void InternalPost() { }
		protected internal virtual void InternalCancel() { }
		protected internal virtual void InternalDelete() { }
		protected internal virtual void InternalAddRecord(IntPtr Buffer, bool Append) { }
		protected internal virtual void InternalInitRecord(IntPtr Buffer) { }
		protected internal virtual void InternalSetToRecord(IntPtr Buffer) { }
		protected internal virtual void InternalGotoBookmark(IntPtr Bookmark) { }
		protected internal virtual TBookmarkFlag GetBookmarkFlag(IntPtr Buffer) { return TBookmarkFlag.bfCurrent; }
		protected internal virtual void SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value) { }
		protected internal virtual void GetBookmarkData(IntPtr Buffer, ref IntPtr Data) { }
		protected internal virtual void SetBookmarkData(IntPtr Buffer, IntPtr Data) { }
		public virtual bool BookmarkValid(IntPtr Bookmark) { return false; }
		public virtual int CompareBookmarks(IntPtr Bookmark1, IntPtr Bookmark2) { return 0; }
		protected internal virtual int GetRecordCount() { return -1; }
		protected internal virtual int GetRecNo() { return -1; }
		protected internal virtual void SetRecNo(int Value) { }
		protected internal virtual bool GetCanModify() { return true; }
		protected internal virtual TDataSource GetDataSource() { return null; }
		protected internal virtual TDataSet GetDetailDataSet() { return null; }
		public virtual bool IsSequenced() { return true; }

		/// <summary>A bookmark of the active record: BookmarkSize bytes the descendant fills (free it with FreeBookmark).</summary>
		public virtual IntPtr GetBookmark()
		{
			if (!BookmarkAvailable()) return IntPtr.Zero;
			IntPtr Data = DBPlatform.TPlatformValueBuffer.CreateValueBuffer(global::System.Math.Max(FBookmarkSize, 4));
			GetBookmarkData(ActiveBuffer(), ref Data);
			return Data;
		}
		public bool BookmarkAvailable() { return FState == TDataSetState.dsBrowse && !IsEmpty(); }

		// ---- search ----
		public virtual bool Locate(string KeyFields, [Variant] object KeyValues, TLocateOptions Options) { return false; }
		[return: Variant]
		public virtual object Lookup(string KeyFields, [Variant] object KeyValues, string ResultFields) { return Units.Variants.Null(); }

		// ---- master / detail ----
		public virtual void GetDetailDataSets(TList List)
		{
			List.Clear();
			foreach (TDataSource S in FDataSources)
				foreach (TDataLink L in S.FDataLinks)
				{
					TDetailDataLink D = L as TDetailDataLink;
					if (D != null && D.DetailDataSet != null) List.Add(D.DetailDataSet);
				}
		}
		public virtual void GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields) { MasterFields.Clear(); DetailFields.Clear(); }

		/// <summary>True when this data set is (through its data source chain) the master of DataSet.</summary>
		protected internal bool IsLinkedTo(TDataSource DataSource)
		{
			while (DataSource != null && DataSource.DataSet != null)
			{
				TDataSet DS = DataSource.DataSet;
				if (DS == this) return true;
				DataSource = DS.GetDataSource();
			}
			return false;
		}

		/// <summary>The index definitions of IndexTypes from IndexDefs (all when IndexTypes is empty).</summary>
		protected internal TIndexDefs GetIndexDefs(TIndexDefs IndexDefs, TIndexOptions IndexTypes)
		{
			if (IndexDefs == null) return null;
			IndexDefs.Update();
			TIndexDefs Result = new TIndexDefs(this);
			for (int I = 0; I < IndexDefs.Count; I++)
			{
				TIndexDef D = IndexDefs.get_Items(I);
				if (IndexTypes == 0 || (D.Options & IndexTypes) != 0) Result.AddIndexDef().Assign(D);
			}
			return Result;
		}

		protected internal virtual void UpdateIndexDefs() { }

		// ---- events ----
		protected internal virtual void DoBeforeOpen() { if (FBeforeOpen != null) FBeforeOpen(this); }
		protected internal virtual void DoAfterOpen() { if (FAfterOpen != null) FAfterOpen(this); }
		protected internal virtual void DoBeforeClose() { if (FBeforeClose != null) FBeforeClose(this); }
		protected internal virtual void DoAfterClose() { if (FAfterClose != null) FAfterClose(this); }
		protected internal virtual void DoBeforeScroll() { if (FBeforeScroll != null) FBeforeScroll(this); }
		protected internal virtual void DoAfterScroll() { if (FAfterScroll != null) FAfterScroll(this); }
		protected internal virtual void DoBeforeRefresh() { if (FBeforeRefresh != null) FBeforeRefresh(this); }
		protected internal virtual void DoAfterRefresh() { if (FAfterRefresh != null) FAfterRefresh(this); }
		protected internal virtual void DoBeforeInsert() { if (FBeforeInsert != null) FBeforeInsert(this); }
		protected internal virtual void DoAfterInsert() { if (FAfterInsert != null) FAfterInsert(this); }
		protected internal virtual void DoBeforeEdit() { if (FBeforeEdit != null) FBeforeEdit(this); }
		protected internal virtual void DoAfterEdit() { if (FAfterEdit != null) FAfterEdit(this); }
		protected internal virtual void DoBeforePost() { if (FBeforePost != null) FBeforePost(this); }
		protected internal virtual void DoAfterPost() { if (FAfterPost != null) FAfterPost(this); }
		protected internal virtual void DoBeforeCancel() { if (FBeforeCancel != null) FBeforeCancel(this); }
		protected internal virtual void DoAfterCancel() { if (FAfterCancel != null) FAfterCancel(this); }
		protected internal virtual void DoBeforeDelete() { if (FBeforeDelete != null) FBeforeDelete(this); }
		protected internal virtual void DoAfterDelete() { if (FAfterDelete != null) FAfterDelete(this); }
		protected internal virtual void DoOnNewRecord() { if (FOnNewRecord != null) FOnNewRecord(this); }

		public TDataSetNotifyEvent BeforeOpen { get { return FBeforeOpen; } set { FBeforeOpen = value; } }
		public TDataSetNotifyEvent AfterOpen { get { return FAfterOpen; } set { FAfterOpen = value; } }
		public TDataSetNotifyEvent BeforeClose { get { return FBeforeClose; } set { FBeforeClose = value; } }
		public TDataSetNotifyEvent AfterClose { get { return FAfterClose; } set { FAfterClose = value; } }
		public TDataSetNotifyEvent BeforeInsert { get { return FBeforeInsert; } set { FBeforeInsert = value; } }
		public TDataSetNotifyEvent AfterInsert { get { return FAfterInsert; } set { FAfterInsert = value; } }
		public TDataSetNotifyEvent BeforeEdit { get { return FBeforeEdit; } set { FBeforeEdit = value; } }
		public TDataSetNotifyEvent AfterEdit { get { return FAfterEdit; } set { FAfterEdit = value; } }
		public TDataSetNotifyEvent BeforePost { get { return FBeforePost; } set { FBeforePost = value; } }
		public TDataSetNotifyEvent AfterPost { get { return FAfterPost; } set { FAfterPost = value; } }
		public TDataSetNotifyEvent BeforeCancel { get { return FBeforeCancel; } set { FBeforeCancel = value; } }
		public TDataSetNotifyEvent AfterCancel { get { return FAfterCancel; } set { FAfterCancel = value; } }
		public TDataSetNotifyEvent BeforeDelete { get { return FBeforeDelete; } set { FBeforeDelete = value; } }
		public TDataSetNotifyEvent AfterDelete { get { return FAfterDelete; } set { FAfterDelete = value; } }
		public TDataSetNotifyEvent BeforeScroll { get { return FBeforeScroll; } set { FBeforeScroll = value; } }
		public TDataSetNotifyEvent AfterScroll { get { return FAfterScroll; } set { FAfterScroll = value; } }
		public TDataSetNotifyEvent BeforeRefresh { get { return FBeforeRefresh; } set { FBeforeRefresh = value; } }
		public TDataSetNotifyEvent AfterRefresh { get { return FAfterRefresh; } set { FAfterRefresh = value; } }
		public TDataSetNotifyEvent OnCalcFields { get { return FOnCalcFields; } set { FOnCalcFields = value; } }
		public TDataSetNotifyEvent OnNewRecord { get { return FOnNewRecord; } set { FOnNewRecord = value; } }
		public TDataSetErrorEvent OnPostError { get { return FOnPostError; } set { FOnPostError = value; } }
		public TDataSetErrorEvent OnEditError { get { return FOnEditError; } set { FOnEditError = value; } }
		public TDataSetErrorEvent OnDeleteError { get { return FOnDeleteError; } set { FOnDeleteError = value; } }
		public TFilterRecordEvent OnFilterRecord { get { return FOnFilterRecord; } set { FOnFilterRecord = value; } }

		// ---- IProviderSupport (the provider's view of the data set) ----
		protected internal virtual void PSEndTransaction(bool Commit) { }
		protected internal virtual void PSExecute() { Db.DatabaseError("Provider support: Execute not supported", this); }
		protected internal virtual int PSExecuteStatement(string ASQL, TParams AParams, ref object ResultSet) { Db.DatabaseError("Provider support: statements not supported", this); return 0; }
		protected internal virtual void PSGetAttributes(TList List) { }
		protected internal virtual TIndexDef PSGetDefaultOrder() { return null; }
		protected internal virtual string PSGetKeyFields()
		{
			string Result = "";
			for (int I = 0; I < FFields.Count; I++)
				if ((FFields.get_Fields(I).ProviderFlags & TProviderFlags.pfInKey) != 0)
					Result = Result == "" ? FFields.get_Fields(I).FieldName : Result + ";" + FFields.get_Fields(I).FieldName;
			return Result;
		}
		protected internal virtual TIndexDefs PSGetIndexDefs(TIndexOptions IndexTypes) { return null; }
		protected internal virtual TParams PSGetParams() { return null; }
		protected internal virtual string PSGetQuoteChar() { return ""; }
		protected internal virtual string PSGetTableName() { return ""; }
		protected internal virtual EUpdateError PSGetUpdateException(Exception E, EUpdateError Prev)
		{
			int PrevErr = Prev != null ? Prev.ErrorCode : 0;
			EDatabaseError DE = E as EDatabaseError;
			return new EUpdateError(E.Message, "", 0, PrevErr, E);
		}
		protected internal virtual bool PSInTransaction() { return false; }
		protected internal virtual bool PSIsSQLBased() { return false; }
		protected internal virtual bool PSIsSQLSupported() { return false; }
		protected internal virtual void PSReset() { }
		protected internal virtual void PSSetCommandText(string CommandText) { }
		protected internal virtual void PSSetParams(TParams AParams) { }
		protected internal virtual void PSStartTransaction() { }
		protected internal virtual bool PSUpdateRecord(TUpdateKind UpdateKind, TDataSet Delta) { return false; }
		protected internal virtual string PSGetCommandText() { return ""; }
		protected internal virtual TPSCommandType PSGetCommandType() { return TPSCommandType.ctUnknown; }
	}
}

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;
using VoidPtr = System.IntPtr;

namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.IBCustomDataSet")]
    public partial class TIBCustomDataSet : TDataSet
    {
        /// <summary>
        /// SQL type codes as found in a column's SqlDef, or in its SqlType once the low bit is
        /// cleared; that low bit is the nullability flag, tested as (SqlType &amp; 1) == 1 when a
        /// row is fetched.
        /// </summary>
        private const short SQL_VARYING = 448;
        private const short SQL_TEXT = 452;
        private const short SQL_DOUBLE = 480;
        private const short SQL_FLOAT = 482;
        private const short SQL_LONG = 496;
        private const short SQL_SHORT = 500;
        private const short SQL_TIMESTAMP = 510;
        private const short SQL_BLOB = 520;
        private const short SQL_D_FLOAT = 530;
        private const short SQL_ARRAY = 540;
        private const short SQL_QUAD = 550;
        private const short SQL_TYPE_TIME = 560;
        private const short SQL_TYPE_DATE = 570;
        private const short SQL_INT64 = 580;
        private const short SQL_BOOLEAN = 590;
        /// <summary>
        /// Byte count moved for every BCD value: TBcd.ToBytes output is copied into the record with
        /// this length, and TBcd.FromBytes reads back exactly this many bytes when parameters or
        /// field values are rebuilt.
        /// </summary>
        private const int BcdSize = 34;

        /// <summary>
        /// Set by InternalInitFieldDefs when any column is computed or has a default value;
        /// together with ForcedRefresh it makes InternalPostRecord re-read the posted row through
        /// InternalRefreshRow if CanRefresh allows it.
        /// </summary>
        internal bool FNeedsRefresh;
        internal bool FForcedRefresh;
        /// <summary>
        /// Becomes true only after CheckIBLoaded has returned in the constructor; Destroy frees the
        /// links, buffers and generator only when it is set.
        /// </summary>
        internal bool FIBLoaded;
        /// <summary>
        /// Holds the database and transaction shared by all five statements; the constructor routes
        /// its disconnect, transaction-end and free notifications to the Do* methods of this class.
        /// </summary>
        internal TIBBase FBase;

        /// <summary>
        /// Byte offset inside every record buffer where the blob slot array begins; each slot is an
        /// int that is -1 while no stream is open, or else an index into FBlobStreamList.
        /// </summary>
        internal int FBlobCacheOffset;
        /// <summary>
        /// Blob streams opened by CreateBlobStream, addressed by the indexes stored in record blob
        /// slots; the list only grows until ClearBlobCache frees every stream and empties it.
        /// </summary>
        internal TIBBlobStream[] FBlobStreamList;
        /// <summary>
        /// Number of records added per cache growth step; SetBufferChunks turns zero or negative
        /// values into 1000, which is also the constructor's value.
        /// </summary>
        internal int FBufferChunks;
        /// <summary>
        /// Unmanaged block holding record n at byte n * FRecordBufferSize, or at slot n % 2 in
        /// unidirectional mode; AdjustPosition grows it in FBufferChunkSize steps.
        /// </summary>
        internal VoidPtr FBufferCache;
        /// <summary>
        /// Unmanaged block of pre-edit images appended by SaveOldBuffer; a record reaches its image
        /// through the rdSavedOffset value in its header, where uint.MaxValue means no image.
        /// </summary>
        internal VoidPtr FOldBufferCache;
        /// <summary>
        /// Growth step in bytes: FRecordBufferSize * BufferChunks, or two records when
        /// unidirectional, so every step holds a whole number of records.
        /// </summary>
        internal int FBufferChunkSize;
        /// <summary>
        /// Bytes currently allocated for FBufferCache and FOldBufferCache; AdjustPosition raises
        /// them and passes old and new sizes to IB.IBAlloc.
        /// </summary>
        internal int FCacheSize;
        internal int FOldCacheSize;
        /// <summary>
        /// Buffer that GetRecord hands to OnFilterRecord; GetActiveBuf returns it while the state
        /// is dsFilter, so field reads inside the filter event see the candidate row.
        /// </summary>
        internal VoidPtr FFilterBuffer;
        /// <summary>
        /// Current byte positions inside the main and old caches, moved by AdjustPosition and
        /// advanced by one record after each ReadCache or WriteCache.
        /// </summary>
        internal uint FBPos;
        internal uint FOBPos;
        /// <summary>
        /// Highest end offset written so far in each cache; AdjustPosition with origin 2 counts
        /// from these marks, which is how SaveOldBuffer appends a new image.
        /// </summary>
        internal uint FBEnd;
        internal uint FOBEnd;

        internal bool FCachedUpdates;
        /// <summary>
        /// Start of the calculated-field bytes in a record, equal to FRecordSize once InternalOpen
        /// has built the model record.
        /// </summary>
        internal int FCalcFieldsOffset;
        /// <summary>
        /// Cursor index into the cache: -1 means before the first record and FRecordCount means
        /// past the last one.
        /// </summary>
        internal int FCurrentRecord;
        /// <summary>
        /// Rows hidden by delete or by uninsert; GetRecordCount subtracts it from FRecordCount.
        /// </summary>
        internal int FDeletedRecords;
        /// <summary>
        /// Template record built by fetching with record number -1; it carries every field's
        /// offset, size and type, and AllocRecordBuffer, InternalInitRecord and the EOF/BOF paths
        /// copy it into new buffers.
        /// </summary>
        internal VoidPtr FModelBuffer;
        /// <summary>
        /// Copy of the active buffer taken in DoBeforeEdit; InternalCancel restores it in edit
        /// state, and without a saved image it serves as the old value of the record whose number
        /// it carries.
        /// </summary>
        internal VoidPtr FOldBuffer;
        /// <summary>
        /// Scratch buffer into which GetActiveBuf reads a saved pre-edit image from FOldBufferCache
        /// while the state is dsOldValue.
        /// </summary>
        internal VoidPtr FTempBuffer;
        /// <summary>
        /// Mirrors FQSelect.Open after the select is executed; IsCursorOpen returns it and
        /// CheckDatasetClosed / CheckDatasetOpen test it.
        /// </summary>
        internal bool FOpen;
        internal bool FInternalPrepared;
        /// <summary>
        /// Full record length: FRecordSize plus CalcFieldsSize plus four bytes per blob field;
        /// every cache slot, copy and allocation uses this size.
        /// </summary>
        internal long FRecordBufferSize;
        /// <summary>
        /// Records held in the cache, including rows appended by inserts; it can be lower than the
        /// number of rows the query would return until the cursor reaches its end.
        /// </summary>
        internal int FRecordCount;
        /// <summary>
        /// End of the field data area; during the template fetch each field is placed here and the
        /// value grows by that field's size.
        /// </summary>
        internal int FRecordSize;
        /// <summary>
        /// When set, only two cache slots are used and record numbers are reduced modulo 2 before
        /// each read or write.
        /// </summary>
        internal bool FUniDirectional;
        internal TUpdateMode FUpdateMode;
        internal bool FParamCheck;
        internal bool FUpdatesPending;
        /// <summary>
        /// Bit set tested by IsVisible: a record is shown only when the bit whose index equals its
        /// cached update status is set.
        /// </summary>
        internal TIBUpdateRecordTypes FUpdateRecordTypes;
        /// <summary>
        /// Index FieldNo - 1 gives the position of the column in the select's column list, and
        /// thereby the TFieldData descriptor to use.
        /// </summary>
        internal int[] FMappedFieldPosition;
        internal TIBDataLink FDataLink;
        /// <summary>
        /// Active value streamed in while the component was being read; Loaded applies it
        /// afterwards.
        /// </summary>
        internal bool FStreamedActive;
        /// <summary>
        /// Live-mode flags filled during InternalPrepare; CanInsert, CanEdit, CanDelete, CanRefresh
        /// and GetCanModify test them.
        /// </summary>
        internal TLiveModes FLiveMode;
        /// <summary>
        /// Row count from the last executed select, insert, modify or delete statement.
        /// </summary>
        internal int FRowsAffected;
        internal TNotifyEvent FBeforeDatabaseDisconnect;
        internal TNotifyEvent FAfterDatabaseDisconnect;
        internal TNotifyEvent FDatabaseFree;
        internal TIBUpdateErrorEvent FOnUpdateError;
        internal TIBUpdateRecordEvent FOnUpdateRecord;
        internal TNotifyEvent FBeforeTransactionEnd;
        internal TNotifyEvent FAfterTransactionEnd;
        internal TNotifyEvent FTransactionFree;
        /// <summary>
        /// Client library interface obtained in the constructor and checked with CheckIBLoaded
        /// before any other set-up.
        /// </summary>
        internal IGDSLibrary FGDSLibrary;

        /// <summary>
        /// Reads the handle straight from FQSelect; no preparation is triggered here, unlike
        /// GetSQLParams.
        /// </summary>
        internal VoidPtr GetSelectStmtHandle()
        {
            VoidPtr Result = FQSelect.Handle;
            return Result;
        }
        /// <summary>
        /// Stores the mode only when CanModify holds; otherwise ibxeCannotUpdate is passed to
        /// IB.IBError and FUpdateMode keeps its value.
        /// </summary>
        internal void SetUpdateMode([In] TUpdateMode Value)
        {
            if (!CanModify)
            {
                IB.IBError(TIBClientError.ibxeCannotUpdate, new object[] { null });
            }
            else
            {
                FUpdateMode = Value;
            }
        }
        /// <summary>
        /// Keeps a two-way link between this dataset and one update object; nothing happens when
        /// the same object is assigned again.
        /// </summary>
        internal void SetUpdateObject(TIBDataSetUpdateObject Value)
        {
            if (!object.Equals(Value, FUpdateObject))
            {
                // Unhooks the old object only when it still points back here, and drops the free
                // notification so that freeing it later no longer reaches this dataset.
                if (FUpdateObject != null && object.Equals(FUpdateObject.DataSet, this))
                {
                    FUpdateObject.RemoveFreeNotification(this);
                    FUpdateObject.DataSet = null;
                }

                FUpdateObject = Value;
                if (FUpdateObject != null)
                {
                    // Registers for free notification so that Notification clears FUpdateObject
                    // when the object goes away.
                    FUpdateObject.FreeNotification(this);
                    // An object already bound to another dataset is first taken from that dataset
                    // by setting its UpdateObject to null, which runs that dataset's own
                    // SetUpdateObject, before the object is pointed here.
                    if (FUpdateObject.DataSet != null && !object.Equals(FUpdateObject.DataSet, this))
                    {
                        FUpdateObject.DataSet.UpdateObject = null;
                    }

                    FUpdateObject.DataSet = this;
                }
            }
        }

        /// <summary>
        /// Starting from the record already loaded in Buffer, steps in the direction of GetMode
        /// until IsVisible accepts the buffer; gmCurrent and gmNext both step forward. Returns grOK
        /// with the visible record in Buffer, grBOF when stepping back past index 0, or grEOF when
        /// the cursor runs out. Example: cache of 3 records with record 2 hidden, moving next from
        /// 1 loads record 2, rejects it, reaches index 3 and fetches a new row there.
        /// </summary>
        internal TGetResult AdjustCurrentRecord(VoidPtr Buffer, TGetMode GetMode)
        {
            TGetResult Result;
            while (!IsVisible(Buffer))
            {
                if (GetMode == TGetMode.gmPrior)
                {
                    // Leaves FCurrentRecord at -1 on BOF, the same before-first position that
                    // InternalFirst sets.
                    FCurrentRecord--;
                    if (FCurrentRecord == -1)
                    {
                        Result = TGetResult.grBOF;
                        return Result;
                    }
                    ReadRecordCache(FCurrentRecord, Buffer, false);
                }
                else
                {
                    FCurrentRecord++;
                    // Reaching FRecordCount means the cache is exhausted, so the next cursor row
                    // is fetched into the new index and the count grows by one.
                    if (FCurrentRecord == FRecordCount)
                    {
                        if (!FQSelect.Eof && FQSelect.Next() != null)
                        {
                            FetchCurrentRecordToBuffer(FQSelect, FCurrentRecord, Buffer);
                            FRecordCount++;
                        }
                        else
                        {
                            Result = TGetResult.grEOF;
                            return Result;
                        }
                    }
                    else
                    {
                        ReadRecordCache(FCurrentRecord, Buffer, false);
                    }
                }
            }
            Result = TGetResult.grOK;
            return Result;
        }
        internal void AdjustRecordOnInsert(VoidPtr Buffer)
        {
            // Applies only before the first field of a new insert is written: InitRecord gave the
            // record number -1, and here it receives FRecordCount so WriteRecordCache can store it
            // at the end of the cache.
            if (State == TDataSetState.dsInsert && !Modified)
            {
                // Writes only the rdRecordNumber field at its marshaled offset and leaves the rest
                // of the header as it is.
                Marshal.WriteInt32(Buffer, (int)Marshal.OffsetOf(typeof(TRecordData), "rdRecordNumber"), FRecordCount);
                FCurrentRecord = FRecordCount;
            }
        }
        /// <summary>
        /// Editing is allowed when the modify statement has text and is live, when the update
        /// object has modify SQL, or when cached updates are on and the active record was inserted
        /// in this session.
        /// </summary>
        internal bool CanEdit()
        {
            bool Result;
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            RecordBuffer = (TRecordData)Marshal.PtrToStructure(GetActiveBuf(), typeof(TRecordData));
            RecordBuffer.fh();
            // Written as the negation of those three cases: all must fail for the result to be
            // false.
            if ((SysUtils.CompareStr(FQModify.SQL.Text, "") == 0 || (FLiveMode & TLiveModes.lmModify) == 0) && (FUpdateObject == null || SysUtils.CompareStr(FUpdateObject.GetSQL(TUpdateKind.ukModify).Text, "") == 0) && (RecordBuffer.rdCachedUpdateStatus != TCachedUpdateStatus.cusInserted || !FCachedUpdates))
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            return Result;
        }
        /// <summary>
        /// Inserting needs either a live insert statement with text or an update object with insert
        /// SQL; unlike CanEdit it does not look at the active record.
        /// </summary>
        internal bool CanInsert()
        {
            bool Result;
            if ((SysUtils.CompareStr(FQInsert.SQL.Text, "") == 0 || (FLiveMode & TLiveModes.lmInsert) == 0) && (FUpdateObject == null || SysUtils.CompareStr(FUpdateObject.GetSQL(TUpdateKind.ukInsert).Text, "") == 0))
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            return Result;
        }
        /// <summary>
        /// Same rule as CanInsert for deletes, stated in positive form.
        /// </summary>
        internal bool CanDelete()
        {
            bool Result;
            if ((SysUtils.CompareStr(FQDelete.SQL.Text, "") != 0 && (FLiveMode & TLiveModes.lmDelete) != 0) || (FUpdateObject != null && SysUtils.CompareStr(FUpdateObject.GetSQL(TUpdateKind.ukDelete).Text, "") != 0))
            {
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Checks the update object's RefreshSQL property directly, not GetSQL, because refresh is
        /// not one of the update kinds passed to GetSQL elsewhere in this class.
        /// </summary>
        internal bool CanRefresh()
        {
            bool Result;
            if ((SysUtils.CompareStr(FQRefresh.SQL.Text, "") == 0 || (FLiveMode & TLiveModes.lmRefresh) == 0) && (FUpdateObject == null || SysUtils.CompareStr(FUpdateObject.RefreshSQL.Text, "") == 0))
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            return Result;
        }
        /// <summary>
        /// Accepts the listed editing-like states and rechecks edit or insert capability for those
        /// two; any other state goes to ibxeNotEditing.
        /// </summary>
        internal void CheckEditState()
        {
            switch (State)
            {
                case TDataSetState.dsEdit:
                case TDataSetState.dsInsert:
                case TDataSetState.dsSetKey:
                case TDataSetState.dsCalcFields:
                case TDataSetState.dsFilter:
                case TDataSetState.dsNewValue:
                case TDataSetState.dsInternalCalc:
                    if (State == TDataSetState.dsEdit && !CanEdit())
                    {
                        IB.IBError(TIBClientError.ibxeCannotUpdate, new object[] { null });
                    }
                    if (State == TDataSetState.dsInsert && !CanInsert())
                    {
                        IB.IBError(TIBClientError.ibxeCannotInsert, new object[] { null });
                    }
                    break;
                default:
                    IB.IBError(TIBClientError.ibxeNotEditing, new object[0]);
                    break;
            }
        }
        /// <summary>
        /// Frees each stream and replaces the list with an empty array. Record blob slots hold
        /// indexes into this list, so it is cleared only where the record cache is discarded too:
        /// InternalClose, ReQuery and Destroy.
        /// </summary>
        internal void ClearBlobCache()
        {
            int Count = FBlobStreamList != null ? FBlobStreamList.Length : 0;
            for (int i = 0; i < Count; i++)
            {
                FBlobStreamList[i].Free();
                FBlobStreamList[i] = null;
            }
            FBlobStreamList = new TIBBlobStream[0];
        }
        /// <summary>
        /// Copies exactly FRecordBufferSize bytes through a managed array; both pointers must
        /// address at least one full record. A new array is allocated on each call.
        /// </summary>
        internal void CopyRecordBuffer(VoidPtr Source, VoidPtr Dest)
        {
            byte[] DataBytes = new byte[FRecordBufferSize > 0 ? (int)FRecordBufferSize : 0];
            Marshal.Copy(Source, DataBytes, 0, (int)FRecordBufferSize);
            Marshal.Copy(DataBytes, 0, Dest, (int)FRecordBufferSize);
        }
        /// <summary>
        /// Closes the dataset and marks it unprepared before forwarding, so the user's handler sees
        /// a closed dataset.
        /// </summary>
        internal void DoBeforeDatabaseDisconnect(object Sender)
        {
            if (Active)
            {
                Active = false;
            }
            FInternalPrepared = false;
            if (FBeforeDatabaseDisconnect != null)
            {
                FBeforeDatabaseDisconnect(Sender);
            }
        }
        internal void DoAfterDatabaseDisconnect(object Sender)
        {
            if (FAfterDatabaseDisconnect != null)
            {
                FAfterDatabaseDisconnect(Sender);
            }
        }
        internal void DoDatabaseFree(object Sender)
        {
            if (FDatabaseFree != null)
            {
                FDatabaseFree(Sender);
            }
        }
        /// <summary>
        /// Closes the dataset and frees the handles of all five statements before the transaction
        /// ends. Clearing FInternalPrepared forces InternalPrepare on the next open, which prepares
        /// the select again.
        /// </summary>
        internal void DoBeforeTransactionEnd(object Sender)
        {
            if (Active)
            {
                Active = false;
            }
            if (FQSelect != null)
            {
                FQSelect.FreeHandle();
            }
            if (FQDelete != null)
            {
                FQDelete.FreeHandle();
            }
            if (FQInsert != null)
            {
                FQInsert.FreeHandle();
            }
            if (FQModify != null)
            {
                FQModify.FreeHandle();
            }
            if (FQRefresh != null)
            {
                FQRefresh.FreeHandle();
            }
            FInternalPrepared = false;
            if (FBeforeTransactionEnd != null)
            {
                FBeforeTransactionEnd(Sender);
            }
        }
        internal void DoAfterTransactionEnd(object Sender)
        {
            if (FAfterTransactionEnd != null)
            {
                FAfterTransactionEnd(Sender);
            }
        }
        internal void DoTransactionFree(object Sender)
        {
            if (FTransactionFree != null)
            {
                FTransactionFree(Sender);
            }
        }
        /// <summary>
        /// Two modes. With RecordNumber -1 it builds the layout template: it assigns each field its
        /// fdDataOfs, grows FRecordSize and marks the field null without copying data. With
        /// RecordNumber &gt;= 0 it copies the query's current row into Buffer at the offsets
        /// already present (buffers start as copies of the model) and then stores the buffer in the
        /// cache.
        /// </summary>
        internal void FetchCurrentRecordToBuffer(TIBSQL Qry, int RecordNumber, VoidPtr Buffer)
        {
            TRecordData RecordData = default(TRecordData);
            byte[] DataBytes = null;
            RecordData.__Initialize__();
            RecordData = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
            RecordData.fh();
            int FieldsOffset = (int)Marshal.OffsetOf(typeof(TRecordData), "rdFields");
            // Start of this record's blob slot array.
            VoidPtr CacheBlobs = (IntPtr)((long)Buffer + FBlobCacheOffset);
            VoidPtr SqlData;
            if (RecordNumber > -1)
            {
                // Real rows start with every blob slot at -1, so no stream index from an earlier
                // use of the buffer survives.
                for (int k = 0; k < BlobFieldCount; k++)
                {
                    Marshal.WriteInt32(CacheBlobs, k * sizeof(int), -1);
                }
            }
            // uint.MaxValue in rdSavedOffset means no pre-edit image has been saved in
            // FOldBufferCache for this record.
            RecordData.rdBookmarkFlag = TBookmarkFlag.bfCurrent;
            // The count comes from Qry, so a row loaded from the refresh query records the refresh
            // statement's column count.
            RecordData.rdFieldCount = (short)Qry.Current().Count;
            RecordData.rdRecordNumber = RecordNumber;
            RecordData.rdUpdateStatus = TUpdateStatus.usUnmodified;
            RecordData.rdCachedUpdateStatus = TCachedUpdateStatus.cusUnmodified;
            RecordData.rdSavedOffset = uint.MaxValue;
            Marshal.StructureToPtr(RecordData, Buffer, false);
            // Number of select columns not yet matched; used only when Qry is a statement other
            // than FQSelect.
            int FieldsLeft = FQSelect.Current().Count;
            int j = 0;
            int Count = Qry.Current().Count;
            for (int i = 0; i < Count; i++)
            {
                // Rows from FQSelect map column i to slot i; rows from another query, such as the
                // refresh statement, are matched to select columns by name. Columns unknown to the
                // select are skipped, and the loop ends once every select column has been matched.
                if (object.Equals(Qry, FQSelect))
                {
                    j = i;
                }
                else
                {
                    if (FieldsLeft == 0)
                    {
                        break;
                    }
                    j = FQSelect.get_FieldIndex(Qry.Current()[i].Name);
                    if (j < 0)
                    {
                        continue;
                    }
                    FieldsLeft--;
                }
                // The descriptor comes from the select column j, so the DB key test below uses the
                // select's alias even when Qry is another statement.
                TSQLVAR SqlVarBuffer = FQSelect.Current()[j].Data;
                // The DB key column is not stored as a field. Its bytes, up to 8, go into the
                // header's rdDBKey, and nothing is stored when SqlLen exceeds 8.
                if (SysUtils.CompareStr(SqlVarBuffer.AliasName, "IBX_INTERNAL_DBKEY") == 0)
                {
                    if (SqlVarBuffer.SqlLen <= 8)
                    {
                        // The header is read again from Buffer so that the local copy matches what
                        // was just written before the key bytes are added.
                        RecordData = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
                        RecordData.fh();
                        Array.Resize(ref DataBytes, SqlVarBuffer.SqlLen > 0 ? SqlVarBuffer.SqlLen : 0);
                        Marshal.Copy(Qry.Current()[i].AsIntPtr, DataBytes, 0, SqlVarBuffer.SqlLen);
                        if (DataBytes != null)
                        {
                            int CopyLength = DataBytes.Length;
                            if (CopyLength > 8)
                            {
                                CopyLength = 8;
                            }
                            Array.Copy(DataBytes, RecordData.rdDBKey.DBKey, CopyLength);
                        }
                        Marshal.StructureToPtr(RecordData, Buffer, false);
                    }
                }
                else if (j >= 0)
                {
                    // Descriptor j of the array that starts at rdFields; using j keeps a refreshed
                    // value in the same slot the select row used.
                    VoidPtr FieldPtr = (IntPtr)((long)Buffer + FieldsOffset + j * IBCustomDataSet.FieldDataSize);
                    // The existing descriptor is read first to keep the fdDataOfs that the
                    // template fetch set.
                    TFieldData FieldData = (TFieldData)Marshal.PtrToStructure(FieldPtr, typeof(TFieldData));
                    FieldData.fdDataType = Qry.Current()[i].Data.SqlDef;
                    FieldData.fdDataScale = Qry.Current()[i].Data.SqlScale;
                    FieldData.fdNullable = (Qry.Current()[i].Data.SqlType & 1) == 1;
                    // Only nullable columns can be null, and only when their indicator word reads
                    // -1.
                    FieldData.fdIsNull = FieldData.fdNullable && Marshal.ReadInt16(Qry.Current()[i].Data.SqlInd) == -1;
                    SqlData = Qry.Current()[i].Data.SqlData;
                    // Each case sets fdDataSize, the bytes reserved in the record, and, for real
                    // rows, points SqlData at the bytes to copy. Numeric and date cases copy into
                    // temporary unmanaged memory that is freed after the copy; text, blob and
                    // array cases point into the query's own data.
                    switch (FieldData.fdDataType)
                    {
                        // A VARYING value starts with a two-byte length; the characters begin two
                        // bytes later, and a zero length sets SqlData to zero so the copy step
                        // below writes nothing.
                        case SQL_VARYING:
                            FieldData.fdDataSize = Qry.Current()[i].Data.SqlLen;
                            if (RecordNumber >= 0)
                            {
                                FieldData.fdDataLength = Marshal.ReadInt16(Qry.Current()[i].Data.SqlData);
                                if (FieldData.fdDataLength == 0)
                                {
                                    SqlData = IntPtr.Zero;
                                }
                                else
                                {
                                    SqlData = (IntPtr)((long)Qry.Current()[i].Data.SqlData + 2);
                                }
                            }
                            break;
                        // DOUBLE, FLOAT and D_FLOAT are all stored as the 8-byte bit pattern of a
                        // .NET double.
                        case SQL_DOUBLE:
                        case SQL_FLOAT:
                        case SQL_D_FLOAT:
                            FieldData.fdDataSize = 8;
                            if (RecordNumber >= 0)
                            {
                                double DoubleValue = Qry.Current()[i].AsDouble;
                                SqlData = Marshal.AllocHGlobal(8);
                                Marshal.WriteInt64(SqlData, BitConverter.DoubleToInt64Bits(DoubleValue));
                            }
                            break;
                        // Scale 0 is stored as a 4-byte int, SMALLINT included. Scales -1 to -4
                        // are stored as Currency in OLE form, the value times 10000, so 12.34
                        // becomes 123400. Smaller scales are stored as a double when the field is
                        // a float field, and as BcdSize bytes of BCD otherwise.
                        case SQL_LONG:
                        case SQL_SHORT:
                            if (FieldData.fdDataScale == 0)
                            {
                                FieldData.fdDataSize = 4;
                                if (RecordNumber >= 0)
                                {
                                    int IntegerValue = Qry.Current()[i].AsLong;
                                    SqlData = Marshal.AllocHGlobal(4);
                                    Marshal.WriteInt32(SqlData, IntegerValue);
                                }
                            }
                            else if (FieldData.fdDataScale >= -4)
                            {
                                FieldData.fdDataSize = (short)Marshal.SizeOf(typeof(Currency));
                                if (RecordNumber >= 0)
                                {
                                    Currency CurrencyValue = Qry.Current()[i].AsCurrency;
                                    SqlData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Currency)));
                                    Marshal.WriteInt64(SqlData, CurrencyValue.ToOACurrency());
                                }
                            }
                            else if (Fields.get_Fields(j).DataType == TFieldType.ftFloat)
                            {
                                FieldData.fdDataSize = 8;
                                if (RecordNumber >= 0)
                                {
                                    double DoubleValue = Qry.Current()[i].AsDouble;
                                    SqlData = Marshal.AllocHGlobal(8);
                                    Marshal.WriteInt64(SqlData, BitConverter.DoubleToInt64Bits(DoubleValue));
                                }
                            }
                            else
                            {
                                FieldData.fdDataSize = BcdSize;
                                if (RecordNumber >= 0)
                                {
                                    byte[] BcdBytes = TBcd.ToBytes(Qry.Current()[i].AsBcd);
                                    SqlData = Marshal.AllocHGlobal(BcdSize);
                                    Marshal.Copy(BcdBytes, 0, SqlData, BcdSize);
                                }
                            }
                            break;
                        // The DateTime is turned into a TTimeStamp and then into milliseconds. The
                        // millisecond count is converted to a double and its bits stored, which
                        // SetInternalSQLParams reverses by reading a double and rounding.
                        case SQL_TIMESTAMP:
                            FieldData.fdDataSize = (short)Marshal.SizeOf(typeof(TDateTime));
                            if (RecordNumber >= 0)
                            {
                                long MSecs = (long)SysUtils.TimeStampToMSecs(SysUtils.DateTimeToTimeStamp(Qry.Current()[i].AsDateTime));
                                SqlData = Marshal.AllocHGlobal(8);
                                Marshal.WriteInt64(SqlData, BitConverter.DoubleToInt64Bits(MSecs));
                            }
                            break;
                        // Only the Time part of the TTimeStamp is stored, as a 4-byte int,
                        // although the slot is sized for a TDateTime.
                        case SQL_TYPE_TIME:
                            FieldData.fdDataSize = (short)Marshal.SizeOf(typeof(TDateTime));
                            if (RecordNumber >= 0)
                            {
                                TTimeStamp TimeStamp = SysUtils.DateTimeToTimeStamp(Qry.Current()[i].AsDateTime);
                                int IntegerValue = TimeStamp.Time;
                                SqlData = Marshal.AllocHGlobal(4);
                                Marshal.WriteInt32(SqlData, IntegerValue);
                            }
                            break;
                        // Only the Date part of the TTimeStamp is stored, as a 4-byte int.
                        case SQL_TYPE_DATE:
                            FieldData.fdDataSize = (short)Marshal.SizeOf(typeof(TDateTime));
                            if (RecordNumber >= 0)
                            {
                                TTimeStamp TimeStamp = SysUtils.DateTimeToTimeStamp(Qry.Current()[i].AsDateTime);
                                int IntegerValue = TimeStamp.Date;
                                SqlData = Marshal.AllocHGlobal(4);
                                Marshal.WriteInt32(SqlData, IntegerValue);
                            }
                            break;
                        // Same scale rules as the 32-bit case, except that scale 0 is stored as a
                        // full 8-byte integer.
                        case SQL_INT64:
                            if (FieldData.fdDataScale == 0)
                            {
                                FieldData.fdDataSize = 8;
                                if (RecordNumber >= 0)
                                {
                                    long QuadWords = Qry.Current()[i].AsInt64;
                                    SqlData = Marshal.AllocHGlobal(8);
                                    Marshal.WriteInt64(SqlData, QuadWords);
                                }
                            }
                            else if (FieldData.fdDataScale >= -4)
                            {
                                FieldData.fdDataSize = (short)Marshal.SizeOf(typeof(Currency));
                                if (RecordNumber >= 0)
                                {
                                    Currency CurrencyValue = Qry.Current()[i].AsCurrency;
                                    SqlData = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Currency)));
                                    Marshal.WriteInt64(SqlData, CurrencyValue.ToOACurrency());
                                }
                            }
                            else if (Fields.get_Fields(j).DataType == TFieldType.ftFloat)
                            {
                                FieldData.fdDataSize = 8;
                                if (RecordNumber >= 0)
                                {
                                    double DoubleValue = Qry.Current()[i].AsDouble;
                                    SqlData = Marshal.AllocHGlobal(8);
                                    Marshal.WriteInt64(SqlData, BitConverter.DoubleToInt64Bits(DoubleValue));
                                }
                            }
                            else
                            {
                                FieldData.fdDataSize = BcdSize;
                                if (RecordNumber >= 0)
                                {
                                    byte[] BcdBytes = TBcd.ToBytes(Qry.Current()[i].AsBcd);
                                    SqlData = Marshal.AllocHGlobal(BcdSize);
                                    Marshal.Copy(BcdBytes, 0, SqlData, BcdSize);
                                }
                            }
                            break;
                        // BLOB, ARRAY, QUAD, BOOLEAN and TEXT keep SqlLen bytes taken straight
                        // from the query data; only TEXT also sets fdDataLength, equal to the full
                        // declared size.
                        default:
                            FieldData.fdDataSize = Qry.Current()[i].Data.SqlLen;
                            if (FieldData.fdDataType == SQL_TEXT)
                            {
                                FieldData.fdDataLength = FieldData.fdDataSize;
                                SqlData = Qry.Current()[i].Data.SqlData;
                            }
                            break;
                    }
                    // Template mode places the fields one after another from the current
                    // FRecordSize. Example: with a header plus descriptors of 200 bytes, an
                    // INTEGER goes at 200 (FRecordSize becomes 204) and a VARCHAR(10) at 204
                    // (FRecordSize becomes 214). Marking each field null makes new records start
                    // empty.
                    if (RecordNumber < 0)
                    {
                        FieldData.fdIsNull = true;
                        FieldData.fdDataOfs = FRecordSize;
                        FRecordSize += FieldData.fdDataSize;
                    }
                    else if (FieldData.fdDataType == SQL_VARYING)
                    {
                        // The string's bytes are written at the field's offset; fdDataLength
                        // already holds the length read from the two-byte prefix.
                        if (SqlData != IntPtr.Zero)
                        {
                            byte[] StringBytes = DelphiSystem.BytesOf(Qry.Current()[i].AsString);
                            VoidPtr DestPtr = (IntPtr)((long)Buffer + FieldData.fdDataOfs);
                            byte[] LengthBytes = DelphiSystem.BytesOf(Qry.Current()[i].AsString);
                            int StringLength;
                            if (LengthBytes == null)
                            {
                                StringLength = 0;
                            }
                            else
                            {
                                StringLength = LengthBytes.Length;
                            }
                            Marshal.Copy(StringBytes, 0, DestPtr, StringLength);
                        }
                        else
                        {
                            Marshal.Copy(DelphiSystem.BytesOf(""), 0, (IntPtr)((long)Buffer + FieldData.fdDataOfs), 0);
                        }
                    }
                    else
                    {
                        // Other types copy fdDataSize bytes from SqlData into the field's slot.
                        Array.Resize(ref DataBytes, FieldData.fdDataSize > 0 ? FieldData.fdDataSize : 0);
                        Marshal.Copy(SqlData, DataBytes, 0, FieldData.fdDataSize);
                        Marshal.Copy(DataBytes, 0, (IntPtr)((long)Buffer + FieldData.fdDataOfs), FieldData.fdDataSize);
                        // Frees the temporaries allocated by the numeric and date cases; TEXT,
                        // BLOB, ARRAY, QUAD and BOOLEAN pointed into the query's own data and are
                        // not freed.
                        if (FieldData.fdDataType != SQL_TEXT && FieldData.fdDataType != SQL_BLOB && FieldData.fdDataType != SQL_ARRAY && FieldData.fdDataType != SQL_QUAD && FieldData.fdDataType != SQL_BOOLEAN)
                        {
                            Marshal.FreeHGlobal(SqlData);
                        }
                    }
                    Marshal.StructureToPtr(FieldData, FieldPtr, false);
                }
            }
            // WriteRecordCache ignores negative numbers, so the template built with -1 is never
            // stored in the cache.
            WriteRecordCache(RecordNumber, Buffer);
        }
        internal TIBDatabase GetDatabase()
        {
            TIBDatabase Result = FBase.Database;
            return Result;
        }
        internal VoidPtr GetDBHandle()
        {
            VoidPtr Result = FBase.DBHandle;
            return Result;
        }
        internal TStrings GetDeleteSQL()
        {
            TStrings Result = FQDelete.SQL;
            return Result;
        }
        internal TStrings GetInsertSQL()
        {
            TStrings Result = FQInsert.SQL;
            return Result;
        }
        /// <summary>
        /// Prepares on first use, so reading Params or SQLParams can open the connection and start
        /// a transaction through InternalPrepare.
        /// </summary>
        internal TIBXSQLDA GetSQLParams()
        {
            if (!FInternalPrepared)
            {
                InternalPrepare();
            }
            TIBXSQLDA Result = FQSelect.Params;
            return Result;
        }
        internal TStrings GetRefreshSQL()
        {
            TStrings Result = FQRefresh.SQL;
            return Result;
        }
        internal TStrings GetSelectSQL()
        {
            TStrings Result = FQSelect.SQL;
            return Result;
        }
        internal TIBSQLTypes GetStatementType()
        {
            TIBSQLTypes Result = FQSelect.SQLType;
            return Result;
        }
        internal TStrings GetModifySQL()
        {
            TStrings Result = FQModify.SQL;
            return Result;
        }
        internal TIBTransaction GetTransaction()
        {
            TIBTransaction Result = FBase.Transaction;
            return Result;
        }
        internal VoidPtr GetTRHandle()
        {
            VoidPtr Result = FBase.TRHandle;
            return Result;
        }
        /// <summary>
        /// A delete SQL on the update object takes precedence; otherwise FQDelete is given its
        /// parameters from the buffer and executed, and only that path updates FRowsAffected.
        /// </summary>
        internal void InternalDeleteRecord(TIBSQL Qry, VoidPtr Buffer)
        {
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            RecordData = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
            RecordData.fh();
            if (FUpdateObject != null && SysUtils.CompareStr(FUpdateObject.GetSQL(TUpdateKind.ukDelete).Text, "") != 0)
            {
                FUpdateObject.Apply(TUpdateKind.ukDelete);
            }
            else
            {
                SetInternalSQLParams(FQDelete, Buffer);
                FQDelete.ExecQuery();
                FRowsAffected = FQDelete.RowsAffected;
            }
            // usDeleted together with cusUnmodified is the pair that IsVisible and BookmarkValid
            // treat as a row removed from the server.
            RecordData.rdUpdateStatus = TUpdateStatus.usDeleted;
            RecordData.rdCachedUpdateStatus = TCachedUpdateStatus.cusUnmodified;
            Marshal.StructureToPtr(RecordData, Buffer, false);
            WriteRecordCache(RecordData.rdRecordNumber, Buffer);
        }
        /// <summary>
        /// Finalizes the blob streams opened for this record and stores their blob IDs in the
        /// record, runs the update object or Qry, marks the record unmodified, stores it in the
        /// cache and re-reads it when computed or default columns require it.
        /// </summary>
        internal void InternalPostRecord(TIBSQL Qry, VoidPtr Buff)
        {
            int BlobIndex;
            int BlobNumber;
            VoidPtr CacheBlobs;
            TFieldData FieldData;
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            CacheBlobs = (IntPtr)((long)Buff + FBlobCacheOffset);
            RecordData = (TRecordData)Marshal.PtrToStructure(Buff, typeof(TRecordData));
            RecordData.fh();
            int FieldsOffset = (int)Marshal.OffsetOf(typeof(TRecordData), "rdFields");
            BlobNumber = 0;
            for (int i = 0; i < FieldCount; i++)
            {
                if (Fields.get_Fields(i) is TBlobField)
                {
                    // BlobNumber counts blob fields in Fields order, which is the order of the
                    // slots; -1 means no stream was opened for that field.
                    BlobIndex = Marshal.ReadInt32(CacheBlobs, BlobNumber * sizeof(int));
                    VoidPtr FieldPtr = (IntPtr)((long)Buff + FieldsOffset + FMappedFieldPosition[Fields.get_Fields(i).FieldNo - 1] * IBCustomDataSet.FieldDataSize);
                    FieldData = (TFieldData)Marshal.PtrToStructure(FieldPtr, typeof(TFieldData));
                    if (BlobIndex != -1)
                    {
                        FBlobStreamList[BlobIndex].FinalizeBlob();
                        // The blob ID is stored as its high half and then its low half in the
                        // field's 8 bytes; CreateBlobStream reads it back in the same order.
                        Marshal.WriteInt32(Buff, FieldData.fdDataOfs, FBlobStreamList[BlobIndex].DBBlobID.gds_quad_high);
                        Marshal.WriteInt32(Buff, FieldData.fdDataOfs + 4, (int)FBlobStreamList[BlobIndex].DBBlobID.gds_quad_low);
                        // An empty blob leaves the field null.
                        FieldData.fdIsNull = FBlobStreamList[BlobIndex].Size == 0L;
                    }
                    Marshal.StructureToPtr(FieldData, FieldPtr, false);
                    BlobNumber++;
                }
            }
            if (FUpdateObject != null)
            {
                // With an update object, the kind is chosen by identity of Qry: the delete or
                // insert statement selects that kind, and any other statement applies ukModify.
                if (object.Equals(Qry, FQDelete))
                {
                    FUpdateObject.Apply(TUpdateKind.ukDelete);
                }
                else if (object.Equals(Qry, FQInsert))
                {
                    FUpdateObject.Apply(TUpdateKind.ukInsert);
                }
                else
                {
                    FUpdateObject.Apply(TUpdateKind.ukModify);
                }
            }
            else
            {
                SetInternalSQLParams(Qry, Buff);
                Qry.ExecQuery();
                FRowsAffected = Qry.RowsAffected;
            }
            // After a successful post both statuses return to unmodified, so IsVisible keeps
            // showing the record and ApplyUpdates does not send it again.
            RecordData.rdUpdateStatus = TUpdateStatus.usUnmodified;
            RecordData.rdCachedUpdateStatus = TCachedUpdateStatus.cusUnmodified;
            Marshal.StructureToPtr(RecordData, Buff, false);
            SetModified(false);
            WriteRecordCache(RecordData.rdRecordNumber, Buff);
            // Re-reads the row so that values set on the server, such as computed columns or
            // defaults, appear in the buffer.
            if (FForcedRefresh || FNeedsRefresh)
            {
                if (CanRefresh())
                {
                    InternalRefreshRow();
                }
            }
        }
        /// <summary>
        /// Undoes one cached change. An insert becomes cusUninserted and is hidden and counted as
        /// deleted. A modify or delete gets back its saved pre-edit image, with a delete also
        /// uncounted. Any pending edit is cancelled, the result is stored in the cache, and Resync
        /// runs when the record vanishes from view.
        /// </summary>
        internal void InternalRevertRecord(int RecordNumber)
        {
            VoidPtr TempCacheBuffer;
            VoidPtr TempCacheOldBuffer;
            TRecordData OldData = default(TRecordData);
            OldData.__Initialize__();
            TempCacheBuffer = IntPtr.Zero;
            TempCacheOldBuffer = IntPtr.Zero;
            TempCacheBuffer = AllocRecordBuffer();
            TempCacheOldBuffer = AllocRecordBuffer();
            try
            {
                ReadRecordCache(RecordNumber, TempCacheBuffer, false);
                // Reads the saved pre-edit image; ReadRecordCache returns the current image when
                // no saved image is found.
                ReadRecordCache(RecordNumber, TempCacheOldBuffer, true);
                OldData = (TRecordData)Marshal.PtrToStructure(TempCacheBuffer, typeof(TRecordData));
                OldData.fh();
                switch (OldData.rdCachedUpdateStatus)
                {
                    case TCachedUpdateStatus.cusInserted:
                        OldData.rdCachedUpdateStatus = TCachedUpdateStatus.cusUninserted;
                        Marshal.StructureToPtr(OldData, TempCacheBuffer, false);
                        FDeletedRecords++;
                        break;
                    case TCachedUpdateStatus.cusModified:
                    case TCachedUpdateStatus.cusDeleted:
                        if (OldData.rdCachedUpdateStatus == TCachedUpdateStatus.cusDeleted)
                        {
                            FDeletedRecords--;
                        }
                        // The saved image keeps the statuses the record had when it was saved, and
                        // all of its blob slots read -1 because CopyToOldBuffer cleared them.
                        CopyRecordBuffer(TempCacheOldBuffer, TempCacheBuffer);
                        break;
                }
                switch (State)
                {
                    case TDataSetState.dsEdit:
                    case TDataSetState.dsInsert:
                    case TDataSetState.dsSetKey:
                        Cancel();
                        break;
                }
                WriteRecordCache(RecordNumber, TempCacheBuffer);
                // OldData still holds the status set in the switch, so only the revert of an
                // insert reaches Resync.
                if (OldData.rdCachedUpdateStatus == TCachedUpdateStatus.cusUninserted)
                {
                    Resync(default(TResyncMode));
                }
            }
            finally
            {
                FreeRecordBuffer(ref TempCacheBuffer);
                FreeRecordBuffer(ref TempCacheOldBuffer);
            }
        }
        /// <summary>
        /// In dsOldValue every buffer counts as visible. Otherwise a negative record number,
        /// meaning the template or an insert with no field written yet, is hidden. A record is also
        /// hidden when its cached status bit is missing from FUpdateRecordTypes, or when it was
        /// deleted directly.
        /// </summary>
        internal bool IsVisible(VoidPtr Buffer)
        {
            bool Result;
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            Result = true;
            RecordBuffer = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
            RecordBuffer.fh();
            if (State != TDataSetState.dsOldValue)
            {
                if (RecordBuffer.rdRecordNumber >= 0)
                {
                    TCachedUpdateStatus Status = RecordBuffer.rdCachedUpdateStatus;
                    // Status value n is tested against bit n of FUpdateRecordTypes. With the
                    // constructor's set of unmodified, modified and inserted, cached deletes and
                    // uninserted records stay hidden until ApplyUpdates or CancelUpdates widen the
                    // set.
                    bool InUpdateTypes = (byte)Status < 8 && ((byte)FUpdateRecordTypes & (1 << (byte)Status)) != 0;
                    if (!InUpdateTypes || (RecordBuffer.rdCachedUpdateStatus == TCachedUpdateStatus.cusUnmodified && RecordBuffer.rdUpdateStatus == TUpdateStatus.usDeleted))
                    {
                        Result = false;
                    }
                    else
                    {
                        Result = true;
                    }
                }
                else
                {
                    Result = false;
                }
            }
            return Result;
        }
        /// <summary>
        /// Stores the record's pre-edit image in FOldBufferCache. The first call appends a new
        /// image at the old cache's end mark and keeps its position in rdSavedOffset; later calls
        /// overwrite the image already at that offset.
        /// </summary>
        internal void SaveOldBuffer(VoidPtr Buffer)
        {
            RecordBuffers Buffers = default(RecordBuffers);
            Buffers.Buffer = Buffer;
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            RecordBuffer = (TRecordData)Marshal.PtrToStructure(Buffers.Buffer, typeof(TRecordData));
            RecordBuffer.fh();
            // Records that have no number yet (new inserts) get no saved image.
            if (Buffers.Buffer != IntPtr.Zero && RecordBuffer.rdRecordNumber >= 0)
            {
                Buffers.OldBuffer = AllocRecordBuffer();
                try
                {
                    if (RecordBuffer.rdSavedOffset == uint.MaxValue)
                    {
                        // Origin 2 with offset 0 places the position at FOBEnd, the end of the
                        // last image written; the offset is kept in the local header, which is
                        // written back to Buffer at the end of the method.
                        RecordBuffer.rdSavedOffset = (uint)AdjustPosition(FOldBufferCache, 0u, 2);
                        CopyToOldBuffer(ref Buffers, this);
                        WriteCache(FOldBufferCache, 0u, 1, Buffers.OldBuffer);
                        // Rewrites the record's current bytes into its own main-cache slot, whose
                        // offset comes from its record number.
                        WriteCache(FBufferCache, (uint)(RecordBuffer.rdRecordNumber * FRecordBufferSize), 0, Buffers.Buffer);
                    }
                    else
                    {
                        CopyToOldBuffer(ref Buffers, this);
                        WriteCache(FOldBufferCache, RecordBuffer.rdSavedOffset, 0, Buffers.OldBuffer);
                    }
                }
                finally
                {
                    // The temporary old buffer is released whether or not a write fails.
                    FreeRecordBuffer(ref Buffers.OldBuffer);
                }
            }
            Marshal.StructureToPtr(RecordBuffer, Buffers.Buffer, false);
        }
        internal void SetBufferChunks(int Value)
        {
            // Zero or negative values fall back to 1000 records per growth step, the constructor
            // default.
            if (Value <= 0)
            {
                FBufferChunks = 1000;
            }
            else
            {
                FBufferChunks = Value;
            }
        }
        /// <summary>
        /// The database can change only while the dataset is closed; all five statements are given
        /// the same database as FBase.
        /// </summary>
        internal void SetDatabase(TIBDatabase Value)
        {
            if (!object.Equals(FBase.Database, Value))
            {
                CheckDatasetClosed();
                FBase.Database = Value;
                FQDelete.Database = Value;
                FQInsert.Database = Value;
                FQRefresh.Database = Value;
                FQSelect.Database = Value;
                FQModify.Database = Value;
            }
        }
        /// <summary>
        /// A different text first closes and unprepares the dataset through Disconnect, then copies
        /// the lines into the statement; the same pattern applies to the other SQL setters below.
        /// </summary>
        internal void SetDeleteSQL(TStrings Value)
        {
            if (SysUtils.CompareStr(FQDelete.SQL.Text, Value.Text) != 0)
            {
                Disconnect();
                FQDelete.SQL.Assign(Value);
            }
        }
        internal void SetInsertSQL(TStrings Value)
        {
            if (SysUtils.CompareStr(FQInsert.SQL.Text, Value.Text) != 0)
            {
                Disconnect();
                FQInsert.SQL.Assign(Value);
            }
        }
        /// <summary>
        /// Fills every parameter of Qry from record buffers. A name starting with OLD_ reads the
        /// saved pre-edit image, while NEW_ or no prefix reads Buffer; the rest of the name is
        /// looked up among the select columns. Example: for ":NAME ... WHERE ID = :OLD_ID", NAME
        /// comes from the edited buffer and ID from the image saved before editing. A parameter
        /// with no matching column keeps its value.
        /// </summary>
        internal void SetInternalSQLParams(TIBSQL Qry, VoidPtr Buffer)
        {
            TRecordData RecordData = default(TRecordData);
            TRecordData RecordData2 = default(TRecordData);
            byte[] DataBytes = null;
            RecordData.__Initialize__();
            RecordData2.__Initialize__();
            if (Buffer == IntPtr.Zero)
            {
                IB.IBError(TIBClientError.ibxeBufferNotSet, new object[] { null });
            }
            RecordData2 = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
            RecordData2.fh();
            if (!FInternalPrepared)
            {
                InternalPrepare();
            }
            int FieldsOffset = (int)Marshal.OffsetOf(typeof(TRecordData), "rdFields");
            VoidPtr TempCacheBuffer = AllocRecordBuffer();
            try
            {
                int ParamCount = Qry.Params.Count;
                for (int i = 0; i < ParamCount; i++)
                {
                    string FieldName = Qry.Params[i].Name;
                    VoidPtr Data;
                    // Pos returning 1 means the prefix sits at the very start of the name; the
                    // test is case-sensitive.
                    if (DelphiSystem.Pos("OLD_", FieldName) == 1)
                    {
                        FieldName = FieldName.Substring(4);
                        // The old image is read into the temporary buffer again for each OLD_
                        // parameter.
                        ReadRecordCache(RecordData2.rdRecordNumber, TempCacheBuffer, true);
                        Data = TempCacheBuffer;
                    }
                    else if (DelphiSystem.Pos("NEW_", FieldName) == 1)
                    {
                        FieldName = FieldName.Substring(4);
                        Data = Buffer;
                    }
                    else
                    {
                        Data = Buffer;
                    }
                    int FieldIndex = FQSelect.get_FieldIndex(FieldName);
                    RecordData = (TRecordData)Marshal.PtrToStructure(Data, typeof(TRecordData));
                    RecordData.fh();
                    if (FieldIndex >= 0)
                    {
                        TFieldData FieldData = (TFieldData)Marshal.PtrToStructure((IntPtr)((long)Data + FieldsOffset + FieldIndex * IBCustomDataSet.FieldDataSize), typeof(TFieldData));
                        // The DB key parameter is tested by its full name and receives the 8 key
                        // bytes from the header of the chosen buffer; it is filled only when the
                        // select also has a column of that name.
                        if (SysUtils.CompareStr(Qry.Params[i].Name, "IBX_INTERNAL_DBKEY") == 0)
                        {
                            for (int k = 0; k < 8; k++)
                            {
                                Marshal.WriteByte(Qry.Params[i].AsIntPtr, k, RecordData.rdDBKey.DBKey[k]);
                            }
                        }
                        else if (FieldData.fdIsNull)
                        {
                            Qry.Params[i].IsNull = true;
                        }
                        else
                        {
                            Qry.Params[i].IsNull = false;
                            VoidPtr FieldPtr = (IntPtr)((long)Data + FieldData.fdDataOfs);
                            switch (FieldData.fdDataType)
                            {
                                case SQL_VARYING:
                                case SQL_TEXT:
                                    // Reads fdDataLength bytes as an ANSI string, the exact length
                                    // stored when the field was fetched or set.
                                    Qry.Params[i].AsString = Marshal.PtrToStringAnsi(FieldPtr, FieldData.fdDataLength);
                                    break;
                                case SQL_DOUBLE:
                                case SQL_FLOAT:
                                case SQL_D_FLOAT:
                                    Qry.Params[i].AsDouble = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FieldPtr));
                                    break;
                                case SQL_LONG:
                                case SQL_SHORT:
                                    if (FieldData.fdDataScale == 0)
                                    {
                                        Qry.Params[i].AsLong = Marshal.ReadInt32(FieldPtr);
                                    }
                                    else if (FieldData.fdDataScale >= -4)
                                    {
                                        // Reverses the Currency encoding used at fetch time: the
                                        // stored int64 is the value times 10000.
                                        Qry.Params[i].AsCurrency = Currency.FromOACurrency(Marshal.ReadInt64(FieldPtr));
                                    }
                                    else if (Fields.get_Fields(FieldIndex).DataType == TFieldType.ftFloat)
                                    {
                                        Qry.Params[i].AsDouble = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FieldPtr));
                                    }
                                    else
                                    {
                                        Array.Resize(ref DataBytes, BcdSize);
                                        Marshal.Copy(FieldPtr, DataBytes, 0, DataBytes.Length);
                                        Qry.Params[i].AsBcd = TBcd.FromBytes(DataBytes);
                                    }
                                    break;
                                case SQL_BLOB:
                                case SQL_ARRAY:
                                case SQL_QUAD:
                                    // The blob, array or quad ID is read as a high half followed
                                    // by a low half, the order in which InternalPostRecord writes
                                    // it.
                                    TGDS_QUAD Quad = new TGDS_QUAD();
                                    Quad.gds_quad_high = Marshal.ReadInt32(FieldPtr);
                                    Quad.gds_quad_low = (uint)Marshal.ReadInt32(FieldPtr, 4);
                                    Qry.Params[i].AsQuad = Quad;
                                    break;
                                case SQL_TYPE_TIME:
                                    TTimeStamp Time = new TTimeStamp();
                                    // The time value is rebuilt on a fixed date part with the
                                    // stored Time value.
                                    Time.Date = 693594;
                                    Time.Time = Marshal.ReadInt32(FieldPtr);
                                    Qry.Params[i].AsTime = SysUtils.TimeStampToDateTime(Time);
                                    break;
                                case SQL_TIMESTAMP:
                                    // Reads the stored double of milliseconds, rounds it to a
                                    // whole number and converts it back to a DateTime, reversing
                                    // the fetch step.
                                    Qry.Params[i].AsDateTime = SysUtils.TimeStampToDateTime(SysUtils.MSecsToTimeStamp((long)System.Math.Round(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FieldPtr)))));
                                    break;
                                case SQL_INT64:
                                    if (FieldData.fdDataScale == 0)
                                    {
                                        Qry.Params[i].AsInt64 = Marshal.ReadInt64(FieldPtr);
                                    }
                                    else if (FieldData.fdDataScale >= -4)
                                    {
                                        Qry.Params[i].AsCurrency = Currency.FromOACurrency(Marshal.ReadInt64(FieldPtr));
                                    }
                                    else if (Fields.get_Fields(FieldIndex).DataType == TFieldType.ftFloat)
                                    {
                                        Qry.Params[i].AsDouble = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FieldPtr));
                                    }
                                    else
                                    {
                                        Array.Resize(ref DataBytes, BcdSize);
                                        Marshal.Copy(FieldPtr, DataBytes, 0, DataBytes.Length);
                                        Qry.Params[i].AsBcd = TBcd.FromBytes(DataBytes);
                                    }
                                    break;
                                case SQL_TYPE_DATE:
                                    TTimeStamp Date = new TTimeStamp();
                                    Date.Date = Marshal.ReadInt32(FieldPtr);
                                    Date.Time = 0;
                                    Qry.Params[i].AsDate = SysUtils.TimeStampToDateTime(Date);
                                    break;
                                case SQL_BOOLEAN:
                                    // A boolean is read as four bytes and is true only when they
                                    // equal 1.
                                    Qry.Params[i].AsBoolean = Marshal.ReadInt32(FieldPtr) == 1;
                                    break;
                            }
                        }
                    }
                }
            }
            finally
            {
                // The temporary buffer used for old images is freed even when a parameter
                // assignment fails.
                if (TempCacheBuffer != IntPtr.Zero)
                {
                    FreeRecordBuffer(ref TempCacheBuffer);
                }
            }
        }
        internal void SetRefreshSQL(TStrings Value)
        {
            if (SysUtils.CompareStr(FQRefresh.SQL.Text, Value.Text) != 0)
            {
                Disconnect();
                FQRefresh.SQL.Assign(Value);
            }
        }
        internal void SetSelectSQL(TStrings Value)
        {
            if (SysUtils.CompareStr(FQSelect.SQL.Text, Value.Text) != 0)
            {
                Disconnect();
                FQSelect.SQL.Assign(Value);
            }
        }
        internal void SetModifySQL(TStrings Value)
        {
            if (SysUtils.CompareStr(FQModify.SQL.Text, Value.Text) != 0)
            {
                Disconnect();
                FQModify.SQL.Assign(Value);
            }
        }
        /// <summary>
        /// Unprepares before switching, because the prepared statements belong to the previous
        /// transaction; all five statements receive the new transaction.
        /// </summary>
        internal void SetTransaction(TIBTransaction Value)
        {
            if (!object.Equals(FBase.Transaction, Value))
            {
                CheckDatasetClosed();
                if (FInternalPrepared)
                {
                    InternalUnPrepare();
                }
                FBase.Transaction = Value;
                FQDelete.Transaction = Value;
                FQInsert.Transaction = Value;
                FQRefresh.Transaction = Value;
                FQSelect.Transaction = Value;
                FQModify.Transaction = Value;
            }
        }
        /// <summary>
        /// Changing which statuses are visible can hide or reveal the current record, so an active
        /// dataset returns to the first record.
        /// </summary>
        internal void SetUpdateRecordTypes(TIBUpdateRecordTypes Value)
        {
            FUpdateRecordTypes = Value;
            if (Active)
            {
                First();
            }
        }
        /// <summary>
        /// The cache layout depends on this flag, so it can change only while the dataset is
        /// closed.
        /// </summary>
        internal void SetUniDirectional(bool Value)
        {
            CheckDatasetClosed();
            FUniDirectional = Value;
        }
        /// <summary>
        /// Reopens the detail dataset when its master is active, not in dsSetKey and has field
        /// values that differ from the current parameters; controls are disabled for the duration.
        /// </summary>
        internal void RefreshParams()
        {
            DisableControls();
            try
            {
                if (FDataLink.DataSource != null)
                {
                    TDataSet MasterDataSet = FDataLink.DataSource.DataSet;
                    if (MasterDataSet != null && MasterDataSet.Active && MasterDataSet.State != TDataSetState.dsSetKey && SQLParamsChanged(this))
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
        /// Hooked to OnSQLChanging of all five statements: it closes and unprepares the dataset,
        /// and it clears FieldDefs only when the select text changes, since only the select defines
        /// the columns.
        /// </summary>
        internal void SQLChanging(object Sender)
        {
            if (FOpen)
            {
                Close();
            }
            if (FInternalPrepared)
            {
                InternalUnPrepare();
            }
            if (object.Equals(Sender, FQSelect))
            {
                FieldDefs.Clear();
            }
        }
        /// <summary>
        /// Moves the cursor of the given cache: origin 0 is absolute, 1 is relative to the current
        /// position and 2 is relative to the end mark. The allocation then grows in whole
        /// FBufferChunkSize steps until the position lies below it. Example: chunk 1000, size 1000,
        /// position 1000 makes the size 2000, and IB.IBAlloc receives 1000 and 2000. The new
        /// position is returned.
        /// </summary>
        internal int AdjustPosition(IntPtr FCache, uint Offset, int Origin)
        {
            int OldCacheSize;
            int Result;
            if (FCache == FBufferCache)
            {
                switch (Origin)
                {
                    case 0:
                        FBPos = Offset;
                        break;
                    case 1:
                        FBPos += Offset;
                        break;
                    case 2:
                        FBPos = FBEnd + Offset;
                        break;
                }
                OldCacheSize = FCacheSize;
                // Chunks are whole records and main-cache positions are multiples of
                // FRecordBufferSize, so a record that starts below FCacheSize ends within it.
                while (FBPos >= (uint)FCacheSize)
                {
                    FCacheSize += FBufferChunkSize;
                }
                if (FCacheSize > OldCacheSize)
                {
                    IB.IBAlloc(ref FBufferCache, OldCacheSize, FCacheSize);
                }
                Result = (int)FBPos;
            }
            else
            {
                switch (Origin)
                {
                    case 0:
                        FOBPos = Offset;
                        break;
                    case 1:
                        FOBPos += Offset;
                        break;
                    case 2:
                        FOBPos = FOBEnd + Offset;
                        break;
                }
                OldCacheSize = FOldCacheSize;
                while (FOBPos >= (uint)FOldCacheSize)
                {
                    FOldCacheSize += FBufferChunkSize;
                }
                if (FOldCacheSize > OldCacheSize)
                {
                    IB.IBAlloc(ref FOldBufferCache, OldCacheSize, FOldCacheSize);
                }
                Result = (int)FOBPos;
            }
            return Result;
        }
        /// <summary>
        /// Converts the cache position into an address and copies one record into Buffer. The cache
        /// field is read only after AdjustPosition, which passes it by reference to IB.IBAlloc when
        /// it grows, so the base address can change. The position is then advanced by one record.
        /// </summary>
        internal void ReadCache(IntPtr FCache, uint Offset, int Origin, VoidPtr Buffer)
        {
            bool IsOldCache = FCache == FOldBufferCache;
            VoidPtr Source = (IntPtr)AdjustPosition(FCache, Offset, Origin);
            if (!IsOldCache)
            {
                Source = (IntPtr)((long)FBufferCache + (long)Source);
            }
            else
            {
                Source = (IntPtr)((long)FOldBufferCache + (long)Source);
            }
            CopyRecordBuffer(Source, Buffer);
            AdjustPosition(FCache, (uint)FRecordBufferSize, 1);
        }

        /// <summary>
        /// In unidirectional mode, record numbers fold onto slots 0 and 1; for example record 5
        /// reads slot 1.
        /// </summary>
        internal void ReadRecordCache(int RecordNumber, VoidPtr Buffer, bool ReadOldBuffer)
        {
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            if (FUniDirectional)
            {
                RecordNumber %= 2;
            }
            // For an old image, the current record is read first to get rdSavedOffset. With cached
            // updates and a saved image, that image overwrites Buffer. Otherwise FOldBuffer is
            // copied when it belongs to the same record, and failing both Buffer keeps the current
            // image.
            if (ReadOldBuffer)
            {
                ReadRecordCache(RecordNumber, Buffer, false);
                RecordData = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
                RecordData.fh();
                if (FCachedUpdates && RecordData.rdSavedOffset != uint.MaxValue)
                {
                    ReadCache(FOldBufferCache, RecordData.rdSavedOffset, 0, Buffer);
                }
                else
                {
                    RecordData = (TRecordData)Marshal.PtrToStructure(FOldBuffer, typeof(TRecordData));
                    RecordData.fh();
                    if (ReadOldBuffer && RecordData.rdRecordNumber == RecordNumber)
                    {
                        CopyRecordBuffer(FOldBuffer, Buffer);
                    }
                }
            }
            else
            {
                // Current images sit at RecordNumber * FRecordBufferSize; for example, with a
                // record size of 150, record 4 starts at byte 600.
                ReadCache(FBufferCache, (uint)(RecordNumber * FRecordBufferSize), 0, Buffer);
            }
        }
        /// <summary>
        /// Copies Buffer into the cache at the given position and raises the cache's end mark when
        /// the write goes past it. Example: writing record 3 with a record size of 100 covers bytes
        /// 300 to 400, and FBEnd becomes at least 400.
        /// </summary>
        internal void WriteCache(IntPtr FCache, uint Offset, int Origin, VoidPtr Buffer)
        {
            bool IsOldCache = FCache == FOldBufferCache;
            uint EndPosition;
            VoidPtr NewBuffer = (IntPtr)AdjustPosition(FCache, Offset, Origin);
            if (!IsOldCache)
            {
                NewBuffer = (IntPtr)((long)FBufferCache + (long)NewBuffer);
            }
            else
            {
                NewBuffer = (IntPtr)((long)FOldBufferCache + (long)NewBuffer);
            }
            CopyRecordBuffer(Buffer, NewBuffer);
            EndPosition = (uint)AdjustPosition(FCache, (uint)FRecordBufferSize, 1);
            if (!IsOldCache)
            {
                if (EndPosition > FBEnd)
                {
                    FBEnd = EndPosition;
                }
            }
            else if (EndPosition > FOBEnd)
            {
                FOBEnd = EndPosition;
            }
        }
        internal void WriteRecordCache(int RecordNumber, VoidPtr Buffer)
        {
            // Negative record numbers are ignored, which keeps the template and new inserts
            // without a number out of the cache.
            if (RecordNumber >= 0)
            {
                if (FUniDirectional)
                {
                    RecordNumber %= 2;
                }
                WriteCache(FBufferCache, (uint)(RecordNumber * FRecordBufferSize), 0, Buffer);
            }
        }
        /// <summary>
        /// Core navigation. It loads into Buffer the record at, after or before FCurrentRecord,
        /// fetching from the cursor when the cache runs out. AdjustCurrentRecord then skips hidden
        /// records, and the buffer is stamped with a result marker.
        /// </summary>
        internal TGetResult InternalGetRecord(VoidPtr Buffer, TGetMode GetMode, bool DoCheck)
        {
            TGetResult Result = TGetResult.grError;
            switch (GetMode)
            {
                case TGetMode.gmCurrent:
                    if (FCurrentRecord >= 0)
                    {
                        // An index inside the cache is read directly; an index beyond it fetches
                        // rows until the index is reached or the cursor ends, then falls back to
                        // the last record fetched.
                        if (FCurrentRecord < FRecordCount)
                        {
                            ReadRecordCache(FCurrentRecord, Buffer, false);
                        }
                        else
                        {
                            while (!FQSelect.Eof && FCurrentRecord >= FRecordCount)
                            {
                                if (FQSelect.Next() == null)
                                {
                                    break;
                                }
                                // Each fetched row passes through Buffer and is stored in the
                                // cache at FRecordCount; Buffer is read back from the cache
                                // afterwards.
                                FetchCurrentRecordToBuffer(FQSelect, FRecordCount, Buffer);
                                FRecordCount++;
                            }
                            FCurrentRecord = FRecordCount - 1;
                            if (FCurrentRecord >= 0)
                            {
                                ReadRecordCache(FCurrentRecord, Buffer, false);
                            }
                        }
                        Result = TGetResult.grOK;
                    }
                    else
                    {
                        Result = TGetResult.grBOF;
                    }
                    break;
                case TGetMode.gmNext:
                    Result = TGetResult.grOK;
                    // Already past the last record: EOF without touching the cursor.
                    if (FCurrentRecord == FRecordCount)
                    {
                        Result = TGetResult.grEOF;
                    }
                    else if (FCurrentRecord == FRecordCount - 1)
                    {
                        // At the last cached record, the cursor is advanced. FCurrentRecord moves
                        // past the cache even when no row arrives, which matches the past-the-end
                        // position used for EOF, and the count grows only when a row arrives.
                        if (!FQSelect.Eof)
                        {
                            FQSelect.Next();
                            FCurrentRecord++;
                        }
                        if (FQSelect.Eof)
                        {
                            Result = TGetResult.grEOF;
                        }
                        else
                        {
                            FRecordCount++;
                            FetchCurrentRecordToBuffer(FQSelect, FCurrentRecord, Buffer);
                        }
                    }
                    else if (FCurrentRecord < FRecordCount)
                    {
                        FCurrentRecord++;
                        ReadRecordCache(FCurrentRecord, Buffer, false);
                    }
                    break;
                default:
                    // From index 0, moving back gives BOF at -1; indexes 1 through FRecordCount
                    // step back through the cache; any other index leaves grError.
                    if (FCurrentRecord == 0)
                    {
                        FCurrentRecord--;
                        Result = TGetResult.grBOF;
                    }
                    else if (FCurrentRecord > 0 && FCurrentRecord <= FRecordCount)
                    {
                        FCurrentRecord--;
                        ReadRecordCache(FCurrentRecord, Buffer, false);
                        Result = TGetResult.grOK;
                    }
                    else if (FCurrentRecord == -1)
                    {
                        Result = TGetResult.grBOF;
                    }
                    break;
            }
            if (Result == TGetResult.grOK)
            {
                Result = AdjustCurrentRecord(Buffer, GetMode);
            }
            // Writes a 16-bit value at the very start of the buffer: 0 for OK, 1 for BOF, and 2
            // for EOF and error. Non-OK buffers are reset from the model first, and calculated
            // fields are computed only for an OK record.
            if (Result == TGetResult.grOK)
            {
                Marshal.WriteInt16(Buffer, 0);
                GetCalcFields(Buffer);
            }
            else if (Result == TGetResult.grEOF)
            {
                CopyRecordBuffer(FModelBuffer, Buffer);
                Marshal.WriteInt16(Buffer, 2);
            }
            else if (Result == TGetResult.grBOF)
            {
                CopyRecordBuffer(FModelBuffer, Buffer);
                Marshal.WriteInt16(Buffer, 1);
            }
            else if (Result == TGetResult.grError)
            {
                CopyRecordBuffer(FModelBuffer, Buffer);
                Marshal.WriteInt16(Buffer, 2);
            }
            return Result;
        }
        internal void SetGeneratorField([In] TIBGeneratorField Value)
        {
            // Copies the values into the existing generator object, so the dataset keeps the
            // instance it created in the constructor.
            FGeneratorField.Assign(Value);
        }
        /// <summary>
        /// Returns false when there is no active buffer, the record is hidden or the field is null.
        /// With a non-zero Buffer it copies the value in the form expected by TField.
        /// </summary>
        internal bool InternalGetFieldData(TField Field, VoidPtr Buffer)
        {
            bool Result;
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            Result = false;
            byte[] DataBytes = null;
            VoidPtr ActiveBuff = GetActiveBuf();
            if (ActiveBuff != IntPtr.Zero && IsVisible(ActiveBuff))
            {
                RecordData = (TRecordData)Marshal.PtrToStructure(ActiveBuff, typeof(TRecordData));
                RecordData.fh();
                // Calculated fields have negative FieldNo and sit after FRecordSize at
                // Field.Offset: one flag byte, non-zero when a value is set, followed by DataSize
                // bytes.
                if (Field.FieldNo < 0)
                {
                    ActiveBuff = (IntPtr)((long)ActiveBuff + FRecordSize + Field.Offset);
                    Result = Marshal.ReadByte(ActiveBuff) != 0;
                    if (Result && Buffer != IntPtr.Zero)
                    {
                        Array.Resize(ref DataBytes, Field.DataSize > 0 ? Field.DataSize : 0);
                        Marshal.Copy((IntPtr)((long)ActiveBuff + 1), DataBytes, 0, Field.DataSize);
                        Marshal.Copy(DataBytes, 0, Buffer, Field.DataSize);
                    }
                }
                else if (FMappedFieldPosition[Field.FieldNo - 1] >= 0 && FMappedFieldPosition[Field.FieldNo - 1] < RecordData.rdFieldCount)
                {
                    TFieldData FieldData = (TFieldData)Marshal.PtrToStructure((IntPtr)((long)ActiveBuff + (int)Marshal.OffsetOf(typeof(TRecordData), "rdFields") + FMappedFieldPosition[Field.FieldNo - 1] * IBCustomDataSet.FieldDataSize), typeof(TFieldData));
                    Result = !FieldData.fdIsNull;
                    if (Result && Buffer != IntPtr.Zero)
                    {
                        VoidPtr Data = (IntPtr)((long)ActiveBuff + FieldData.fdDataOfs);
                        if (FieldData.fdDataType == SQL_VARYING || FieldData.fdDataType == SQL_TEXT)
                        {
                            // A stored string longer than Field.Size is passed to IB.IBError as
                            // ibxeFieldSizeMismatch with the field's name.
                            if (FieldData.fdDataLength <= Field.Size)
                            {
                                if (Field is TStringField && (Field as TStringField).FixedChar)
                                {
                                    // Fixed-width fields are space-filled first, then the stored
                                    // bytes are copied and a terminator is placed at Field.Size.
                                    // Example: CHAR(5) holding "ab" yields "ab" followed by three
                                    // spaces and a zero.
                                    for (int i = 0; i < Field.Size; i++)
                                    {
                                        Marshal.WriteByte(Buffer, i, 32);
                                    }
                                }
                                Array.Resize(ref DataBytes, FieldData.fdDataLength > 0 ? FieldData.fdDataLength : 0);
                                Marshal.Copy(Data, DataBytes, 0, FieldData.fdDataLength);
                                Marshal.Copy(DataBytes, 0, Buffer, FieldData.fdDataLength);
                                if (Field is TStringField && (Field as TStringField).FixedChar)
                                {
                                    Marshal.WriteByte(Buffer, Field.Size, 0);
                                }
                                else
                                {
                                    Marshal.WriteByte(Buffer, FieldData.fdDataLength, 0);
                                }
                                // For CHAR columns read as variable strings, the terminator moves
                                // to the end of the right-trimmed text, so "ab   " is returned as
                                // "ab".
                                if (FieldData.fdDataType == SQL_TEXT && !(Field as TStringField).FixedChar)
                                {
                                    string TrimmedText = SysUtils.TrimRight(Marshal.PtrToStringAnsi(Buffer));
                                    Marshal.WriteByte(Buffer, TrimmedText != null ? TrimmedText.Length : 0, 0);
                                }
                            }
                            else
                            {
                                IB.IBError(TIBClientError.ibxeFieldSizeMismatch, new object[] { Field.FieldName });
                            }
                        }
                        else
                        {
                            // Other types copy Field.DataSize bytes straight from the record slot.
                            Array.Resize(ref DataBytes, Field.DataSize > 0 ? Field.DataSize : 0);
                            Marshal.Copy(Data, DataBytes, 0, Field.DataSize);
                            Marshal.Copy(DataBytes, 0, Buffer, Field.DataSize);
                        }
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Calculated fields store a flag byte and their data after FRecordSize and skip the
        /// edit-state check. Data fields require an edit state, number a new insert, validate the
        /// value and store it. On the first change the record's statuses are marked, it is written
        /// to the cache and Modified is set. A field-change event follows except in calc, filter
        /// and new-value states.
        /// </summary>
        internal virtual void InternalSetFieldData(TField Field, VoidPtr Buffer)
        {
            VoidPtr ActiveBuff;
            TFieldData FieldData;
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            ActiveBuff = GetActiveBuf();
            byte[] DataBytes = null;
            if (Field.FieldNo < 0)
            {
                VoidPtr DestBuffer = (IntPtr)((long)ActiveBuff + FRecordSize + Field.Offset);
                // The flag byte is 1 when a value is given and 0 when Buffer is zero.
                Marshal.WriteByte(DestBuffer, (byte)((Buffer != IntPtr.Zero) ? 1 : 0));
                if (Buffer != IntPtr.Zero)
                {
                    Array.Resize(ref DataBytes, Field.DataSize > 0 ? Field.DataSize : 0);
                    Marshal.Copy(Buffer, DataBytes, 0, Field.DataSize);
                    Marshal.Copy(DataBytes, 0, (IntPtr)((long)DestBuffer + 1), Field.DataSize);
                }
                WriteRecordCache(Marshal.ReadInt32(ActiveBuff, (int)Marshal.OffsetOf(typeof(TRecordData), "rdRecordNumber")), ActiveBuff);
            }
            else
            {
                CheckEditState();
                AdjustRecordOnInsert(ActiveBuff);
                RecordData = BufferAsRecordData(ActiveBuff);
                RecordData.fh();
                if (FMappedFieldPosition[Field.FieldNo - 1] >= 0 && FMappedFieldPosition[Field.FieldNo - 1] < Marshal.ReadInt16(ActiveBuff, (int)Marshal.OffsetOf(typeof(TRecordData), "rdFieldCount")))
                {
                    Field.Validate(Buffer);
                    VoidPtr FieldPtr = (IntPtr)((long)ActiveBuff + (int)Marshal.OffsetOf(typeof(TRecordData), "rdFields") + FMappedFieldPosition[Field.FieldNo - 1] * IBCustomDataSet.FieldDataSize);
                    FieldData = (TFieldData)Marshal.PtrToStructure(FieldPtr, typeof(TFieldData));
                    // A zero Buffer, or an IB string field whose first byte is zero, sets the
                    // field null; that path writes only the descriptor back into the active
                    // buffer.
                    if (Buffer == IntPtr.Zero || (Field is TIBStringField && Marshal.ReadByte(Buffer) == 0))
                    {
                        FieldData.fdIsNull = true;
                        Marshal.StructureToPtr(FieldData, FieldPtr, false);
                    }
                    else
                    {
                        // Copies the smaller of the slot size and Field.DataSize into an array of
                        // slot size, then writes the full slot. Example: slot 4 and Field.DataSize
                        // 8 copies 4 bytes.
                        Array.Resize(ref DataBytes, FieldData.fdDataSize > 0 ? FieldData.fdDataSize : 0);
                        Marshal.Copy(Buffer, DataBytes, 0, IBUtils.Min(FieldData.fdDataSize, Field.DataSize));
                        Marshal.Copy(DataBytes, 0, (IntPtr)((long)ActiveBuff + FieldData.fdDataOfs), FieldData.fdDataSize);
                        if (FieldData.fdDataType == SQL_TEXT || FieldData.fdDataType == SQL_VARYING)
                        {
                            // The stored length is the byte count of the ANSI string read from
                            // Buffer, stopping at its first zero.
                            byte[] StringBytes = DelphiSystem.BytesOf(Marshal.PtrToStringAnsi(Buffer));
                            FieldData.fdDataLength = (short)(StringBytes != null ? StringBytes.Length : 0);
                        }
                        FieldData.fdIsNull = false;
                        // Only the first change of an unmodified record marks it; later changes
                        // keep the statuses set here.
                        if (RecordData.rdUpdateStatus == TUpdateStatus.usUnmodified)
                        {
                            // With cached updates, the first change also sets the pending flag and
                            // the cached status, inserted or modified by state, which ApplyUpdates
                            // later reads to choose the statement.
                            if (CachedUpdates)
                            {
                                FUpdatesPending = true;
                                if (State == TDataSetState.dsInsert)
                                {
                                    RecordData.rdCachedUpdateStatus = TCachedUpdateStatus.cusInserted;
                                }
                                else if (State == TDataSetState.dsEdit)
                                {
                                    RecordData.rdCachedUpdateStatus = TCachedUpdateStatus.cusModified;
                                }
                            }
                            if (State == TDataSetState.dsInsert)
                            {
                                RecordData.rdUpdateStatus = TUpdateStatus.usInserted;
                            }
                            else
                            {
                                RecordData.rdUpdateStatus = TUpdateStatus.usModified;
                            }
                        }
                        Marshal.StructureToPtr(FieldData, FieldPtr, false);
                        Marshal.StructureToPtr(RecordData, ActiveBuff, false);
                        WriteRecordCache(RecordData.rdRecordNumber, ActiveBuff);
                        SetModified(true);
                    }
                }
            }
            switch (State)
            {
                case TDataSetState.dsCalcFields:
                case TDataSetState.dsFilter:
                case TDataSetState.dsNewValue:
                    break;
                default:
                    DataEvent(TDataEvent.deFieldChange, Field);
                    break;
            }
        }
        internal string GetPlan()
        {
            string Result = FQSelect.Plan;
            return Result;
        }
        /// <summary>
        /// Returns a managed copy of the header; changes to it reach the buffer only after
        /// StructureToPtr.
        /// </summary>
        protected internal TRecordData BufferAsRecordData(VoidPtr Buffer)
        {
            TRecordData Result = default(TRecordData);
            Result.__Initialize__();
            Result = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
            Result.fh();
            return Result;
        }
        /// <summary>
        /// Needs both a database and a transaction and opens the database if it is not connected.
        /// </summary>
        protected internal void ActivateConnection()
        {
            if (Database == null)
            {
                IB.IBError(TIBClientError.ibxeDatabaseNotAssigned, new object[] { null });
            }
            if (Transaction == null)
            {
                IB.IBError(TIBClientError.ibxeTransactionNotAssigned, new object[] { null });
            }
            if (!Database.Connected)
            {
                Database.Open();
            }
        }
        /// <summary>
        /// Returns true only when this call started the transaction, so callers stop it with
        /// DeactivateTransaction in their finally block only in that case.
        /// </summary>
        protected internal bool ActivateTransaction()
        {
            bool Result = false;
            if (Transaction == null)
            {
                IB.IBError(TIBClientError.ibxeTransactionNotAssigned, new object[] { null });
            }
            if (!Transaction.Active)
            {
                Result = true;
                Transaction.AutoStartTransaction();
            }
            return Result;
        }
        protected internal void DeactivateTransaction()
        {
            if (Transaction == null)
            {
                IB.IBError(TIBClientError.ibxeTransactionNotAssigned, new object[] { null });
            }
            Transaction.CheckAutoStop();
        }
        protected internal void CheckDatasetClosed()
        {
            if (FOpen)
            {
                IB.IBError(TIBClientError.ibxeDatasetOpen, new object[] { null });
            }
        }
        protected internal void CheckDatasetOpen()
        {
            if (!FOpen)
            {
                IB.IBError(TIBClientError.ibxeDatasetClosed, new object[] { null });
            }
        }
        /// <summary>
        /// Chooses the buffer that field access works on, based on State. Browse on an empty
        /// dataset gives zero, calc uses CalcBuffer, filter uses the candidate buffer, and a closed
        /// dataset gives zero.
        /// </summary>
        protected internal VoidPtr GetActiveBuf()
        {
            VoidPtr Result;
            TRecordData TempRec = default(TRecordData);
            TempRec.__Initialize__();
            TRecordData TempRec2 = default(TRecordData);
            TempRec2.__Initialize__();
            switch (State)
            {
                case TDataSetState.dsBrowse:
                    if (IsEmpty())
                    {
                        Result = IntPtr.Zero;
                    }
                    else
                    {
                        Result = ActiveBuffer();
                    }
                    break;
                case TDataSetState.dsEdit:
                case TDataSetState.dsInsert:
                    Result = ActiveBuffer();
                    break;
                case TDataSetState.dsCalcFields:
                    Result = CalcBuffer;
                    break;
                case TDataSetState.dsFilter:
                    Result = FFilterBuffer;
                    break;
                case TDataSetState.dsNewValue:
                    Result = ActiveBuffer();
                    break;
                // The old value comes from the saved image read into FTempBuffer when one exists,
                // else from FOldBuffer when it holds the same record, else from the active buffer
                // itself.
                case TDataSetState.dsOldValue:
                    TempRec = (TRecordData)Marshal.PtrToStructure(ActiveBuffer(), typeof(TRecordData));
                    TempRec.fh();
                    TempRec2 = (TRecordData)Marshal.PtrToStructure(FOldBuffer, typeof(TRecordData));
                    TempRec2.fh();
                    if (TempRec.rdSavedOffset != uint.MaxValue)
                    {
                        ReadCache(FOldBufferCache, TempRec.rdSavedOffset, 0, FTempBuffer);
                        Result = FTempBuffer;
                    }
                    else if (TempRec.rdRecordNumber == TempRec2.rdRecordNumber)
                    {
                        Result = FOldBuffer;
                    }
                    else
                    {
                        Result = ActiveBuffer();
                    }
                    break;
                case TDataSetState.dsInactive:
                default:
                    if (!FOpen)
                    {
                        Result = IntPtr.Zero;
                    }
                    else
                    {
                        Result = ActiveBuffer();
                    }
                    break;
            }
            return Result;
        }
        protected internal virtual void InternalBatchInput(TIBBatchInput InputObject)
        {
            FQSelect.BatchInput(InputObject);
        }
        /// <summary>
        /// Writes output through a separate statement carrying the same select text, so the
        /// dataset's own cursor and cache are not moved; the statement is freed afterwards.
        /// </summary>
        protected internal virtual void InternalBatchOutput(TIBBatchOutput OutputObject)
        {
            TIBSQL Query = new TIBSQL(this);
            try
            {
                Query.Database = FBase.Database;
                Query.Transaction = FBase.Transaction;
                Query.SQL.Assign(FQSelect.SQL);
                Query.BatchOutput(OutputObject);
            }
            finally
            {
                Query.Free();
            }
        }
        /// <summary>
        /// Prepares the select, resets the live modes, hands each write statement and its live-mode
        /// flag to eu, and builds FieldDefs. A transaction started here is stopped again in the
        /// finally block.
        /// </summary>
        protected internal virtual void InternalPrepare()
        {
            if (!FInternalPrepared)
            {
                bool InTransaction;
                if (SysUtils.CompareStr(SysUtils.Trim(FQSelect.SQL.Text), "") == 0)
                {
                    IB.IBError(TIBClientError.ibxeEmptySQLStatement, new object[0]);
                }
                InTransaction = false;
                try
                {
                    ActivateConnection();
                    InTransaction = ActivateTransaction();
                    FBase.CheckDatabase();
                    FBase.CheckTransaction();
                    if (SysUtils.CompareStr(SysUtils.Trim(FQSelect.SQL.Text), "") != 0)
                    {
                        if (!FQSelect.Prepared)
                        {
                            // ParamCheck is copied into FQSelect only at this point, so changing
                            // it affects the next preparation.
                            FQSelect.ParamCheck = ParamCheck;
                            FQSelect.Prepare();
                        }
                        FLiveMode = default(TLiveModes);
                        eu(this, FQDelete, FQDelete.SQL, TLiveMode.lmDelete);
                        eu(this, FQInsert, FQInsert.SQL, TLiveMode.lmInsert);
                        eu(this, FQModify, FQModify.SQL, TLiveMode.lmModify);
                        eu(this, FQRefresh, FQRefresh.SQL, TLiveMode.lmRefresh);
                        // Marked prepared before InternalInitFieldDefs, which calls
                        // InternalPrepare when it finds the flag false; setting it afterwards
                        // would call back into this method.
                        FInternalPrepared = true;
                        InternalInitFieldDefs();
                    }
                    else
                    {
                        IB.IBError(TIBClientError.ibxeEmptyQuery, new object[] { null });
                    }
                }
                finally
                {
                    if (InTransaction)
                    {
                        DeactivateTransaction();
                    }
                }
            }
        }
        /// <summary>
        /// Requires a closed dataset; it clears FieldDefs and live modes, and FQSelect itself is
        /// not unprepared here.
        /// </summary>
        protected internal virtual void InternalUnPrepare()
        {
            if (FInternalPrepared)
            {
                CheckDatasetClosed();
                FieldDefs.Clear();
                FInternalPrepared = false;
                FLiveMode = default(TLiveModes);
            }
        }
        /// <summary>
        /// Runs a non-select statement; a select is passed to IB.IBError as ibxeIsASelectStatement,
        /// and a transaction started here is stopped in the finally block.
        /// </summary>
        protected internal virtual void InternalExecQuery()
        {
            bool InTransaction = false;
            try
            {
                ActivateConnection();
                InTransaction = ActivateTransaction();
                if (SysUtils.CompareStr(FQSelect.SQL.Text, "") == 0)
                {
                    IB.IBError(TIBClientError.ibxeEmptyQuery, new object[] { null });
                }
                if (!FInternalPrepared)
                {
                    InternalPrepare();
                }
                if (FQSelect.SQLType == TIBSQLTypes.SQLSelect)
                {
                    IB.IBError(TIBClientError.ibxeIsASelectStatement, new object[] { null });
                }
                else
                {
                    FQSelect.ExecQuery();
                }
            }
            finally
            {
                if (InTransaction)
                {
                    DeactivateTransaction();
                }
            }
        }
        /// <summary>
        /// Re-reads the active record from the server. The update object's RefreshSQL runs on a
        /// temporary statement, otherwise FQRefresh is used. Parameters come from the active
        /// buffer, and a returned row is fetched back into the same buffer and record number, which
        /// also stores it in the cache.
        /// </summary>
        protected internal virtual void InternalRefreshRow()
        {
            uint Offset;
            VoidPtr BufferData;
            TIBSQL RefreshSQLQuery;
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            RefreshSQLQuery = null;
            BufferData = GetActiveBuf();
            if (CanRefresh())
            {
                if (BufferData != IntPtr.Zero)
                {
                    RecordData = (TRecordData)Marshal.PtrToStructure(BufferData, typeof(TRecordData));
                    RecordData.fh();
                    if (FUpdateObject != null && SysUtils.CompareStr(FUpdateObject.RefreshSQL.Text, "") != 0)
                    {
                        RefreshSQLQuery = new TIBSQL(this);
                        RefreshSQLQuery.Database = Database;
                        RefreshSQLQuery.Transaction = Transaction;
                        RefreshSQLQuery.GoToFirstRecordOnExecute = false;
                        RefreshSQLQuery.SQL.Text = FUpdateObject.RefreshSQL.Text;
                    }
                    else
                    {
                        RefreshSQLQuery = FQRefresh;
                    }

                    SetInternalSQLParams(RefreshSQLQuery, BufferData);
                    RefreshSQLQuery.ExecQuery();
                    try
                    {
                        // A stored procedure counts as returning a row without calling Next.
                        if (RefreshSQLQuery.SQLType == TIBSQLTypes.SQLExecProcedure || RefreshSQLQuery.Next() != null)
                        {
                            // Fetching resets rdSavedOffset, so the header captured before the
                            // fetch, with its saved offset, is written back under cached updates.
                            // SaveOldBuffer then overwrites the old image with the refreshed
                            // values.
                            Offset = RecordData.rdSavedOffset;
                            FetchCurrentRecordToBuffer(RefreshSQLQuery, RecordData.rdRecordNumber, BufferData);
                            if (FCachedUpdates && Offset != uint.MaxValue)
                            {
                                RecordData.rdSavedOffset = Offset;
                                Marshal.StructureToPtr(RecordData, BufferData, false);
                                WriteRecordCache(RecordData.rdRecordNumber, BufferData);
                                SaveOldBuffer(BufferData);
                            }
                        }
                    }
                    finally
                    {
                        RefreshSQLQuery.Close();
                    }
                }
                // Only the temporary statement is freed; FQRefresh belongs to the dataset.
                if (RefreshSQLQuery != null && !object.Equals(RefreshSQLQuery, FQRefresh))
                {
                    RefreshSQLQuery.Free();
                }
            }
            else
            {
                IB.IBError(TIBClientError.ibxeCannotRefresh, new object[] { null });
            }
        }
        /// <summary>
        /// Copies values from the master dataset's same-named fields into the select's parameters.
        /// Parameters with no matching field keep their value, and unsupported field types go to
        /// ibxeNotSupported.
        /// </summary>
        protected internal virtual void InternalSetParamsFromCursor()
        {
            TField Field;
            TIBXSQLVAR SQLParam;
            TStream Blob;
            if (SysUtils.CompareStr(FQSelect.SQL.Text, "") == 0)
            {
                IB.IBError(TIBClientError.ibxeEmptyQuery, new object[] { null });
            }
            if (!FInternalPrepared)
            {
                InternalPrepare();
            }
            if (SQLParams.Count > 0 && DataSource != null && DataSource.DataSet != null)
            {
                int ParamCount = SQLParams.Count;
                for (int i = 0; i < ParamCount; i++)
                {
                    Field = DataSource.DataSet.FindField(SQLParams[i].Name);
                    SQLParam = SQLParams[i];
                    if (Field != null)
                    {
                        if (Field.IsNull)
                        {
                            SQLParam.IsNull = true;
                        }
                        else
                        {
                            switch (Field.DataType)
                            {
                                case TFieldType.ftString:
                                    SQLParam.AsString = Field.AsString;
                                    break;
                                case TFieldType.ftSmallint:
                                case TFieldType.ftWord:
                                case TFieldType.ftBoolean:
                                    // Smallint, word and boolean fields all pass their integer
                                    // value through AsShort.
                                    SQLParam.AsShort = (short)Field.AsInteger;
                                    break;
                                case TFieldType.ftInteger:
                                    SQLParam.AsLong = Field.AsInteger;
                                    break;
                                case TFieldType.ftLargeint:
                                    SQLParam.AsInt64 = (Field as TLargeintField).AsLargeInt;
                                    break;
                                case TFieldType.ftFloat:
                                case TFieldType.ftCurrency:
                                    // Float and currency fields go over as doubles, BCD fields as
                                    // Currency and FMTBcd fields as BCD.
                                    SQLParam.AsDouble = Field.AsFloat;
                                    break;
                                case TFieldType.ftBCD:
                                    SQLParam.AsCurrency = Field.AsCurrency;
                                    break;
                                case TFieldType.ftFMTBcd:
                                    SQLParam.AsBcd = Field.AsBCD;
                                    break;
                                case TFieldType.ftDate:
                                    SQLParam.AsDate = Field.AsDateTime;
                                    break;
                                case TFieldType.ftTime:
                                    SQLParam.AsTime = Field.AsDateTime;
                                    break;
                                case TFieldType.ftDateTime:
                                    SQLParam.AsDateTime = Field.AsDateTime;
                                    break;
                                case TFieldType.ftBlob:
                                case TFieldType.ftMemo:
                                    Blob = null;
                                    try
                                    {
                                        Blob = DataSource.DataSet.CreateBlobStream(Field, TBlobStreamMode.bmRead);
                                        SQLParam.LoadFromStream(Blob);
                                    }
                                    finally
                                    {
                                        Blob.Free();
                                    }
                                    break;
                                default:
                                    IB.IBError(TIBClientError.ibxeNotSupported, new object[] { null });
                                    break;
                            }
                        }
                    }
                }
            }
        }
        protected internal void CheckNotUniDirectional()
        {
            if (UniDirectional)
            {
                IB.IBError(TIBClientError.ibxeDataSetUniDirectional, new object[] { null });
            }
        }
        protected internal override void SetActive(bool Value)
        {
            // While the component is being read outside the designer, the requested state is only
            // remembered; Loaded opens or leaves the dataset closed afterwards.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0 && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
            {
                FStreamedActive = Value;
            }
            else
            {
                base.SetActive(Value);
            }
        }
        protected internal override void PSEndTransaction(bool Commit)
        {
            if (Transaction.InTransaction)
            {
                if (Commit)
                {
                    Transaction.Commit();
                }
                else
                {
                    Transaction.Rollback();
                }
            }
        }
        protected internal override void PSExecute()
        {
            FQSelect.ExecQuery();
        }
        /// <summary>
        /// With a non-null ResultSet, the value is replaced by a new dataset that is opened and
        /// left to the caller. With a null ResultSet, a temporary dataset executes and is freed.
        /// Parameters are copied by position. A select returns its full fetched row count, any
        /// other statement its rows affected.
        /// </summary>
        protected internal override int PSExecuteStatement([In] string ASQL, TParams AParams, ref object ResultSet)
        {
            int Result;
            TIBDataSet SelectSQLQuery;
            TIBDataSet ExecSQLQuery;
            if (ResultSet != null)
            {
                ResultSet = new TIBDataSet(null);
                SelectSQLQuery = (TIBDataSet)ResultSet;
                SelectSQLQuery.Database = Database;
                SelectSQLQuery.Transaction = Transaction;
                if (!SelectSQLQuery.Transaction.InTransaction)
                {
                    SelectSQLQuery.Transaction.StartTransaction();
                }
                SelectSQLQuery.QSelect.GenerateParamNames = true;
                SelectSQLQuery.SelectSQL.Text = ASQL;
                int ParamCount = AParams.Count;
                for (int i = 0; i < ParamCount; i++)
                {
                    SelectSQLQuery.Params[i].Value = AParams.get_Items(i).Value;
                }
                SelectSQLQuery.Open();
                if (SelectSQLQuery.SQLType() == TIBSQLTypes.SQLSelect)
                {
                    SelectSQLQuery.FetchAll();
                    Result = SelectSQLQuery.RecordCount;
                }
                else
                {
                    Result = SelectSQLQuery.RowsAffected;
                }
            }
            else
            {
                ExecSQLQuery = new TIBDataSet(null);
                try
                {
                    ExecSQLQuery.Database = Database;
                    ExecSQLQuery.Transaction = Transaction;
                    if (!Transaction.InTransaction)
                    {
                        Transaction.StartTransaction();
                    }
                    ExecSQLQuery.QSelect.GenerateParamNames = true;
                    ExecSQLQuery.SelectSQL.Text = ASQL;
                    int ParamCount = AParams.Count;
                    for (int i = 0; i < ParamCount; i++)
                    {
                        ExecSQLQuery.Params[i].Value = AParams.get_Items(i).Value;
                    }
                    ExecSQLQuery.ExecSQL();
                    if (ExecSQLQuery.SQLType() == TIBSQLTypes.SQLSelect)
                    {
                        ExecSQLQuery.FetchAll();
                        Result = ExecSQLQuery.RecordCount;
                    }
                    else
                    {
                        Result = ExecSQLQuery.RowsAffected;
                    }
                }
                finally
                {
                    ExecSQLQuery.Free();
                }
            }
            return Result;
        }
        /// <summary>
        /// Prefers the statement's unique relation name; otherwise takes the first non-blank
        /// relation name among the columns, in column order.
        /// </summary>
        protected internal override string PSGetTableName()
        {
            string Result;
            int Count;
            if (!FQSelect.Prepared)
            {
                FQSelect.Prepare();
            }
            string TableName = FQSelect.UniqueRelationName;
            if (SysUtils.CompareStr(TableName, "") == 0)
            {
                Count = 0;
                while (Count < FQSelect.FieldCount && SysUtils.CompareStr(TableName, "") == 0)
                {
                    TableName = SysUtils.Trim(FQSelect.Current()[Count].SqlVar.RelName);
                    Count++;
                }
            }
            Result = TableName;
            return Result;
        }
        protected internal override string PSGetQuoteChar()
        {
            string Result = "";
            // Identifiers are quoted with double quotes only under SQL dialect 3; other dialects
            // get an empty quote string.
            if (Database != null && Database.SQLDialect == 3)
            {
                Result = "\"";
            }
            return Result;
        }
        /// <summary>
        /// Database errors become EUpdateError with their SQL code and the previous error's code,
        /// or 0 when there is none; other exceptions go to the base class.
        /// </summary>
        protected internal override EUpdateError PSGetUpdateException(System.Exception E, EUpdateError Prev)
        {
            EUpdateError Result;
            int PrevCode;
            if (Prev != null)
            {
                PrevCode = Prev.ErrorCode;
            }
            else
            {
                PrevCode = 0;
            }
            if (E is EIBError)
            {
                EIBError IBException = E as EIBError;
                Result = new EUpdateError(E.Message, "", IBException.SQLCode, PrevCode, E);
            }
            else
            {
                Result = base.PSGetUpdateException(E, Prev);
            }
            return Result;
        }
        protected internal override bool PSInTransaction()
        {
            bool Result = Transaction.InTransaction;
            return Result;
        }
        protected internal override bool PSIsSQLBased()
        {
            bool Result = true;
            return Result;
        }
        protected internal override bool PSIsSQLSupported()
        {
            bool Result = true;
            return Result;
        }
        protected internal override void PSStartTransaction()
        {
            // Makes sure the database is connected before starting the transaction.
            ActivateConnection();
            Transaction.StartTransaction();
        }
        protected internal override void PSReset()
        {
            // Closes and reopens an active dataset so the provider sees fresh data.
            base.PSReset();
            if (Active)
            {
                Close();
                Open();
            }
        }
        /// <summary>
        /// An OnUpdateRecord handler takes precedence and counts as success only when it returns
        /// uaApplied. Otherwise the update object's SQL for the kind is parsed, filled from Delta
        /// and executed on a temporary dataset, and zero affected rows go to ibxeNoRecordsAffected.
        /// Without either, or with empty SQL, the result is false.
        /// </summary>
        protected internal override bool PSUpdateRecord(TUpdateKind UpdateKind, TDataSet Delta)
        {
            bool Result = false;
            TParams UpdateParams;
            if (get_OnUpdateRecord() != null)
            {
                TIBUpdateAction UpdateAction = TIBUpdateAction.uaFail;
                if (FOnUpdateRecord != null)
                {
                    FOnUpdateRecord(Delta, UpdateKind, ref UpdateAction);
                    Result = (UpdateAction == TIBUpdateAction.uaApplied);
                }
            }
            else if (FUpdateObject != null)
            {
                string SQLText = FUpdateObject.GetSQL(UpdateKind).Text;
                if (SysUtils.CompareStr(SQLText, "") != 0)
                {
                    UpdateParams = new TParams();
                    try
                    {
                        UpdateParams.ParseSQL(SQLText, true);
                        SetParamsFromDelta(Delta, UpdateParams);
                        object ResultSet = null;
                        if (PSExecuteStatement(SQLText, UpdateParams, ref ResultSet) == 0)
                        {
                            IB.IBError(TIBClientError.ibxeNoRecordsAffected, new object[] { null });
                        }
                        Result = true;
                    }
                    finally
                    {
                        ((TCollection)UpdateParams).Free();
                    }
                }
            }
            return Result;
        }
        protected internal override void InternalInsert()
        {
            // No buffer work is needed here; numbering of the new record is deferred to
            // AdjustRecordOnInsert or InternalPost.
            base.CursorPosChanged();
        }
        /// <summary>
        /// A new record starts as inserted, with bookmark flag inserted, record number -1 and every
        /// blob slot at -1; the number is assigned when its first field is written or when it is
        /// posted.
        /// </summary>
        protected internal override void InitRecord(VoidPtr Buffer)
        {
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            base.InitRecord(Buffer);
            RecordBuffer = BufferAsRecordData(Buffer);
            RecordBuffer.fh();
            RecordBuffer.rdUpdateStatus = TUpdateStatus.usInserted;
            RecordBuffer.rdBookmarkFlag = TBookmarkFlag.bfInserted;
            RecordBuffer.rdRecordNumber = -1;
            VoidPtr CacheBlobs = (IntPtr)((long)Buffer + FBlobCacheOffset);
            for (int i = 0; i < BlobFieldCount; i++)
            {
                Marshal.WriteInt32(CacheBlobs, i * Marshal.SizeOf(typeof(int)), -1);
            }
            Marshal.StructureToPtr(RecordBuffer, Buffer, false);
        }
        /// <summary>
        /// Closing must come before unpreparing, since InternalUnPrepare requires a closed dataset.
        /// </summary>
        protected internal virtual void Disconnect()
        {
            Close();
            InternalUnPrepare();
        }
        protected internal bool ConstraintsStored()
        {
            bool Result = Constraints.Count > 0;
            return Result;
        }
        protected internal override void ClearCalcFields(VoidPtr Buffer)
        {
            // Zeroes the whole calculated area, flag bytes included, so every calculated field
            // reads as null until it is set again.
            VoidPtr CalcBuff = (IntPtr)((long)Buffer + FRecordSize);
            for (int i = 0; i < CalcFieldsSize; i++)
            {
                Marshal.WriteByte(CalcBuff, i, 0);
            }
        }
        /// <summary>
        /// After the base class creates the fields, sets each field's Origin as quoted
        /// "relation"."column" and adjusts provider flags. Key columns gain pfInKey, computed or
        /// expression columns lose all flags, and blob fields are kept out of WHERE clauses.
        /// </summary>
        protected internal override void CreateFields()
        {
            base.CreateFields();
            TSQLVAR SqlVarBuffer;
            TField Field;
            int Count = FQSelect.Current().Count;
            for (int i = 0; i < Count; i++)
            {
                SqlVarBuffer = FQSelect.Current()[i].Data;
                string FieldAlias = SqlVarBuffer.AliasName;
                string CurrentRelName = SqlVarBuffer.RelName;
                string CurrentSqlName = SqlVarBuffer.SqlName;
                Field = FindField(FieldAlias);
                if (Field != null)
                {
                    if (SysUtils.CompareStr(CurrentRelName, "") != 0 && SysUtils.CompareStr(CurrentSqlName, "") != 0)
                    {
                        // Quoting follows the database's SQL dialect through
                        // IBUtils.QuoteIdentifier.
                        Field.Origin = string.Concat(IBUtils.QuoteIdentifier(FBase.Database.SQLDialect, CurrentRelName), ".", IBUtils.QuoteIdentifier(FBase.Database.SQLDialect, CurrentSqlName));
                    }
                    if (Database.In_Key(CurrentRelName, CurrentSqlName))
                    {
                        Field.ProviderFlags = Field.ProviderFlags | TProviderFlags.pfInKey;
                    }
                    else if (Database.Has_COMPUTED_BLR(CurrentRelName, CurrentSqlName) || SysUtils.CompareStr(SysUtils.Trim(CurrentRelName), "") == 0)
                    {
                        Field.ProviderFlags = default(TProviderFlags);
                    }
                    if (Field is TBlobField)
                    {
                        Field.ProviderFlags = Field.ProviderFlags & ~TProviderFlags.pfInWhere;
                    }
                }
            }
        }
        /// <summary>
        /// New buffers are FRecordBufferSize bytes copied from the model, so they carry the field
        /// offsets, types and null flags of the template; FreeRecordBuffer releases them.
        /// </summary>
        protected internal override VoidPtr AllocRecordBuffer()
        {
            VoidPtr Result = IntPtr.Zero;
            IB.IBAlloc(ref Result, 0, (int)FRecordBufferSize);
            CopyRecordBuffer(FModelBuffer, Result);
            return Result;
        }
        protected internal override void DoBeforeDelete()
        {
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            // Under cached updates, an unmodified record has its image saved before deletion so
            // RevertRecord can restore it.
            if (!CanDelete())
            {
                IB.IBError(TIBClientError.ibxeCannotDelete, new object[] { null });
            }
            RecordData = (TRecordData)Marshal.PtrToStructure(GetActiveBuf(), typeof(TRecordData));
            RecordData.fh();
            if (FCachedUpdates)
            {
                if (RecordData.rdCachedUpdateStatus == TCachedUpdateStatus.cusUnmodified)
                {
                    SaveOldBuffer(GetActiveBuf());
                }
            }
            base.DoBeforeDelete();
        }
        /// <summary>
        /// After the capability check, which cached updates with an OnUpdateRecord handler may
        /// bypass, the pre-edit image is saved for unmodified or newly inserted records. The active
        /// buffer is also copied to FOldBuffer for Cancel and old-value reads.
        /// </summary>
        protected internal override void DoBeforeEdit()
        {
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            base.DoBeforeEdit();
            RecordData = (TRecordData)Marshal.PtrToStructure(GetActiveBuf(), typeof(TRecordData));
            RecordData.fh();
            if (!CanEdit())
            {
                if (!FCachedUpdates || FOnUpdateRecord == null)
                {
                    IB.IBError(TIBClientError.ibxeCannotUpdate, new object[] { null });
                }
            }
            if (FCachedUpdates)
            {
                TCachedUpdateStatus Status = RecordData.rdCachedUpdateStatus;
                if (Status == TCachedUpdateStatus.cusUnmodified || Status == TCachedUpdateStatus.cusInserted)
                {
                    SaveOldBuffer(GetActiveBuf());
                }
            }
            CopyRecordBuffer(GetActiveBuf(), FOldBuffer);
        }
        protected internal override void DoBeforeInsert()
        {
            if (!CanInsert())
            {
                IB.IBError(TIBClientError.ibxeCannotInsert, new object[] { null });
            }
            base.DoBeforeInsert();
        }
        protected internal override void FreeRecordBuffer(ref VoidPtr Buffer)
        {
            // Zeroing the reference means a second call passes IntPtr.Zero, for which FreeHGlobal
            // does nothing.
            Marshal.FreeHGlobal(Buffer);
            Buffer = IntPtr.Zero;
        }
        /// <summary>
        /// A bookmark is the record's 4-byte number, matching BookmarkSize = 4 set in the
        /// constructor.
        /// </summary>
        protected internal override void GetBookmarkData(VoidPtr Buffer, ref VoidPtr Data)
        {
            VoidPtr BookmarkData;
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            if (!IsEmpty())
            {
                BookmarkData = Data;
                RecordBuffer = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
                RecordBuffer.fh();
                Marshal.WriteInt32(BookmarkData, RecordBuffer.rdRecordNumber);
            }
        }
        protected internal override TBookmarkFlag GetBookmarkFlag(VoidPtr Buffer)
        {
            TBookmarkFlag Result;
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            RecordBuffer = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
            RecordBuffer.fh();
            Result = RecordBuffer.rdBookmarkFlag;
            return Result;
        }
        protected internal override bool GetCanModify()
        {
            bool Result;
            // Modifiable when any of insert, modify or delete is live, or when an update object is
            // attached.
            if ((FLiveMode & (TLiveModes.lmInsert | TLiveModes.lmModify | TLiveModes.lmDelete)) == 0 && FUpdateObject == null)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            return Result;
        }
        protected internal override TDataSource GetDataSource()
        {
            TDataSource Result;
            if (FDataLink == null)
            {
                Result = null;
            }
            else
            {
                Result = FDataLink.DataSource;
            }
            return Result;
        }
        protected internal override TField.MetaTField GetFieldClass(TFieldType FieldType)
        {
            TField.MetaTField Result = IBCustomDataSet.DefaultFieldClasses[(int)FieldType];
            return Result;
        }
        /// <summary>
        /// RecNo is one-based: record number 0 gives 1, and no active buffer gives 0.
        /// </summary>
        protected internal override int GetRecNo()
        {
            int Result;
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            if (GetActiveBuf() == IntPtr.Zero)
            {
                Result = 0;
            }
            else
            {
                RecordBuffer = (TRecordData)Marshal.PtrToStructure(GetActiveBuf(), typeof(TRecordData));
                RecordBuffer.fh();
                Result = RecordBuffer.rdRecordNumber + 1;
            }
            return Result;
        }
        /// <summary>
        /// With filtering, reads in dsFilter state until OnFilterRecord accepts a record or a read
        /// fails. A rejected gmCurrent read switches to gmPrior, so the search then walks backward.
        /// </summary>
        protected internal override TGetResult GetRecord(VoidPtr Buffer, TGetMode GetMode, bool DoCheck)
        {
            TGetResult Result = TGetResult.grOK;
            if (Filtered && OnFilterRecord != null)
            {
                TDataSetState PrevState;
                bool Accepted = false;
                PrevState = SetTempState(TDataSetState.dsFilter);
                while (!Accepted)
                {
                    Result = InternalGetRecord(Buffer, GetMode, DoCheck);
                    if (Result != TGetResult.grOK)
                    {
                        break;
                    }
                    FFilterBuffer = Buffer;
                    Accepted = true;
                    OnFilterRecord(this, ref Accepted);
                    if (!Accepted && GetMode == TGetMode.gmCurrent)
                    {
                        GetMode = TGetMode.gmPrior;
                    }
                }
                RestoreState(PrevState);
            }
            else
            {
                Result = InternalGetRecord(Buffer, GetMode, DoCheck);
            }
            return Result;
        }
        protected internal override int GetRecordCount()
        {
            // Counts only rows fetched so far plus inserts, less hidden deletes; FetchAll is
            // needed for the server's full count.
            int Result = FRecordCount - FDeletedRecords;
            return Result;
        }
        protected internal override ushort GetRecordSize()
        {
            // The record size is reported as a 16-bit value.
            ushort Result = (ushort)FRecordBufferSize;
            return Result;
        }
        /// <summary>
        /// Without cached updates the record is posted at once through the insert statement; with
        /// them it is only stored in the cache and marked pending. Either way the count grows and
        /// the cursor moves to the record.
        /// </summary>
        protected internal override void InternalAddRecord(VoidPtr Buffer, bool Append)
        {
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            CheckEditState();
            RecordBuffer = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
            RecordBuffer.fh();
            AdjustRecordOnInsert(Buffer);
            RecordBuffer.rdUpdateStatus = TUpdateStatus.usInserted;
            RecordBuffer.rdCachedUpdateStatus = TCachedUpdateStatus.cusInserted;
            if (!CachedUpdates)
            {
                InternalPostRecord(FQInsert, Buffer);
            }
            else
            {
                Marshal.StructureToPtr(RecordBuffer, Buffer, false);
                WriteRecordCache(FCurrentRecord, Buffer);
                FUpdatesPending = true;
            }
            FRecordCount++;
            Marshal.StructureToPtr(RecordBuffer, Buffer, false);
            InternalSetToRecord(Buffer);
        }
        /// <summary>
        /// An edit is undone by restoring the FOldBuffer copy taken in DoBeforeEdit. An insert
        /// resets the buffer to the model and marks it deleted and at EOF, so it is neither shown
        /// nor counted. Blob streams opened for the buffer are cancelled.
        /// </summary>
        protected internal override void InternalCancel()
        {
            int BlobNumber;
            int BlobIndex;
            VoidPtr ActiveBuff;
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            base.InternalCancel();
            ActiveBuff = GetActiveBuf();
            if (ActiveBuff != IntPtr.Zero)
            {
                // AdjustRecordOnInsert can move FCurrentRecord; the saved value is put back for
                // the insert case.
                int SavedRecord = FCurrentRecord;
                AdjustRecordOnInsert(ActiveBuff);
                if (State == TDataSetState.dsEdit)
                {
                    CopyRecordBuffer(FOldBuffer, ActiveBuff);
                    RecordBuffer = (TRecordData)Marshal.PtrToStructure(ActiveBuff, typeof(TRecordData));
                    RecordBuffer.fh();
                    WriteRecordCache(RecordBuffer.rdRecordNumber, ActiveBuff);
                }
                else
                {
                    CopyRecordBuffer(FModelBuffer, ActiveBuff);
                    RecordBuffer = (TRecordData)Marshal.PtrToStructure(ActiveBuff, typeof(TRecordData));
                    RecordBuffer.fh();
                    RecordBuffer.rdUpdateStatus = TUpdateStatus.usDeleted;
                    RecordBuffer.rdCachedUpdateStatus = TCachedUpdateStatus.cusUnmodified;
                    RecordBuffer.rdBookmarkFlag = TBookmarkFlag.bfEOF;
                    FCurrentRecord = SavedRecord;
                    Marshal.StructureToPtr(RecordBuffer, ActiveBuff, false);
                }
                VoidPtr BlobCacheArray = (IntPtr)((long)ActiveBuff + FBlobCacheOffset);
                BlobNumber = 0;
                for (int i = 0; i < FieldCount; i++)
                {
                    if (Fields.get_Fields(i) is TBlobField)
                    {
                        BlobIndex = Marshal.ReadInt32(BlobCacheArray, BlobNumber * sizeof(int));
                        if (BlobIndex >= 0)
                        {
                            FBlobStreamList[BlobIndex].Cancel();
                        }
                        BlobNumber++;
                    }
                }
            }
        }
        /// <summary>
        /// Releases every buffer and cache and resets counters and positions, so the next
        /// InternalOpen rebuilds the layout. The cursor is closed except while the component is
        /// being destroyed.
        /// </summary>
        protected internal override void InternalClose()
        {
            if (Transaction != null)
            {
                Transaction.CheckAutoStop();
            }
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
            {
                FQSelect.Close();
            }
            ClearBlobCache();
            FreeRecordBuffer(ref FModelBuffer);
            FreeRecordBuffer(ref FOldBuffer);
            FreeRecordBuffer(ref FTempBuffer);
            FCurrentRecord = -1;
            FOpen = false;
            FRecordCount = 0;
            FDeletedRecords = 0;
            FRecordSize = 0;
            FBPos = 0u;
            FOBPos = 0u;
            FCacheSize = 0;
            FOldCacheSize = 0;
            FBEnd = 0u;
            FOBEnd = 0u;
            Marshal.FreeHGlobal(FBufferCache);
            FBufferCache = IntPtr.Zero;
            Marshal.FreeHGlobal(FOldBufferCache);
            FOldBufferCache = IntPtr.Zero;
            BindFields(false);
            FUpdatesPending = false;
            if (DefaultFields)
            {
                DestroyFields();
            }
        }
        /// <summary>
        /// Without cached updates the delete statement runs at once. With them, a record inserted
        /// in this session becomes uninserted and any other becomes a cached delete. Both paths
        /// raise FDeletedRecords and set the pending flag.
        /// </summary>
        protected internal override void InternalDelete()
        {
            VoidPtr ActiveBuff;
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            ActiveBuff = GetActiveBuf();
            if (CanDelete())
            {
                if (!CachedUpdates)
                {
                    InternalDeleteRecord(FQDelete, ActiveBuff);
                }
                else
                {
                    RecordBuffer = (TRecordData)Marshal.PtrToStructure(ActiveBuff, typeof(TRecordData));
                    RecordBuffer.fh();
                    if (RecordBuffer.rdCachedUpdateStatus == TCachedUpdateStatus.cusInserted)
                    {
                        RecordBuffer.rdCachedUpdateStatus = TCachedUpdateStatus.cusUninserted;
                    }
                    else
                    {
                        RecordBuffer.rdUpdateStatus = TUpdateStatus.usDeleted;
                        RecordBuffer.rdCachedUpdateStatus = TCachedUpdateStatus.cusDeleted;
                    }
                    Marshal.StructureToPtr(RecordBuffer, ActiveBuff, false);
                    WriteRecordCache(RecordBuffer.rdRecordNumber, ActiveBuff);
                }
                FDeletedRecords++;
                FUpdatesPending = true;
            }
            else
            {
                IB.IBError(TIBClientError.ibxeCannotDelete, new object[] { null });
            }
        }
        protected internal override void InternalFirst()
        {
            // -1 places the cursor before the first record; the next gmNext read loads index 0.
            FCurrentRecord = -1;
        }
        protected internal override void InternalGotoBookmark([In] VoidPtr Bookmark)
        {
            FCurrentRecord = Marshal.ReadInt32(Bookmark);
        }
        /// <summary>
        /// Empty override.
        /// </summary>
        protected internal override void InternalHandleException()
        {
        }
        /// <summary>
        /// Rebuilds FieldDefs from the select's columns, mapping SQL types to field types, and
        /// records in FMappedFieldPosition which column each definition came from. Runs
        /// InternalPrepare instead when the dataset is not prepared, and that method calls back
        /// here.
        /// </summary>
        protected internal override void InternalInitFieldDefs()
        {
            if (!InternalPrepared)
            {
                InternalPrepare();
            }
            else
            {
                FNeedsRefresh = false;
                try
                {
                    FieldDefs.BeginUpdate();
                    FieldDefs.Clear();
                    TSQLVAR SqlVarData;
                    TFieldDef FieldDef;
                    TFieldType DataType;
                    ushort FieldSize;
                    bool FieldNullable;
                    int FieldPrecision;
                    int FieldDefCount = 0;
                    string SqlAlias, SqlRelation, SqlName;
                    int Count = FQSelect.Current().Count;
                    // The map grows to the column count and is never shrunk here.
                    if ((FMappedFieldPosition != null ? FMappedFieldPosition.Length : 0) < Count)
                    {
                        Array.Resize(ref FMappedFieldPosition, Count);
                    }
                    for (int i = 0; i < Count; i++)
                    {
                        SqlVarData = FQSelect.Current()[i].Data;
                        SqlAlias = SqlVarData.AliasName;
                        SqlRelation = SqlVarData.RelName;
                        SqlName = SqlVarData.SqlName;
                        FieldSize = 0;
                        FieldPrecision = 0;
                        FieldNullable = FQSelect.Current()[i].IsNullable;
                        // The low bit of SqlType is the null flag and is cleared before matching
                        // the type.
                        switch ((short)(SqlVarData.SqlType & ~1))
                        {
                            case SQL_VARYING:
                            case SQL_TEXT:
                                FieldSize = (ushort)SqlVarData.SqlLen;
                                DataType = TFieldType.ftString;
                                break;
                            case SQL_DOUBLE:
                            case SQL_FLOAT:
                                DataType = TFieldType.ftFloat;
                                break;
                            case SQL_SHORT:
                                // Scaled SMALLINT becomes BCD with size equal to the number of
                                // decimal places; when the precision equals that size it is raised
                                // by one, so NUMERIC(4,4) gets precision 5.
                                if (SqlVarData.SqlScale == 0)
                                {
                                    DataType = TFieldType.ftSmallint;
                                }
                                else
                                {
                                    DataType = TFieldType.ftBCD;
                                    FieldPrecision = SqlVarData.SqlPrecision;
                                    FieldSize = (ushort)(-SqlVarData.SqlScale);
                                    if (FieldPrecision == FieldSize)
                                    {
                                        FieldPrecision++;
                                    }
                                }
                                break;
                            case SQL_LONG:
                                if (SqlVarData.SqlScale == 0)
                                {
                                    DataType = TFieldType.ftInteger;
                                }
                                else if (SqlVarData.SqlScale >= -4)
                                {
                                    DataType = TFieldType.ftBCD;
                                    FieldPrecision = SqlVarData.SqlPrecision;
                                    FieldSize = (ushort)(-SqlVarData.SqlScale);
                                    if (FieldPrecision == FieldSize)
                                    {
                                        FieldPrecision++;
                                    }
                                }
                                else if (Database.SQLDialect == 1)
                                {
                                    DataType = TFieldType.ftFloat;
                                }
                                else if (FieldCount > i && Fields.get_Fields(i) is TFloatField)
                                {
                                    DataType = TFieldType.ftFloat;
                                }
                                else
                                {
                                    DataType = TFieldType.ftFMTBcd;
                                    FieldPrecision = SqlVarData.SqlPrecision;
                                    FieldSize = (ushort)(-SqlVarData.SqlScale);
                                    if (FieldPrecision == FieldSize)
                                    {
                                        FieldPrecision++;
                                    }
                                }
                                break;
                            case SQL_TIMESTAMP:
                                DataType = TFieldType.ftDateTime;
                                break;
                            case SQL_TYPE_TIME:
                                DataType = TFieldType.ftTime;
                                break;
                            case SQL_TYPE_DATE:
                                DataType = TFieldType.ftDate;
                                break;
                            case SQL_BLOB:
                                // A blob field's size is the size of its TGDS_QUAD ID, and subtype
                                // 1 maps to memo.
                                FieldSize = (ushort)Marshal.SizeOf(typeof(TGDS_QUAD));
                                if (SqlVarData.SqlSubtype == 1)
                                {
                                    DataType = TFieldType.ftMemo;
                                }
                                else
                                {
                                    DataType = TFieldType.ftBlob;
                                }
                                break;
                            case SQL_ARRAY:
                                FieldSize = (ushort)Marshal.SizeOf(typeof(TGDS_QUAD));
                                DataType = TFieldType.ftUnknown;
                                break;
                            case SQL_INT64:
                                if (SqlVarData.SqlScale == 0)
                                {
                                    DataType = TFieldType.ftLargeint;
                                }
                                else if (SqlVarData.SqlScale >= -4)
                                {
                                    DataType = TFieldType.ftBCD;
                                    FieldPrecision = SqlVarData.SqlPrecision;
                                    FieldSize = (ushort)(-SqlVarData.SqlScale);
                                }
                                else if (FieldCount > i && Fields.get_Fields(i) is TFloatField)
                                {
                                    DataType = TFieldType.ftFloat;
                                }
                                else
                                {
                                    DataType = TFieldType.ftFMTBcd;
                                    FieldPrecision = SqlVarData.SqlPrecision;
                                    FieldSize = (ushort)(-SqlVarData.SqlScale);
                                    if (FieldPrecision == FieldSize)
                                    {
                                        FieldPrecision++;
                                    }
                                }
                                break;
                            case SQL_BOOLEAN:
                                DataType = TFieldType.ftBoolean;
                                break;
                            default:
                                DataType = TFieldType.ftUnknown;
                                break;
                        }
                        // Columns of unknown type, arrays included, and the DB key column get no
                        // definition. For kept columns the map entry is written at the running
                        // definition count; for columns ID, NAME and a trailing DB key the map is
                        // [0, 1].
                        if (DataType != TFieldType.ftUnknown && SysUtils.CompareStr(SqlAlias, "IBX_INTERNAL_DBKEY") != 0)
                        {
                            FMappedFieldPosition[FieldDefCount] = i;
                            FieldDefCount++;
                            FieldDef = FieldDefs.AddFieldDef();
                            FieldDef.Name = SqlAlias;
                            FieldDef.FieldNo = i + 1;
                            FieldDef.DataType = DataType;
                            FieldDef.Size = FieldSize;
                            FieldDef.Precision = FieldPrecision;
                            // A field is required only when its column is not nullable and belongs
                            // to a table; expression columns never are.
                            FieldDef.Required = !(FieldNullable || SysUtils.CompareStr(SysUtils.Trim(SqlRelation), "") == 0);
                            FieldDef.InternalCalcField = false;
                            if (SysUtils.CompareStr(SqlName, "") != 0 && SysUtils.CompareStr(SqlRelation, "") != 0)
                            {
                                // Computed columns are read-only and marked as internal calc
                                // fields; columns with defaults lose faRequired. Both set
                                // FNeedsRefresh, so posts re-read the row.
                                if (Database.Has_COMPUTED_BLR(SqlRelation, SqlName))
                                {
                                    FieldDef.Attributes = TFieldAttributes.faReadonly;
                                    FieldDef.InternalCalcField = true;
                                    FNeedsRefresh = true;
                                }
                                else if (Database.Has_DEFAULT_VALUE(SqlRelation, SqlName))
                                {
                                    FieldDef.Attributes = FieldDef.Attributes & ~TFieldAttributes.faRequired;
                                    FNeedsRefresh = true;
                                }
                            }
                            // CHAR columns are flagged fixed-width, which InternalGetFieldData
                            // honours when padding or trimming.
                            if ((SqlVarData.SqlType & ~1) == SQL_TEXT)
                            {
                                FieldDef.Attributes = FieldDef.Attributes | TFieldAttributes.faFixed;
                            }
                        }
                    }
                }
                finally
                {
                    FieldDefs.EndUpdate();
                }
            }
        }
        protected internal override void InternalInitRecord(VoidPtr Buffer)
        {
            CopyRecordBuffer(FModelBuffer, Buffer);
        }
        /// <summary>
        /// Fetches every remaining row into the cache through a temporary buffer and leaves the
        /// cursor past the last record.
        /// </summary>
        protected internal override void InternalLast()
        {
            if (FQSelect.Eof)
            {
                FCurrentRecord = FRecordCount;
            }
            else
            {
                VoidPtr TempCache = AllocRecordBuffer();
                try
                {
                    while (FQSelect.Next() != null)
                    {
                        FetchCurrentRecordToBuffer(FQSelect, FRecordCount, TempCache);
                        FRecordCount++;
                    }
                    FCurrentRecord = FRecordCount;
                }
                finally
                {
                    FreeRecordBuffer(ref TempCache);
                }
            }
        }
        /// <summary>
        /// Executes the select and builds the record layout and caches. The order matters:
        /// FRecordSize starts as the header size, the template fetch extends it field by field, and
        /// the calc and blob areas are placed after it. Example: header 120 bytes, fields 4 + 10 =
        /// 134, CalcFieldsSize 8 puts blob slots at 142, and two blob fields make each record 150
        /// bytes.
        /// </summary>
        protected internal override void InternalOpen()
        {
            ActivateConnection();
            ActivateTransaction();
            if (SysUtils.CompareStr(FQSelect.SQL.Text, "") == 0)
            {
                IB.IBError(TIBClientError.ibxeEmptyQuery, new object[] { null });
            }
            if (!FInternalPrepared)
            {
                InternalPrepare();
            }
            if (FQSelect.SQLType == TIBSQLTypes.SQLSelect)
            {
                if (DefaultFields)
                {
                    CreateFields();
                }
                BindFields(true);
                FCurrentRecord = -1;
                FQSelect.ExecQuery();
                FOpen = FQSelect.Open;
                FRecordSize = CalcFieldBufferSize(FQSelect.Current().Count);
                IB.IBAlloc(ref FModelBuffer, 0, FRecordSize);
                FetchCurrentRecordToBuffer(FQSelect, -1, FModelBuffer);
                FCalcFieldsOffset = FRecordSize;
                FBlobCacheOffset = FCalcFieldsOffset + CalcFieldsSize;
                FRecordBufferSize = FBlobCacheOffset + (BlobFieldCount << 2);
                // Unidirectional mode reserves two records; otherwise each chunk holds
                // BufferChunks records, for example 150 * 1000 = 150000 bytes.
                if (UniDirectional)
                {
                    FBufferChunkSize = (int)(FRecordBufferSize * 2L);
                }
                else
                {
                    FBufferChunkSize = (int)(FRecordBufferSize * BufferChunks);
                }
                IB.IBAlloc(ref FBufferCache, FBufferChunkSize, FBufferChunkSize);
                // The old-image cache is allocated only for cached updates, or while the component
                // is being read.
                if (FCachedUpdates || (TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0)
                {
                    IB.IBAlloc(ref FOldBufferCache, FBufferChunkSize, FBufferChunkSize);
                }
                FBPos = 0u;
                FOBPos = 0u;
                FBEnd = 0u;
                FOBEnd = 0u;
                FCacheSize = FBufferChunkSize;
                FOldCacheSize = FBufferChunkSize;
                // The model was allocated only up to the header and descriptors; it now grows to
                // the full record size so copies of it carry every area.
                IB.IBAlloc(ref FModelBuffer, CalcFieldBufferSize(FQSelect.Current().Count), (int)FRecordBufferSize);
                // Allocated after the model is complete, since AllocRecordBuffer copies the model.
                FOldBuffer = AllocRecordBuffer();
                FTempBuffer = AllocRecordBuffer();
            }
            else
            {
                // Non-select statements run without building a cache.
                FQSelect.ExecQuery();
            }
            FRowsAffected = FQSelect.RowsAffected;
        }
        /// <summary>
        /// An insert takes the next record number, is stored at the end of the cache and becomes
        /// current; FRecordCount grows only after the post succeeds. An edit marks an unmodified
        /// record as modified and turns an uninserted one back into an insert. The record is then
        /// posted at once or kept for ApplyUpdates.
        /// </summary>
        protected internal override void InternalPost()
        {
            bool SaveRecord;
            TIBSQL PostSQLQuery;
            VoidPtr ActiveBuff;
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            base.InternalPost();
            ActiveBuff = GetActiveBuf();
            CheckEditState();
            AdjustRecordOnInsert(ActiveBuff);
            RecordBuffer = (TRecordData)Marshal.PtrToStructure(ActiveBuff, typeof(TRecordData));
            RecordBuffer.fh();
            SaveRecord = false;
            PostSQLQuery = null;
            TDataSetState CurrentState = State;
            if (CurrentState != TDataSetState.dsEdit)
            {
                if (CurrentState == TDataSetState.dsInsert)
                {
                    SaveRecord = true;
                    PostSQLQuery = FQInsert;
                    RecordBuffer.rdUpdateStatus = TUpdateStatus.usInserted;
                    RecordBuffer.rdCachedUpdateStatus = TCachedUpdateStatus.cusInserted;
                    RecordBuffer.rdRecordNumber = FRecordCount;
                    Marshal.StructureToPtr(RecordBuffer, ActiveBuff, false);
                    WriteRecordCache(FRecordCount, ActiveBuff);
                    FCurrentRecord = FRecordCount;
                }
            }
            else
            {
                PostSQLQuery = FQModify;
                // A record inserted in this session keeps its inserted status when edited, so
                // ApplyUpdates still sends it as an insert.
                if (RecordBuffer.rdCachedUpdateStatus == TCachedUpdateStatus.cusUnmodified)
                {
                    RecordBuffer.rdUpdateStatus = TUpdateStatus.usModified;
                    RecordBuffer.rdCachedUpdateStatus = TCachedUpdateStatus.cusModified;
                }
                else if (RecordBuffer.rdCachedUpdateStatus == TCachedUpdateStatus.cusUninserted)
                {
                    RecordBuffer.rdCachedUpdateStatus = TCachedUpdateStatus.cusInserted;
                    FDeletedRecords--;
                }
                Marshal.StructureToPtr(RecordBuffer, ActiveBuff, false);
            }
            if (!CachedUpdates)
            {
                InternalPostRecord(PostSQLQuery, ActiveBuff);
            }
            else
            {
                WriteRecordCache(RecordBuffer.rdRecordNumber, ActiveBuff);
                FUpdatesPending = true;
            }
            if (SaveRecord)
            {
                FRecordCount++;
            }
        }
        protected internal override void InternalRefresh()
        {
            base.InternalRefresh();
            // Only the current row is re-read, through the refresh statement.
            InternalRefreshRow();
        }
        protected internal override void InternalSetToRecord(VoidPtr Buffer)
        {
            VoidPtr SearchRecord;
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            // A temporary four-byte bookmark carries the record number into InternalGotoBookmark.
            SearchRecord = Marshal.AllocHGlobal(IntPtr.Size);
            RecordBuffer = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
            RecordBuffer.fh();
            Marshal.WriteInt32(SearchRecord, RecordBuffer.rdRecordNumber);
            InternalGotoBookmark(SearchRecord);
            Marshal.FreeHGlobal(SearchRecord);
        }
        protected internal override bool IsCursorOpen()
        {
            bool Result = FOpen;
            return Result;
        }
        /// <summary>
        /// Runs the select again and discards the cached rows by resetting counts and positions;
        /// the cache allocation is kept for reuse. Ends on the first record.
        /// </summary>
        protected internal void ReQuery()
        {
            FQSelect.Close();
            ClearBlobCache();
            FCurrentRecord = -1;
            FRecordCount = 0;
            FDeletedRecords = 0;
            FBPos = 0u;
            FOBPos = 0u;
            FBEnd = 0u;
            FOBEnd = 0u;
            FQSelect.Close();
            FQSelect.ExecQuery();
            FOpen = FQSelect.Open;
            FRowsAffected = FQSelect.RowsAffected;
            First();
        }
        protected internal override void SetBookmarkFlag(VoidPtr Buffer, TBookmarkFlag Value)
        {
            TRecordData RecordBuffer = default(TRecordData);
            RecordBuffer.__Initialize__();
            RecordBuffer = (TRecordData)Marshal.PtrToStructure(Buffer, typeof(TRecordData));
            RecordBuffer.fh();
            RecordBuffer.rdBookmarkFlag = Value;
            Marshal.StructureToPtr(RecordBuffer, Buffer, false);
        }
        protected internal override void SetBookmarkData(VoidPtr Buffer, [In] VoidPtr Data)
        {
            // The bookmark's number becomes the record number in the header.
            Marshal.WriteInt32((IntPtr)((long)Buffer + (int)Marshal.OffsetOf(typeof(TRecordData), "rdRecordNumber")), Marshal.ReadInt32(Data));
        }
        /// <summary>
        /// Turning cached updates off cancels any pending changes first. Turning them on requires a
        /// closed dataset, except while streaming, because the old-image cache is allocated only at
        /// open.
        /// </summary>
        protected internal void SetCachedUpdates(bool Value)
        {
            if (!Value && FCachedUpdates)
            {
                CancelUpdates();
            }
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 && Value)
            {
                CheckDatasetClosed();
            }
            FCachedUpdates = Value;
        }
        protected internal void SetDataSource(TDataSource Value)
        {
            if (IsLinkedTo(Value))
            {
                IB.IBError(TIBClientError.ibxeCircularReference, new object[] { null });
            }
            if (FDataLink != null)
            {
                FDataLink.DataSource = Value;
            }
        }
        protected internal override void SetFieldData(TField Field, VoidPtr Buffer)
        {
            Currency CurrencyValue;
            byte[] DataBytes = null;
            // BCD-typed fields are stored as Currency, so an incoming BCD value is converted to
            // its OLE currency integer before storing; 12.34 becomes 123400.
            if (Field.DataType == TFieldType.ftBCD && Buffer != IntPtr.Zero)
            {
                Array.Resize(ref DataBytes, BcdSize);
                Marshal.Copy(Buffer, DataBytes, 0, DataBytes.Length);
                CurrencyValue = (Currency)TBcd.FromBytes(DataBytes);
                VoidPtr DataPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Currency)));
                try
                {
                    Marshal.WriteInt64(DataPtr, CurrencyValue.ToOACurrency());
                    InternalSetFieldData(Field, DataPtr);
                }
                finally
                {
                    Marshal.FreeHGlobal(DataPtr);
                }
            }
            else
            {
                InternalSetFieldData(Field, Buffer);
            }
        }
        protected internal override void SetFieldData(TField Field, VoidPtr Buffer, bool NativeFormat)
        {
            // A non-native BCD buffer already holds Currency and is stored without conversion.
            if (!NativeFormat && Field.DataType == TFieldType.ftBCD)
            {
                InternalSetFieldData(Field, Buffer);
            }
            else
            {
                base.SetFieldData(Field, Buffer, NativeFormat);
            }
        }
        /// <summary>
        /// Values below 1 become 1. Values above the fetched count fetch every row first and are
        /// then capped; with 10 rows fetched and 50 on the server, a request for 100 becomes 50.
        /// Scroll events fire only when the record changes.
        /// </summary>
        protected internal override void SetRecNo(int Value)
        {
            CheckBrowseMode();
            if (Value < 1)
            {
                Value = 1;
            }
            else if (Value > FRecordCount)
            {
                InternalLast();
                Value = IBUtils.Min(FRecordCount, Value);
            }
            if (Value != RecNo)
            {
                DoBeforeScroll();
                FCurrentRecord = Value - 1;
                Resync(default(TResyncMode));
                DoAfterScroll();
            }
        }
        protected internal override void DoOnNewRecord()
        {
            // A generator set to fire on new record runs first; master values are then copied into
            // null detail fields.
            if (FGeneratorField.ApplyEvent == TIBGeneratorApplyEvent.gamOnNewRecord)
            {
                FGeneratorField.Apply();
            }
            if (IBUtils.CopyMasterFieldToDetail && FDataLink.DataSource != null && FDataLink.DataSource.DataSet != null)
            {
                CopyMasterFields(this);
            }
            base.DoOnNewRecord();
        }
        protected internal override void Loaded()
        {
            // A streamed-in active state is dropped when the database is disconnected and is not
            // allowed to connect during streaming.
            if (FBase.Database != null && !FBase.Database.AllowStreamedConnected && !FBase.Database.Connected && FStreamedActive)
            {
                Active = false;
            }
            else if (FStreamedActive)
            {
                Active = true;
            }
            base.Loaded();
        }
        /// <summary>
        /// Both properties go through GetSQLParams and can therefore prepare the dataset.
        /// </summary>
        protected internal TIBXSQLDA SQLParams
        {
            get
            {
                TIBXSQLDA Result = GetSQLParams();
                return Result;
            }
        }
        protected internal TIBXSQLDA Params
        {
            get
            {
                TIBXSQLDA Result = GetSQLParams();
                return Result;
            }
        }
        protected internal bool InternalPrepared
        {
            get
            {
                bool Result = FInternalPrepared;
                return Result;
            }
        }
        protected internal TIBSQL QDelete
        {
            get
            {
                TIBSQL Result = FQDelete;
                return Result;
            }
        }
        protected internal TIBSQL QInsert
        {
            get
            {
                TIBSQL Result = FQInsert;
                return Result;
            }
        }
        protected internal TIBSQL QRefresh
        {
            get
            {
                TIBSQL Result = FQRefresh;
                return Result;
            }
        }
        protected internal TIBSQL QSelect
        {
            get
            {
                TIBSQL Result = FQSelect;
                return Result;
            }
        }
        protected internal TIBSQL QModify
        {
            get
            {
                TIBSQL Result = FQModify;
                return Result;
            }
        }
        protected internal TIBSQLTypes StatementType
        {
            get
            {
                TIBSQLTypes Result = GetStatementType();
                return Result;
            }
        }
        protected internal VoidPtr SelectStmtHandle
        {
            get
            {
                VoidPtr Result = GetSelectStmtHandle();
                return Result;
            }
        }
        protected internal TLiveModes LiveMode
        {
            get
            {
                TLiveModes Result = FLiveMode;
                return Result;
            }
        }
        protected internal int BufferChunks
        {
            get
            {
                int Result = FBufferChunks;
                return Result;
            }
            set
            {
                SetBufferChunks(value);
            }
        }
        protected internal bool CachedUpdates
        {
            get
            {
                bool Result = FCachedUpdates;
                return Result;
            }
            set
            {
                SetCachedUpdates(value);
            }
        }
        protected internal bool UniDirectional
        {
            get
            {
                bool Result = FUniDirectional;
                return Result;
            }
            set
            {
                SetUniDirectional(value);
            }
        }
        protected internal TStrings DeleteSQL
        {
            get
            {
                TStrings Result = GetDeleteSQL();
                return Result;
            }
            set
            {
                SetDeleteSQL(value);
            }
        }
        protected internal TStrings InsertSQL
        {
            get
            {
                TStrings Result = GetInsertSQL();
                return Result;
            }
            set
            {
                SetInsertSQL(value);
            }
        }
        protected internal TStrings RefreshSQL
        {
            get
            {
                TStrings Result = GetRefreshSQL();
                return Result;
            }
            set
            {
                SetRefreshSQL(value);
            }
        }
        protected internal TStrings SelectSQL
        {
            get
            {
                TStrings Result = GetSelectSQL();
                return Result;
            }
            set
            {
                SetSelectSQL(value);
            }
        }
        protected internal TStrings ModifySQL
        {
            get
            {
                TStrings Result = GetModifySQL();
                return Result;
            }
            set
            {
                SetModifySQL(value);
            }
        }
        protected internal TUpdateMode UpdateMode
        {
            get
            {
                TUpdateMode Result = FUpdateMode;
                return Result;
            }
            [param: In]
            set
            {
                SetUpdateMode(value);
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
        protected internal TIBGeneratorField GeneratorField
        {
            get
            {
                TIBGeneratorField Result = FGeneratorField;
                return Result;
            }
            [param: In]
            set
            {
                SetGeneratorField(value);
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_BeforeDatabaseDisconnect()
        {
            TNotifyEvent Result = FBeforeDatabaseDisconnect;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_BeforeDatabaseDisconnect(TNotifyEvent Value)
        {
            FBeforeDatabaseDisconnect = Value;
        }
        /// <summary>
        /// Holds a single handler: add replaces the current one, and remove clears it only when the
        /// given delegate is the one stored. The other event properties below follow the same
        /// pattern.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent BeforeDatabaseDisconnect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_BeforeDatabaseDisconnect(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FBeforeDatabaseDisconnect == value)
                {
                    set_BeforeDatabaseDisconnect(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_AfterDatabaseDisconnect()
        {
            TNotifyEvent Result = FAfterDatabaseDisconnect;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_AfterDatabaseDisconnect(TNotifyEvent Value)
        {
            FAfterDatabaseDisconnect = Value;
        }
        [Browsable(false)]
        protected internal event TNotifyEvent AfterDatabaseDisconnect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_AfterDatabaseDisconnect(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FAfterDatabaseDisconnect == value)
                {
                    set_AfterDatabaseDisconnect(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_DatabaseFree()
        {
            TNotifyEvent Result = FDatabaseFree;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_DatabaseFree(TNotifyEvent Value)
        {
            FDatabaseFree = Value;
        }
        [Browsable(false)]
        protected internal event TNotifyEvent DatabaseFree
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_DatabaseFree(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FDatabaseFree == value)
                {
                    set_DatabaseFree(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_BeforeTransactionEnd()
        {
            TNotifyEvent Result = FBeforeTransactionEnd;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_BeforeTransactionEnd(TNotifyEvent Value)
        {
            FBeforeTransactionEnd = Value;
        }
        [Browsable(false)]
        protected internal event TNotifyEvent BeforeTransactionEnd
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_BeforeTransactionEnd(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FBeforeTransactionEnd == value)
                {
                    set_BeforeTransactionEnd(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_AfterTransactionEnd()
        {
            TNotifyEvent Result = FAfterTransactionEnd;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_AfterTransactionEnd(TNotifyEvent Value)
        {
            FAfterTransactionEnd = Value;
        }
        [Browsable(false)]
        protected internal event TNotifyEvent AfterTransactionEnd
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_AfterTransactionEnd(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FAfterTransactionEnd == value)
                {
                    set_AfterTransactionEnd(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_TransactionFree()
        {
            TNotifyEvent Result = FTransactionFree;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_TransactionFree(TNotifyEvent Value)
        {
            FTransactionFree = Value;
        }
        [Browsable(false)]
        protected internal event TNotifyEvent TransactionFree
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_TransactionFree(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FTransactionFree == value)
                {
                    set_TransactionFree(null);
                }
            }
        }
        protected internal override void DataEvent(TDataEvent Event, object Info)
        {
            base.DataEvent(Event, Info);
        }
        /// <summary>
        /// Clears the update object reference when that component is removed, so no freed object is
        /// used.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            base.Notification(AComponent, Operation);
            if (Operation == TOperation.opRemove && object.Equals(AComponent, FUpdateObject))
            {
                FUpdateObject = null;
            }
        }
        public TIBCustomDataSet(Component AOwner) : base(AOwner)
        {
            // The client library is checked before anything else; FIBLoaded records success so
            // that Destroy knows which objects exist.
            FGDSLibrary = IBIntf.GetGDSLibrary();
            FIBLoaded = false;
            FGDSLibrary.CheckIBLoaded();
            FIBLoaded = true;
            FBase = new TIBBase(this);
            FCurrentRecord = -1;
            FDeletedRecords = 0;
            FUniDirectional = false;
            FBufferChunks = 1000;
            FBlobStreamList = new TIBBlobStream[0];
            FDataLink = new TIBDataLink(this);
            // Each statement reports SQL text changes to SQLChanging and does not fetch a row on
            // execute, leaving fetching to the navigation code.
            FQDelete = new TIBSQL(this);
            FQDelete.set_OnSQLChanging(new TNotifyEvent(SQLChanging));
            FQDelete.GoToFirstRecordOnExecute = false;
            FQInsert = new TIBSQL(this);
            FQInsert.set_OnSQLChanging(new TNotifyEvent(SQLChanging));
            FQInsert.GoToFirstRecordOnExecute = false;
            FQRefresh = new TIBSQL(this);
            FQRefresh.set_OnSQLChanging(new TNotifyEvent(SQLChanging));
            FQRefresh.GoToFirstRecordOnExecute = false;
            FQSelect = new TIBSQL(this);
            FQSelect.set_OnSQLChanging(new TNotifyEvent(SQLChanging));
            FQSelect.GoToFirstRecordOnExecute = false;
            FQModify = new TIBSQL(this);
            FQModify.set_OnSQLChanging(new TNotifyEvent(SQLChanging));
            FQModify.GoToFirstRecordOnExecute = false;
            // By default cached deletes and uninserted records are hidden.
            FUpdateRecordTypes = TIBUpdateRecordTypes.cusUnmodified | TIBUpdateRecordTypes.cusModified | TIBUpdateRecordTypes.cusInserted;
            FParamCheck = true;
            FForcedRefresh = false;
            FGeneratorField = new TIBGeneratorField(this);
            // Bookmarks are four-byte record numbers.
            BookmarkSize = 4;
            FBase.set_BeforeDatabaseDisconnect(new TNotifyEvent(DoBeforeDatabaseDisconnect));
            FBase.set_AfterDatabaseDisconnect(new TNotifyEvent(DoAfterDatabaseDisconnect));
            FBase.set_OnDatabaseFree(new TNotifyEvent(DoDatabaseFree));
            FBase.set_BeforeTransactionEnd(new TNotifyEvent(DoBeforeTransactionEnd));
            FBase.set_AfterTransactionEnd(new TNotifyEvent(DoAfterTransactionEnd));
            FBase.set_OnTransactionFree(new TNotifyEvent(DoTransactionFree));
            FLiveMode = default(TLiveModes);
            FRowsAffected = 0;
            FStreamedActive = false;
            // A database or transaction owner is assigned automatically.
            if (AOwner is TIBDatabase)
            {
                Database = AOwner as TIBDatabase;
            }
            else if (AOwner is TIBTransaction)
            {
                Transaction = AOwner as TIBTransaction;
            }
        }
        /// <summary>
        /// Guarded by Disposed_, so repeated calls do nothing; the buffers are freed only when the
        /// library was loaded in the constructor.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                if (FIBLoaded)
                {
                    Close();
                    object DataLink = FDataLink;
                    SysUtils.FreeAndNil(ref DataLink);
                    FDataLink = DataLink as TIBDataLink;
                    object BaseObject = FBase;
                    SysUtils.FreeAndNil(ref BaseObject);
                    FBase = BaseObject as TIBBase;
                    ClearBlobCache();
                    Marshal.FreeHGlobal(FBufferCache);
                    FBufferCache = IntPtr.Zero;
                    Marshal.FreeHGlobal(FOldBufferCache);
                    object Generator = FGeneratorField;
                    SysUtils.FreeAndNil(ref Generator);
                    FGeneratorField = Generator as TIBGeneratorField;
                    FOldBufferCache = IntPtr.Zero;
                    FCacheSize = 0;
                    FOldCacheSize = 0;
                    FMappedFieldPosition = null;
                }
                FGDSLibrary = null;
                base.Destroy();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Sends every cached change to the server. Any edit is posted first and only changed
        /// records are shown while the loop runs. For each record an OnUpdateRecord handler, the
        /// update object or the dataset's own statements are used, and the returned action decides
        /// whether to stop, skip, retry or mark it applied. The visibility set and position are
        /// restored afterwards.
        /// </summary>
        public void ApplyUpdates()
        {
            RecordUpdateState UpdateState = default(RecordUpdateState);
            TIBUpdateRecordTypes SavedUpdateRecordTypes;
            string CurrentBookmark;
            VoidPtr BookmarkPtr;
            if (!FCachedUpdates)
            {
                IB.IBError(TIBClientError.ibxeNotCachedUpdates, new object[] { null });
            }
            if (State == TDataSetState.dsEdit || State == TDataSetState.dsInsert)
            {
                Post();
            }
            FBase.CheckDatabase();
            FBase.CheckTransaction();
            DisableControls();
            CurrentBookmark = Bookmark;
            SavedUpdateRecordTypes = FUpdateRecordTypes;
            // Only modified, inserted and deleted records are visited.
            FUpdateRecordTypes = TIBUpdateRecordTypes.cusModified | TIBUpdateRecordTypes.cusInserted | TIBUpdateRecordTypes.cusDeleted;
            try
            {
                First();
                UpdateState.bRecordsSkipped = false;
                while (!Eof)
                {
                    UpdateState.Buffer = GetActiveBuf();
                    SetUpdateKind(ref UpdateState);
                    UpdateState.UpdateAction = TIBUpdateAction.uaApply;
                    if (FUpdateObject != null || FOnUpdateRecord != null)
                    {
                        if (FOnUpdateRecord != null)
                        {
                            DoUpdateRecordEvent(this, ref UpdateState);
                        }
                        else if (FUpdateObject != null)
                        {
                            ApplyUpdateObject(this, ref UpdateState);
                        }
                        switch (UpdateState.UpdateAction)
                        {
                            case TIBUpdateAction.uaFail:
                                IB.IBError(TIBClientError.ibxeUserAbort, new object[] { null });
                                break;
                            case TIBUpdateAction.uaAbort:
                                SysUtils.Abort();
                                break;
                            case TIBUpdateAction.uaApplied:
                                ResetCachedUpdateStatus(this, ref UpdateState);
                                break;
                            case TIBUpdateAction.uaSkip:
                                UpdateState.bRecordsSkipped = true;
                                break;
                            // uaRetry continues without Next, so the same record is processed
                            // again.
                            case TIBUpdateAction.uaRetry:
                                continue;
                        }
                    }
                    // When there is no update object and the handler left uaApply, the record is
                    // sent through the dataset's own statements.
                    if (FUpdateObject == null && UpdateState.UpdateAction == TIBUpdateAction.uaApply)
                    {
                        ApplyInternalUpdate(this, ref UpdateState);
                        UpdateState.UpdateAction = TIBUpdateAction.uaApplied;
                    }
                    Next();
                }
                // Updates stay pending only when some record was skipped.
                FUpdatesPending = UpdateState.bRecordsSkipped;
            }
            finally
            {
                FUpdateRecordTypes = SavedUpdateRecordTypes;
                // The saved bookmark string is copied to unmanaged memory for BookmarkValid;
                // position falls back to the first record when it is no longer valid.
                BookmarkPtr = Marshal.StringToHGlobalAnsi(CurrentBookmark);
                try
                {
                    if (BookmarkValid(BookmarkPtr))
                    {
                        Bookmark = CurrentBookmark;
                    }
                    else
                    {
                        First();
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(BookmarkPtr);
                }
                EnableControls();
            }
        }
        public TCachedUpdateStatus CachedUpdateStatus()
        {
            TCachedUpdateStatus Result;
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            // An inactive dataset reports unmodified.
            if (Active)
            {
                RecordData = (TRecordData)Marshal.PtrToStructure(GetActiveBuf(), typeof(TRecordData));
                RecordData.fh();
                Result = RecordData.rdCachedUpdateStatus;
            }
            else
            {
                Result = TCachedUpdateStatus.cusUnmodified;
            }
            return Result;
        }
        /// <summary>
        /// Cancels any edit and reverts every cached change. After reverting an inserted record
        /// Next is not called, because that record leaves the visible set and InternalRevertRecord
        /// resyncs.
        /// </summary>
        public void CancelUpdates()
        {
            TIBUpdateRecordTypes SavedUpdateRecordTypes;
            if (State == TDataSetState.dsEdit || State == TDataSetState.dsInsert)
            {
                Cancel();
            }
            if (FCachedUpdates && FUpdatesPending)
            {
                DisableControls();
                SavedUpdateRecordTypes = UpdateRecordTypes;
                UpdateRecordTypes = TIBUpdateRecordTypes.cusModified | TIBUpdateRecordTypes.cusInserted | TIBUpdateRecordTypes.cusDeleted;
                try
                {
                    First();
                    while (!Eof)
                    {
                        if (UpdateStatus() == TUpdateStatus.usInserted)
                        {
                            RevertRecord();
                        }
                        else
                        {
                            RevertRecord();
                            Next();
                        }
                    }
                }
                finally
                {
                    UpdateRecordTypes = SavedUpdateRecordTypes;
                    First();
                    FUpdatesPending = false;
                    EnableControls();
                }
            }
        }
        /// <summary>
        /// Fetches every remaining row by moving to the last record and back to the saved bookmark,
        /// with controls disabled.
        /// </summary>
        public void FetchAll()
        {
            if (!FQSelect.Eof && FQSelect.Open)
            {
                DisableControls();
                try
                {
                    string CurrentBookmark = Bookmark;
                    Last();
                    Bookmark = CurrentBookmark;
                }
                finally
                {
                    EnableControls();
                }
            }
        }
        /// <summary>
        /// Searches from the record after the current one and returns to the starting bookmark when
        /// nothing matches.
        /// </summary>
        public bool LocateNext([In] string KeyFields, [In] [Variant] object KeyValues, TLocateOptions Options)
        {
            DisableControls();
            bool Result;
            VoidPtr CurrentBookmark = GetBookmark();
            try
            {
                Next();
                Result = InternalLocate(KeyFields, KeyValues, Options);
                if (!Result)
                {
                    GotoBookmark(CurrentBookmark);
                }
            }
            finally
            {
                FreeBookmark(ref CurrentBookmark);
                EnableControls();
            }
            return Result;
        }
        public void RecordModified(bool Value)
        {
            SetModified(Value);
        }
        public void RevertRecord()
        {
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            // Acts only when cached updates are on and pending, then reloads the active buffer
            // from the cache and notifies controls.
            if (FCachedUpdates && FUpdatesPending)
            {
                RecordData = (TRecordData)Marshal.PtrToStructure(GetActiveBuf(), typeof(TRecordData));
                RecordData.fh();
                InternalRevertRecord(RecordData.rdRecordNumber);
                ReadRecordCache(RecordData.rdRecordNumber, GetActiveBuf(), false);
                DataEvent(TDataEvent.deRecordChange, null);
            }
        }
        /// <summary>
        /// An uninserted record becomes inserted again and a cached delete becomes unmodified; both
        /// reduce the deleted count. Records in any other state are written back unchanged.
        /// </summary>
        public void Undelete()
        {
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            CheckActive();
            RecordData = (TRecordData)Marshal.PtrToStructure(GetActiveBuf(), typeof(TRecordData));
            RecordData.fh();
            if (RecordData.rdCachedUpdateStatus == TCachedUpdateStatus.cusUninserted)
            {
                RecordData.rdCachedUpdateStatus = TCachedUpdateStatus.cusInserted;
                FDeletedRecords--;
            }
            else if (RecordData.rdUpdateStatus == TUpdateStatus.usDeleted && RecordData.rdCachedUpdateStatus == TCachedUpdateStatus.cusDeleted)
            {
                RecordData.rdCachedUpdateStatus = TCachedUpdateStatus.cusUnmodified;
                RecordData.rdUpdateStatus = TUpdateStatus.usUnmodified;
                FDeletedRecords--;
            }
            Marshal.StructureToPtr(RecordData, GetActiveBuf(), false);
            WriteRecordCache(RecordData.rdRecordNumber, GetActiveBuf());
        }
        public override void Post()
        {
            // A generator applied on the server fills its field there, so the field is not
            // required here.
            if (FGeneratorField.ApplyEvent == TIBGeneratorApplyEvent.gamOnServer && FGeneratorField.IsComplete())
            {
                FieldByName(FGeneratorField.Field).Required = false;
            }
            UpdateRecord();
            // On insert, null fields with a default expression receive that expression as their
            // value before the generator runs.
            if (State == TDataSetState.dsInsert)
            {
                int Count = Fields.Count;
                for (int i = 0; i < Count; i++)
                {
                    if (Fields.get_Fields(i).IsNull && SysUtils.CompareStr(Fields.get_Fields(i).DefaultExpression, "") != 0)
                    {
                        Fields.get_Fields(i).Value = Fields.get_Fields(i).DefaultExpression;
                    }
                }
                if (FGeneratorField.ApplyEvent == TIBGeneratorApplyEvent.gamOnPost)
                {
                    FGeneratorField.Apply();
                }
            }
            base.Post();
        }
        public TIBXSQLDA Current()
        {
            if (!FInternalPrepared)
            {
                InternalPrepare();
            }
            TIBXSQLDA Result = FQSelect.Current();
            return Result;
        }
        public TIBSQLTypes SQLType()
        {
            TIBSQLTypes Result = FQSelect.SQLType;
            return Result;
        }
        /// <summary>
        /// Valid when the bookmark's number is below FRecordCount and the header read from
        /// ActiveBuffer, with FCurrentRecord temporarily set to that number, is not a direct
        /// delete; FCurrentRecord is restored afterwards.
        /// </summary>
        public override bool BookmarkValid([In] VoidPtr Bookmark)
        {
            bool Result;
            int SavedRecord;
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            Result = false;
            if (Bookmark != IntPtr.Zero)
            {
                Result = Marshal.ReadInt32(Bookmark) < FRecordCount;
                if (Result)
                {
                    SavedRecord = FCurrentRecord;
                    FCurrentRecord = Marshal.ReadInt32(Bookmark);
                    RecordData = BufferAsRecordData(ActiveBuffer());
                    RecordData.fh();
                    if (RecordData.rdUpdateStatus == TUpdateStatus.usDeleted && RecordData.rdCachedUpdateStatus == TCachedUpdateStatus.cusUnmodified)
                    {
                        Result = false;
                    }
                    FCurrentRecord = SavedRecord;
                }
            }
            return Result;
        }
        public override int CompareBookmarks([In] VoidPtr Bookmark1, [In] VoidPtr Bookmark2)
        {
            // The table handles bookmarks with no value; 2 means both are present, and their
            // record numbers are then compared.
            int Result = CompareBookmarksConsts.RetCodes[Bookmark1 == IntPtr.Zero ? 1 : 0, Bookmark2 == IntPtr.Zero ? 1 : 0];
            if (Result == 2)
            {
                if (Marshal.ReadInt32(Bookmark1) < Marshal.ReadInt32(Bookmark2))
                {
                    Result = -1;
                }
                else if (Marshal.ReadInt32(Bookmark1) > Marshal.ReadInt32(Bookmark2))
                {
                    Result = 1;
                }
                else
                {
                    Result = 0;
                }
            }
            return Result;
        }
        /// <summary>
        /// Each blob field owns one slot in the record's blob array, at byte Field.Offset * 4. A
        /// slot of -1 gets a new stream that reads the blob ID from the field and stores its index
        /// in the slot. Later calls reuse that stream, each time wrapped in a new TIBDSBlobStream
        /// with the requested mode. With no active buffer a detached stream is appended.
        /// </summary>
        public override TStream CreateBlobStream(TField Field, TBlobStreamMode Mode)
        {
            TIBBlobStream BlobStream;
            int BlobIndex;
            TStream Result;
            bool StartedTransaction;
            bool OpenedDatabase;
            VoidPtr BlobCache;
            VoidPtr ActiveBuff;
            TGDS_QUAD BlobID;
            TFieldData FieldData;
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            ActiveBuff = GetActiveBuf();
            // One more than the list length; after resizing it is decremented, so a list of 3
            // places the new stream at index 3.
            BlobIndex = (FBlobStreamList != null ? FBlobStreamList.Length : 0) + 1;
            if (ActiveBuff == IntPtr.Zero)
            {
                BlobStream = new TIBBlobStream();
                BlobStream.Mode = TBlobStreamMode.bmReadWrite;
                Array.Resize(ref FBlobStreamList, BlobIndex);
                FBlobStreamList[FBlobStreamList.Length - 1] = BlobStream;
                Result = new TIBDSBlobStream(Field, BlobStream, Mode);
            }
            else
            {
                BlobCache = (IntPtr)((long)ActiveBuff + FBlobCacheOffset);
                if (Marshal.ReadInt32(BlobCache, Field.Offset << 2) == -1)
                {
                    AdjustRecordOnInsert(ActiveBuff);
                    RecordData = (TRecordData)Marshal.PtrToStructure(ActiveBuff, typeof(TRecordData));
                    RecordData.fh();
                    BlobStream = new TIBBlobStream();
                    Array.Resize(ref FBlobStreamList, BlobIndex);
                    BlobIndex--;
                    FBlobStreamList[BlobIndex] = BlobStream;
                    BlobStream.Mode = TBlobStreamMode.bmReadWrite;
                    BlobStream.Database = Database;
                    BlobStream.Transaction = Transaction;
                    FieldData = (TFieldData)Marshal.PtrToStructure((IntPtr)((long)ActiveBuff + (int)Marshal.OffsetOf(typeof(TRecordData), "rdFields") + FMappedFieldPosition[Field.FieldNo - 1] * IBCustomDataSet.FieldDataSize), typeof(TFieldData));
                    BlobID = new TGDS_QUAD();
                    BlobID.gds_quad_high = Marshal.ReadInt32(ActiveBuff, FieldData.fdDataOfs);
                    BlobID.gds_quad_low = (uint)Marshal.ReadInt32(ActiveBuff, FieldData.fdDataOfs + 4);
                    BlobStream.DBBlobID = BlobID;
                    Marshal.WriteInt32((IntPtr)((long)BlobCache + (Field.Offset << 2)), BlobIndex);
                    // Under cached updates the stream seeks to its start while a connection and
                    // transaction exist, opening and later committing or closing only what this
                    // call opened.
                    if (CachedUpdates)
                    {
                        StartedTransaction = !Transaction.InTransaction;
                        OpenedDatabase = !Database.Connected;
                        if (OpenedDatabase)
                        {
                            Database.Open();
                        }
                        if (StartedTransaction)
                        {
                            Transaction.StartTransaction();
                        }
                        BlobStream.Seek(0L, TSeekOrigin.soBeginning);
                        if (StartedTransaction)
                        {
                            Transaction.Commit();
                        }
                        if (OpenedDatabase)
                        {
                            Database.Close();
                        }
                    }
                    WriteRecordCache(RecordData.rdRecordNumber, ActiveBuff);
                }
                else
                {
                    BlobStream = FBlobStreamList[Marshal.ReadInt32((IntPtr)((long)BlobCache + (Field.Offset << 2)))];
                }
                Result = new TIBDSBlobStream(Field, BlobStream, Mode);
            }
            return Result;
        }
        public override bool GetCurrentRecord(VoidPtr Buffer)
        {
            bool Result;
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            // Copies the cached image of the active record when it is a real current record, after
            // syncing the cursor.
            if (!IsEmpty() && GetBookmarkFlag(ActiveBuffer()) == TBookmarkFlag.bfCurrent)
            {
                UpdateCursorPos();
                RecordData = (TRecordData)Marshal.PtrToStructure(ActiveBuffer(), typeof(TRecordData));
                RecordData.fh();
                ReadRecordCache(RecordData.rdRecordNumber, Buffer, false);
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }
        /// <summary>
        /// BCD fields are stored as Currency; the value is read into a temporary and converted to
        /// BCD with precision 32 and the field's Size as scale before being copied into Buffer.
        /// </summary>
        public override bool GetFieldData(TField Field, VoidPtr Buffer)
        {
            bool Result;
            Currency CurrencyValue = default(Currency);
            if (Field.DataType == TFieldType.ftBCD && Buffer != IntPtr.Zero)
            {
                VoidPtr DataPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Currency)));
                try
                {
                    Marshal.StructureToPtr(CurrencyValue, DataPtr, false);
                    Result = InternalGetFieldData(Field, DataPtr);
                    if (Result)
                    {
                        TBcd BcdValue;
                        FMTBcd.CurrToBCD(Currency.FromOACurrency(Marshal.ReadInt64(DataPtr)), out BcdValue, 32, Field.Size);
                        Marshal.Copy(TBcd.ToBytes(BcdValue), 0, Buffer, BcdSize);
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(DataPtr);
                }
            }
            else
            {
                Result = InternalGetFieldData(Field, Buffer);
            }
            return Result;
        }
        public override bool GetFieldData(TField Field, VoidPtr Buffer, bool NativeFormat)
        {
            bool Result;
            if (Field.DataType == TFieldType.ftBCD && !NativeFormat)
            {
                Result = InternalGetFieldData(Field, Buffer);
            }
            else
            {
                Result = base.GetFieldData(Field, Buffer, NativeFormat);
            }
            return Result;
        }
        /// <summary>
        /// Searches from the first record and returns to the saved bookmark when nothing matches.
        /// </summary>
        public override bool Locate([In] string KeyFields, [In] [Variant] object KeyValues, TLocateOptions Options)
        {
            DisableControls();
            bool Result;
            try
            {
                string CurrentBookmark = Bookmark;
                First();
                Result = InternalLocate(KeyFields, KeyValues, Options);
                if (!Result)
                {
                    Bookmark = CurrentBookmark;
                }
            }
            finally
            {
                EnableControls();
            }
            return Result;
        }
        /// <summary>
        /// Always returns to the saved bookmark; a blank ResultFields or no match gives Null.
        /// </summary>
        [return: Variant]
        public override object Lookup([In] string KeyFields, [In] [Variant] object KeyValues, [In] string ResultFields)
        {
            DisableControls();
            object Result;
            string CurrentBookmark = Bookmark;
            try
            {
                First();
                if (InternalLocate(KeyFields, KeyValues, default(TLocateOptions)))
                {
                    if (SysUtils.CompareStr(ResultFields, "") != 0)
                    {
                        Result = get_FieldValues(ResultFields);
                    }
                    else
                    {
                        Result = Variants.Null();
                    }
                }
                else
                {
                    Result = Variants.Null();
                }
            }
            finally
            {
                Bookmark = CurrentBookmark;
                EnableControls();
            }
            return Result;
        }
        public override TUpdateStatus UpdateStatus()
        {
            TUpdateStatus Result;
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            if (Active)
            {
                if (GetActiveBuf() != IntPtr.Zero)
                {
                    RecordData = (TRecordData)Marshal.PtrToStructure(GetActiveBuf(), typeof(TRecordData));
                    RecordData.fh();
                    Result = RecordData.rdUpdateStatus;
                }
                else
                {
                    Result = TUpdateStatus.usUnmodified;
                }
            }
            else
            {
                Result = TUpdateStatus.usUnmodified;
            }
            return Result;
        }
        /// <summary>
        /// True only once the select cursor reports its end, meaning no more rows will be fetched.
        /// </summary>
        public override bool IsSequenced()
        {
            bool Result;
            if (FQSelect == null || !FQSelect.Eof)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            return Result;
        }
        public void OutputXML(TIBOutputXML OutputObject)
        {
            QSelect.OutputXML(OutputObject);
        }
        [Browsable(false)]
        public VoidPtr DBHandle
        {
            get
            {
                VoidPtr Result = GetDBHandle();
                return Result;
            }
        }
        [Browsable(false)]
        public VoidPtr TRHandle
        {
            get
            {
                VoidPtr Result = GetTRHandle();
                return Result;
            }
        }
        [Browsable(false)]
        public TIBDataSetUpdateObject UpdateObject
        {
            get
            {
                TIBDataSetUpdateObject Result = FUpdateObject;
                return Result;
            }
            set
            {
                SetUpdateObject(value);
            }
        }
        [Browsable(false)]
        public bool UpdatesPending
        {
            get
            {
                bool Result = FUpdatesPending;
                return Result;
            }
        }
        [Browsable(false)]
        public TIBUpdateRecordTypes UpdateRecordTypes
        {
            get
            {
                TIBUpdateRecordTypes Result = FUpdateRecordTypes;
                return Result;
            }
            set
            {
                SetUpdateRecordTypes(value);
            }
        }
        [Browsable(false)]
        public int RowsAffected
        {
            get
            {
                int Result = FRowsAffected;
                return Result;
            }
        }
        [Browsable(false)]
        public string Plan
        {
            get
            {
                string Result = GetPlan();
                return Result;
            }
        }
        [Browsable(true)]
        public TIBDatabase Database
        {
            get
            {
                TIBDatabase Result = GetDatabase();
                return Result;
            }
            set
            {
                SetDatabase(value);
            }
        }
        [Browsable(true)]
        public TIBTransaction Transaction
        {
            get
            {
                TIBTransaction Result = GetTransaction();
                return Result;
            }
            set
            {
                SetTransaction(value);
            }
        }
        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool ForcedRefresh
        {
            get
            {
                bool Result = FForcedRefresh;
                return Result;
            }
            set
            {
                FForcedRefresh = value;
            }
        }
        [Browsable(true)]
        [DefaultValue((short)(-1))]
        public bool AutoCalcFields
        {
            get
            {
                bool Result = base.AutoCalcFields;
                return Result;
            }
            set
            {
                base.AutoCalcFields = value;
            }
        }
        [Browsable(true)]
        [DefaultValue((short)0)]
        public bool ObjectView
        {
            get
            {
                bool Result = base.ObjectView;
                return Result;
            }
            [param: In]
            set
            {
                base.ObjectView = value;
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterCancel()
        {
            TDataSetNotifyEvent Result = base.AfterCancel;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterCancel(TDataSetNotifyEvent Value)
        {
            base.AfterCancel = Value;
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
        public TDataSetNotifyEvent get_AfterDelete()
        {
            TDataSetNotifyEvent Result = base.AfterDelete;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterDelete(TDataSetNotifyEvent Value)
        {
            base.AfterDelete = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterEdit()
        {
            TDataSetNotifyEvent Result = base.AfterEdit;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterEdit(TDataSetNotifyEvent Value)
        {
            base.AfterEdit = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterInsert()
        {
            TDataSetNotifyEvent Result = base.AfterInsert;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterInsert(TDataSetNotifyEvent Value)
        {
            base.AfterInsert = Value;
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
        public TDataSetNotifyEvent get_AfterPost()
        {
            TDataSetNotifyEvent Result = base.AfterPost;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterPost(TDataSetNotifyEvent Value)
        {
            base.AfterPost = Value;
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
        public TDataSetNotifyEvent get_BeforeCancel()
        {
            TDataSetNotifyEvent Result = base.BeforeCancel;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeCancel(TDataSetNotifyEvent Value)
        {
            base.BeforeCancel = Value;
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
        public TDataSetNotifyEvent get_BeforeDelete()
        {
            TDataSetNotifyEvent Result = base.BeforeDelete;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeDelete(TDataSetNotifyEvent Value)
        {
            base.BeforeDelete = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeEdit()
        {
            TDataSetNotifyEvent Result = base.BeforeEdit;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeEdit(TDataSetNotifyEvent Value)
        {
            base.BeforeEdit = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeInsert()
        {
            TDataSetNotifyEvent Result = base.BeforeInsert;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeInsert(TDataSetNotifyEvent Value)
        {
            base.BeforeInsert = Value;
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
        public TDataSetNotifyEvent get_BeforePost()
        {
            TDataSetNotifyEvent Result = base.BeforePost;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforePost(TDataSetNotifyEvent Value)
        {
            base.BeforePost = Value;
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
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnDeleteError()
        {
            TDataSetErrorEvent Result = base.OnDeleteError;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDeleteError(TDataSetErrorEvent Value)
        {
            base.OnDeleteError = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnEditError()
        {
            TDataSetErrorEvent Result = base.OnEditError;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEditError(TDataSetErrorEvent Value)
        {
            base.OnEditError = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_OnNewRecord()
        {
            TDataSetNotifyEvent Result = base.OnNewRecord;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnNewRecord(TDataSetNotifyEvent Value)
        {
            base.OnNewRecord = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnPostError()
        {
            TDataSetErrorEvent Result = base.OnPostError;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPostError(TDataSetErrorEvent Value)
        {
            base.OnPostError = Value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIBUpdateErrorEvent get_OnUpdateError()
        {
            TIBUpdateErrorEvent Result = FOnUpdateError;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnUpdateError(TIBUpdateErrorEvent Value)
        {
            FOnUpdateError = Value;
        }
        public event TIBUpdateErrorEvent OnUpdateError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnUpdateError(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnUpdateError == value)
                {
                    set_OnUpdateError(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIBUpdateRecordEvent get_OnUpdateRecord()
        {
            TIBUpdateRecordEvent Result = FOnUpdateRecord;
            return Result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnUpdateRecord(TIBUpdateRecordEvent Value)
        {
            FOnUpdateRecord = Value;
        }
        public event TIBUpdateRecordEvent OnUpdateRecord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnUpdateRecord(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnUpdateRecord == value)
                {
                    set_OnUpdateRecord(null);
                }
            }
        }
        /// <summary>
        /// Modified maps to ukModify and inserted to ukInsert; every other status, deletes
        /// included, maps to ukDelete.
        /// </summary>
        private static void SetUpdateKind(ref RecordUpdateState UpdateState)
        {
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            RecordData = (TRecordData)Marshal.PtrToStructure(UpdateState.Buffer, typeof(TRecordData));
            RecordData.fh();
            switch (RecordData.rdCachedUpdateStatus)
            {
                case TCachedUpdateStatus.cusModified:
                    UpdateState.UpdateKind = TUpdateKind.ukModify;
                    break;
                case TCachedUpdateStatus.cusInserted:
                    UpdateState.UpdateKind = TUpdateKind.ukInsert;
                    break;
                default:
                    UpdateState.UpdateKind = TUpdateKind.ukDelete;
                    break;
            }
        }
        /// <summary>
        /// After an applied change, modifies and inserts become unmodified, while deletes become
        /// usDeleted with cusUnmodified so they stay hidden. The result is stored back in the
        /// cache.
        /// </summary>
        private static void ResetCachedUpdateStatus(TIBCustomDataSet Self, ref RecordUpdateState UpdateState)
        {
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            RecordData = (TRecordData)Marshal.PtrToStructure(UpdateState.Buffer, typeof(TRecordData));
            RecordData.fh();
            switch (RecordData.rdCachedUpdateStatus)
            {
                case TCachedUpdateStatus.cusModified:
                    RecordData.rdUpdateStatus = TUpdateStatus.usUnmodified;
                    RecordData.rdCachedUpdateStatus = TCachedUpdateStatus.cusUnmodified;
                    break;
                case TCachedUpdateStatus.cusInserted:
                    RecordData.rdUpdateStatus = TUpdateStatus.usUnmodified;
                    RecordData.rdCachedUpdateStatus = TCachedUpdateStatus.cusUnmodified;
                    break;
                case TCachedUpdateStatus.cusDeleted:
                    RecordData.rdUpdateStatus = TUpdateStatus.usDeleted;
                    RecordData.rdCachedUpdateStatus = TCachedUpdateStatus.cusUnmodified;
                    break;
            }
            Marshal.StructureToPtr(RecordData, UpdateState.Buffer, false);
            Self.WriteRecordCache(RecordData.rdRecordNumber, UpdateState.Buffer);
        }
        /// <summary>
        /// Starts from uaFail, so a handler that does not set an action fails. Database errors are
        /// offered to OnUpdateError, given as EIBError or null for other types, and the exception
        /// is rethrown unless the handler changed the action.
        /// </summary>
        private static void DoUpdateRecordEvent(TIBCustomDataSet Self, ref RecordUpdateState UpdateState)
        {
            UpdateState.UpdateAction = TIBUpdateAction.uaFail;
            try
            {
                Self.FOnUpdateRecord(Self, UpdateState.UpdateKind, ref UpdateState.UpdateAction);
            }
            catch (System.Exception E)
            {
                if (E is EDatabaseError && Self.FOnUpdateError != null)
                {
                    Self.FOnUpdateError(Self, E as EIBError, UpdateState.UpdateKind, ref UpdateState.UpdateAction);
                }
                if (UpdateState.UpdateAction == TIBUpdateAction.uaFail)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Applies the update object and resets the record's status. On failure, database errors go
        /// to OnUpdateError, and the exception is rethrown when the action stays uaFail.
        /// </summary>
        private static void ApplyUpdateObject(TIBCustomDataSet Self, ref RecordUpdateState UpdateState)
        {
            UpdateState.UpdateAction = TIBUpdateAction.uaApply;
            try
            {
                Self.FUpdateObject.Apply(UpdateState.UpdateKind);
                ResetCachedUpdateStatus(Self, ref UpdateState);
            }
            catch (System.Exception E)
            {
                UpdateState.UpdateAction = TIBUpdateAction.uaFail;
                if (E is EDatabaseError && Self.FOnUpdateError != null)
                {
                    Self.FOnUpdateError(Self, E as EIBError, UpdateState.UpdateKind, ref UpdateState.UpdateAction);
                }
                if (UpdateState.UpdateAction == TIBUpdateAction.uaFail)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Sends the record through the modify, insert or delete statement chosen by its cached
        /// status; those methods reset the status themselves. Only EIBError is caught, and the
        /// error handler's action decides between rethrow, abort and skip.
        /// </summary>
        private static void ApplyInternalUpdate(TIBCustomDataSet Self, ref RecordUpdateState UpdateState)
        {
            TRecordData RecordData = default(TRecordData);
            RecordData.__Initialize__();
            RecordData = (TRecordData)Marshal.PtrToStructure(UpdateState.Buffer, typeof(TRecordData));
            RecordData.fh();
            try
            {
                switch (RecordData.rdCachedUpdateStatus)
                {
                    case TCachedUpdateStatus.cusModified:
                        Self.InternalPostRecord(Self.FQModify, UpdateState.Buffer);
                        break;
                    case TCachedUpdateStatus.cusInserted:
                        Self.InternalPostRecord(Self.FQInsert, UpdateState.Buffer);
                        break;
                    case TCachedUpdateStatus.cusDeleted:
                        Self.InternalDeleteRecord(Self.FQDelete, UpdateState.Buffer);
                        break;
                }
            }
            catch (EIBError E)
            {
                UpdateState.UpdateAction = TIBUpdateAction.uaFail;
                if (Self.FOnUpdateError != null)
                {
                    Self.FOnUpdateError(Self, E, UpdateState.UpdateKind, ref UpdateState.UpdateAction);
                }
                switch (UpdateState.UpdateAction)
                {
                    case TIBUpdateAction.uaFail:
                        throw;
                    case TIBUpdateAction.uaAbort:
                        SysUtils.Abort();
                        break;
                    case TIBUpdateAction.uaSkip:
                        UpdateState.bRecordsSkipped = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Copies the image, then marks every blob slot of the copy as holding no stream (-1),
        /// BlobFieldCount * 4 bytes of 0xFF.
        /// </summary>
        private static void CopyToOldBuffer(ref RecordBuffers Buffers, TIBCustomDataSet Self)
        {
            Self.CopyRecordBuffer(Buffers.Buffer, Buffers.OldBuffer);
            VoidPtr BlobCache = (IntPtr)((long)Buffers.OldBuffer + Self.FBlobCacheOffset);
            int Size = Self.BlobFieldCount * sizeof(int);
            for (int i = 0; i < Size; i++)
            {
                Marshal.WriteByte(BlobCache, i, 0xFF);
            }
        }
        /// <summary>
        /// Returns true when any parameter differs from the master field of the same name. Missing
        /// fields are ignored, unsupported types count as different, and the loop stops at the
        /// first difference. Example: parameter 5 against master value 7 gives true.
        /// </summary>
        private static bool SQLParamsChanged(TIBCustomDataSet Self)
        {
            TField Field;
            bool Result = true;
            for (int i = 0; i < Self.SQLParams.Count && Result; i++)
            {
                Field = Self.DataSource.DataSet.FindField(Self.SQLParams[i].Name);
                TIBXSQLVAR SQLParam = Self.SQLParams[i];
                if (Field != null)
                {
                    if (Field.IsNull)
                    {
                        Result = Result && SQLParam.IsNull;
                    }
                    else
                    {
                        switch (Field.DataType)
                        {
                            case TFieldType.ftString:
                                Result = Result && SysUtils.CompareStr(SQLParam.AsString, Field.AsString) == 0;
                                break;
                            case TFieldType.ftSmallint:
                            case TFieldType.ftWord:
                            case TFieldType.ftBoolean:
                                Result = Result && SQLParam.AsShort == Field.AsInteger;
                                break;
                            case TFieldType.ftInteger:
                                Result = Result && SQLParam.AsLong == Field.AsInteger;
                                break;
                            case TFieldType.ftLargeint:
                                Result = Result && SQLParam.AsInt64 == (Field as TLargeintField).AsLargeInt;
                                break;
                            case TFieldType.ftFloat:
                            case TFieldType.ftCurrency:
                                Result = Result && SQLParam.AsDouble == Field.AsFloat;
                                break;
                            case TFieldType.ftBCD:
                                Result = Result && SQLParam.AsCurrency == Field.AsCurrency;
                                break;
                            case TFieldType.ftFMTBcd:
                                Result = Result && TBcd.Compare(SQLParam.AsBcd, Field.AsBCD) == 0;
                                break;
                            case TFieldType.ftDate:
                                Result = Result && SQLParam.AsDate == Field.AsDateTime;
                                break;
                            case TFieldType.ftTime:
                                Result = Result && SQLParam.AsTime == Field.AsDateTime;
                                break;
                            case TFieldType.ftDateTime:
                                Result = Result && SQLParam.AsDateTime == Field.AsDateTime;
                                break;
                            default:
                                Result = false;
                                break;
                        }
                    }
                }
            }
            Result = !Result;
            return Result;
        }
        /// <summary>
        /// Header size less one pointer width, plus one descriptor per column; with a 48-byte
        /// header, 8-byte pointers and 16-byte descriptors, three columns give 88.
        /// </summary>
        private static int CalcFieldBufferSize(int FieldCount)
        {
            int Result = Marshal.SizeOf(typeof(TRecordData)) - IntPtr.Size + FieldCount * Marshal.SizeOf(typeof(TFieldData));
            return Result;
        }
        /// <summary>
        /// Fills update parameters from Delta. An OLD_ prefix, matched here without regard to case,
        /// takes the field's OldValue; other names take NewValue, or OldValue when NewValue is
        /// empty, as it is for an unchanged field.
        /// </summary>
        private static void SetParamsFromDelta(TDataSet DataSet, TParams Params)
        {
            TField Field;
            TParam Param;
            bool IsOldValue;
            int Count = Params.Count;
            for (int i = 0; i < Count; i++)
            {
                Param = Params.get_Items(i);
                string ParamName = Param.Name ?? "";
                IsOldValue = SysUtils.CompareText(ParamName.Length > 4 ? ParamName.Substring(0, 4) : ParamName, "OLD_") == 0;
                if (IsOldValue)
                {
                    ParamName = ParamName.Substring(4);
                }
                Field = DataSet.FindField(ParamName);
                if (Field != null)
                {
                    if (IsOldValue)
                    {
                        Param.AssignFieldValue(Field, Field.OldValue);
                    }
                    else
                    {
                        object NewValue = Field.NewValue;
                        if (Variants.VarIsEmpty(NewValue))
                        {
                            NewValue = Field.OldValue;
                        }
                        Param.AssignFieldValue(Field, NewValue);
                    }
                }
            }
        }
        /// <summary>
        /// Copies master values into detail fields of the same names that are still null. Types
        /// from ftString through ftDateTime in enum order and FMTBcd are copied through Value, and
        /// Largeint through AsLargeInt; other types are left unchanged.
        /// </summary>
        private static void CopyMasterFields(TIBCustomDataSet Self)
        {
            if (Self.SQLParams.Count > 0)
            {
                TField Field;
                TField MasterField;
                int Count = Self.SQLParams.Count;
                for (int i = 0; i < Count; i++)
                {
                    MasterField = Self.FDataLink.DataSource.DataSet.FindField(Self.SQLParams[i].Name);
                    Field = Self.FindField(Self.SQLParams[i].Name);
                    if (MasterField != null && Field != null && Field.IsNull)
                    {
                        if (MasterField.IsNull)
                        {
                            Field.Clear();
                        }
                        else
                        {
                            TFieldType FieldType = Field.DataType;
                            if ((FieldType >= TFieldType.ftString && FieldType <= TFieldType.ftDateTime) || FieldType == TFieldType.ftFMTBcd)
                            {
                                Field.Value = MasterField.Value;
                            }
                            else if (FieldType == TFieldType.ftLargeint)
                            {
                                (Field as TLargeintField).AsLargeInt = (MasterField as TLargeintField).AsLargeInt;
                            }
                        }
                    }
                }
            }
        }
    }
}

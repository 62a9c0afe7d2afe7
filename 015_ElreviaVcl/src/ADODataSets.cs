// The ADODB unit's data-access classes the translated files name and do not hold: TCustomADODataSet (a data set over
// an ADO _Recordset), TADODataSet, TADOCommand (an ADO _Command with its TParameters) and TParameters.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    /// <summary>A data set over an ADO recordset: each record buffer holds the recordset position of its row.</summary>
    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TCustomADODataSet : TDataSet
    {
        const int BufferSize = 8;
        internal TADOConnection FConnection;
        internal _Recordset FRecordset;
        internal TExecuteOptions FExecuteOptions;
        internal int FCurrent;

        public TCustomADODataSet(Component AOwner) : base(AOwner) { }

        public TADOConnection Connection
        {
            get { return FConnection; }
            set
            {
                if (FConnection == value) return;
                if (FConnection != null) FConnection.DisconnectClient(this);
                FConnection = value;
                if (FConnection != null) FConnection.ConnectClient(this, null);
            }
        }

        /// <summary>Assigning a recordset closes the data set and opens it on an open recordset.</summary>
        public _Recordset Recordset
        {
            get { return FRecordset; }
            set
            {
                Close();
                FRecordset = value;
                if (value != null && (value.State & 1) != 0) Open();
            }
        }

        public TExecuteOptions ExecuteOptions { get { return FExecuteOptions; } set { FExecuteOptions = value; } }
        public TObjectStates RecordsetState { get { return FRecordset == null ? TObjectStates.stClosed : ADODB.GetStates(FRecordset.State); } }

        internal new void OpenCursorComplete() { base.OpenCursorComplete(); }

        protected override void InternalOpen()
        {
            if (FRecordset == null) Db.DatabaseError(DBConsts.SDataSetClosed, this);
            FieldDefs.Update();
            if (DefaultFields) CreateFields();
            BindFields(true);
            FCurrent = 0;
        }

        protected override void InternalClose()
        {
            BindFields(false);
            if (DefaultFields) DestroyFields();
        }

        protected override bool IsCursorOpen() { return FRecordset != null && (FRecordset.State & 1) != 0 && FieldDefs.Count > 0; }

        protected override void InternalInitFieldDefs()
        {
            FieldDefs.Clear();
            Fields Flds = FRecordset.Fields;
            for (int I = 0; I < Flds.Count; I++)
            {
                Field F = Flds[I];
                TFieldType T = ADODB.ADOTypeToFieldType(F.Type_, true);
                int Size = 0;
                if (T == TFieldType.ftString || T == TFieldType.ftWideString || T == TFieldType.ftFixedChar || T == TFieldType.ftFixedWideChar ||
                    T == TFieldType.ftBytes || T == TFieldType.ftVarBytes || T == TFieldType.ftGuid) Size = System.Math.Max(F.DefinedSize, 1);
                if (T == TFieldType.ftBCD) Size = F.NumericScale;
                TFieldDef D = FieldDefs.AddFieldDef();
                D.Name = F.Name;
                D.DataType = T;
                D.Size = Size;
                if (T == TFieldType.ftBCD) D.Precision = F.Precision;
            }
        }

        protected override IntPtr AllocRecordBuffer() { return DBPlatform.TPlatformValueBuffer.CreateValueBuffer(BufferSize); }
        protected override void FreeRecordBuffer(ref IntPtr Buffer) { DBPlatform.TPlatformValueBuffer.Free(Buffer); Buffer = IntPtr.Zero; }
        protected override ushort GetRecordSize() { return BufferSize; }

        /// <summary>Rows are numbered 1..RecordCount; 0 is before the first and RecordCount + 1 after the last.</summary>
        protected override TGetResult GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
        {
            int Count = FRecordset.RecordCount;
            int Row = FCurrent;
            switch (GetMode)
            {
                case TGetMode.gmNext: Row = FCurrent + 1; break;
                case TGetMode.gmPrior: Row = FCurrent - 1; break;
            }
            if (Row > Count) { FCurrent = Count + 1; return TGetResult.grEOF; }
            if (Row < 1) { FCurrent = 0; return TGetResult.grBOF; }
            FCurrent = Row;
            Marshal.WriteInt32(Buffer, Row);
            Marshal.WriteInt32(Buffer, 4, (int)TBookmarkFlag.bfCurrent);
            return TGetResult.grOK;
        }

        protected override void InternalFirst() { FCurrent = 0; }
        protected override void InternalLast() { FCurrent = FRecordset.RecordCount + 1; }
        protected override void InternalSetToRecord(IntPtr Buffer) { FCurrent = Marshal.ReadInt32(Buffer); }
        protected override TBookmarkFlag GetBookmarkFlag(IntPtr Buffer) { return (TBookmarkFlag)Marshal.ReadInt32(Buffer, 4); }
        protected override void SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value) { Marshal.WriteInt32(Buffer, 4, (int)Value); }
        protected override int GetRecordCount() { return FRecordset == null ? 0 : FRecordset.RecordCount; }
        protected override int GetRecNo() { IntPtr B = ActiveBuffer(); return B == IntPtr.Zero || IsEmpty() ? 0 : Marshal.ReadInt32(B); }
        protected override bool GetCanModify() { return false; }

        /// <summary>The field's value in the active record, written in the field's native layout.</summary>
        public override bool GetFieldData(TField Field, IntPtr Buffer)
        {
            IntPtr Rec = ActiveBuffer();
            if (Rec == IntPtr.Zero || IsEmpty() || Field.FieldNo < 1) return false;
            FRecordset.AbsolutePosition = (uint)Marshal.ReadInt32(Rec);
            object V = ADODB.TakeOleVarData(FRecordset.Fields[Field.FieldNo - 1].Value);
            return DBPlatform.TPlatformValueBuffer.PutValue(Field, V, Buffer);
        }

        public override TStream CreateBlobStream(TField Field, TBlobStreamMode Mode)
        {
            TMemoryStream S = new TMemoryStream();
            IntPtr Rec = ActiveBuffer();
            if (Rec != IntPtr.Zero && !IsEmpty())
            {
                FRecordset.AbsolutePosition = (uint)Marshal.ReadInt32(Rec);
                object V = ADODB.TakeOleVarData(FRecordset.Fields[Field.FieldNo - 1].Value);
                byte[] B = V as byte[] ?? (V == null || V is DBNull ? new byte[0] : System.Text.Encoding.Default.GetBytes(Convert.ToString(V)));
                S.Write(B, 0, B.Length);
                S.Position = 0;
            }
            return S;
        }
    }

    /// <summary>A data set over a command text (or a recordset assigned to it).</summary>
    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TADODataSet : TCustomADODataSet
    {
        internal string FCommandText = "";
        public TADODataSet(Component AOwner) : base(AOwner) { }
        public string CommandText { get { return FCommandText; } set { CheckInactive(); FCommandText = value ?? ""; } }

        /// <summary>Opening without a recordset runs CommandText on the connection.</summary>
        protected override void OpenCursor(bool InfoQuery)
        {
            if (FRecordset == null || (FRecordset.State & 1) == 0)
            {
                if (FConnection == null) Db.DatabaseError(DBConsts.SNotConnected, this);
                FConnection.CheckActive();
                FRecordset = FConnection.Execute(FCommandText, TCommandType.cmdText, 0);
            }
            base.OpenCursor(InfoQuery);
        }
    }

    /// <summary>TADOCommand: an ADO command object with its parameters, run on a connection.</summary>
    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TADOCommand : TComponent
    {
        internal _Command FCommandObject;
        internal TADOConnection FConnection;
        internal TParameters FParameters;
        internal TCommandType FCommandType = TCommandType.cmdText;

        public TADOCommand(Component AOwner) : base(AOwner)
        {
            FCommandObject = (_Command)ADODB.CreateADOObject(new Guid("{00000507-0000-0010-8000-00AA006D2EA4}"));
            FParameters = new TParameters(this, typeof(TParameter));
        }

        public _Command CommandObject { get { return FCommandObject; } }
        public TParameters Parameters { get { return FParameters; } }
        public string CommandText { get { return FCommandObject.CommandText; } set { FCommandObject.CommandText = value; } }
        public TCommandType CommandType { get { return FCommandType; } set { FCommandType = value; } }

        public TADOConnection Connection
        {
            get { return FConnection; }
            set
            {
                if (FConnection == value) return;
                if (FConnection != null) FConnection.DisconnectClient(this);
                FConnection = value;
                if (FConnection != null) FConnection.ConnectClient(this, null);
            }
        }

        /// <summary>Runs the command on the connection with its parameters; the recordset it returns (or null).</summary>
        public _Recordset Execute(out int RecordsAffected)
        {
            if (FConnection == null) Db.DatabaseError(DBConsts.SNotConnected, this);
            FConnection.CheckActive();
            FCommandObject.set_ActiveConnection(FConnection.ConnectionObject);
            FCommandObject.CommandType = ADODB.CommandTypeValues[(int)FCommandType];
            for (int I = FCommandObject.Parameters.Count - 1; I >= 0; I--) FCommandObject.Parameters.Delete(I);
            for (int I = 0; I < FParameters.Count; I++) FCommandObject.Parameters.Append(FParameters.get_Items(I).ParameterObject);
            object Affected;
            object Params = ADODB.EmptyParam;
            _Recordset Result = FCommandObject.Execute(out Affected, ref Params, 0);
            RecordsAffected = Convert.ToInt32(Affected);
            return Result;
        }
    }

    /// <summary>TParameters: the parameters of an ADO command.</summary>
    [TUnitName("Elrevia.Vcl.ADODB")]
    public partial class TParameters : TOwnedCollection
    {
        public TParameters(MarshalByRefObject AOwner, Type ItemClass) : base(AOwner, ItemClass) { }

        public new TParameter get_Items(int Index) { return (TParameter)base.get_Items(Index); }
        public TParameter AddParameter() { return (TParameter)Add(); }

        public TParameter FindParam(string Value)
        {
            for (int I = 0; I < Count; I++) if (string.Equals(get_Items(I).Name, Value, StringComparison.OrdinalIgnoreCase)) return get_Items(I);
            return null;
        }

        public TParameter ParamByName(string Value)
        {
            TParameter P = FindParam(Value);
            if (P == null) Db.DatabaseErrorFmt(DBConsts.SParameterNotFound, new object[] { Value }, GetOwner() as Component);
            return P;
        }

        public TParameter CreateParameter(string Name, TFieldType DataType, TParameterDirection Direction, int Size, object Value)
        {
            TParameter P = AddParameter();
            P.Name = Name;
            P.DataType = DataType;
            P.Direction = Direction;
            P.Size = Size;
            if (Value != null) P.Value = Value;
            return P;
        }

        /// <summary>A new ADO parameter object, made by the owner command's ADO command.</summary>
        public _Parameter Create_Parameter(string Name, TFieldType DataType, TParameterDirection Direction, int Size)
        {
            TADOCommand Cmd = GetOwner() as TADOCommand;
            _Command C = Cmd != null ? Cmd.CommandObject : (_Command)ADODB.CreateADOObject(new Guid("{00000507-0000-0010-8000-00AA006D2EA4}"));
            return C.CreateParameter(Name, ADODB.DataTypeValues[(int)DataType], ADODB.ParameterDirectionValues[(int)Direction], Size, ADODB.EmptyParam);
        }
    }
}

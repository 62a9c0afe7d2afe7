// Members of the DBTables classes that the translated files call and do not hold: TDatabase's session field,
// TDBDataSet's statement handle and database flags, TStoredProc's statement preparation and parameter binding
// (BindParams writes the output values into the record buffer GetResults reads), the statement cache entry and the
// DBTables session list and buffer allocator.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Math = System.Math;

namespace Elrevia.Vcl
{
    public partial class TDatabase
    {
        internal TSession FSession;
    }

    /// <summary>A prepared statement of TDatabase.Execute's statement cache.</summary>
    internal class StatementEntry
    {
        public int HashCode;
        public string SQLText = "";
        public IntPtr StmtHandle;
    }

    public partial class TDatabaseFinalizer
    {
        public void Unregister() { FSession = null; }
    }

    public partial class TDBDataSet
    {
        internal IntPtr FStmtHandle;
        internal int FDBFlags;

        public IntPtr StmtHandle { get { return FStmtHandle; } set { FStmtHandle = value; } }

        /// <summary>Sets or clears a use flag of the database: the database is opened with the first flag and closed
        /// with the last.</summary>
        protected internal void SetDBFlag(int Flag, bool Value)
        {
            if (Value)
            {
                if (FDBFlags == 0) OpenDatabase();
                FDBFlags |= 1 << Flag;
            }
            else
            {
                FDBFlags &= ~(1 << Flag);
                if (FDBFlags == 0 && !Active) CloseDatabase();
            }
        }
    }

    public partial class TStoredProc
    {
        /// <summary>The call of the procedure with a '?' per input parameter: a select of a function, "call" for a
        /// procedure.</summary>
        string CallText()
        {
            StringBuilder Args = new StringBuilder();
            bool Function = false;
            foreach (TParam P in FParams)
            {
                if (P.ParamType == TParamType.ptInput || P.ParamType == TParamType.ptInputOutput || P.ParamType == TParamType.ptUnknown)
                    Args.Append(Args.Length == 0 ? "?" : ", ?");
                if (P.ParamType == TParamType.ptResult) Function = true;
            }
            return (Function || !IsProcedure() ? "select * from " : "call ") + FProcName + "(" + Args + ")";
        }

        bool IsProcedure()
        {
            IntPtr Stmt, Cursor;
            DBTables.Check(BDE.DbiQAlloc(DBHandle, DBIQryLang.qrylangSQL, out Stmt));
            try
            {
                DBTables.Check(BDE.DbiQPrepare(Stmt, "select 1 from pg_proc where prokind = 'p' and proname = ?"));
                DBTables.Check(BDE.DbiQSetParams(Stmt, new object[] { FProcName }));
                DBTables.Check(BDE.DbiQExec(Stmt, out Cursor));
                bool Result = BDE.Cursor(Cursor).Rows.Count > 0;
                BDE.DbiCloseCursor(ref Cursor);
                return Result;
            }
            finally { BDE.DbiQFree(ref Stmt); }
        }

        /// <summary>Describes the parameters to the server: nothing to send for the engine stand-in.</summary>
        internal void SetServerParams() { }

        /// <summary>Allocates the statement and the record buffer: each value (255 bytes for strings) and a 16-bit status
        /// per parameter at the end.</summary>
        internal void PrepareProc()
        {
            DBTables.Check(BDE.DbiQAlloc(DBHandle, DBIQryLang.qrylangSQL, out FStmtHandle));
            DBTables.Check(BDE.DbiQPrepare(FStmtHandle, CallText()));
            int Size = 0;
            foreach (TParam P in FParams) Size += P.DataType == TFieldType.ftString || P.DataType == TFieldType.ftFixedChar ? 255 : Math.Max(DBTables.GetParamDataSize(P), ValueSize(P.DataType));
            FRecBufSize = Size + 2 * FParams.Count;
            FRecordBuffer = DBTables.BDEBuffers.AllocHGlobal(FRecBufSize);
        }

        static int ValueSize(TFieldType T)
        {
            switch (T)
            {
                case TFieldType.ftSmallint: case TFieldType.ftWord: case TFieldType.ftBoolean: return 2;
                case TFieldType.ftInteger: case TFieldType.ftDate: case TFieldType.ftTime: case TFieldType.ftAutoInc: return 4;
                case TFieldType.ftBCD: case TFieldType.ftFMTBcd: return 34;
                case TFieldType.ftTimeStamp: return 16;
                default: return 8;
            }
        }

        /// <summary>Binds the input values to the statement; the first row of the result fills the output, input-output
        /// and result values of the record buffer (value, then its status: 0 set, -1 null).</summary>
        internal void BindParams()
        {
            List<object> Inputs = new List<object>();
            foreach (TParam P in FParams)
                if (P.ParamType == TParamType.ptInput || P.ParamType == TParamType.ptInputOutput || P.ParamType == TParamType.ptUnknown)
                {
                    object V = P.IsNull ? null : P.Value;
                    if (V is TDateTime) V = ((TDateTime)V).ToDateTime();
                    if (V is Currency) V = ((Currency)V).Value;
                    Inputs.Add(V);
                }
            DBTables.Check(BDE.DbiQSetParams(FStmtHandle, Inputs.ToArray()));
            BDE.Get<BDE.StmtHandle>(FStmtHandle).OnFirstRow = WriteResults;
        }

        void WriteResults(object[] Row)
        {
            long Offset = 0;
            int Col = 0;
            for (int L = 0; L < FParams.Count; L++)
            {
                TParam P = FParams.get_Items(L);
                int Size = P.DataType == TFieldType.ftString || P.DataType == TFieldType.ftFixedChar ? 255 : Math.Max(DBTables.GetParamDataSize(P), ValueSize(P.DataType));
                if (P.ParamType == TParamType.ptOutput || P.ParamType == TParamType.ptInputOutput || P.ParamType == TParamType.ptResult)
                {
                    object V = Row != null && Col < Row.Length ? Row[Col] : null;
                    Col++;
                    IntPtr Status = new IntPtr(FRecordBuffer.ToInt64() + FRecBufSize - 2 * (L + 1));
                    if (V == null) Marshal.WriteInt16(Status, -1);
                    else
                    {
                        TParam Tmp = new TParam(null);
                        Tmp.DataType = P.DataType;
                        Tmp.Value = V is TimeSpan ? new TDateTime(((TimeSpan)V).TotalDays) : V is DateTime ? new TDateTime((DateTime)V) : V;
                        byte[] B = Tmp.GetNativeBytes();
                        Marshal.Copy(B, 0, new IntPtr(FRecordBuffer.ToInt64() + Offset), Math.Min(B.Length, Size));
                        Marshal.WriteInt16(Status, 0);
                    }
                }
                Offset += Size;
            }
        }

        internal IntPtr GetHandle() { return base.Handle; }

    }
}

namespace Elrevia.Vcl.Units
{
    /// <summary>The record buffers DBTables hands the engine (unmanaged memory).</summary>
    public sealed partial class TBDEBuffers
    {
        public IntPtr AllocHGlobal(int Size) { IntPtr P = Marshal.AllocHGlobal(Math.Max(Size, 1)); for (int I = 0; I < Size; I++) Marshal.WriteByte(P, I, 0); return P; }
        public void FreeHGlobal(IntPtr P) { Marshal.FreeHGlobal(P); }
    }

    /// <summary>The sessions of the application (DBTables.Sessions).</summary>
    public sealed partial class TSessionList
    {
        public TSession FindSession(string SessionName)
        {
            TSession S = DBTables.DefaultSession();
            return string.IsNullOrEmpty(SessionName) || string.Equals(SessionName, S.SessionName, StringComparison.OrdinalIgnoreCase) ? S : null;
        }

        public TSession get_List(string SessionName)
        {
            TSession S = FindSession(SessionName);
            if (S == null) Db.DatabaseErrorFmt("Session name %s not found", new object[] { SessionName }, null);
            return S;
        }
    }
}

namespace Elrevia.Vcl
{
    public partial class TQuery
    {
        /// <summary>The binary SQL property's stream procedures in the form the runtime filer declares (Stream).</summary>
        internal void ReadBinaryData(System.IO.Stream Stream) { ReadBinaryData((TStream)Stream); }
        internal void WriteBinaryData(System.IO.Stream Stream) { WriteBinaryData((TStream)Stream); }
    }
}

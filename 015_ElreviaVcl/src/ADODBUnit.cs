// The ADODB unit's own members that the translated files call and do not hold: the enum-value tables between the
// VCL sets and the ADO constants, the OLE variant conversions of parameter values, CreateADOObject, and the ActiveX /
// OLE DB interfaces the unit names (IConnectionPointContainer, IConnectionPoint, IDataInitialize, IStreamPersist).
using System;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>ADO's recordset interface (Recordset21 in later ADO: the Recordset20 members).</summary>
    [TUnitName("Elrevia.Vcl.ADOInt")]
    public interface _Recordset : Recordset20
    {
    }

    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IConnectionPoint
    {
        void Advise(object UnkSink, out int Cookie);
        void Unadvise(int Cookie);
    }

    [TUnitName("Elrevia.Vcl.ActiveX")]
    public interface IConnectionPointContainer
    {
        void FindConnectionPoint(Guid IID, out IConnectionPoint CP);
    }

    [TUnitName("Elrevia.Vcl.OleDB")]
    public interface IDataInitialize
    {
        int LoadStringFromStorage(string FileName, out IntPtr InitString);
    }

    [TUnitName("Elrevia.Vcl.Classes")]
    public interface IStreamPersist
    {
        void LoadFromStream(TStream Stream);
        void SaveToStream(TStream Stream);
    }
}

namespace Elrevia.Vcl.Units
{
    /// <summary>The ADOInt unit (its initialization).</summary>
    public sealed partial class ADOInt
    {
    }

    /// <summary>The ActiveX SafeArray calls the unit makes. A SAFEARRAY here is the GCHandle of a managed array (as
    /// VariantToOleVarData hands arrays out); the data pointer is that array pinned.</summary>
    internal sealed class ActiveX
    {
        static readonly System.Collections.Generic.Dictionary<IntPtr, GCHandle> Pinned = new System.Collections.Generic.Dictionary<IntPtr, GCHandle>();

        internal static int SafeArrayAccessData(IntPtr psa, out IntPtr ppvData)
        {
            ppvData = IntPtr.Zero;
            if (psa == IntPtr.Zero) return unchecked((int)0x80070057);
            GCHandle Pin = GCHandle.Alloc(GCHandle.FromIntPtr(psa).Target, GCHandleType.Pinned);
            lock (Pinned) Pinned[psa] = Pin;
            ppvData = Pin.AddrOfPinnedObject();
            return 0;
        }

        internal static int SafeArrayUnaccessData(IntPtr psa)
        {
            GCHandle Pin;
            lock (Pinned)
            {
                if (!Pinned.TryGetValue(psa, out Pin)) return unchecked((int)0x8000FFFF);
                Pinned.Remove(psa);
            }
            Pin.Free();
            return 0;
        }
    }

    public sealed partial class ADODB
    {
        public static readonly uint[] CursorLocationValues = { 2, 3 };
        public static readonly uint[] CursorTypeValues = { uint.MaxValue, 0, 1, 2, 3 };
        public static readonly uint[] LockTypeValues = { uint.MaxValue, 1, 2, 3, 4 };
        public static readonly uint[] CommandTypeValues = { 8, 1, 2, 4, 0x100, 0x200 };
        public static readonly uint[] ConnectModeValues = { 0, 1, 2, 3, 4, 8, 0xC, 0x10 };
        public static readonly uint[] ConnectOptionValues = { uint.MaxValue, 0x10 };
        public static readonly uint[] IsolationLevelValues = { uint.MaxValue, 0x10, 0x100, 0x100, 0x1000, 0x1000, 0x10000, 0x100000, 0x100000 };
        public static readonly uint[] EventStatusValues = { 1, 2, 3, 4, 5 };
        public static readonly uint[] ExecuteOptionValues = { 0x10, 0x20, 0x40, 0x80 };
        public static readonly uint[] XactAttributeValues = { 0x20000, 0x40000 };
        public static readonly uint[] ParameterDirectionValues = { 0, 1, 2, 3, 4 };
        public static readonly uint[] ParameterAttributeValues = { 0x10, 0x40, 0x80 };

        /// <summary>The ADO DataTypeEnum of each TFieldType (by ordinal).</summary>
        public static readonly uint[] DataTypeValues = {
            0, 200, 2, 3, 18, 11, 5, 6, 131, 133, 134, 135, 128, 204, 3, 205, 201, 205, 201, 205, 205,
            205, 0, 129, 202, 20, 0, 0, 0, 0, 205, 201, 12, 13, 9, 72, 135, 131, 130, 203, 135, 0 };

        /// <summary>A parameter left out of a call (VT_ERROR / DISP_E_PARAMNOTFOUND).</summary>
        public static readonly object EmptyParam = System.Reflection.Missing.Value;

        public const string SADOCreateError = "Error creating object.  Please verify that the Microsoft Data Access Components 2.1 (or later) have been properly installed";
        public const string SInvalidEnumValue = "Invalid Enum Value";

        static ADODB() { }

        /// <summary>The index of Value in OleEnumArray.</summary>
        public static int OleEnumToOrd(uint[] OleEnumArray, uint Value)
        {
            for (int I = 0; I < OleEnumArray.Length; I++)
                if (OleEnumArray[I] == Value) return I;
            Db.DatabaseError(SInvalidEnumValue, null);
            return 0;
        }

        public static TObjectStates GetStates(int State)
        {
            if (State == 0) return TObjectStates.stClosed;
            TObjectStates Result = 0;
            if ((State & 1) != 0) Result |= TObjectStates.stOpen;
            if ((State & 2) != 0) Result |= TObjectStates.stConnecting;
            if ((State & 4) != 0) Result |= TObjectStates.stExecuting;
            if ((State & 8) != 0) Result |= TObjectStates.stFetching;
            return Result;
        }

        public static int ExecuteOptionsToOrd(TExecuteOptions ExecuteOptions)
        {
            int Result = 0;
            for (int I = 0; I < ExecuteOptionValues.Length; I++)
                if (((int)ExecuteOptions & (1 << I)) != 0) Result += (int)ExecuteOptionValues[I];
            return Result;
        }

        public static TExecuteOptions OrdToExecuteOptions(int Options)
        {
            TExecuteOptions Result = 0;
            for (int I = 0; I < ExecuteOptionValues.Length; I++)
                if ((Options & ExecuteOptionValues[I]) != 0) Result |= (TExecuteOptions)(1 << I);
            return Result;
        }

        /// <summary>Reports an exception raised inside an ADO event to the application (Classes.ApplicationHandleException):
        /// without an application object it is written to the trace.</summary>
        public static void ApplicationHandleException(object Sender)
        {
            object E = Elrevia.Delphi.Units.System.CurrentException;
            System.Diagnostics.Trace.WriteLine(string.Format("{0}: {1}", Sender, E is Exception ? ((Exception)E).Message : E));
        }

        /// <summary>Creates an ADO object of the class; an unregistered class raises the ADO create error.</summary>
        public static object CreateADOObject(Guid ClassID)
        {
            try
            {
                return ComObj.CreateComObject(ClassID);
            }
            catch (EOleSysError E)
            {
                if (E.ErrorCode == ComObj.REGDB_E_CLASSNOTREG) throw new Exception(SADOCreateError, E);
                throw;
            }
        }

        public static string OleVarToStr(object V) { return Variants.VarToStr(V is TOleVarData ? TakeOleVarData((TOleVarData)V) : V); }

        /// <summary>The value of an OLE variant handed over by ADO, releasing its string or array.</summary>
        public static object TakeOleVarData(TOleVarData V)
        {
            object Result = OleVarDataToVariant(V);
            if (V.VT == VT_BSTR && V.bStrVal != IntPtr.Zero) Marshal.FreeBSTR(V.bStrVal);
            else if (V.VT == VT_ARRAY_UI1 && V.pArray != IntPtr.Zero) GCHandle.FromIntPtr(V.pArray).Free();
            return Result;
        }

        /// <summary>The TFieldType of an ADO DataTypeEnum.</summary>
        public static TFieldType ADOTypeToFieldType(uint ADOType, bool EnableBCD = true)
        {
            switch (ADOType)
            {
                case 0: return TFieldType.ftUnknown;
                case 2: case 16: case 17: return TFieldType.ftSmallint;
                case 3: case 19: return TFieldType.ftInteger;
                case 18: return TFieldType.ftWord;
                case 20: case 21: return TFieldType.ftLargeint;
                case 4: case 5: return TFieldType.ftFloat;
                case 6: return TFieldType.ftBCD;
                case 14: case 131: case 139: return EnableBCD ? TFieldType.ftBCD : TFieldType.ftFloat;
                case 11: return TFieldType.ftBoolean;
                case 7: case 135: return TFieldType.ftDateTime;
                case 133: return TFieldType.ftDate;
                case 134: return TFieldType.ftTime;
                case 129: return TFieldType.ftFixedChar;
                case 130: return TFieldType.ftFixedWideChar;
                case 8: case 202: return TFieldType.ftWideString;
                case 200: return TFieldType.ftString;
                case 201: return TFieldType.ftMemo;
                case 203: return TFieldType.ftWideMemo;
                case 128: return TFieldType.ftBytes;
                case 204: return TFieldType.ftVarBytes;
                case 205: return TFieldType.ftBlob;
                case 72: return TFieldType.ftGuid;
                case 12: return TFieldType.ftVariant;
                case 13: return TFieldType.ftInterface;
                case 9: return TFieldType.ftIDispatch;
                default: return TFieldType.ftUnknown;
            }
        }

        const short VT_EMPTY = 0, VT_NULL = 1, VT_I2 = 2, VT_I4 = 3, VT_R4 = 4, VT_R8 = 5, VT_CY = 6, VT_DATE = 7, VT_BSTR = 8,
            VT_BOOL = 11, VT_I1 = 16, VT_UI1 = 17, VT_UI2 = 18, VT_UI4 = 19, VT_I8 = 20, VT_ARRAY_UI1 = 0x2011;

        /// <summary>The value of an OLE variant (strings as BSTR, byte arrays as a handle to the managed array).</summary>
        public static object OleVarDataToVariant(TOleVarData V)
        {
            switch (V.VT)
            {
                case VT_EMPTY: case VT_NULL: return Variants.Null();
                case VT_I2: return V.iVal;
                case VT_I4: return V.lVal;
                case VT_R4: return V.fltVal;
                case VT_R8: return BitConverter.Int64BitsToDouble(V.dblVal);
                case VT_CY: return new Currency(decimal.FromOACurrency(V.cyVal));
                case VT_DATE: return new TDateTime(BitConverter.Int64BitsToDouble(V.vDate));
                case VT_BSTR: return V.bStrVal == IntPtr.Zero ? "" : Marshal.PtrToStringBSTR(V.bStrVal);
                case VT_BOOL: return (bool)V.vBool;
                case VT_I1: return V.cVal;
                case VT_UI1: return V.bVal;
                case VT_UI2: return V.uiVal;
                case VT_UI4: return V.ulVal;
                case VT_I8: return V.int64Val;
                case VT_ARRAY_UI1: return V.pArray == IntPtr.Zero ? new byte[0] : GCHandle.FromIntPtr(V.pArray).Target;
                default: return Variants.Null();
            }
        }

        /// <summary>The OLE variant of a value.</summary>
        public static TOleVarData VariantToOleVarData(object Value)
        {
            TOleVarData R = default(TOleVarData);
            if (Value == null) { R.VT = VT_EMPTY; return R; }
            if (Value is DBNull) { R.VT = VT_NULL; return R; }
            if (Value is short) { R.VT = VT_I2; R.iVal = (short)Value; }
            else if (Value is int) { R.VT = VT_I4; R.lVal = (int)Value; }
            else if (Value is long) { R.VT = VT_I8; R.int64Val = (long)Value; }
            else if (Value is byte) { R.VT = VT_UI1; R.bVal = (byte)Value; }
            else if (Value is sbyte) { R.VT = VT_I1; R.cVal = (sbyte)Value; }
            else if (Value is ushort) { R.VT = VT_UI2; R.uiVal = (ushort)Value; }
            else if (Value is uint) { R.VT = VT_UI4; R.ulVal = (uint)Value; }
            else if (Value is float) { R.VT = VT_R4; R.fltVal = (float)Value; }
            else if (Value is double) { R.VT = VT_R8; R.dblVal = BitConverter.DoubleToInt64Bits((double)Value); }
            else if (Value is decimal || Value is Currency) { R.VT = VT_CY; R.cyVal = decimal.ToOACurrency(Value is Currency ? ((Currency)Value).Value : (decimal)Value); }
            else if (Value is bool) { R.VT = VT_BOOL; R.vBool = (bool)Value; }
            else if (Value is TDateTime) { R.VT = VT_DATE; R.vDate = BitConverter.DoubleToInt64Bits(((TDateTime)Value).Value); }
            else if (Value is DateTime) { R.VT = VT_DATE; R.vDate = BitConverter.DoubleToInt64Bits(((DateTime)Value).ToOADate()); }
            else if (Value is byte[]) { R.VT = VT_ARRAY_UI1; R.pArray = GCHandle.ToIntPtr(GCHandle.Alloc(Value)); }
            else { R.VT = VT_BSTR; R.bStrVal = Marshal.StringToBSTR(Convert.ToString(Value)); }
            return R;
        }

        /// <summary>The ANSI bytes of a string as a byte array variant.</summary>
        public static object StringToVarArray(string Value) { return Encoding.Default.GetBytes(Value ?? ""); }

        /// <summary>The data size of a variant: characters of a string, bytes of an array, else 0.</summary>
        public static int VarDataSize(object Value)
        {
            if (Value is string) return ((string)Value).Length;
            if (Value is Array) return ((Array)Value).Length;
            return 0;
        }
    }
}

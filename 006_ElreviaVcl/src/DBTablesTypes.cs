// The DBTables unit's own small types that the translated files name and do not hold: the statement and alias records of
// TDatabase, the filer holders (the same one-field records 003 and 015 keep internal), the parameter and field
// descriptors, the metaclass of TParamList, the database handle holder and the TAlias attribute.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    internal struct StatementInfo
    {
        public nint Cursor;
        public bool Cache;
        public string SQL;
    }

    internal struct AliasInfo
    {
        public TStringList AliasParams;
        public bool Aliased;
    }

    internal struct FilerHolder
    {
        public TFiler Filer;
    }

    internal struct FilerState
    {
        public TFiler Filer;
    }

    /// <summary>The metaclass of TParamList.</summary>
    public partial class ParamListFactory : ObjectFactory
    {
        public ParamListFactory() { FInstanceTypeHandle = typeof(TParamList).TypeHandle; }
    }

    /// <summary>Marks a type that stands for another Delphi type (type X = type Y).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class TAliasAttribute : Attribute
    {
        public readonly Type AliasedType;
        public TAliasAttribute(Type AType) { AliasedType = AType; }
    }

    /// <summary>The open database handle of a TDatabase; the finalizer closes a handle still open.</summary>
    public partial class TDatabaseFinalizer
    {
        public IntPtr FHandle;
        internal TSession FSession;
        public void Register(TSession Session) { FSession = Session; }
        ~TDatabaseFinalizer()
        {
            if (FHandle != IntPtr.Zero) Units.BDE.DbiCloseDatabase(ref FHandle);
        }
    }

    /// <summary>BDE's field descriptor (FLDDesc).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct BDEFLDDesc
    {
        public ushort iFldNum;
        public string szName;
        public ushort iFldType;
        public ushort iSubType;
        public short iUnits1;
        public short iUnits2;
        public ushort iOffset;
        public ushort iLen;
        public ushort iNullOffset;
    }

    /// <summary>BDE's stored-procedure parameter descriptor (SPParamDesc).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct BDESPParamDesc
    {
        public ushort uParamNum;
        public string szName;
        public STMTParamType eParamType;
        public ushort uFldType;
        public ushort uSubType;
        public short iUnits1;
        public short iUnits2;
        public ushort uOffset;
        public ushort uLen;
        public ushort uNullOffset;
    }
}

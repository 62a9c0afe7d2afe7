/*
 * Turns stored procedure and query parameter lists into driver command parameters, and reads the
 * settings and metadata names that the connection and dataset code look up. SetQueryProcParams
 * walks a TParams list and builds one SPParamDesc per parameter, either from the TParam itself or
 * from a matching entry in a ProcParams descriptor list. It then maps the field type through
 * FldTypeMap and writes the value into a command parameter slot. CalcUnits counts the children of
 * composite parameters and fills the ChildPos offsets that the same loop uses to pick slots. The
 * small name helpers return different result-column names depending on whether the connection's
 * metadata reports version "4.0".
 */
namespace Elrevia.Vcl.Units {
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Data;
    using Elrevia.Delphi;

    public sealed partial class SqlExpr {

        /// <summary>
        /// Bit-flag values in four separate groups: table kinds, procedure kinds, column traits and
        /// index traits. Values repeat across groups (1, 2, 4, 8), so a flag only has meaning
        /// inside its own group and must not be OR-ed with flags from another group.
        /// </summary>
        public const byte eSQLTable = 1;
        public const byte eSQLView = 2;
        public const byte eSQLSystemTable = 4;
        public const byte eSQLSynonym = 8;
        public const byte eSQLTempTable = 16;
        public const byte eSQLLocal = 32;
        public const byte eSQLProcedure = 1;
        public const byte eSQLFunction = 2;
        public const byte eSQLPackage = 4;
        public const byte eSQLSysProcedure = 8;
        public const byte eSQLRowId = 1;
        public const byte eSQLRowVersion = 2;
        public const byte eSQLAutoIncr = 4;
        public const byte eSQLDefault = 8;
        public const byte eSQLNonUnique = 1;
        public const byte eSQLUnique = 2;
        public const byte eSQLPrimaryKey = 4;
        /// <summary>
        /// SQL fragments for building statements. Most carry leading and trailing spaces so they
        /// can be joined directly without adding separators. SSelect has no spaces.
        /// </summary>
        public const string SSelect = "select";
        public const string SSelectStar = " select * ";
        public const string SSelectStarFrom = " select * from ";
        public const string SSelectSpaces = " select ";
        public const string SWhere = " where ";
        public const string SAnd = " and ";
        public const string SOrderBy = " order by ";
        public const char SParam = '?';
        public const byte DefaultCursor = 0;
        public const sbyte HourGlassCursor = -11;
        public const sbyte DefaultMaxBlobSize = -1;
        public const byte DefaultRowsetSize = 20;
        public const ushort TErrorMessageSize = 2048;
        public const byte SUB_TYPE_MEMO = 22;

        /// <summary>
        /// Indexed by the ordinal of a TFieldType in SetQueryProcParams. It has 42 entries, so a
        /// type whose ordinal is 42 or more would index past the end. An entry of 0 makes
        /// SetQueryProcParams raise a "no parameter value" error for that parameter.
        /// </summary>
        public static byte[] FldTypeMap = new byte[] {
            0, 1, 5, 6, 12, 4, 7, 7, 8, 2, 10, 0, 9, 15, 6, 3, 3, 3, 3, 3, 3, 3,
            17, 1, 26, 18, 20, 21, 22, 23, 3, 3, 0, 0, 0, 1, 24, 8, 26, 3, 24, 1 };

        /// <summary>
        /// Parallel to FldTypeMap, with the same 42 entries and the same indexing by TFieldType
        /// ordinal. SetQueryProcParams reads it only when the FldTypeMap code is 1 or 3; for every
        /// other code the subtype is left at 0.
        /// </summary>
        public static ushort[] FldSubTypeMap = new ushort[] {
            0, 0, 0, 0, 0, 0, 0, 21, 0, 0, 0, 0, 0, 0, 29, 23, 22, 0, 0, 0, 0, 0,
            0, 31, 0, 0, 0, 0, 0, 0, 34, 33, 0, 0, 0, 0, 0, 0, 31, 32, 38, 39 };

        /// <summary>
        /// Type lookup table with 27 entries. Each position corresponds to one code, so the order
        /// of the entries must not change.
        /// </summary>
        public static TFieldType[] DataTypeMap = new TFieldType[] {
            TFieldType.ftUnknown, TFieldType.ftString, TFieldType.ftDate, TFieldType.ftBlob,
            TFieldType.ftBoolean, TFieldType.ftSmallint, TFieldType.ftInteger, TFieldType.ftFloat,
            TFieldType.ftFMTBcd, TFieldType.ftBytes, TFieldType.ftTime, TFieldType.ftDateTime,
            TFieldType.ftWord, TFieldType.ftInteger, TFieldType.ftUnknown, TFieldType.ftVarBytes,
            TFieldType.ftUnknown, TFieldType.ftCursor, TFieldType.ftLargeint, TFieldType.ftLargeint,
            TFieldType.ftADT, TFieldType.ftArray, TFieldType.ftReference, TFieldType.ftDataSet,
            TFieldType.ftTimeStamp, TFieldType.ftFMTBcd, TFieldType.ftWideString };

        /// <summary>
        /// Blob field-type lookup table with 15 entries. Its positions are significant, so entries
        /// must stay in this order.
        /// </summary>
        public static TFieldType[] BlobTypeMap = new TFieldType[] {
            TFieldType.ftMemo, TFieldType.ftBlob, TFieldType.ftFmtMemo, TFieldType.ftParadoxOle,
            TFieldType.ftGraphic, TFieldType.ftDBaseOle, TFieldType.ftTypedBinary, TFieldType.ftBlob,
            TFieldType.ftBlob, TFieldType.ftBlob, TFieldType.ftWideMemo, TFieldType.ftOraClob,
            TFieldType.ftOraBlob, TFieldType.ftBlob, TFieldType.ftBlob };

        /// <summary>
        /// Message strings in a fixed order. An entry's position is its only key, so new messages
        /// must be added at the end.
        /// </summary>
        internal static string[] DbxError = new string[] {
            SqlConst.SNOERROR, SqlConst.SWARNING, SqlConst.SNOMEMORY, SqlConst.SINVALIDFLDTYPE,
            SqlConst.SINVALIDHNDL, SqlConst.SNOTSUPPORTED, SqlConst.SINVALIDTIME, SqlConst.SINVALIDXLATION,
            SqlConst.SOUTOFRANGE, SqlConst.SINVALIDPARAM, SqlConst.SEOF, SqlConst.SSQLPARAMNOTSET,
            SqlConst.SINVALIDUSRPASS, SqlConst.SINVALIDPRECISION, SqlConst.SINVALIDLEN, SqlConst.SINVALIDXISOLEVEL,
            SqlConst.SINVALIDTXNID, SqlConst.SDUPLICATETXNID, SqlConst.SDRIVERRESTRICTED, SqlConst.SLOCALTRANSACTIVE,
            SqlConst.SMULTIPLETRANSNOTENABLED, SqlConst.SCONNECTIONFAILED, SqlConst.SDRIVERINITFAILED, SqlConst.SOPTLOCKFAILED,
            SqlConst.SINVALIDREF, SqlConst.SNOTABLE, SqlConst.SMISSINGPARAMINSQL, SqlConst.SNOTIMPLEMENTED,
            SqlConst.SDRIVERINCOMPATIBLE };

        /// <summary>
        /// Builds a semicolon-terminated list of the scope names set in Scope. For example, tsTable
        /// | tsView gives "Table;View;", and an empty scope gives "". The names are always added in
        /// the order Table, View, SystemTable, Synonym, whatever order the flags were combined in.
        /// </summary>
        internal static string GetTableScope(TTableScopes Scope)
        {
            string p = "";
            if ((Scope & TTableScopes.tsTable) != 0)
            {
                p = (p + "Table") + ";";
            }
            if ((Scope & TTableScopes.tsView) != 0)
            {
                p = (p + "View") + ";";
            }
            if ((Scope & TTableScopes.tsSysTable) != 0)
            {
                p = (p + "SystemTable") + ";";
            }
            if ((Scope & TTableScopes.tsSynonym) != 0)
            {
                p = (p + "Synonym") + ";";
            }
            return p;
        }

        /// <summary>
        /// Reads the named string value from a fixed registry key. If the key cannot be opened, or
        /// the value is empty, it returns Default placed in the running program's directory. The
        /// TRegistry object is freed in the finally block even if reading throws.
        /// </summary>
        internal static string GetRegistryFile(string Setting, string Default, bool DesignMode)
        {
            TRegistry p;
            string Result = "";
            p = new TRegistry();
            try
            {
                p.RootKey = 0x80000001;
                // The key is opened read-only. If it does not exist, Result stays "" and the
                // fallback below takes over.
                if (p.OpenKeyReadOnly(@"\Software\Elrevia\BDS\5.0\dbExpress"))
                {
                    Result = p.ReadString(Setting);
                }
            }
            finally
            {
                p.Free();
            }
            // Fallback path. For a program at C:\App\run.exe and Default "dbxdrivers.ini", this
            // gives "C:\App\dbxdrivers.ini". ParamStr(0) is the executable path, and
            // ExtractFileDir removes the file name and its trailing separator, so the backslash is
            // added back here.
            if (string.IsNullOrEmpty(Result))
            {
                Result = (SysUtils.ExtractFileDir(Elrevia.Delphi.Units.System.ParamStr(0)) + @"\") + Default;
            }
            return Result;
        }

        /// <summary>
        /// Returns the path of the driver settings file. The registry value is used when present;
        /// otherwise the path is dbxdrivers.ini next to the executable.
        /// </summary>
        public static string GetDriverRegistryFile([DefaultParameterValue(false)] bool DesignMode)
        {
            string Result = SqlExpr.GetRegistryFile("Driver Registry File", "dbxdrivers.ini", DesignMode);
            return Result;
        }

        /// <summary>
        /// Returns the path of the connection settings file, built the same way as the driver file
        /// path but with dbxconnections.ini as the fallback. GetConnectionNames calls this once for
        /// each connection it checks.
        /// </summary>
        public static string GetConnectionRegistryFile([DefaultParameterValue(false)] bool DesignMode)
        {
            string Result = SqlExpr.GetRegistryFile("Connection Registry File", "dbxconnections.ini", DesignMode);
            return Result;
        }

        /// <summary>
        /// Returns the byte length of a blob column in the current row and stores it in
        /// DataSet.CurrentBlobSize. At Eof the result is 0 and that 0 is still stored. A SQL NULL
        /// value also gives 0.
        /// </summary>
        internal static long GetBlobLength(TCustomSQLDataSet DataSet, int FieldNo)
        {
            LongBool IsNull = default(LongBool);
            long Result = 0;
            if (!DataSet.Eof)
            {
                // A MaxBlobSize of 0 returns 0 at once. This path returns before CurrentBlobSize
                // is written, so the dataset keeps its previous value.
                if (DataSet.MaxBlobSize == 0)
                {
                    return Result;
                }
                // FieldNo is 1-based, like dataset field numbers, but the byte reader takes a
                // 0-based column index, hence the minus one.
                DataSet.FDBXReader.ByteReader.GetByteLength(FieldNo - 1, ref Result, ref IsNull);
                if (IsNull)
                {
                    Result = 0;
                }
            }
            DataSet.CurrentBlobSize = Result;
            return Result;
        }

        /// <summary>
        /// 1-based substring with clamping: an Index below 1 is treated as 1, and Count is cut back
        /// to the characters that remain. For example, ("abcdef", 3, 10) returns "cdef", and
        /// ("abc", 5, 1) returns "". A null S counts as length 0, so it always returns "".
        /// </summary>
        private static string CopyStr(string S, int Index, int Count)
        {
            int Length = (S != null) ? S.Length : 0;
            if (Index < 1)
            {
                Index = 1;
            }
            if (Index > Length || Count <= 0)
            {
                return "";
            }
            if (Count > Length - Index + 1)
            {
                Count = Length - Index + 1;
            }
            return S.Substring(Index - 1, Count);
        }

        /// <summary>
        /// Rewrites the SQL text so that each parameter token found by NextPiece is replaced with "
        /// ? ". The quote character is the first character of QuoteChar. An empty value, or one
        /// starting with a space, falls back to a single quote. The Count argument is not read.
        /// </summary>
        internal static string FixParams(string SQL, int Count, string QuoteChar)
        {
            int StartPos;
            char QC = '\0';
            if ((QuoteChar != null ? QuoteChar.Length : 0) > 0)
            {
                QC = QuoteChar[0];
            }
            if ((QC == '\0') || (QC == ' '))
            {
                QC = '\'';
            }
            int EndPos;
            bool NameQualifier = false;
            string Result;
            string Token;
            string RestSQL = SQL;
            // NextPiece returns a 1-based start position, and 0 means no further piece. The loop
            // keeps going while a start position is found.
            StartPos = NextPiece(RestSQL, NameQualifier, QC, false);
            if (StartPos > 0)
            {
                do
                {
                    // Cuts RestSQL to the text after the found position. For RestSQL "a :p1 b"
                    // with StartPos 3, this keeps "p1 b". Each further search then runs on the
                    // shorter remainder instead of on the whole SQL.
                    RestSQL = CopyStr(RestSQL, StartPos + 1, ((RestSQL != null) ? RestSQL.Length : 0) - StartPos);
                    EndPos = NextPiece(RestSQL, NameQualifier, QC, true);
                    // When no end is found, the token runs to the end of the remaining text.
                    // Otherwise it stops just before EndPos.
                    if (EndPos == 0)
                    {
                        Token = CopyStr(RestSQL, 1, (RestSQL != null) ? RestSQL.Length : 0);
                    }
                    else
                    {
                        Token = CopyStr(RestSQL, 1, (EndPos - 1));
                    }
                    // The substitution is applied to the full SQL string, not to RestSQL. RestSQL
                    // only drives the scan, so positions in it are not affected by the inserted "
                    // ? " text.
                    SQL = SysUtils.StringReplace(SQL, Token, " ? ", 0);
                    StartPos = NextPiece(RestSQL, NameQualifier, QC, false);
                } while (StartPos > 0);
            }
            Result = SQL;
            return Result;
        }

        /// <summary>
        /// Loads the whole ini file into memory and copies every name=value line of Section into a
        /// temporary list. It returns the value stored under Setting. Both the ini object and the
        /// list are freed on the way out, after the return value has been read.
        /// </summary>
        internal static string GetProfileString(string Section, string Setting, string IniFileName)
        {
            TStrings p = new TStringList();
            try
            {
                TCustomIniFile Ini = new TMemIniFile(IniFileName);
                Ini.ReadSectionValues(Section, p);
                try
                {
                    return p.get_Values(Setting);
                }
                finally
                {
                    Ini.Free();
                }
            }
            finally
            {
                p.Free();
            }
        }

        /// <summary>
        /// Fills List with every driver name that the connection admin object knows. DesignMode is
        /// not passed on.
        /// </summary>
        public static void GetDriverNames(TStrings List, [DefaultParameterValue(true)] bool DesignMode)
        {
            IConnectionAdmin ConnAdmin = DBConnAdmin.GetConnectionAdmin();
            ConnAdmin.GetDriverNames(List);
        }

        /// <summary>
        /// Fills List with all connection names. If Driver is given, it then keeps only those whose
        /// DriverName entry in the connection settings file matches Driver, ignoring case. An empty
        /// Driver leaves the full list.
        /// </summary>
        public static void GetConnectionNames(TStrings List, [DefaultParameterValue("")] string Driver, [DefaultParameterValue(true)] bool DesignMode)
        {
            int I;
            IConnectionAdmin ConnAdmin = DBConnAdmin.GetConnectionAdmin();
            // An empty driver filter is always passed here, and the filtering happens in the loop
            // below.
            ConnAdmin.GetConnectionNames(List, "");
            if (!string.IsNullOrEmpty(Driver))
            {
                List.BeginUpdate();
                try
                {
                    for (I = List.Count - 1; I >= 0; I--)
                    {
                        // Each check reopens and parses the settings file through
                        // GetProfileString, so the cost grows with the number of connections.
                        if (SysUtils.AnsiCompareText(SqlExpr.GetProfileString(List.get_Strings(I), "DriverName", SqlExpr.GetConnectionRegistryFile(DesignMode)), Driver) != 0)
                        {
                            List.Delete(I);
                        }
                    }
                }
                finally
                {
                    List.EndUpdate();
                }
            }
        }

        /// <summary>
        /// For the composite parameter at Index, counts the entries that follow it with the same
        /// iParamNum. iUnits1 ends as the number of direct children and iUnits2 as the number of
        /// all descendants. It also records each child's offset from its parent in ChildPos.
        /// Example: entries 0 (composite, num 1), 1 (num 1), 2 (num 1), 3 (num 2) with Index 0 give
        /// iUnits1 = 2, iUnits2 = 2, ChildPos[1] = 1, ChildPos[2] = 2, and the scan stops at entry
        /// 3.
        /// </summary>
        internal static void CalcUnits([In] TParams Params, [In] TList ProcParams, [In] int Index, ref SPParamDesc pArgDesc, ref ushort[] ChildPos)
        {
            int I = Index + 1;
            pArgDesc.iUnits1 = 0;
            pArgDesc.iUnits2 = 0;
            TParam Param;
            SPParamDesc ArgDescInParams;
            // Without a ProcParams list, one scratch descriptor is created and refilled from each
            // TParam. It is freed in the finally block. With a list, the list's own descriptors
            // are used and must not be freed here.
            if (ProcParams == null)
            {
                ArgDescInParams = new SPParamDesc();
            }
            else
            {
                ArgDescInParams = null;
            }
            try
            {
                while (I < Params.Count)
                {
                    if (ProcParams != null)
                    {
                        ArgDescInParams = ProcParams.get_Items(I) as SPParamDesc;
                    }
                    else
                    {
                        Param = Params.get_Items(I);
                        ArgDescInParams.iParamNum = (ushort)(Param.ID + 1);
                        ArgDescInParams.szName = Param.Name;
                        ArgDescInParams.iArgType = Param.ParamType;
                        ArgDescInParams.iDataType = Param.DataType;
                        ArgDescInParams.iUnits1 = (short)Param.Precision;
                        ArgDescInParams.iUnits2 = (short)Param.NumericScale;
                        ArgDescInParams.iLen = (uint)Param.GetDataSize();
                    }
                    // The first entry whose parameter number differs ends the children. This
                    // relies on children directly following their parent in the list.
                    if (ArgDescInParams.iParamNum != pArgDesc.iParamNum)
                    {
                        break;
                    }
                    pArgDesc.iUnits1 = (short)(pArgDesc.iUnits1 + 1);
                    pArgDesc.iUnits2 = (short)(pArgDesc.iUnits2 + 1);
                    // The offset is measured from this call's Index. A grandchild therefore gets
                    // its offset from its immediate composite parent, not from the top-level
                    // parameter.
                    ChildPos[I] = (ushort)(I - Index);
                    // A nested composite adds its own descendant count to this total, and the
                    // index moves past the composite and all of its descendants.
                    if (ArgDescInParams.iDataType == TFieldType.ftADT)
                    {
                        SqlExpr.CalcUnits(Params, ProcParams, I, ref ArgDescInParams, ref ChildPos);
                        pArgDesc.iUnits2 = (short)(pArgDesc.iUnits2 + ArgDescInParams.iUnits2);
                        I += ArgDescInParams.iUnits2 + 1;
                    }
                    else
                    {
                        I++;
                    }
                }
            }
            finally
            {
                if (ProcParams == null)
                {
                    ArgDescInParams.Free();
                }
            }
        }

        /// <summary>
        /// Copies every TParam into the command's parameter list, creating a parameter object in a
        /// slot when none exists. When ProcParams is given, its entry at the same index supplies
        /// the descriptor, and it must have at least Params.Count items. Type, size, precision and
        /// scale come from the descriptor, and input or in-out values are written with the setter
        /// that matches the field type.
        /// </summary>
        internal static void SetQueryProcParams([In] TSQLConnection Sender, [In] TDBXCommand Command, [In] TParams Params, [DefaultParameterValue(null)] TList ProcParams)
        {
            ushort[] ChildPos = new ushort[0];
            TParam Param;
            TDBXParameter PrmObj;
            int I;
            ushort CharPrm;
            int Offset;
            int WriteOffset;
            int NullPrm;
            SPParamDesc ArgDesc;
            DBByteBuffer.TDBByteBuffer Buffer = null;
            int LastParameter = Params.Count;
            ushort[] tmpChildPos = ChildPos;
            int tmpSize = LastParameter;
            if (LastParameter < 0)
            {
                tmpSize = 0;
            }
            // ChildPos gets one zeroed slot per parameter. Top-level parameters keep offset 0.
            // Only CalcUnits, run when a composite parameter is met, writes non-zero offsets for
            // the entries after it. Those entries must be written before the loop reaches them.
            ChildPos = new ushort[tmpSize];
            if (LastParameter > 0 && tmpChildPos != null)
            {
                int count = tmpChildPos.Length;
                if (count > LastParameter) count = LastParameter;
                if (count > 0) Array.Copy(tmpChildPos, ChildPos, count);
            }
            // One descriptor is reused for every parameter and overwritten on each pass. It is
            // freed once after the loop.
            ArgDesc = new SPParamDesc();
            try
            {
                for (I = 0; I < Params.Count; I++)
                {
                    Param = Params.get_Items(I);
                    try
                    {
                        // Parameters left as ptUnknown are treated as inputs, and the TParam
                        // itself is changed.
                        if (Param.ParamType == TParamType.ptUnknown)
                        {
                            Param.ParamType = TParamType.ptInput;
                        }
                        uint PrmNo = (uint)(I + 1);
                        // The first lookup uses the TParam's own type, to pick the subtype and to
                        // reject unmapped types. After the descriptor is filled, CharPrm is looked
                        // up again from the descriptor's type, which can differ when ProcParams
                        // supplies it.
                        CharPrm = SqlExpr.FldTypeMap[(int)Param.DataType];
                        ushort SubTypePrm = 0;
                        if (CharPrm == 1 || CharPrm == 3)
                        {
                            SubTypePrm = SqlExpr.FldSubTypeMap[(int)Param.DataType];
                        }
                        else if (CharPrm == 0)
                        {
                            // A type with no mapping (code 0) raises a database error that names
                            // the parameter. This happens before any slot is written.
                            Db.DatabaseErrorFmt(
                                SqlConst.SNoParameterValue,
                                new object[] { Param.Name },
                                null);
                        }
                        if (ProcParams != null)
                        {
                            SPParamDesc ProcPrmDesc = ProcParams.get_Items(I) as SPParamDesc;
                            ArgDesc.iParamNum = ProcPrmDesc.iParamNum;
                            ArgDesc.szName = ProcPrmDesc.szName;
                            ArgDesc.iArgType = ProcPrmDesc.iArgType;
                            ArgDesc.iDataType = ProcPrmDesc.iDataType;
                            ArgDesc.iUnits1 = ProcPrmDesc.iUnits1;
                            ArgDesc.iUnits2 = ProcPrmDesc.iUnits2;
                            ArgDesc.iLen = ProcPrmDesc.iLen;
                        }
                        else
                        {
                            ArgDesc.iParamNum = (ushort)PrmNo;
                            ArgDesc.szName = Param.Name;
                            ArgDesc.iArgType = Param.ParamType;
                            ArgDesc.iDataType = Param.DataType;
                            ArgDesc.iUnits1 = (short)Param.Precision;
                            ArgDesc.iUnits2 = (short)Param.NumericScale;
                            ArgDesc.iLen = (uint)Param.GetDataSize();
                        }
                        CharPrm = SqlExpr.FldTypeMap[(int)ArgDesc.iDataType];
                        // Input sizes come from the data the TParam holds now. Output parameters
                        // hold no data yet, so the descriptor's declared length is used instead.
                        if (Param.ParamType != TParamType.ptOutput)
                        {
                            Offset = Param.GetDataSize();
                        }
                        else
                        {
                            Offset = (int)ArgDesc.iLen;
                        }
                        // NullPrm decides whether a NULL is written later. It is 1 for null input
                        // or in-out values, and also when there is no size to send. A size above 0
                        // and a non-null value gives 0.
                        if ((Param.ParamType == TParamType.ptInput || Param.ParamType == TParamType.ptInputOutput) && Param.IsNull)
                        {
                            NullPrm = 1;
                        }
                        else if (Offset > 0)
                        {
                            NullPrm = 0;
                            if (Param.ParamType == TParamType.ptInput)
                            {
                                // Input parameters have their Size reset to 0 before the
                                // type-specific branch. The branch may then set it back to the
                                // data size.
                                Param.Size = 0;
                            }
                            // For outputs whose code is neither 7 nor 8, the length sent is 0.
                            // Code 8 outputs take their size from the descriptor's iUnits1
                            // instead.
                            if (Param.ParamType == TParamType.ptOutput && CharPrm != 7)
                            {
                                if (CharPrm == 8)
                                {
                                    Param.Size = ArgDesc.iUnits1;
                                }
                                else
                                {
                                    ArgDesc.iLen = 0;
                                }
                            }
                            else
                            {
                                switch (CharPrm)
                                {
                                    case 3:
                                        ArgDesc.iLen = (uint)Offset;
                                        ArgDesc.iUnits2 = 0;
                                        Param.Size = Offset;
                                        break;
                                    case 1:
                                    case 9:
                                    case 15:
                                        ArgDesc.iLen = (uint)Offset;
                                        ArgDesc.iUnits2 = 0;
                                        if (Param.ParamType == TParamType.ptInput)
                                        {
                                            // For code 1 the Size is only copied when Offset is
                                            // positive. In-out parameters only ever grow their
                                            // Size here and are never shrunk.
                                            if (CharPrm != 1 || Offset > 0)
                                            {
                                                Param.Size = Offset;
                                            }
                                        }
                                        else if (Param.ParamType == TParamType.ptInputOutput)
                                        {
                                            if (Offset > Param.Size)
                                            {
                                                Param.Size = Offset;
                                            }
                                        }
                                        break;
                                    case 7:
                                        // The length becomes 4 when Precision is exactly 4, and 8
                                        // for every other precision.
                                        if (Param.Precision == 4)
                                        {
                                            ArgDesc.iLen = 4;
                                        }
                                        else
                                        {
                                            ArgDesc.iLen = 8;
                                        }
                                        break;
                                    case 8:
                                        CharPrm = 8;
                                        if (Param.Size != 0)
                                        {
                                            ArgDesc.iUnits2 = (short)Param.NumericScale;
                                        }
                                        break;
                                    case 20:
                                    case 21:
                                        // Composite codes count their children and fill ChildPos
                                        // for the entries that follow. This must happen while
                                        // handling the parent, because those entries' slot offsets
                                        // are read later in this same loop.
                                        SqlExpr.CalcUnits(Params, ProcParams, I, ref ArgDesc, ref ChildPos);
                                        ArgDesc.iLen = (uint)Offset;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // A composite parameter with no size cannot be sent. It raises an
                            // error before NullPrm is set. Other types without a size are sent as
                            // NULL.
                            if ((CharPrm >= 20) && (CharPrm < 22))
                            {
                                Db.DatabaseError(SqlConst.SObjectTypenameRequired, null);
                            }
                            NullPrm = 1;
                        }
                        // Top-level entries have ChildPos 0, so WriteOffset equals I. For the
                        // child at I = 2 with ChildPos 2, WriteOffset is 3 - 1 - 2 = 0, the slot
                        // of the composite at index 0.
                        WriteOffset = (int)PrmNo - 1 - ChildPos[I];
                        PrmObj = Command.Parameters.get_Parameter(WriteOffset);
                        // A slot is only created when it is empty. An existing parameter object is
                        // reused and all its properties are overwritten below.
                        if (PrmObj == null)
                        {
                            PrmObj = Command.CreateParameter();
                            Command.Parameters.SetParameter(WriteOffset, PrmObj);
                        }
                        PrmObj.ChildPosition = ChildPos[I];
                        PrmObj.ParameterDirection = (int)ArgDesc.iArgType;
                        PrmObj.DataType = CharPrm;
                        PrmObj.SubType = SubTypePrm;
                        PrmObj.Size = ArgDesc.iLen;
                        // Precision is taken from Param.Size as set by the branches above, not
                        // from the descriptor's iUnits1.
                        PrmObj.Precision = Param.Size;
                        PrmObj.Scale = ArgDesc.iUnits2;
                        // Values are written only for direction codes 1 and 3. Other directions
                        // get their metadata set but no value.
                        if (PrmObj.ParameterDirection == 1 || PrmObj.ParameterDirection == 3)
                        {
                            if (NullPrm != 0)
                            {
                                PrmObj.Value.SetNull();
                            }
                            else
                            {
                                switch (ArgDesc.iDataType)
                                {
                                    case TFieldType.ftString:
                                    case TFieldType.ftMemo:
                                    case TFieldType.ftFixedChar:
                                    case TFieldType.ftADT:
                                        PrmObj.Value.SetAnsiString(Param.AsString);
                                        break;
                                    case TFieldType.ftWideString:
                                    case TFieldType.ftWideMemo:
                                        PrmObj.Value.SetWideString(Param.AsString);
                                        break;
                                    case TFieldType.ftSmallint:
                                    case TFieldType.ftWord:
                                        PrmObj.Value.SetInt16((short)Param.AsInteger);
                                        break;
                                    case TFieldType.ftInteger:
                                    case TFieldType.ftAutoInc:
                                        PrmObj.Value.SetInt32(Param.AsInteger);
                                        break;
                                    case TFieldType.ftTime:
                                        PrmObj.Value.SetTime(SysUtils.DateTimeToTimeStamp(Param.AsDateTime).Time);
                                        break;
                                    case TFieldType.ftDate:
                                        PrmObj.Value.SetDate(SysUtils.DateTimeToTimeStamp(Param.AsDateTime).Date);
                                        break;
                                    case TFieldType.ftBCD:
                                    case TFieldType.ftFMTBcd:
                                        PrmObj.Value.SetBcd(Param.AsFMTBCD);
                                        break;
                                    case TFieldType.ftFloat:
                                    case TFieldType.ftCurrency:
                                        PrmObj.Value.SetDouble(Param.AsFloat);
                                        break;
                                    case TFieldType.ftTimeStamp:
                                        PrmObj.Value.SetTimeStamp(Param.AsSQLTimeStamp);
                                        break;
                                    case TFieldType.ftBoolean:
                                        PrmObj.Value.SetBoolean(Param.AsBoolean);
                                        break;
                                    case TFieldType.ftBytes:
                                    case TFieldType.ftVarBytes:
                                    case TFieldType.ftBlob:
                                    case TFieldType.ftGraphic:
                                    case TFieldType.ftFmtMemo:
                                    case TFieldType.ftParadoxOle:
                                    case TFieldType.ftDBaseOle:
                                    case TFieldType.ftTypedBinary:
                                    case TFieldType.ftOraBlob:
                                    case TFieldType.ftOraClob:
                                        // Binary and blob types are copied through a temporary
                                        // buffer sized to the parameter's data. The buffer is
                                        // freed in the finally block of the same pass.
                                        Buffer = new DBByteBuffer.TDBByteBuffer(Param.GetDataSize());
                                        Param.GetData(Buffer);
                                        byte[] bytes = Buffer.GetBytes();
                                        PrmObj.Value.SetDynamicBytes(0, bytes, 0, (bytes != null ? bytes.Length : 0));
                                        break;
                                    // These types have metadata but no value is written for them.
                                    case TFieldType.ftCursor:
                                    case TFieldType.ftArray:
                                    case TFieldType.ftReference:
                                    case TFieldType.ftDataSet:
                                        break;
                                    // Any other type raises an error naming the driver type and
                                    // the parameter, and processing stops at this parameter.
                                    default:
                                        Db.DatabaseError(
                                            SysUtils.WideFormat(SqlConst.SUnknownDataType,
                                            new object[] {
                                                TDBXValueTypeEx.DataTypeName(PrmObj.DataType),
                                                ArgDesc.szName }),
                                            null);
                                        break;
                                }
                            }
                        }
                    }
                    finally
                    {
                        // FreeAndNil also sets Buffer back to null, so a later pass that does not
                        // allocate a buffer does not free this one a second time.
                        if (Buffer != null)
                        {
                            object BufferObject = Buffer;
                            SysUtils.FreeAndNil(ref BufferObject);
                            Buffer = BufferObject as DBByteBuffer.TDBByteBuffer;
                        }
                    }
                }
            }
            finally
            {
                ArgDesc.Free();
            }
        }

        /// <summary>
        /// Frees every descriptor in the list, then the list itself, and sets the caller's variable
        /// to null through the ref parameter. Calling it with null does nothing.
        /// </summary>
        public static void FreeProcParams(ref TList ProcParams)
        {
            if (ProcParams != null)
            {
                int I;
                SPParamDesc PrmDesc;
                I = 0;
                for (; I < ProcParams.Count; I++)
                {
                    PrmDesc = ProcParams.get_Items(I) as SPParamDesc;
                    PrmDesc.Free();
                }
                object ProcParamsObject = ProcParams;
                SysUtils.FreeAndNil(ref ProcParamsObject);
                ProcParams = ProcParamsObject as TList;
            }
        }

        /// <summary>
        /// Appends one TParam to Params for each descriptor, copying name, direction, type, scale
        /// and precision. Params is not cleared first, so calling it twice adds the entries twice.
        /// </summary>
        public static void LoadParamListItems(TParams Params, TList ProcParams)
        {
            TParam Param;
            SPParamDesc PrmProcDesc;
            int I;
            I = 0;
            for (; I < ProcParams.Count; I++)
            {
                PrmProcDesc = ProcParams.get_Items(I) as SPParamDesc;
                Param = Params.Add() as TParam;
                Param.Name = PrmProcDesc.szName;
                Param.ParamType = PrmProcDesc.iArgType;
                Param.DataType = PrmProcDesc.iDataType;
                Param.NumericScale = PrmProcDesc.iUnits2;
                Param.Precision = PrmProcDesc.iUnits1;
                // Size is copied only for non-input parameters. Input parameters keep the size
                // that TParam gives a new parameter.
                if (Param.ParamType != TParamType.ptInput)
                {
                    Param.Size = (int)PrmProcDesc.iLen;
                }
            }
        }

        /// <summary>
        /// Forwards directly to DBCommon.NextSQLTokenEx. It returns that function's result and
        /// updates p and Token the same way it does.
        /// </summary>
        internal static TSQLToken Platform_NextSQLToken([In] string SQL, ref int p, out string Token, TSQLToken CurSection, IDENTIFIEROption IdOption)
        {
            TSQLToken Result = DBCommon.NextSQLTokenEx(SQL, ref p, out Token, CurSection, IdOption);
            return Result;
        }

        /// <summary>
        /// Picks the case rule for identifiers. It returns mixed case unless the connection's
        /// metadata is version "4.0" and lacks one of the two case abilities. If lowercase is
        /// unsupported the result is upper case, otherwise if uppercase is unsupported it is lower
        /// case, and with both supported it stays mixed.
        /// </summary>
        internal static IDENTIFIEROption GetIdOption(TSQLConnection Connection)
        {
            TDBXDatabaseMetaDataEx DBXMetaData;
            IDENTIFIEROption Result = IDENTIFIEROption.idMixCase;
            if ((Connection != null) && (Connection.MetaData is TDBXDatabaseMetaDataEx))
            {
                DBXMetaData = Connection.MetaData as TDBXDatabaseMetaDataEx;
                if (DBXMetaData.MetaDataVersion == "4.0")
                {
                    if (!DBXMetaData.SupportsLowerCaseIdentifiers)
                    {
                        Result = IDENTIFIEROption.idMakeUpperCase;
                    }
                    else if (!DBXMetaData.SupportsUpperCaseIdentifiers)
                    {
                        Result = IDENTIFIEROption.idMakeLowerCase;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the result-column name for table names. Metadata version "4.0" uses "TableName",
        /// and every other version or metadata type uses "TABLE_NAME". The other name helpers below
        /// follow the same rule.
        /// </summary>
        internal static string GetTableFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "TableName";
            }
            else
            {
                Result = "TABLE_NAME";
            }
            return Result;
        }

        internal static string GetProcedureFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "ProcedureName";
            }
            else
            {
                Result = "PROC_NAME";
            }
            return Result;
        }

        internal static string GetColumnFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "ColumnName";
            }
            else
            {
                Result = "COLUMN_NAME";
            }
            return Result;
        }

        internal static string GetIndexFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "IndexName";
            }
            else
            {
                Result = "INDEX_NAME";
            }
            return Result;
        }

        /// <summary>
        /// For older metadata, the schema and package helpers both return "OBJECT_NAME".
        /// </summary>
        internal static string GetSchemaFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "SchemaName";
            }
            else
            {
                Result = "OBJECT_NAME";
            }
            return Result;
        }

        internal static string GetPackageFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "PackageName";
            }
            else
            {
                Result = "OBJECT_NAME";
            }
            return Result;
        }

        /// <summary>
        /// Returns true only for "4.0" metadata whose current ParameterMode value is exactly
        /// "RESULT". For older metadata it is always false, without reading any field.
        /// </summary>
        internal static bool IsResultSetParameterType(TSQLConnection SqlConnection, TCustomSQLDataSet DataSet)
        {
            TDBXDatabaseMetaData MetaData;
            bool Result = false;
            MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                string Str1;
                Str1 = DBPlatform.TPlatformField.AsWideString(DataSet.FieldByName("ParameterMode"));
                Result = Str1 == "RESULT";
            }
            return Result;
        }

        /// <summary>
        /// Reads the current row's parameter direction. For "4.0" metadata it maps the
        /// ParameterMode text: IN, OUT, INOUT and RETURN map to their types, and any other text
        /// gives ptUnknown. For other metadata it reads the numeric PARAM_TYPE column.
        /// </summary>
        internal static TParamType GetParameterType(TSQLConnection SqlConnection, TCustomSQLDataSet DataSet, object V)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            TParamType Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                string Str1;
                Str1 = DBPlatform.TPlatformField.AsWideString(DataSet.FieldByName("ParameterMode"));
                if (Str1 == "IN")
                {
                    Result = TParamType.ptInput;
                }
                else if (Str1 == "OUT")
                {
                    Result = TParamType.ptOutput;
                }
                else if (Str1 == "INOUT")
                {
                    Result = TParamType.ptInputOutput;
                }
                else if (Str1 == "RETURN")
                {
                    Result = TParamType.ptResult;
                }
                else
                {
                    Result = TParamType.ptUnknown;
                }
            }
            else
            {
                // V is passed by value, so the value read here is only local. The caller's
                // variable does not change.
                V = DataSet.FieldByName("PARAM_TYPE").Value;
                if (Variants.VarIsNull(V))
                {
                    Result = TParamType.ptUnknown;
                }
                else
                {
                    // The stored number is cast straight to TParamType, so it must match the
                    // enum's ordinals. A value above 255 makes Convert.ToByte throw an
                    // OverflowException.
                    Result = (TParamType)Convert.ToByte(V);
                }
            }
            return Result;
        }

        internal static string GetParameterDataTypeFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "DbxDataType";
            }
            else
            {
                Result = "PARAM_DATATYPE";
            }
            return Result;
        }

        internal static string GetParameterPositionFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "Ordinal";
            }
            else
            {
                Result = "PARAM_POSITION";
            }
            return Result;
        }

        internal static string GetParameterPrecisionFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "Precision";
            }
            else
            {
                Result = "PARAM_PRECISION";
            }
            return Result;
        }

        internal static string GetParameterScaleFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "Scale";
            }
            else
            {
                Result = "PARAM_SCALE";
            }
            return Result;
        }

        /// <summary>
        /// For "4.0" metadata the length column is the same "Precision" column that the precision
        /// helper returns.
        /// </summary>
        internal static string GetParameterLengthFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "Precision";
            }
            else
            {
                Result = "PARAM_LENGTH";
            }
            return Result;
        }

        internal static string GetParameterNameFieldName(TSQLConnection SqlConnection)
        {
            TDBXDatabaseMetaData MetaData = SqlConnection.FDBXConnection.DatabaseMetaData;
            string Result;
            if (MetaData is TDBXDatabaseMetaDataEx && ((TDBXDatabaseMetaDataEx)MetaData).MetaDataVersion == "4.0")
            {
                Result = "ParameterName";
            }
            else
            {
                Result = "PARAM_NAME";
            }
            return Result;
        }

        /// <summary>
        /// Fills in a default length when the descriptor's iLen is 0, chosen by data type. Types
        /// not listed get 8000. A non-zero iLen leaves the descriptor untouched, including iUnits1.
        /// </summary>
        internal static void AdjustProcedureDataLength(SPParamDesc ArgDesc)
        {
            if (ArgDesc.iLen == 0)
            {
                switch (ArgDesc.iDataType)
                {
                    case TFieldType.ftUnknown:
                        ArgDesc.iLen = 40;
                        break;
                    case TFieldType.ftString:
                    case TFieldType.ftFixedChar:
                    case TFieldType.ftWideString:
                    case TFieldType.ftFixedWideChar:
                        ArgDesc.iLen = 2000;
                        break;
                    case TFieldType.ftSmallint:
                        ArgDesc.iLen = 2;
                        break;
                    case TFieldType.ftLargeint:
                        ArgDesc.iLen = 4;
                        break;
                    case TFieldType.ftInteger:
                        ArgDesc.iLen = 4;
                        break;
                    case TFieldType.ftWord:
                        ArgDesc.iLen = 2;
                        break;
                    case TFieldType.ftBoolean:
                        ArgDesc.iLen = 4;
                        break;
                    case TFieldType.ftCurrency:
                    case TFieldType.ftBCD:
                    case TFieldType.ftAutoInc:
                    case TFieldType.ftFMTBcd:
                        ArgDesc.iLen = 34;
                        break;
                    case TFieldType.ftFloat:
                    case TFieldType.ftDate:
                    case TFieldType.ftTime:
                    case TFieldType.ftDateTime:
                    case TFieldType.ftTimeStamp:
                        ArgDesc.iLen = 8;
                        break;
                    case TFieldType.ftOraTimeStamp:
                    case TFieldType.ftOraInterval:
                        ArgDesc.iLen = 16;
                        break;
                    default:
                        ArgDesc.iLen = 8000;
                        break;
                }
                // iUnits1 takes the new length only if it is still 0. For example, ftString with
                // both values at 0 ends with iLen = 2000 and iUnits1 = 2000.
                if (ArgDesc.iUnits1 == 0)
                {
                    ArgDesc.iUnits1 = (short)ArgDesc.iLen;
                }
            }
        }

        /// <summary>
        /// Decodes the BCD value in FieldBuffer and writes a normalized copy into BcdData, copying
        /// 34 bytes. A zero BcdData pointer skips all work. Precision is capped at 32 before use.
        /// </summary>
        internal static void NormalizeBcdData(byte[] FieldBuffer, IntPtr BcdData, ushort Precision, ushort Scale)
        {
            TBcd Bcd1 = default(TBcd);
            Bcd1.__Initialize__();
            TBcd Bcd2 = default(TBcd);
            Bcd2.__Initialize__();
            if (BcdData != IntPtr.Zero)
            {
                if (Precision > 32)
                {
                    Precision = 32;
                }
                Bcd1 = FMTBcd.BcdFromBytes(FieldBuffer);
                bool Normalized = false;
                // Only a decoded value whose SignSpecialPlaces is 38 can take the fixed path. It
                // also needs the low six bits of Scale (Scale & 63) to be 0 or 38. Bit 128 of
                // Scale then chooses between the two fixed scale arguments.
                if (Bcd1.SignSpecialPlaces == 38)
                {
                    ushort ZeroPlacesMask = (ushort)(Scale & 63);
                    if ((ZeroPlacesMask == 0) || (ZeroPlacesMask == 38))
                    {
                        if ((Scale & 128) != 0)
                        {
                            FMTBcd.NormalizeBcd(Bcd1, ref Bcd2, 32, 134);
                        }
                        else
                        {
                            FMTBcd.NormalizeBcd(Bcd1, ref Bcd2, 32, 6);
                        }
                        Normalized = true;
                    }
                }
                // Every other value is normalized with the capped precision and the caller's
                // scale.
                if (!Normalized)
                {
                    FMTBcd.NormalizeBcd(Bcd1, ref Bcd2, Precision, Scale);
                }
                DBPlatform.TPlatformValueBuffer.Copy(FMTBcd.BcdToBytes(Bcd2), 0, BcdData, 34);
            }
        }

        /// <summary>
        /// Runs Query on a temporary dataset and returns the first column of the first row as an
        /// integer. The dataset is freed before the result is checked.
        /// </summary>
        internal static int GetRows(string Query, TSQLConnection Connection)
        {
            TSQLDataSet DataSet;
            int Result = -1;
            DataSet = new TSQLDataSet(null);
            try
            {
                DataSet.SQLConnection = Connection;
                DataSet.CommandText = Query;
                DataSet.Active = true;
                if (!DataSet.Eof)
                {
                    Result = DataSet.Fields.get_Fields(0).AsInteger;
                }
            }
            finally
            {
                DataSet.Free();
                // An empty result, or an exception thrown before Result is assigned, leaves -1 and
                // raises a not-supported error. A query that really returns -1 raises the same
                // error. Because this raise runs in the finally block, it replaces any exception
                // already in flight.
                if (Result == -1)
                {
                    Db.DatabaseError(SqlConst.SNOTSUPPORTED, null);
                }
            }
            return Result;
        }
    }
}

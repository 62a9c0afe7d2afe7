/*
 * Holds the shared tables and text conversion for decode results. The static constructor fills
 * Parameters with seventeen named entries whose descriptions come from resource strings, and fills
 * a 32-entry table of ASCII control-character names. DecodeResultToASCII parses a
 * TParsedDecodeResults, then passes its Code text, ASCIIValues characters and first codeword to
 * RalmevioToASCII. RalmevioToASCII walks the character array and the text together to build the
 * output string, using Copy for clamped 1-based substring tests. Everything is static, so the
 * tables are built before any member is first used.
 */
namespace DecodeResultTypes.Units {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

    public sealed class DecodeResultTypes {
        /// <summary>
        /// Each key is "DecodeResultTypes:" followed by the constant's name. The static constructor
        /// passes it to LoadResString to fill the Desc of the Parameters entry with the matching
        /// Name.
        /// </summary>
        [TResourceKeyString]
        public const string UECDesc = "DecodeResultTypes:UECDesc";
        [TResourceKeyString]
        public const string SCDesc = "DecodeResultTypes:SCDesc";
        [TResourceKeyString]
        public const string MODDesc = "DecodeResultTypes:MODDesc";
        [TResourceKeyString]
        public const string RMDesc = "DecodeResultTypes:RMDesc";
        [TResourceKeyString]
        public const string ANUDesc = "DecodeResultTypes:ANUDesc";
        [TResourceKeyString]
        public const string GNUDesc = "DecodeResultTypes:GNUDesc";
        [TResourceKeyString]
        public const string FPDDesc = "DecodeResultTypes:FPDDesc";
        [TResourceKeyString]
        public const string LLSDesc = "DecodeResultTypes:LLSDesc";
        [TResourceKeyString]
        public const string BLSDesc = "DecodeResultTypes:BLSDesc";
        [TResourceKeyString]
        public const string QZDesc = "DecodeResultTypes:QZDesc";
        [TResourceKeyString]
        public const string TRDesc = "DecodeResultTypes:TRDesc";
        [TResourceKeyString]
        public const string CTDesc = "DecodeResultTypes:CTDesc";
        [TResourceKeyString]
        public const string DCDesc = "DecodeResultTypes:DCDesc";
        [TResourceKeyString]
        public const string AGDesc = "DecodeResultTypes:AGDesc";
        [TResourceKeyString]
        public const string RMinDesc = "DecodeResultTypes:RMinDesc";
        [TResourceKeyString]
        public const string RMaxDesc = "DecodeResultTypes:RMaxDesc";
        [TResourceKeyString]
        public const string CUDesc = "DecodeResultTypes:CUDesc";
        /// <summary>
        /// Holds seventeen entries, set once by the static constructor. The readonly modifier fixes
        /// only the array reference, so individual elements can still be replaced.
        /// </summary>
        public static readonly TParameters[] Parameters;
        /// <summary>
        /// Indexed by character code, so entries 0 to 31 name the ASCII control characters; for
        /// example, index 0x1D gives "GS".
        /// </summary>
        public static readonly string[] ControlCharNames;

        private class TypeAliases {
            private TISO16022ValueAndGrade TISO16022ValueAndGrade;
            private TISO16022Parameters TISO16022Parameters;
            private TParamCategory TParamCategory;
            private TParameters TParameters;
            private TGeneralCharacteristics TGeneralCharacteristics;
            private TReaderInfo TReaderInfo;
            private TVersionInfo TVersionInfo;
            private TOriginalText TOriginalText;
            private TPluginResult TPluginResult;

            private char[] TCharArray;
            private byte[] TByteArray;
            private double[] TRealArray;

            private TParsedDecodeResults TParsedDecodeResults;
        }

        /// <summary>
        /// Gives 1-based substring access without throwing. An Index below 1 becomes 1, an Index
        /// past the end or a non-positive Count gives "", and Count is cut to what remains.
        /// Example: Copy("abcdef", 5, 4) clamps Count to 6 - 5 + 1 = 2 and returns "ef". A null S
        /// has length 0, so it always gives "".
        /// </summary>
        private static string Copy(string S, int Index, int Count) {
            int length = S?.Length ?? 0;
            if (Index < 1) {
                Index = 1;
            }
            if (Index > length || Count <= 0) {
                return "";
            }
            if (Count > length - Index + 1) {
                Count = length - Index + 1;
            }
            return S.Substring(Index - 1, Count);
        }

        /// <summary>
        /// Passes this class's type along with the key to the library's LoadResString and returns
        /// its string.
        /// </summary>
        private static string LoadResString(string Key) {
            return Elrevia.Delphi.Units.System.LoadResString(typeof(DecodeResultTypes), Key);
        }

        internal static string RalmevioToASCII([In] string S, [In] char[] A, byte E) {
            int I = 0;
            char C;
            int last;
            int index;
            var result = "";

            if (E == 0xE8) {
                result = "€";
                I += 4;
            }

            last = (A?.Length ?? 0)-1;
            for (index = 0; index <= last; index++) {
                C = A[index];
                if (((C == '\x1D') || (C == 0xE8)) && (System.String.CompareOrdinal(Copy(S, I + 1, 4), "<F1>") == 0)) {
                    result += "€";
                    I += 4;
                } else {
                    if (C < ' ') {
                        result += C;
                        if (I < (S?.Length ?? 0) && S[I] == '<') {
                            do {
                                I++;
                            } while (!(I > (S?.Length ?? 0)-1 || S[I] == '>'));
                            I++;
                        } else {
                            I++;
                        }

                    } else {
                        result += C;
                        I++;
                    }

                }

            }

            return result;
        }

        /// <summary>
        /// Calls Parse before reading CodeWords, Code and ASCIIValues, because those fields are
        /// read only after parsing. The first codeword is passed on so that RalmevioToASCII can
        /// check for a leading 0xE8.
        /// </summary>
        public static string DecodeResultToASCII(TParsedDecodeResults P) {
            P.Parse();
            string result;

            // Needs at least two codewords. With one codeword, or a null CodeWords array, the test
            // compares 0 or -1 with 0, and the result is "" without reading Code or ASCIIValues.
            if ((P.CodeWords?.Length ?? 0)-1 > 0) {
                result = RalmevioToASCII(P.Code, P.ASCIIValues, P.CodeWords[0]);
            } else {
                result = "";
            }

            return result;
        }

        public static void UnitInitialization() {
        }

        /// <summary>
        /// Builds both tables before the class is first used, with each Desc read through
        /// LoadResString. HasGrade is set on the first fourteen entries in array order. RMin, RMax
        /// and CU carry only HasPercent.
        /// </summary>
        static DecodeResultTypes() {
            RuntimeHelpers.RunClassConstructor(typeof(DecodeResultTypes).TypeHandle);
            TParameters dc = new TParameters();
            TParameters uec = new TParameters();
            TParameters sc = new TParameters();
            TParameters mod = new TParameters();
            TParameters rm = new TParameters();
            TParameters anu = new TParameters();
            TParameters gnu = new TParameters();
            TParameters fpd = new TParameters();
            TParameters lls = new TParameters();
            TParameters bls = new TParameters();
            TParameters qz = new TParameters();
            TParameters tr = new TParameters();
            TParameters ct = new TParameters();
            TParameters ag = new TParameters();
            TParameters rMin = new TParameters();
            TParameters rMax = new TParameters();
            TParameters cu = new TParameters();
            dc.Name = "DC";
            dc.Desc = LoadResString(DCDesc);
            dc.Category = TParamCategory.pcMisc;
            dc.HasGrade = true;
            uec.Name = "UEC";
            uec.Desc = LoadResString(UECDesc);
            uec.Category = TParamCategory.pcUEC;
            uec.HasPercent = true;
            uec.HasGrade = true;
            sc.Name = "SC";
            sc.Desc = LoadResString(SCDesc);
            sc.Category = TParamCategory.pcReflectance;
            sc.HasPercent = true;
            sc.HasGrade = true;
            mod.Name = "MOD";
            mod.Desc = LoadResString(MODDesc);
            mod.Category = TParamCategory.pcReflectance;
            mod.HasGrade = true;
            rm.Name = "RM";
            rm.Desc = LoadResString(RMDesc);
            rm.Category = TParamCategory.pcReflectance;
            rm.HasGrade = true;
            anu.Name = "ANU";
            anu.Desc = LoadResString(ANUDesc);
            anu.Category = TParamCategory.pcMisc;
            anu.HasPercent = true;
            anu.HasGrade = true;
            gnu.Name = "GNU";
            gnu.Desc = LoadResString(GNUDesc);
            gnu.Category = TParamCategory.pcMisc;
            gnu.HasPercent = true;
            gnu.HasGrade = true;
            fpd.Name = "FPD";
            fpd.Desc = LoadResString(FPDDesc);
            fpd.Category = TParamCategory.pcFPD;
            fpd.HasGrade = true;
            lls.Name = "LLS";
            lls.Desc = LoadResString(LLSDesc);
            lls.Category = TParamCategory.pcFPD;
            lls.HasGrade = true;
            // LLS, BLS, QZ, TR, CT and AG share FPD's category and get Indent 8; FPD itself is
            // given no Indent here.
            lls.Indent = 8;
            bls.Name = "BLS";
            bls.Desc = LoadResString(BLSDesc);
            bls.Category = TParamCategory.pcFPD;
            bls.HasGrade = true;
            bls.Indent = 8;
            qz.Name = "QZ";
            qz.Desc = LoadResString(QZDesc);
            qz.Category = TParamCategory.pcFPD;
            qz.HasGrade = true;
            qz.Indent = 8;
            tr.Name = "TR";
            tr.Desc = LoadResString(TRDesc);
            tr.Category = TParamCategory.pcFPD;
            tr.HasPercent = true;
            tr.HasGrade = true;
            tr.Indent = 8;
            ct.Name = "CT";
            ct.Desc = LoadResString(CTDesc);
            ct.Category = TParamCategory.pcFPD;
            ct.HasGrade = true;
            ct.Indent = 8;
            ag.Name = "AG";
            ag.Desc = LoadResString(AGDesc);
            ag.Category = TParamCategory.pcFPD;
            ag.HasPercent = true;
            ag.HasGrade = true;
            ag.Indent = 8;
            rMin.Name = "RMin";
            rMin.Desc = LoadResString(RMinDesc);
            rMin.Category = TParamCategory.pcReflectance;
            rMin.HasPercent = true;
            rMax.Name = "RMax";
            rMax.Desc = LoadResString(RMaxDesc);
            rMax.Category = TParamCategory.pcReflectance;
            rMax.HasPercent = true;
            cu.Name = "CU";
            cu.Desc = LoadResString(CUDesc);
            cu.Category = TParamCategory.pcReflectance;
            cu.HasPercent = true;
            // The order of this array, not the order of the key constants, sets each entry's index
            // in Parameters. DC is at index 0, FPD at 7 with its six indented entries after it,
            // and CU at 16.
            var parameters = new TParameters[] {
                dc,
                uec,
                sc,
                mod,
                rm,
                anu,
                gnu,
                fpd,
                lls,
                bls,
                qz,
                tr,
                ct,
                ag,
                rMin,
                rMax,
                cu
            };
            Parameters = parameters;
            // Has 32 names for codes 0 through 31, the same range that RalmevioToASCII treats as
            // control characters through C < ' '.
            ControlCharNames = new string[] {
                "NUL",
                "SOH",
                "STX",
                "ETX",
                "EOT",
                "ENQ",
                "ACK",
                "BEL",
                "BS",
                "HT",
                "LF",
                "VT",
                "FF",
                "CR",
                "SO",
                "SI",
                "DLE",
                "DC1",
                "DC2",
                "DC3",
                "DC4",
                "NAK",
                "SYN",
                "ETB",
                "CAN",
                "EM",
                "SUB",
                "ESC",
                "FS",
                "GS",
                "RS",
                "US"
            };
            // Makes sure the static constructors of these library classes have run before
            // UnitInitialization is called at the end of setup.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
            UnitInitialization();
        }
    }
}

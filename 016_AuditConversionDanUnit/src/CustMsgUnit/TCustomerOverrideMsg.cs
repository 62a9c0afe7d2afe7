/*
 * Resolves the text of a numbered message, preferring a per-client replacement file over the
 * standard translation. GetMsg calls GetCustomerText, which asks GetFileName for a path.
 * GetFileName maps known message numbers to a .txt name in a customer folder beside the
 * executable, and returns an empty string for numbers it does not know. When the path is non-empty
 * and the file exists, the file's contents become the message; otherwise GetTranslatedText fetches
 * it from TAuditBasic.GetMsgText. The file is read again on every call, so edits to a replacement
 * file show up on the next lookup.
 */
namespace CustMsgUnit
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Дозволяє перевизначити переклад повідомлення для кожного з клієнтів
    /// Щоб перевизначити переклад, розташуйте текстовий файл у папці customer програми з іменем нпп. Текст заміщення буде взято з файлу.
    /// </summary>
    [TUnitNameAttribute("CustMsgUnit")]
    public partial class TCustomerOverrideMsg
    {
        
        /// <summary>
        /// Maps MsgNumber to the base name held in SecondFolder and builds the path exe directory +
        /// customer\ + SecondFolder + .txt. For example, 911 gives SecondFolder "223" and a path
        /// ending in customer\223.txt, while 912, which has no case, gives an empty result.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static string GetFileName(CustomerOverrideMsgClassRef Self, int MsgNumber)
        {
            // An empty string means no override exists for this number, and GetCustomerText checks
            // for exactly that.
            string Result = "";
            string SecondFolder = "";
            // Numbers below 1165 are looked up in the first switch and 1165 or above in the
            // second. A new case placed in the wrong switch could never match.
            if (MsgNumber < 1165)
            {
                switch (MsgNumber)
                {
                    case 911:
                        {
                            SecondFolder = "223";
                            break;
                        }
                    case 914:
                        {
                            SecondFolder = "210";
                            break;
                        }
                    case 915:
                        {
                            SecondFolder = "211";
                            break;
                        }
                    case 916:
                        {
                            SecondFolder = "213";
                            break;
                        }
                    case 917:
                        {
                            SecondFolder = "215";
                            break;
                        }
                    case 918:
                        {
                            SecondFolder = "216";
                            break;
                        }
                    case 919:
                        {
                            SecondFolder = "217";
                            break;
                        }
                    case 920:
                        {
                            SecondFolder = "218";
                            break;
                        }
                    case 921:
                        {
                            SecondFolder = "219";
                            break;
                        }
                    case 922:
                        {
                            SecondFolder = "220";
                            break;
                        }
                    case 951:
                        {
                            SecondFolder = "221";
                            break;
                        }
                    case 952:
                        {
                            SecondFolder = "214";
                            break;
                        }
                    case 953:
                        {
                            SecondFolder = "222";
                            break;
                        }
                    case 954:
                        {
                            SecondFolder = "224";
                            break;
                        }
                    case 955:
                        {
                            SecondFolder = "225";
                            break;
                        }
                    // File names do not follow message-number order; for example, 962 maps into
                    // the 100 series while its neighbours map into the 200s. Each mapping
                    // therefore has to be read individually, not inferred.
                    case 962:
                        {
                            SecondFolder = "102";
                            break;
                        }
                    case 963:
                        {
                            SecondFolder = "238";
                            break;
                        }
                    case 964:
                        {
                            SecondFolder = "231";
                            break;
                        }
                    case 965:
                        {
                            SecondFolder = "232";
                            break;
                        }
                    case 966:
                        {
                            SecondFolder = "233";
                            break;
                        }
                    case 967:
                        {
                            SecondFolder = "235";
                            break;
                        }
                    case 968:
                        {
                            SecondFolder = "236";
                            break;
                        }
                    case 984:
                        {
                            SecondFolder = "202";
                            break;
                        }
                    case 985:
                        {
                            SecondFolder = "203";
                            break;
                        }
                    case 986:
                        {
                            SecondFolder = "204";
                            break;
                        }
                    case 987:
                        {
                            SecondFolder = "205";
                            break;
                        }
                    case 988:
                        {
                            SecondFolder = "206";
                            break;
                        }
                    case 989:
                        {
                            SecondFolder = "207";
                            break;
                        }
                    case 990:
                        {
                            SecondFolder = "201";
                            break;
                        }
                    case 1018:
                        {
                            SecondFolder = "209";
                            break;
                        }
                    // 1110 is the highest number in this first table; everything from 1165 up is
                    // handled below.
                    case 1110:
                        {
                            SecondFolder = "234";
                            break;
                        }
                }
            }
            else
            {
                // Cases here are not sorted: 1355 comes before 1316 and 1345 before 1342. Search
                // the whole switch before adding a number. The compiler rejects a duplicate case
                // label, but it does not catch a number added to the wrong table.
                switch (MsgNumber)
                {
                    case 1165:
                        {
                            SecondFolder = "212";
                            break;
                        }
                    case 1168:
                        {
                            SecondFolder = "226";
                            break;
                        }
                    case 1169:
                        {
                            SecondFolder = "245";
                            break;
                        }
                    case 1170:
                        {
                            SecondFolder = "249";
                            break;
                        }
                    case 1171:
                        {
                            SecondFolder = "246";
                            break;
                        }
                    case 1172:
                        {
                            SecondFolder = "247";
                            break;
                        }
                    case 1173:
                        {
                            SecondFolder = "239";
                            break;
                        }
                    case 1313:
                        {
                            SecondFolder = "101";
                            break;
                        }
                    case 1315:
                        {
                            SecondFolder = "228";
                            break;
                        }
                    case 1355:
                        {
                            SecondFolder = "230";
                            break;
                        }
                    case 1316:
                        {
                            SecondFolder = "229";
                            break;
                        }
                    case 1317:
                        {
                            SecondFolder = "237";
                            break;
                        }
                    case 1318:
                        {
                            SecondFolder = "248";
                            break;
                        }
                    case 1321:
                        {
                            SecondFolder = "227";
                            break;
                        }
                    case 1339:
                        {
                            SecondFolder = "103";
                            break;
                        }
                    case 1351:
                        {
                            SecondFolder = "208";
                            break;
                        }
                    case 1357:
                        {
                            SecondFolder = "250";
                            break;
                        }
                    case 1353:
                        {
                            SecondFolder = "251";
                            break;
                        }
                    case 1354:
                        {
                            SecondFolder = "252";
                            break;
                        }
                    case 1361:
                        {
                            SecondFolder = "254";
                            break;
                        }
                    // From here on, most entries map to names in the 300 range.
                    case 1345:
                        {
                            SecondFolder = "301";
                            break;
                        }
                    case 1342:
                        {
                            SecondFolder = "302";
                            break;
                        }
                    case 1428:
                        {
                            SecondFolder = "313";
                            break;
                        }
                    case 1350:
                        {
                            SecondFolder = "319";
                            break;
                        }
                    case 1429:
                        {
                            SecondFolder = "320";
                            break;
                        }
                    case 1356:
                        {
                            SecondFolder = "321";
                            break;
                        }
                    case 1360:
                        {
                            SecondFolder = "322";
                            break;
                        }
                    case 1358:
                        {
                            SecondFolder = "323";
                            break;
                        }
                    case 1343:
                        {
                            SecondFolder = "324";
                            break;
                        }
                }
            }
            // The path is built from the directory of Application.ExeName, not from the working
            // directory, so the customer folder must sit next to the executable.
            if (!string.IsNullOrEmpty(SecondFolder))
                Result = string.Concat(SysUtils.ExtractFilePath(Forms.Application.ExeName), "customer\\", SecondFolder, ".txt");
            return Result;
        }
        
        /// <summary>
        /// Returns true and fills Text when an override file exists for MsgNumber. It returns false
        /// and leaves Text untouched when the number has no mapping or the file is missing. A load
        /// failure inside LoadFromFile propagates to the caller as an exception.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static bool GetCustomerText(CustomerOverrideMsgClassRef Self, int MsgNumber, ref string Text)
        {
            bool Result = false;
            TStringList TstrLst;
            string Filename = GetFileName(Self, MsgNumber);
            if (!string.IsNullOrEmpty(Filename))
            {
                // Existence is checked before loading, so a missing file is reported as false
                // rather than raising an error.
                Result = SysUtils.FileExists(Filename);
                if (Result)
                {
                    TstrLst = new TStringList();
                    try
                    {
                        TstrLst.LoadFromFile(Filename);
                        // The list's Text property joins all loaded lines, so a multi-line file
                        // becomes a multi-line message.
                        Text = TstrLst.Text;
                    }
                    finally
                    {
                        // Freeing in the finally block releases the list even when LoadFromFile
                        // throws.
                        TstrLst.Free();
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Fallback source of text. It ignores Self and passes MsgNumber straight to
        /// TAuditBasic.GetMsgText.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static string GetTranslatedText(CustomerOverrideMsgClassRef Self, int MsgNumber)
        {
            return AuditBasicUnit.TAuditBasic.GetMsgText(MsgNumber);
        }
        
        /// <summary>
        /// An override file wins whenever it exists, even if it is empty. In that case the caller
        /// gets the file's empty text, not the translation.
        /// </summary>
        [TMethodAttribute(0x00000004)]
        public static string GetMsg(CustomerOverrideMsgClassRef Self, int MsgNumber)
        {
            // S starts as null and is returned only after GetCustomerText reports true, by which
            // point it holds the file text.
            string S = default(string);
            if (GetCustomerText(Self, MsgNumber, ref S))
                return S;
            else
                return GetTranslatedText(Self, MsgNumber);
        }
        /// <summary>
        /// Instance helpers forward this to TObjectHelper, and the static helpers below forward the
        /// class reference Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasTypeAttribute(typeof(ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethodAttribute(0x00000004)]
        public static string ClassName(CustomerOverrideMsgClassRef Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        [TMethodAttribute(0x00000004)]
        public static bool ClassNameIs(CustomerOverrideMsgClassRef Self, [In()]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: TAliasTypeAttribute(typeof(ObjectClassRef))]
        [TMethodAttribute(0x00000004)]
        public static ObjectClassRef ClassParent(CustomerOverrideMsgClassRef Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [TMethodAttribute(0x00000004)]
        public static System.Type ClassInfo(CustomerOverrideMsgClassRef Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        [TMethodAttribute(0x00000004)]
        public static bool InheritsFrom(CustomerOverrideMsgClassRef Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [TMethodAttribute(0x00000004)]
        public static System.Reflection.MemberInfo MethodAddress(CustomerOverrideMsgClassRef Self, [In()]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [TMethodAttribute(0x00000004)]
        public static string MethodName(CustomerOverrideMsgClassRef Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In()]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Makes sure the CustMsgUnit.Units.CustMsgUnit type initializer has run before any member
        /// here is used.
        /// </summary>
        static TCustomerOverrideMsg()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustMsgUnit.Units.CustMsgUnit).TypeHandle);
        }
    }
}

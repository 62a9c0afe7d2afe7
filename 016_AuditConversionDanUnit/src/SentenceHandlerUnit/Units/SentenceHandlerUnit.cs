/*
 * Compares sentences by stage, then category, then description. SortOrder reads those three fields
 * from two TSentence items and passes each pair through NormalizeStrings so both strings have
 * equal length and lower case. It then returns -1, 0 or 1 according to the first key that differs.
 * The static constructor clears the shared handler, forces its dependency units in listed order
 * and then calls InitializeSentenceHandlerUnit.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;

namespace SentenceHandlerUnit.Units
{
    public sealed class SentenceHandlerUnit
    {
        /** Sentence text and handling */

        internal static TSentenceHandler SentenceHandler = null;

        static SentenceHandlerUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SentenceHandlerUnit).TypeHandle);
            SentenceHandler = null;
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDoc).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlDom).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.XmlIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OptionsUnit.Units.OptionsUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditAppUnit.Units.AuditAppUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AuditStrings.Units.AuditStrings).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            InitializeSentenceHandlerUnit();
        }

        /// <summary>
        /// Treats null as empty, pads the shorter string on the right with '-' up to the longer
        /// length, then lowercases both. Example: "Plan" and "Review" have lengths 4 and 6, so b is
        /// 6 and the results are "plan--" and "review". Two nulls both become empty. A string
        /// ending in '-' can become equal to a shorter one: "ab-" and "ab" both give "ab-".
        /// </summary>
        internal static void NormalizeStrings(ref string str1, ref string str2)
        {
            int b;
            int length1 = str1 == null ? 0 : str1.Length;
            int length2 = str2 == null ? 0 : str2.Length;
            b = length1 >= length2 ? length1 : length2;
            str1 = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase((str1 ?? string.Empty).PadRight(b, '-'));
            str2 = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase((str2 ?? string.Empty).PadRight(b, '-'));
        }

        // Sort order
        internal static int SortOrder(object Item1, object Item2)
        {
            // Each key decides only when all keys before it are equal. Example: stages "A" and "a"
            // both normalize to "a" and tie, so categories "x" and "y" decide, and the result is
            // -1. An item that is not a TSentence makes the as-cast null, and the field read then
            // throws NullReferenceException.
            string stage0 = (Item1 as TSentence).FStage;
            string stage1 = (Item2 as TSentence).FStage;
            // Each pair is padded only to its own longer length, so the three keys of one
            // comparison can end up with different padded lengths.
            NormalizeStrings(ref stage0, ref stage1);
            string category0 = (Item1 as TSentence).FCategory;
            string category1 = (Item2 as TSentence).FCategory;
            NormalizeStrings(ref category0, ref category1);
            string description0 = (Item1 as TSentence).FDescription;
            string description1 = (Item2 as TSentence).FDescription;
            NormalizeStrings(ref description0, ref description1);
            if (Elrevia.Delphi.Units.System.WStrCmp(stage0, stage1) < 0 || (Elrevia.Delphi.Units.System.WStrCmp(stage0, stage1) == 0 && Elrevia.Delphi.Units.System.WStrCmp(category0, category1) < 0 || Elrevia.Delphi.Units.System.WStrCmp(stage0, stage1) == 0 && Elrevia.Delphi.Units.System.WStrCmp(category0, category1) == 0 && Elrevia.Delphi.Units.System.WStrCmp(description0, description1) < 0))
            {
                return -1;
            }
            else if (Elrevia.Delphi.Units.System.WStrCmp(stage0, stage1) == 0 && Elrevia.Delphi.Units.System.WStrCmp(category0, category1) == 0 && Elrevia.Delphi.Units.System.WStrCmp(description0, description1) == 0)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        public static void InitializeSentenceHandlerUnit()
        {
        }

        #region Types
        class SentenceHandlerHolder
        {
            TSentence TSentence;
            TSentenceList TSentenceList;
            TSentenceHandler TSentenceHandler;
        }
        #endregion
    }
}

/*
 * Copies an account interval string between two marked rows of a visual row tree, adding any
 * accounts the target row does not already cover. GetOldInterval and SetNewInterval both start
 * from the row that Manager.GetNextRow(null) returns and search its descendants depth-first for a
 * row with a fixed data-row ID. GetOldInterval reads the first interval of the source row.
 * SetNewInterval parses the target row's current interval into the parallel Lo/Hi arrays of
 * IntervalBounds. It then walks the old interval and adds each account number not yet covered,
 * recording it so that it is added only once.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using CustomDataRows.Units;
using CustomVisualRows.Units;
using RowUnit.Units;
using AccountRows.Units;
using AccountVisualRows.Units;

namespace UpdateIntervalsUnit.Units
{
    /// <summary>
    /// Utilities for updating accounting plans
    /// </summary>
    public sealed class UpdateIntervalsUnit
    {
        static UpdateIntervalsUnit()
        {
            RunIntervalsInit();
        }

        /// <summary>
        /// Searches the children depth-first. A matching row's own children are not searched. The
        /// break ends only this level's loop, so callers higher up keep scanning their later
        /// children, and a later match that has intervals replaces found.Interval.
        /// </summary>
        internal static void FindIntervalInRow(ref IntervalResult found, AccountVisualRows.TVisualRow Row)
        {
            // Result is cleared at every level and is not used while searching. GetOldInterval
            // fills it from Interval at the end.
            found.Result = "";
            for (int last = ((RowUnit.TRow)Row).ChildCount - 1, index = 0; index <= last; index++)
            {
                if (((RowUnit.TRow)Row).get_Children(index) is AccountVisualRows.TVisualRow child)
                {
                    if (((CustomVisualRows.TCustomVisualDataRow)child).DataRow.ID ==
                        "{266099B0-52C7-4C66-A851-D07F25C00384}")
                    {
                        // A marker row with no intervals leaves Interval unchanged, which is ""
                        // when called from GetOldInterval.
                        if (((AccountRows.TDataRow)child.DataRow).AccountIntervals.Count > 0)
                            found.Interval = ((AccountRows.TDataRow)child.DataRow).AccountIntervals
                                .get_AccountInterval(0).GetInterval();
                        break;
                    }

                    FindIntervalInRow(ref found, child);
                }
            }
        }

        /// <summary>
        /// Returns "" when the manager gives no row, when no marker row exists, or when the marker
        /// row has no intervals.
        /// </summary>
        public static string GetOldInterval(AccountVisualRows.TVisualRowManager Manager)
        {
            IntervalResult found = default;
            found.Interval = "";
            AccountVisualRows.TVisualRow row =
                (AccountVisualRows.TVisualRow)Manager.GetNextRow((RowUnit.TRow)null);
            if (row != null) FindIntervalInRow(ref found, row);
            found.Result = found.Interval;
            return found.Result;
        }

        /// <summary>
        /// An entry with Hi of -1 is a single account that matches only by equality; any other
        /// entry is an inclusive range. With Lo=[1910,3000] and Hi=[-1,3099], 3050 gives true and
        /// 1911 gives false. A null Lo gives false.
        /// </summary>
        internal static bool IsNumberInRanges(ref IntervalBounds bounds, int Num)
        {
            bool result = false;
            for (int last = (bounds.Lo != null ? bounds.Lo.Length : 0) - 1, index = 0; index <= last; index++)
            {
                if (bounds.Hi[index] == -1 && bounds.Lo[index] == Num)
                {
                    result = true;
                    break;
                }

                if (Num >= bounds.Lo[index] && Num <= bounds.Hi[index])
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same depth-first walk as FindIntervalInRow, but looks for a different ID. After
        /// the first matching child is handled, the break stops this level only.
        /// </summary>
        internal static void ApplyIntervalToRows(ref IntervalBounds bounds, AccountVisualRows.TVisualRow Row)
        {
            int childCount = ((RowUnit.TRow)Row).ChildCount;
            for (int index = 0; index < childCount; index++)
            {
                if (((RowUnit.TRow)Row).get_Children(index) is AccountVisualRows.TVisualRow child)
                {
                    if (((CustomVisualRows.TCustomVisualDataRow)child).DataRow.ID ==
                        "{3D94D38A-C798-4655-A46B-622288BE6CCF}")
                    {
                        AccountRows.TDataRow dataRow = (AccountRows.TDataRow)child.DataRow;
                        AccountRows.TDataRowManager rowManager =
                            (AccountRows.TDataRowManager)((RowUnit.TRow)dataRow).RowManager;
                        string newInterval = null;
                        if (dataRow.AccountIntervals.Count > 0)
                            newInterval = dataRow.AccountIntervals.get_AccountInterval(0).GetInterval();

                        // With no current interval on the row, the whole old interval string is
                        // added in one call, and its bounds are then collected below.
                        if (string.IsNullOrEmpty(newInterval))
                        {
                            rowManager.AddAccounts(bounds.OldInterval, dataRow);
                            newInterval = bounds.OldInterval;
                        }

                        // When called from SetNewInterval this is always true, because an empty
                        // OldInterval is rejected there.
                        if (!string.IsNullOrEmpty(newInterval))
                        {
                            bool readingFirst = true;
                            bool completed = false;
                            int count = 0;
                            // The bounds are rebuilt for each matching row, and count tracks their
                            // length.
                            bounds.Lo = new int[0];
                            bounds.Hi = new int[0];
                            string first = "";
                            string last = "";

                            // Digits build up in first until a '-' appears, then in last. A ','
                            // stores a single number with Hi -1, or a range once both parts are
                            // present. Other characters are ignored. For "1910,3000-3099", the
                            // comma stores (1910,-1). The trailing range is stored after the loop.
                            foreach (char c in newInterval)
                            {
                                if (IsDigitChar(c))
                                {
                                    completed = false;
                                    if (readingFirst)
                                        first += c;
                                    else
                                        last += c;
                                    continue;
                                }

                                if (c == '-')
                                    readingFirst = false;
                                else if (c == ',')
                                {
                                    if (readingFirst)
                                    {
                                        if (first != "")
                                        {
                                            AppendBounds(ref bounds, ref count, SysUtils.StrToInt(first), -1);
                                            first = "";
                                            completed = true;
                                        }
                                    }
                                    else if (first != "" && last != "")
                                    {
                                        AppendBounds(ref bounds, ref count, SysUtils.StrToInt(first),
                                            SysUtils.StrToInt(last));
                                        first = "";
                                        last = "";
                                        completed = true;
                                        readingFirst = true;
                                    }
                                }
                            }

                            // A string ending in digits leaves completed false, so its last entry
                            // is stored here. A string ending in ',' has already stored its last
                            // entry.
                            if (!completed)
                            {
                                if (last == "")
                                    AppendBounds(ref bounds, ref count, SysUtils.StrToInt(first), -1);
                                else
                                    AppendBounds(ref bounds, ref count, SysUtils.StrToInt(first),
                                        SysUtils.StrToInt(last));
                            }

                            // The parse state is reset for the second pass, but count is kept so
                            // that new bounds append after the existing ones.
                            readingFirst = true;
                            first = "";
                            last = "";

                            // The second pass adds each old single account or range member that is
                            // not yet covered. For example, with a current interval of "3000-3099"
                            // and an old interval of "1910,3050-3052", only 1910 is added. When
                            // the row had no interval, the bounds were parsed from this same
                            // string, so this pass adds nothing.
                            foreach (char c in bounds.OldInterval ?? "")
                            {
                                if (IsDigitChar(c))
                                {
                                    completed = false;
                                    if (readingFirst)
                                        first += c;
                                    else
                                        last += c;
                                    continue;
                                }

                                if (c == '-')
                                    readingFirst = false;
                                else if (c == ',')
                                {
                                    if (readingFirst)
                                    {
                                        if (first != "")
                                        {
                                            AddAccountIfMissing(ref bounds, ref count, dataRow, first,
                                                SysUtils.StrToInt(first));
                                            first = "";
                                            completed = true;
                                        }
                                    }
                                    else if (first != "" && last != "")
                                    {
                                        AddMissingAccountRange(ref bounds, ref count, dataRow,
                                            SysUtils.StrToInt(first), SysUtils.StrToInt(last));
                                        first = "";
                                        last = "";
                                        completed = true;
                                        readingFirst = true;
                                    }
                                }
                            }

                            if (!completed)
                            {
                                if (last == "")
                                    AddAccountIfMissing(ref bounds, ref count, dataRow, first,
                                        SysUtils.StrToInt(first));
                                else
                                    AddMissingAccountRange(ref bounds, ref count, dataRow,
                                        SysUtils.StrToInt(first), SysUtils.StrToInt(last));
                            }
                        }

                        // Accounts 6710 through 6719 are each added when missing. The bounds are
                        // not extended here, because each number is visited only once.
                        if (bounds.NotCWFile)
                        {
                            for (int number = 6710; number < 6720; number++)
                            {
                                if (!IsNumberInRanges(ref bounds, number))
                                    rowManager.AddAccounts(SysUtils.IntToStr(number), dataRow);
                            }
                        }

                        // Only the first matching child at this level is updated.
                        break;
                    }

                    ApplyIntervalToRows(ref bounds, child);
                }
            }
        }

        /// <summary>
        /// Tests the character's byte value against the range '0' to '9'.
        /// </summary>
        private static bool IsDigitChar(char c)
        {
            byte code = (byte)c;
            return code >= (byte)'0' && code <= (byte)'9';
        }

        /// <summary>
        /// Returns a new array of the requested length, with a negative length treated as 0. It
        /// copies as many leading elements as fit and leaves the rest zero. A null source gives all
        /// zeros.
        /// </summary>
        private static int[] ResizeArray(int[] source, int length)
        {
            int[] target = new int[length > 0 ? length : 0];
            if (length > 0 && source != null)
            {
                int copied = source.Length > length ? length : source.Length;
                if (copied > 0) Array.Copy(source, target, copied);
            }

            return target;
        }

        /// <summary>
        /// Grows Lo and Hi together by one slot each, keeping them the same length as
        /// IsNumberInRanges expects. count must equal their current length.
        /// </summary>
        private static void AppendBounds(ref IntervalBounds bounds, ref int count, int low, int high)
        {
            bounds.Lo = ResizeArray(bounds.Lo, count + 1);
            bounds.Hi = ResizeArray(bounds.Hi, count + 1);
            bounds.Lo[count] = low;
            bounds.Hi[count] = high;
            count++;
        }

        /// <summary>
        /// After the account is added, the number is recorded as a single bound, so a repeat of the
        /// same number later is skipped.
        /// </summary>
        private static void AddAccountIfMissing(ref IntervalBounds bounds, ref int count,
            AccountRows.TDataRow dataRow, string account, int number)
        {
            if (!IsNumberInRanges(ref bounds, number))
            {
                ((AccountRows.TDataRowManager)((RowUnit.TRow)dataRow).RowManager).AddAccounts(account, dataRow);
                AppendBounds(ref bounds, ref count, number, -1);
            }
        }

        /// <summary>
        /// Expands the range into individual numbers, so "4000-4010" can call AddAccounts up to 11
        /// times. If low is greater than high, nothing is added.
        /// </summary>
        private static void AddMissingAccountRange(ref IntervalBounds bounds, ref int count,
            AccountRows.TDataRow dataRow, int low, int high)
        {
            for (int number = low; number <= high; number++)
                AddAccountIfMissing(ref bounds, ref count, dataRow, SysUtils.IntToStr(number), number);
        }

        /// <summary>
        /// A null or empty OldInterval leaves the rows untouched. NotCWFile defaults to true, which
        /// also fills in accounts 6710 to 6719.
        /// </summary>
        public static void SetNewInterval(AccountVisualRows.TVisualRowManager Manager, string OldInterval,
            bool NotCWFile = true)
        {
            IntervalBounds bounds = default;
            bounds.NotCWFile = NotCWFile;
            bounds.OldInterval = OldInterval;
            if (!string.IsNullOrEmpty(bounds.OldInterval))
            {
                AccountVisualRows.TVisualRow row =
                    (AccountVisualRows.TVisualRow)Manager.GetNextRow((RowUnit.TRow)null);
                if (row != null) ApplyIntervalToRows(ref bounds, row);
            }
        }

        /// <summary>
        /// Called once by the static constructor, and its body is empty.
        /// </summary>
        public static void RunIntervalsInit()
        {
        }
    }
}

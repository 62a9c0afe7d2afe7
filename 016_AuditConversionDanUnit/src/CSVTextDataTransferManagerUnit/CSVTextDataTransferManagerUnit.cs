/*
 * Imports text values from a CSV data file into the string models of a storage unit, using a
 * second CSV file that maps each data key to a model address. ImportCSVData builds fresh static
 * lists, picks the data file by dialog, and takes the mapping file from the templates folder, or
 * by dialog when it is not there. It loads both files and then runs three steps in fixed order.
 * CreateCombinedDataList makes one TCombinedDataItem per data row, FillCombinedDataList attaches
 * model addresses from the mapping rows and marks matches, and MakeTransfer writes each matched
 * value into the TStrMd at its address.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvParseUnit;
using VersionInfoUnit;
using AuditStorageUnit;
using MvNavigationTreeUnit;
using System.ComponentModel;

namespace CSVTextDataTransferManagerUnit
{
    #region TCombinedDataItem Class

    [TUnitName("CSVTextDataTransferManagerUnit")]
    public partial class TCombinedDataItem
    {
        /// <summary>
        /// Key of a data row (its first field); FillCombinedDataList compares it ordinally, so case
        /// matters, with the first field of each mapping row.
        /// </summary>
        internal string FFromAdr;
        /// <summary>
        /// Model address taken from the second field of a matching mapping row; it stays empty
        /// until a match is found.
        /// </summary>
        internal string FToAdr;
        /// <summary>
        /// Text written into the model, built from the data row's second field, with the third
        /// field appended after a space when present.
        /// </summary>
        internal string FValue;
        /// <summary>
        /// Set by FillCombinedDataList on a match; MakeTransfer skips every item where it is false.
        /// </summary>
        internal bool FFound;
        #region Property Access Methods

        [System.ComponentModel.Browsable(false)]
        public string FromAdr
        {
            get { return FFromAdr; }
            set { FFromAdr = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string ToAdr
        {
            get { return FToAdr; }
            set { FToAdr = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string Value
        {
            get { return FValue; }
            set { FValue = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Found
        {
            get { return FFound; }
            set { FFound = value; }
        }

        #endregion Property Access Methods

        #region Auxiliary Declarations

        /// <summary>
        /// CreateCombinedDataList passes an empty ToAdr and false here, so both are filled in later
        /// by FillCombinedDataList.
        /// </summary>
        public TCombinedDataItem(string FromAdr, string ToAdr, string Value, [DefaultParameterValue(false)]bool Found)
        {
            FFromAdr = FromAdr;
            FToAdr = ToAdr;
            FValue = Value;
            FFound = Found;
        }


        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(TCombinedDataItem.CombinedDataItemSelfType Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(TCombinedDataItem.CombinedDataItemSelfType Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
        public static ObjectClassRef ClassParent(TCombinedDataItem.CombinedDataItemSelfType Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static Type ClassInfo(TCombinedDataItem.CombinedDataItemSelfType Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(TCombinedDataItem.CombinedDataItemSelfType Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        public static MemberInfo MethodAddress(TCombinedDataItem.CombinedDataItemSelfType Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static String MethodName(TCombinedDataItem.CombinedDataItemSelfType Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion Auxiliary Declarations

    };

    #endregion TCombinedDataItem Class

    #region TCSVTextDataTransferManager Class

    [TUnitName("CSVTextDataTransferManagerUnit")]
    public partial class TCSVTextDataTransferManager
    {
        /// <summary>
        /// Parsed data file. ImportCSVData creates, loads and frees these static lists on every
        /// call, so they hold valid lists only during one import and are shared by every caller.
        /// </summary>
        internal static SeparatedStringList.TSeparatedStringList CSVData;
        internal static TObjectList CSVDataObjList;
        /// <summary>
        /// Parsed mapping file, with the same lifetime as CSVData.
        /// </summary>
        internal static SeparatedStringList.TSeparatedStringList CSVMatch;
        internal static TObjectList CSVMatchObjList;
        /// <summary>
        /// Items built from CSVData and completed from CSVMatch; freed together with the string
        /// lists when ImportCSVData ends.
        /// </summary>
        internal static TObjectList CombinedDataList;

        #region Methods

        /// <summary>
        /// Shows the import file dialog and returns the chosen path, or an empty string when the
        /// dialog is not accepted. The starting folder comes from the application's active storage
        /// unit.
        /// </summary>
        internal static String GetFileDlg(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TAuditStorageUnit AuditStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;

            //Selects where to start to look for files on the PC
            String FileName = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(CompDataUnit.TCompData.GetFileImport_FileName(AuditStorageUnit));

            String Result = "";

            String SelectedFile = "";

            int FilterIndex = 1;


            // FileOpenDlg returns the folder through FileName and the bare file name through
            // SelectedFile; folder C:\Import and file data.csv give C:\Import\data.csv, with the
            // delimiter added only when missing.
            if (StdDialogUnit.TStdDialog.FileOpenDlg(StdDialogUnit.TStdDialog.FileDialogKind.fdkImport, "CSV fil inport", "", "Alla filer (*.*)|*.*| CSV filer (*.csv)|*.csv", 0, 0, ref FileName, ref SelectedFile, ref FilterIndex))
                Result = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(FileName) + SelectedFile;
            return Result;
        }


        /// <summary>
        /// Appends one TCombinedDataItem per data row to ObjectL; a null or empty list adds
        /// nothing.
        /// </summary>
        internal static void CreateCombinedDataList(TCSVTextDataTransferManager.CsvTransferManagerSelfType Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, SeparatedStringList.TSeparatedStringList DataL, TObjectList ObjectL)
        {
            TCombinedDataItem CDI;
            int The_Count;
            string FromAdr;
            string ToAdr;
            if ((DataL != null) && (DataL.Count > 0))
            {
                // Fields are split on semicolons, so this must be set before any field is read.
                DataL.Separator = ";";
                for (int Count = 0; Count < DataL.Count; Count++)
                {
                    FromAdr = DataL.get_Strings(Count, 0);
                    // The indexer's value for the row gates the third field: it is appended only
                    // when the value exceeds 2 and the field is non-empty. Row k1;Alpha;Beta gives
                    // the value "Alpha Beta", while row k1;Alpha gives "Alpha".
                    The_Count = DataL[Count];
                    ToAdr = DataL.get_Strings(Count, 1);

                    if (The_Count > 2 && !System.String.IsNullOrEmpty(DataL.get_Strings(Count, 2)))
                        ToAdr = ToAdr + " " + DataL.get_Strings(Count, 2);

                    // The second field (plus any third) goes into Value, not ToAdr; ToAdr stays
                    // empty and Found false until a mapping row matches.
                    CDI = new TCombinedDataItem(FromAdr, "", ToAdr, false);
                    ObjectL.Add(CDI);
                }
            }
        }

        /// <summary>
        /// For every mapping row, sets ToAdr and Found on each item whose FromAdr equals the row's
        /// first field. The inner loop does not stop at the first hit, so all items with that key
        /// are updated, and when the mapping file repeats a key, the last such row wins. The work
        /// grows as rows times items.
        /// </summary>
        internal static void FillCombinedDataList(TCSVTextDataTransferManager.CsvTransferManagerSelfType Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, SeparatedStringList.TSeparatedStringList DataL, TObjectList ObjectL)
        {
            string FromAdr;
            string ToAdr;
            // Mapping rows are split on semicolons too: field 0 is the key and field 1 the model
            // address.
            DataL.Separator = ";";
            int The_Max_Range;
            The_Max_Range = ObjectL.Count - 1;
            for (int Count = 0; Count <= DataL.Count - 1; Count++)
            {
                FromAdr = DataL.get_Strings(Count, 0);
                ToAdr = DataL.get_Strings(Count, 1);

                for (int Count2 = 0; Count2 <= The_Max_Range; Count2++)
                {
                    if (System.String.CompareOrdinal(((ObjectL.get_Items(Count2) as TCombinedDataItem)).FromAdr, FromAdr) == 0)
                    {
                        (ObjectL.get_Items(Count2) as TCombinedDataItem).ToAdr = ToAdr;
                        (ObjectL.get_Items(Count2) as TCombinedDataItem).Found = true;
                    };
                }
            }
        }

        /// <summary>
        /// Walks the model tree depth first from ParentItemMd, calling FormDataNeeded on each form
        /// item before visiting its children. Each child must be a TItemMd, since the direct cast
        /// throws otherwise.
        /// </summary>
        internal static void FindAndCreateAllAuditFormMd(TCSVTextDataTransferManager.CsvTransferManagerSelfType Self, TItemMd ParentItemMd)
        {
            TMvFormItemMd MvFormItemMd = (ParentItemMd as TMvFormItemMd);
            if (MvFormItemMd != null)
                MvFormItemMd.FormDataNeeded();
            int Count;
            for (Count = 0; Count <= ParentItemMd.ModelCount() - 1; Count++)
                FindAndCreateAllAuditFormMd(Self, (TItemMd)ParentItemMd.GetModel(Count));//Creates Md
        }

        /// <summary>
        /// Writes the value of each found item into the string model at its address; nothing
        /// happens when the tree model is missing or the list is null or empty.
        /// </summary>
        internal static Boolean MakeTransfer(TCSVTextDataTransferManager.CsvTransferManagerSelfType Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TObjectList ObjectL)
        {
            TItemMd M_TreeItemMd1 = ((TAuditStorageUnit)(AppStorageUnit)).GetTreeModel(true);
            Boolean Result = default(bool);

            if ((M_TreeItemMd1 != null) && (ObjectL != null) && (ObjectL.Count > 0))
            {
                // Form data is requested for the whole tree first, so that GetModel can resolve
                // addresses that lie inside forms.
                FindAndCreateAllAuditFormMd(Self, M_TreeItemMd1);
                for (int Count = 0; Count <= ObjectL.Count - 1; Count++)
                {
                    if ((ObjectL.get_Items(Count) as TCombinedDataItem).Found)
                    {
                        string ModelAddress = (ObjectL.get_Items(Count) as TCombinedDataItem).ToAdr;
                        // The address is lowercased before lookup, so a mapping file may write it
                        // in any case; addresses that resolve to no model are skipped.
                        MvModelUnit.ModelNode TmpModel = MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(ModelAddress));
                        if (TmpModel != null)
                        {
                            // Only TStrMd models receive a value; other model kinds at the address
                            // are left untouched.
                            if (TmpModel is MvModelUnit.TStrMd)
                                ((MvModelUnit.TStrMd)(TmpModel)).Value = (ObjectL.get_Items(Count) as TCombinedDataItem).Value;

                        };
                    };
                };
            };
            return Result;
        }

        /// <summary>
        /// Loads one CSV file with double quotes as the quote character. A load failure is rethrown
        /// as a new Exception naming the file, so the caller sees an exception rather than a false
        /// result.
        /// </summary>
        internal static Boolean LoadFromFile(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Filename, ref SeparatedStringList.TSeparatedStringList CSVLIst)
        {
            Boolean Result = true;
            CSVLIst.QuoteChar = '"';
            // CreateCombinedDataList and FillCombinedDataList set the separator again on their own
            // list before reading any field.
            CSVData.Separator = ";";

            try
            {
                CSVLIst.LoadFromFile(Filename);
            }

            catch (Exception)
            {
                Result = false;
                throw new Exception("A problem has arisen. The file:  " + Filename + "  could not be loaded");
            }

            return Result;

        }

        #endregion Methods

        /// <summary>
        /// Runs a whole import into AppStorageUnit; Filename names the mapping file inside the
        /// templates folder. Returns true when every step completes, and any exception, such as a
        /// file that cannot be loaded, reaches the caller after the lists are freed.
        /// </summary>
        public static bool ImportCSVData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Filename)
        {
            bool Result = false;
            CombinedDataList = new TObjectList();
            String FileName2;

            CSVData = new SeparatedStringList.TSeparatedStringList();
            CSVMatch = new SeparatedStringList.TSeparatedStringList();

            String DllPath;

            DllPath = RePaths.Units.RePaths.GetTemplatesPath(true) + Filename;

            try
            {
                // The data file is always chosen by dialog, before the mapping file is checked.
                FileName2 = GetFileDlg(AppStorageUnit);

                // A second dialog is shown only when the mapping file is not found in the
                // templates folder.
                if (!Elrevia.Vcl.Units.SysUtils.FileExists(DllPath))
                    DllPath = GetFileDlg(AppStorageUnit);

                LoadFromFile(AppStorageUnit, FileName2, ref CSVData);
                LoadFromFile(AppStorageUnit, DllPath, ref CSVMatch);

                // Order matters: Fill only updates items that Create has made, and Transfer writes
                // only items that Fill marked as found.
                CreateCombinedDataList(TCSVTextDataTransferManager.CsvTransferManagerSelfType.Instance, AppStorageUnit, CSVData, CombinedDataList);
                FillCombinedDataList(TCSVTextDataTransferManager.CsvTransferManagerSelfType.Instance, AppStorageUnit, CSVMatch, CombinedDataList);
                MakeTransfer(TCSVTextDataTransferManager.CsvTransferManagerSelfType.Instance, AppStorageUnit, CombinedDataList);

                Result = true;
            }
            finally
            {
                // The lists are freed on success and on failure alike, ending their one-import
                // lifetime.
                CombinedDataList.Free();
                CSVData.Free();
                CSVMatch.Free();
            };

            return Result;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
        public ObjectClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(TCSVTextDataTransferManager.CsvTransferManagerSelfType Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(TCSVTextDataTransferManager.CsvTransferManagerSelfType Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
        public static ObjectClassRef ClassParent(TCSVTextDataTransferManager.CsvTransferManagerSelfType Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static Type ClassInfo(TCSVTextDataTransferManager.CsvTransferManagerSelfType Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(TCSVTextDataTransferManager.CsvTransferManagerSelfType Self, ObjectClassRef AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        public static MemberInfo MethodAddress(TCSVTextDataTransferManager.CsvTransferManagerSelfType Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static String MethodName(TCSVTextDataTransferManager.CsvTransferManagerSelfType Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    };

    #endregion TCSVTextDataTransferManager Class

}

/*
 * Builds the model for an account-compilation grid from the balance-sheet and income-statement row
 * trees of an audit storage unit. CreateAccountGridModel defines the grid columns. It walks the
 * chosen trees through AddRowsToAccountGrid, which recurses into data rows and uses IsCurrentPost
 * to keep only rows belonging to the requested post id. Each kept row is appended by
 * AddAccountRow, which also adds to running closing and opening totals passed by reference. For
 * income statements, accounts gathered from processes are appended as well. A reference column is
 * then tied to the shared account-reference model, and the totals and their percentage change are
 * added as separate float models.
 */
using System;
using Elrevia.Delphi;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace AccountRowModelCollectUnit
{
  [TUnitName("AccountRowModelCollectUnit")]
  public partial class TAccountRowModelCollect
  {
    private const string WorkPageAttributeId = "{2E18B8B9-020A-41D6-9B21-E5068E55B934}";

    /// <summary>
    /// Depth-first search below Row for an account row whose AccountId matches AccountNo, writing
    /// its first visual value into Closing. A direct match at this level sets Closing but the loop
    /// keeps scanning siblings; only a successful nested search ends the loop.
    /// </summary>
    internal static bool GetAccountRowClosing(TAccountRowModelCollect.CollectorContext Self, CustomVisualRows.TCustomVisualRow Row, string AccountNo, ref double Closing)
    {
      bool Result = false;
      var _with1 = Row;
      int J;
      var _to3 = (_with1.ChildCount - 1);
      for (J = 0; J <= _to3; J++)
      {
        CustomVisualRows.TCustomVisualRow Child = (CustomVisualRows.TCustomVisualRow) _with1.get_Children(J);
        {
          var _with2 = Child;
          bool DoIt = true;
          // Rows that are not data rows are only considered when at least one of their first two
          // visual values is nonzero, so all-zero rows are skipped.
          if (!(_with2 is CustomVisualRows.TCustomVisualDataRow))
          {
            DoIt = ((_with2.VisualValues.get_Values(0) != 0) || (_with2.VisualValues.get_Values(1) != 0)) ? true : false;
          }
          if (DoIt)
          {
            if ((_with2 is AccountVisualRows.TVisualAccountRow) && SameStr(((CustomRuntimeVisualRows.TRuntimeAccountRow) (AccountVisualRows.TVisualAccountRow) Child).RowAccount.AccountId, AccountNo))
            {
              Closing = (double) _with2.VisualValues.get_Values(0);
              Result = true;
            }
            else 
            if ((_with2 is CustomVisualRows.TCustomVisualDataRow))
            {
              Result = GetAccountRowClosing(Self, _with2, AccountNo, ref Closing);
              if (Result)
              {
                break;
              }
            }
          }
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Returns the relative change as a percentage with two decimals: the ratio is scaled by 10000,
    /// rounded, truncated to an integer and divided by 100. Example: start 200 and end 250 give
    /// 50/200*10000 = 2500, so 25.00. Dividing by the absolute start keeps the sign tied to the
    /// direction of change, so start -200 and end -150 also give 25. Starts within 0.000001 of zero
    /// return 0 instead of dividing.
    /// </summary>
    internal static double GetEndStart_Change(TAccountRowModelCollect.CollectorContext Self, double StartValue, double EndValue)
    {
      if (Math.Abs(StartValue) > 0.000001)
      {
        // Math.Round without a mode uses banker's rounding, so exact midpoints go to the even
        // neighbour.
        return ((double)((long)(Math.Round(((EndValue-StartValue)/Math.Abs(StartValue)*10000))))) / 100;
      }
      else
      {
        return 0;
      }
    }
    
    /// <summary>
    /// Appends one grid row and fills columns 0 to 4 in the order set up by CreateAccountGridModel.
    /// The change column is computed with Opening as the start and Closing as the end.
    /// </summary>
    internal static void AddAccountRow(TAccountRowModelCollect.CollectorContext Self, MvModelUnit.TGridMd Grid, string AccountId, string Description, double Closing, double Opening, ref double ClosingSum, ref double OpeningSum)
    {
      Grid.AddRow();
      // RowCount is read after AddRow, so the new row sits at RowCount - 1.
      int RowIndex = Grid.RowCount();
      ((MvModelUnit.TStrMd) ((MvModelUnit.TMd) Grid).GetModel(0).GetModel(RowIndex - 1)).Value = AccountId;
      ((MvModelUnit.TStrMd) ((MvModelUnit.TMd) Grid).GetModel(1).GetModel(RowIndex - 1)).Value = Description;
      ((MvModelUnit.TFloatMd) ((MvModelUnit.TMd) Grid).GetModel(2).GetModel(RowIndex - 1)).Value = Closing;
      ((MvModelUnit.TFloatMd) ((MvModelUnit.TMd) Grid).GetModel(3).GetModel(RowIndex - 1)).Value = GetEndStart_Change(Self, Opening, Closing);
      ((MvModelUnit.TFloatMd) ((MvModelUnit.TMd) Grid).GetModel(4).GetModel(RowIndex - 1)).Value = Opening;
      ClosingSum += Closing;
      OpeningSum += Opening;
    }
    
    /// <summary>
    /// Recursively adds rows under Row to Grid. StartRow stays fixed at the tree root through the
    /// recursion so split-account rows can look up the plain account across the whole tree. The
    /// type tests run in order, and a row only falls through to recursion when it is a data row
    /// that none of the earlier branches took.
    /// </summary>
    internal static void AddRowsToAccountGrid(TAccountRowModelCollect.CollectorContext Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, CustomVisualRows.TCustomVisualRow Row, CustomVisualRows.TCustomVisualRow StartRow, MvModelUnit.TGridMd Grid, ref double ClosingSum, ref double OpeningSum, string Id)
    {
      int Index;
      CustomVisualRows.TCustomVisualRow ChildRow;
      bool DoIt;
      var _with1 = Row;
      var _to3 = (_with1.ChildCount - 1);
      for (Index = 0; Index <= _to3; Index++)
      {
        ChildRow = (CustomVisualRows.TCustomVisualRow) _with1.get_Children(Index);
        DoIt = true;
        if (!(ChildRow is CustomVisualRows.TCustomVisualDataRow))
        {
          DoIt = ((ChildRow.VisualValues.get_Values(0) != 0) || (ChildRow.VisualValues.get_Values(1) != 0)) ? true : false;
        }
        if (DoIt)
        {
          if ((ChildRow is AccountVisualRows.TVisualAccountRow) && ((AccountVisualRows.TVisualAccountRow) ChildRow).HasParentRow() && (IsCurrentPost(ChildRow, Id, ((RowUnit.TRow) ChildRow).Parent as CustomVisualRows.TCustomVisualRow)))
          {
            string XAccountId = ((CustomRuntimeVisualRows.TRuntimeAccountRow) (AccountVisualRows.TVisualAccountRow) ChildRow).RowAccount.AccountId;
            AddAccountRow(Self, Grid, XAccountId, ProtectedModifyCaption(XAccountId, ChildRow.Caption), (double) ChildRow.VisualValues.get_Values(0), (double) ChildRow.VisualValues.get_Values(1), ref ClosingSum, ref OpeningSum);
          }
          else 
          if ((ChildRow is SplitAccountRowAttributeUnit.TSplitAccountRow) && ((SplitAccountRowAttributeUnit.TSplitAccountRow) ChildRow).HasParentRow() && (IsCurrentPost(ChildRow, Id, ((RowUnit.TRow) ChildRow).Parent as CustomVisualRows.TCustomVisualRow)))
          {
            string XAccountId = ((SplitAccountRowAttributeUnit.TSplitAccountRow) ChildRow).GetAccountId();
            // Split accounts are stored under the account id plus a fixed suffix, keeping their
            // reference apart from the plain account's entry.
            string XKey = XAccountId + AuditAppRes.Properties.Resources.AccountRowModelCollect_SplitAccMarkId;
            // Stays 0 when no plain account row matches, so "not found" and "found with zero
            // closing" are handled the same way below.
            double Value = 0;
            MvAccountReferenceModelUnit.TMvAccountReferenceModel Model = MvAccountReferenceModelUnit.TMvAccountReferenceModel.GetReferenceModel(MvAccountReferenceModelUnit.TMvAccountReferenceModel.ReferenceModelKind.brf, AppStorageUnit);
            // Add a record in the account map if missing, with no value
            if (Model.FindReference(XKey) == -1)
            {
              Model.SetReference(XKey, "");
              GetAccountRowClosing(Self, StartRow, XAccountId, ref Value);
              // When the plain account has no closing value but the split row does, the reference
              // stored under the plain account id moves to the split key and the plain entry is
              // cleared. This runs only the first time the split key appears.
              if (Value == 0 && ChildRow.VisualValues.get_Values(0) != 0)
              {
                string transferredValues = Model.GetReference(XAccountId);
                Model.SetReference(XKey, transferredValues);
                Model.SetReference(XAccountId, "");
              }
            }
            AddAccountRow(Self, Grid, XKey, ProtectedModifyCaption(XAccountId, ChildRow.Caption), (double) ChildRow.VisualValues.get_Values(0), (double) ChildRow.VisualValues.get_Values(1), ref ClosingSum, ref OpeningSum);
          }
          else 
          if ((ChildRow is SplitRowAttributeUnit.TSplitRow) && ((SplitRowAttributeUnit.TSplitRow) ChildRow).HasParentRow() && IsCurrentPost(ChildRow, Id, ((RowUnit.TRow) ChildRow).Parent as CustomVisualRows.TCustomVisualRow))
          {
            // Plain split rows have no account id, so the key column is left empty and the caption
            // is used unchanged.
            AddAccountRow(Self, Grid, "", ChildRow.Caption, (double) ChildRow.VisualValues.get_Values(0), (double) ChildRow.VisualValues.get_Values(1), ref ClosingSum, ref OpeningSum);
          }
          else 
          if ((ChildRow is CustomVisualRows.TCustomVisualDataRow))
          {
            AddRowsToAccountGrid(Self, AppStorageUnit, ChildRow, StartRow, Grid, ref ClosingSum, ref OpeningSum, Id);
          }
        }
      }
    }

    /// <summary>
    /// Bit 1 of ShowAccountTypes selects the balance sheet and bit 2 selects the income statement.
    /// Both can be set, and their rows and totals then accumulate in the same grid.
    /// </summary>
    public static MvModelUnit.TMd CreateAccountGridModel(TAccountRowModelCollect.CollectorContext Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ReTypes.TPostAccountTypeSet ShowAccountTypes, string Id)
    {
      AuditStorageUnit.TAuditStorageUnit tempWith1 = (AuditStorageUnit.TAuditStorageUnit) AppStorageUnit;
      MvModelUnit.TMd Result;
      Result = new MvModelUnit.TMd("accountcompilation-model");
      MvAccountReferenceModelUnit.TMvAccountReferenceModel AccountModel;
      double ClosingSum = 0;
      double OpeningSum = 0;
      MvModelUnit.TGridMd GridMd;
      MvModelUnit.TColMd EditForm;
      MvModelUnit.TColMd Col;
      GridMd = new MvModelUnit.TGridMd("accountcompilation-model-endless");
      // Column order must match the indices 0 to 4 used by AddAccountRow. The reference column is
      // added last, at index 5.
      Col = new MvModelUnit.TColMd("account-edit", new MvModelUnit.TStrMd("", ""));
      ((MvModelUnit.TMd) GridMd).AddModel(Col);
      ((MvModelUnit.TMd) GridMd).AddModel(new MvModelUnit.TColMd("term-edit", new MvModelUnit.TStrMd("", "")));
      ((MvModelUnit.TMd) GridMd).AddModel(new MvModelUnit.TColMd("periodend-floatedit", new MvModelUnit.TFloatMd("", 0.0)));
      ((MvModelUnit.TMd) GridMd).AddModel(new MvModelUnit.TColMd("variation-floatedit", new MvModelUnit.TFloatMd("", 0.0)));
      ((MvModelUnit.TMd) GridMd).AddModel(new MvModelUnit.TColMd("periodstart-floatedit", new MvModelUnit.TFloatMd("", 0.0)));
      EditForm = new MvModelUnit.TColMd("ref-edit", new MvModelUnit.TStrMd("", ""));
      ((MvModelUnit.TMd) GridMd).AddModel(EditForm);
      GridMd.DeleteAllRows();
      if (((byte) ShowAccountTypes & 1) != 0)
      {
        CustomVisualRows.TCustomVisualRow BaseRow = (CustomVisualRows.TCustomVisualDataRow) tempWith1.BalanceSheetVisualRowManager.Root;
        AccountRowModelCollectUnit.TAccountRowModelCollect.AddRowsToAccountGrid(Self, tempWith1, BaseRow, BaseRow, GridMd, ref ClosingSum, ref OpeningSum, Id);
      }
      if (((byte) ShowAccountTypes & 2) != 0)
      {
        CustomVisualRows.TCustomVisualRow BaseRow = (CustomVisualRows.TCustomVisualDataRow) tempWith1.IncomeStatementVisualRowManager.Root;
        AddRowsToAccountGrid(Self, tempWith1, BaseRow, BaseRow, GridMd, ref ClosingSum, ref OpeningSum, Id);
        Elrevia.Vcl.TStringList Processes = new TStringList();
        try
        {
          Elrevia.Vcl.TObjectList AccountProxys =  new TObjectList();
          AccountUnit.IAccountList Accounts =  new AccountUnit.TAccountList("");
          try
          {
            /**Skaffa fram alla konton som skall visas i kompileringen */
            WorkPageRowAttributeUnit.TWorkPageRowAttribute.GetProcesses(WorkPageRowAttributeUnit.TWorkPageRowAttribute.MetaTWorkPageRowAttribute.Instance, tempWith1.BalanceSheetVisualRowManager, Id, Processes);
            ProcessRowAttributeUnit.TProcessRowAttribute.GetAccountsFromProcesses(ProcessRowAttributeUnit.TProcessRowAttribute.MetaTProcessRowAttribute.Instance, tempWith1.IncomeStatementDataRowManager, Processes, AccountProxys);
            // Accounts are built from the proxies with years 1 and 2. Below, GetUB(1) becomes the
            // closing value and GetUB(2) the opening value, each rounded to a whole number.
            AccountUnit.TAccountManager.AccountProxysToAccountYears(AccountUnit.TAccountManager.hv.bqw, tempWith1, 1, 2, AccountProxys, tempWith1.IncomeStatementVisualRowManager, Accounts);
            if (Accounts != null)
            {
              int I;
              AccountUnit.IAccountYears Account;
              double f, f1;
              var _to5 = (Accounts.GetAccountCount() - 1);
              for (I = 0; I <= _to5; I++)
              {
                Account = Accounts.GetAccount(I);
                f = Math.Round(Account.GetUB(1));
                f1 = Math.Round(Account.GetUB(2));
                AddAccountRow(Self, GridMd, Account.GetAccountNo(), Account.GetAccountName(), f, f1, ref ClosingSum, ref OpeningSum);
              }
            }
          }
          finally
          {
            AccountProxys.Free();
          }
        }
        finally
        {
          Processes.Free();
        }
      }
      // An empty result still gets one blank row.
      if (GridMd.RowCount() == 0)
      {
        GridMd.AddRow();
      }
      Result.AddModel(GridMd);
      AccountModel = MvAccountReferenceModelUnit.TMvAccountReferenceModel.GetReferenceModel(MvAccountReferenceModelUnit.TMvAccountReferenceModel.ReferenceModelKind.brf, tempWith1);
      ((MvModelUnit.TStrMd) EditForm.DefaultValue).OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(AccountModel.GetVirtualReferenceEvent);
      ((MvModelUnit.TStrMd) EditForm.DefaultValue).OnVirtualSetData = new MvModelUnit.TSetStrValueEvent(AccountModel.SetVirtualReferenceEvent);
      
      // Each reference cell takes the key to look up from the same row: the account column value,
      // or the description when the account is empty, as for split rows. Its virtual get/set
      // events then read and write the reference model under that key.
      MvModelUnit.TStrMd tempWith2;
      var _to7 = (((MvModelUnit.TMd) Col).ModelCount() - 1);
      for (int I = 0; I <= _to7; I++)
      {
        tempWith2 = (MvModelUnit.TStrMd) ((MvModelUnit.TMd) EditForm).GetModel(I);
        tempWith2.Value = ((MvModelUnit.TStrMd) ((MvModelUnit.TMd) Col).GetModel(I)).Value;
        if (string.IsNullOrEmpty(tempWith2.Value))
        {
          tempWith2.Value = ((MvModelUnit.TStrMd) ((MvModelUnit.TMd) ((MvModelUnit.TMd) GridMd).GetModel(1)).GetModel(I)).Value;
        }
        tempWith2.OnVirtualGetData = new MvModelUnit.TGetStrValueEvent(AccountModel.GetVirtualReferenceEvent);
        tempWith2.OnVirtualSetData = new MvModelUnit.TSetStrValueEvent(AccountModel.SetVirtualReferenceEvent);
      }
      
      // Totals cover every row added from both trees, and the change total is computed from the
      // summed opening and closing values.
      Result.AddModel(new MvModelUnit.TFloatMd("periodstartsum-floatedit", OpeningSum));
      Result.AddModel(new MvModelUnit.TFloatMd("variationsum-floatedit", GetEndStart_Change(Self, OpeningSum, ClosingSum)));
      Result.AddModel(new MvModelUnit.TFloatMd("periodendsum-floatedit", ClosingSum));
      return Result;
    }

    /// <summary>
    /// Row is the child's parent, so the three post ids checked are those of the parent, the
    /// grandparent and the great-grandparent. The nearest non-empty post id decides the result, and
    /// the parent must carry the work-page attribute at all. Example: parent "", grandparent "P1"
    /// and PostIdName "P1" give true. Only account and split-account children can yield true, and
    /// an empty PostIdName or null Row gives false.
    /// </summary>
    private static bool IsCurrentPost(CustomVisualRows.TCustomVisualRow ChildRow, string PostIdName, CustomVisualRows.TCustomVisualRow Row)
    {
      bool Result = false;
      if (!string.IsNullOrEmpty(PostIdName) && Row != null)
      {
        if (ChildRow is AccountVisualRows.TVisualAccountRow || ChildRow is SplitAccountRowAttributeUnit.TSplitAccountRow)
        {
          RowAttributeUnit.IRowAttribute ChildPost = (((RowUnit.TRow) ChildRow).Parent as CustomVisualRows.TCustomVisualRow).RowAttributes.ContainsId(WorkPageAttributeId);
          CustomVisualRows.TCustomVisualRow ParentRow = ((RowUnit.TRow) Row).Parent as CustomVisualRows.TCustomVisualRow;
          CustomVisualRows.TCustomVisualRow GrandParentRow = (ParentRow != null) ? (((RowUnit.TRow) Row).Parent.Parent as CustomVisualRows.TCustomVisualRow) : null;
          RowAttributeUnit.IRowAttribute ParentPost = (ParentRow != null) ? ParentRow.RowAttributes.ContainsId(WorkPageAttributeId) : null;
          RowAttributeUnit.IRowAttribute GrandParentPost = (GrandParentRow != null) ? GrandParentRow.RowAttributes.ContainsId(WorkPageAttributeId) : null;
          if (ChildPost != null)
          {
            string ChildPostId = ((WorkPageRowAttributeUnit.TWorkPageRowAttribute) ChildPost.GetInstance()).PostId;
            string ParentPostId = (ParentPost != null) ? ((WorkPageRowAttributeUnit.TWorkPageRowAttribute) ParentPost.GetInstance()).PostId : null;
            string GrandParentPostId = (GrandParentPost != null) ? ((WorkPageRowAttributeUnit.TWorkPageRowAttribute) GrandParentPost.GetInstance()).PostId : null;
            Result = SameStr(ChildPostId, PostIdName)
              || (SameStr(ParentPostId, PostIdName) && string.IsNullOrEmpty(ChildPostId))
              || (SameStr(GrandParentPostId, PostIdName) && string.IsNullOrEmpty(ChildPostId) && string.IsNullOrEmpty(ParentPostId));
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Removes the first ordinal occurrence of the account id from the caption. Example: "1910
    /// Cash" with "1910" gives " Cash", keeping the leading space. The caption is returned
    /// unchanged when either string is empty or the id is absent.
    /// </summary>
    private static string ProtectedModifyCaption(string AccStr, string Caption)
    {
      string Result = Caption;
      if (!string.IsNullOrEmpty(Caption) && !string.IsNullOrEmpty(AccStr))
      {
        int Position = Caption.IndexOf(AccStr, StringComparison.Ordinal);
        if (Position >= 0)
        {
          Result = Caption.Remove(Position, AccStr.Length);
        }
      }
      return Result;
    }

    /// <summary>
    /// Ordinal equality with null treated as the empty string.
    /// </summary>
    private static bool SameStr(string A, string B)
    {
      return string.CompareOrdinal(A ?? "", B ?? "") == 0;
    }
  }
}

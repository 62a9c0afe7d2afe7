/*
 * Helpers for the Swedish version steps. Some edit the work page row attribute metadata of a row
 * manager, finding and inserting posts by id. Others remove old planning models and tree forms.
 * The key ratio helpers run the attribute converter with the two callbacks of the main conversion,
 * then split R5.1 account intervals. The audit post helpers add posts, steps and when entries for
 * From2017_4_TO_2017_8, with storage passed to the static helpers inside small structs taken by
 * ref.
 */
namespace AuditConversionSveUnit
{
  using System;

  public partial class TAuditConversionSve : AuditConversionUnit.TAuditConversion
  {
    /// <summary>
    /// Inserts a post directly after PostToInsertAfter in the row manager's work page metadata,
    /// then stops. When that post is not found, or the manager is null, nothing is added. Example:
    /// with 13D at index 7, the new post goes in at 8.
    /// </summary>
    internal void InsertPostInRowmanager(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, AccountRows.TDataRowManager aDataRowManager, [System.Runtime.InteropServices.In] string NewPost, [System.Runtime.InteropServices.In] string NewPostCaption, [System.Runtime.InteropServices.In] string PostToInsertAfter)
    {
      if ((object)aDataRowManager != null)
      {
        int Count;
        WorkPageRowAttributeUnit.TWorkPageRowAttributeMetaData Metadata;

        // The work page metadata is looked up by its attribute id and cast to its concrete type.
        RowAttributeUnit.IRowAttributeMetaData IMetaData = ((CustomDataRows.TCustomDataRowManager)aDataRowManager).RowAttributesMetaData.get_MetaData("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
        Metadata = (WorkPageRowAttributeUnit.TWorkPageRowAttributeMetaData)IMetaData.GetInstance();
        for (Count = 0; Count <= Metadata.PostItemsCount - 1; Count++)
        {
          if (String.Equals(Metadata.get_PostItems(Count).PostId, PostToInsertAfter))
          {
            Metadata.InsertPost(AuditStorageUnit.LocalLanguage, NewPost, NewPostCaption, Count + 1 /*YES +1*/ );
            break;
          }
        }
      }
    }

    /// <summary>
    /// Linear search for a post id in the work page metadata, using exact ordinal equality. A null
    /// manager or an empty post list gives false.
    /// </summary>
    internal bool ExistPostInRowmanager(AccountRows.TDataRowManager aDataRowManager, [System.Runtime.InteropServices.In] string aPost)
    {
      bool result = false;
      int Count;
      WorkPageRowAttributeUnit.TWorkPageRowAttributeMetaData Metadata;

      if ((object)aDataRowManager != null)
      {
        RowAttributeUnit.IRowAttributeMetaData IMetaData = ((CustomDataRows.TCustomDataRowManager)aDataRowManager).RowAttributesMetaData.get_MetaData("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
        Metadata = (WorkPageRowAttributeUnit.TWorkPageRowAttributeMetaData)IMetaData.GetInstance();
        int i = 0;
        // Count is changed from the last index to the item count, so the do-while visits indices 0
        // to count minus 1 and stops at the first match. Example: three posts give Count 3, and i
        // runs through 0, 1 and 2.
        Count = Metadata.PostItemsCount - 1;
        if (Count >= i)
        {
          ++Count;
          do
          {
            if (String.Equals(Metadata.get_PostItems(i).PostId, aPost))
            {
              result = true;
              break;
            }
            ++i;
          } while (!(i == Count));
        }
      }
      return result;
    }


    /// <summary>
    /// Under every child of /root/years[1]/, deletes each grandchild whose id matches the
    /// evaluation of materiality and risk form id, ignoring case, and whose class is exactly
    /// TMvPlanningModel. Subclasses with the same id stay. A child left empty by such a deletion is
    /// deleted too, but a child that was already empty is kept. Both loops run backwards so
    /// deletions do not shift entries not yet visited.
    /// </summary>
    internal void RemoveAllOld_EvalOfMaterialityAndRisk()
    {
      int ModelCount;

      var _with1 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      MvModelUnit.ModelNode ParentModel;
      string Py = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/");

      ParentModel = _with1.ModelManager.GetModelWithAddress(Py);
      if ((object)ParentModel != null)
      {
        for (int ModelIndex = ParentModel.ModelCount() - 1; ModelIndex >= 0; ModelIndex--)
        {
          bool WasDeleted = false;
          MvModelUnit.ModelNode ChildModel;

          MvModelUnit.ModelNode AMd = ParentModel.GetModel(ModelIndex);
          for (ModelCount = AMd.ModelCount() - 1; ModelCount >= 0; ModelCount--)
          {
            ChildModel = AMd.GetModel(ModelCount);
            if (Elrevia.Vcl.Units.SysUtils.SameText(ChildModel.Id, MvPlanningUnit.TMvEvalOfMaterialityAndRiskPlanningModel.EvalMaterialityAndRiskPlanningKind.Instance.HardCodedFormId())
              && String.Equals(MvModelUnit.ModelNode.ClassName(Elrevia.Delphi.TObjectHelper.ClassType(ChildModel) as MvModelUnit.ModelNode.ModelClassRef), "TMvPlanningModel"))
            {
              AMd.DeleteModel(ModelCount, true);
              WasDeleted = true;
            }
          }
          // Delete also the parent if empty
          if (AMd.ModelCount() == 0 & WasDeleted)
            ParentModel.DeleteModel(ModelIndex, true);
        }
      }
    }

    /// <summary>
    /// Deletes every child of the Group node whose Id exactly equals Id. The loop runs backwards so
    /// several matches can be deleted in one pass. A missing group does nothing.
    /// </summary>
    internal void RemoveForm(string Id, string Group)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
      MvNavigationTreeUnit.TItemMd RemoveNode = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(Group, _with1);
      if ((object)RemoveNode != null)
      {
        for (int Idx1 = RemoveNode.ModelCount() - 1; Idx1 >= 0; Idx1--)
        {
          MvNavigationTreeUnit.TItemMd ItemMd;
          ItemMd = (MvNavigationTreeUnit.TItemMd)RemoveNode.GetModel(Idx1);
          if (String.Equals(ItemMd.Id, Id))
            RemoveNode.DeleteModel(Idx1, true);
        }
      }
    }


    /// <summary>
    /// Runs the attribute converter over the income statement and balance sheet managers with the
    /// two key ratio callbacks. Then walks every income statement row and splits its R5.1
    /// intervals. Only TDataRow rows are split, and the balance sheet rows are not walked.
    /// </summary>
    internal void UpdateKeyratios()
    {
      var Holder = default(SveAuditStorageHolder);
      Holder.AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      CustomDataRows.TCustomDataRow DataRow;
      AccountRows.TDataRowManager INPM = Holder.AuditStorageUnit.IncomeStatementDataRowManager;
      AccountRows.TDataRowManager BSPM = Holder.AuditStorageUnit.BalanceSheetDataRowManager;

      if ((object)INPM != null) DataRowManagerAttributeConvertUnit.TDataRowManagerAttributeConvert.Execute(Holder.AuditStorageUnit, INPM, true, KeyRatioRowAttributeConvertEvent, KeyRatioRowAttributeRowNotFoundInTemplateEvent);

      if ((object)BSPM != null) DataRowManagerAttributeConvertUnit.TDataRowManagerAttributeConvert.Execute(Holder.AuditStorageUnit, BSPM, true, KeyRatioRowAttributeConvertEvent, KeyRatioRowAttributeRowNotFoundInTemplateEvent);

      if ((object)INPM != null)
      {
        // Passing null returns the first row; GetNextRow on each row then moves forward until it
        // returns null.
        DataRow = (CustomDataRows.TCustomDataRow)((RowUnit.TRowManager)INPM).GetNextRow((RowUnit.TRow)null);
        if ((object)DataRow != null)
        {
          do
          {
            if (DataRow is AccountRows.TDataRow)
            {
              SplitKeyRatioIntervals(ref Holder, ((AccountRows.TDataRow)DataRow).AccountIntervals);
            }
            DataRow = (CustomDataRows.TCustomDataRow)((RowUnit.TRow)DataRow).GetNextRow();
          } while (!((object)DataRow == null));
        }
      }
    }


    /// <summary>
    /// Adds one bool field per name, each set to false, to the form data found for GUID. The params
    /// array is cloned before use. A null array or a missing form adds nothing.
    /// </summary>
    private static void AddBoolFieldsByGuid([System.Runtime.InteropServices.In] TAuditConversionSve Self, string GUID, params string[] BoolFielse)
    {
      if (BoolFielse != null) BoolFielse = (string[])BoolFielse.Clone();

      MvNavigationTreeUnit.TItemMd Md;
      MvModelUnit.ModelNode RoutineDescriptionFormModel;
      Self.FindTreeNodeAndFormMd(GUID, out Md, out RoutineDescriptionFormModel);
      if ((object)RoutineDescriptionFormModel != null)
      {
        // High is -1 for a null array, so the loop body never runs.
        int High = (BoolFielse != null ? BoolFielse.Length : 0) - 1;
        for (int Count = 0; Count <= High; Count++)
        {
          RoutineDescriptionFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd(BoolFielse[Count], false, true), false);
        }
      }
    }

    /// <summary>
    /// Order matters. The new key ratios are added and R5.1 is renamed before the converter runs,
    /// because the convert callback and SplitKeyRatioIntervals write R3.1, R3.2, R5.1 and R5.2. The
    /// old terms are deleted only after the convert: R3, R5, R6.1 and R21 from the income
    /// statement, and B27 from the balance sheet.
    /// </summary>
    private static void ConvertKeyRatios([System.Runtime.InteropServices.In] TAuditConversionSve Self, [System.Runtime.InteropServices.In] ref SveAuditStorageRef StorageRef)
    {
      AccountRows.TDataRowManager INPM = StorageRef.AuditStorageUnit.IncomeStatementDataRowManager;
      AccountRows.TDataRowManager BSPM = StorageRef.AuditStorageUnit.BalanceSheetDataRowManager;
      if ((object)INPM != null)
      {
        Self.AddNewKeyRatio("R3.1", "R3.1 Handelsvaror", "R3", INPM);
        Self.AddNewKeyRatio("R3.2", "R3.2 Råvaror", "R3.1", INPM);
        Self.AddNewKeyRatio("R5.2", "R5.2 Övriga personalkostnader", "R5.1", INPM);
        Self.RenameKeyRatio("R5.1", "R5.1 Löner, ers, soc. avg och pensioner", INPM);
      }
      // * Perform the convert
      Self.UpdateKeyratios();
      // * Delete old keyratios from KeyRatio manager that are removed in this version
      if ((object)INPM != null)
      {
        string[] OldIncomeRatios = { "R3", "R5", "R6.1", "R21" };
        Self.DeleteKeyRatios(OldIncomeRatios, INPM);
      }
      if ((object)BSPM != null)
      {
        string[] OldBalanceRatios = { "B27" };
        Self.DeleteKeyRatios(OldBalanceRatios, BSPM);
      }
    }


    private static void InsertAuditPost([System.Runtime.InteropServices.In] ref SveAuditStorageRef StorageRef, int I, MvModelUnit.ModelNode PostListMd, MvAuditStepModelsUnit.TPostMd PostMd)
    {
      PostListMd.InsertModel(I, (MvModelUnit.ModelNode)PostMd, true);
      //Update AccountClaim reference
      PostMd.UpdateAccountClaimList(StorageRef.AuditStorageUnit, 1);
      if ((object)PostMd.FindModel("audit-step-list", false) == null)
        PostMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TIndLstMd("audit-step-list"), true);
    }

    /// <summary>
    /// Same as InsertAuditPost, but appends the post at the end of the list.
    /// </summary>
    private static void AppendAuditPost([System.Runtime.InteropServices.In] ref SveAuditStorageRef StorageRef, MvModelUnit.ModelNode PostListMd, MvAuditStepModelsUnit.TPostMd PostMd)
    {
      PostListMd.AddModel((MvModelUnit.ModelNode)PostMd, true);
      PostMd.UpdateAccountClaimList(StorageRef.AuditStorageUnit, 1);
      if ((object)PostMd.FindModel("audit-step-list", false) == null)
        PostMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TIndLstMd("audit-step-list"), true);
    }


    /// <summary>
    /// Adds StepMd to the step list of the named post for year 1, creating the list on the post if
    /// needed. WRef w1w2 gives the step two when entries, w1 and w2. Any other value gives one when
    /// entry with that reference.
    /// </summary>
    private static void AddAuditStep([System.Runtime.InteropServices.In] ref SveAuditStorageRef StorageRef, [System.Runtime.InteropServices.In] string Post, MvAuditStepModelsUnit.TStepMd StepMd, string WRef)
    {
      MvModelUnit.ModelNode StepListMd;
      MvAuditStepModelsUnit.TPostMd PostMd;

      StepListMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditStepListModelUnderPost(StorageRef.AuditStorageUnit, Post, 1);
      if ((object)StepListMd == null)
      {
        PostMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(StorageRef.AuditStorageUnit, Post, 1);
        if ((object)PostMd != null)
          StepListMd = PostMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TIndLstMd("audit-step-list"), true);
      }
      // A post with no step list that cannot be found either gets no step.
      if ((object)StepListMd == null)
        return;
      StepListMd.AddModel((MvModelUnit.ModelNode)StepMd, true);
      if (!String.Equals(WRef, "w1w2"))
      {
        StepMd.AddWhen(new MvAuditStepModelsUnit.TWhen(StepMd, WRef, String.Empty, String.Empty, String.Empty, default(ReTypes.TWhenStatusSet), String.Empty, false));
      }
      else
      {
        StepMd.AddWhen(new MvAuditStepModelsUnit.TWhen(StepMd, "w1", String.Empty, String.Empty, String.Empty, default(ReTypes.TWhenStatusSet), String.Empty, false));
        StepMd.AddWhen(new MvAuditStepModelsUnit.TWhen(StepMd, "w2", String.Empty, String.Empty, String.Empty, default(ReTypes.TWhenStatusSet), String.Empty, false));
      }
    }

    /// <summary>
    /// Sets the date of every account claim on the named post to 0. Does nothing if the post is not
    /// found.
    /// </summary>
    private static void ClearAccountClaimDates([System.Runtime.InteropServices.In] ref SveAuditStorageRef StorageRef, string Post)
    {
      int Count;

      MvAuditStepModelsUnit.TPostMd PostMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(StorageRef.AuditStorageUnit, Post, 1);
      if ((object)PostMd != null)
      {
        for (Count = 0; Count <= PostMd.AccountClaimList.Count - 1; Count++)
        {
          MvAuditStepModelsUnit.TAccountClaim AccountClaimModel = PostMd.AccountClaimList[Count];
          AccountClaimModel.Date = 0;
        }
      }
    }

    /// <summary>
    /// For each interval whose key ratio is R5.1, copies its attributes, sets the copy to R5.2, and
    /// carves four account ranges of increasing digit length out of the interval into new R5.2
    /// entries. The ranges depend on the chart of accounts metadata: one chart uses the 760 family
    /// and any other chart the 580 family. The loop starts from the last index that existed before
    /// any split.
    /// </summary>
    private static void SplitKeyRatioIntervals([System.Runtime.InteropServices.In] ref SveAuditStorageHolder Holder, AccountRowIntervalUnit.TRowAccountIntervalList Intervals)
    {
      int Count;

      var Self = default(SveIntervalHolder);
      Self.Intervals = Intervals;

      RowAttributeUnit.TRowAttributeList NewAttributes;
      for (Count = Self.Intervals.Count - 1; Count >= 0; Count--)
      {
        AccountRowIntervalUnit.TRowAccountInterval AccInterval = Self.Intervals.get_AccountInterval(Count);
        RowAttributeUnit.IRowAttribute Attr = AccInterval.RowAttributes.ContainsId("{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}");
        if (((object)Attr != null) && ((KeyRatioRowAttributeUnit.TKeyRatioRowAttribute)Attr.GetInstance()).GetTerm() == "R5.1")
        {
          // The attribute list is copied so the original interval keeps R5.1. Only the copy is set
          // to R5.2, and the copy is freed after the four ranges are added.
          NewAttributes = AccInterval.RowAttributes.CreateCopy();
          Attr = NewAttributes.ContainsId("{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}");
          if ((object)Attr != null)
            ((KeyRatioRowAttributeUnit.TKeyRatioRowAttribute)Attr.GetInstance()).SetValueEx("R5.2", false);

          // AnsiSameText ignores case when it compares the chart of accounts metadata with the
          // fixed id.
          if (Elrevia.Vcl.Units.SysUtils.AnsiSameText("{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}", Holder.AuditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdChartOfAccounts)))
          {
            AddKeyRatioInterval(ref Self, "760", "769", ref AccInterval, NewAttributes);
            AddKeyRatioInterval(ref Self, "7600", "7699", ref AccInterval, NewAttributes);
            AddKeyRatioInterval(ref Self, "76000", "76999", ref AccInterval, NewAttributes);
            AddKeyRatioInterval(ref Self, "760000", "769999", ref AccInterval, NewAttributes);
          }
          else
          {
            AddKeyRatioInterval(ref Self, "580", "589", ref AccInterval, NewAttributes);
            AddKeyRatioInterval(ref Self, "5800", "5899", ref AccInterval, NewAttributes);
            AddKeyRatioInterval(ref Self, "58000", "58999", ref AccInterval, NewAttributes);
            AddKeyRatioInterval(ref Self, "580000", "589999", ref AccInterval, NewAttributes);
          }
          NewAttributes.Free();
        }
      }
    }

    /// <summary>
    /// Carves the range aStartId to aStopId out of aInterval and adds the text Exclude returns to
    /// the interval list with the R5.2 attributes. When the range covered the whole interval,
    /// aInterval is set to null through the ref parameter, so the remaining calls for the same
    /// interval do nothing.
    /// </summary>
    private static void AddKeyRatioInterval([System.Runtime.InteropServices.In] ref SveIntervalHolder Holder, [System.Runtime.InteropServices.In] string aStartId, [System.Runtime.InteropServices.In] string aStopId, ref AccountRowIntervalUnit.TRowAccountInterval aInterval, [System.Runtime.InteropServices.In] RowAttributeUnit.TRowAttributeList aNewAttributes)
    {
      if ((object)aInterval != null)
      {
        string Buf;
        bool WasTotalyIncluded;
        Buf = aInterval.Exclude(aStartId, aStopId, out WasTotalyIncluded);
        if (WasTotalyIncluded)
          aInterval = null;
        // Not wholy included in the interval
        if (!String.IsNullOrEmpty(Buf))
          Holder.Intervals.AddAccounts(Buf, aNewAttributes);
      }
    }

  }
}

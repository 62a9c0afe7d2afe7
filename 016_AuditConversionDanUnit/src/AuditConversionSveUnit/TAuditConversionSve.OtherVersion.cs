/*
 * Brings an audit storage file saved by an older build up to the current structure.
 * FileNeedsConversion compares the file version with a chain of thresholds and calls each
 * FromX_TO_Y step in ascending order, so a file runs every step above its own version. Each step
 * casts AppStorageUnit to the audit storage and edits three shared structures: navigation tree
 * nodes found by GUID, form data models found by address or through FindTreeNodeAndFormMd, and the
 * word processor and document generator managers. Later steps depend on what earlier ones built;
 * for example, From2013_3_TO_2013_4 rebuilds a node that From2018_1_TO_2018_2 and
 * From2020_6_TO_2021_1 later look up by the same GUID. ConvertFinancialYear and
 * YearConvertConnectedWp handle the roll into a new financial year, not a version upgrade.
 */
namespace AuditConversionSveUnit
{
  using System;

  public partial class TAuditConversionSve : AuditConversionUnit.TAuditConversion
  {
    /// <summary>
    /// Callback for the attribute converter that UpdateKeyratios runs over both row managers. It
    /// maps a row's old key ratio term to the new scheme: R5 becomes R5.1, R3 becomes R3.1 or R3.2
    /// depending on the master row, and R6.1, R21 and B27 are cleared. Any other term is left as it
    /// is. So is any row whose attribute list lacks the key ratio attribute. Example: a row with
    /// term R3 whose MasterRowId is the first id of the second group below ends with R3.1.
    /// </summary>
    internal void KeyRatioRowAttributeConvertEvent(RowAttributeUnit.TRowAttributeList CurrentAttributes, RowAttributeUnit.TRowAttributeList MasterAttributes, [System.Runtime.InteropServices.In] string MasterRowId)
    {
      if ((object)CurrentAttributes != null) //< DataRow not defined in template, don't do anything
      {
        KeyRatioRowAttributeUnit.TKeyRatioRowAttribute ThisAttribute;
        // The key ratio attribute is found by its fixed attribute id. A null result means the row
        // has no key ratio attribute, and nothing is changed.
        var _with1 = CurrentAttributes.ContainsId("{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}");
        if ((object)_with1 != null)
        {
          ThisAttribute = (KeyRatioRowAttributeUnit.TKeyRatioRowAttribute)_with1.GetInstance();
          var TermValue = ThisAttribute.GetTerm();
          // Terms are compared with exact, case-sensitive string equality, so only the stored
          // spelling matches.
          if (TermValue == "R5")
          {
            ThisAttribute.SetValueEx("R5.1", true);
          }
          else if (TermValue == "R3")
          {
            // Only the second group of three master row ids gives R3.1. The first group, and every
            // other master row id including null, falls through to R3.2. The first group therefore
            // ends up the same as the final else.
            if ((MasterRowId == "{9D7F8D4C-464A-4C7F-A66E-901AA4B80115}")
              ||
                (MasterRowId == "{FE2C5104-F64A-4F6E-B0D1-148948D726CF}")
              ||
                (MasterRowId == "{0960163B-4E5C-4B61-AABF-6C51F70C5162}"))
              ThisAttribute.SetValueEx("R3.2", true);
            else if ((MasterRowId == "{53B21C42-A8FE-46A3-BE4E-27F4AAD8E5B3}")
              ||
                 (MasterRowId == "{7FA3D159-B1E5-48CD-B399-DD3616E87AA7}")
              ||
                 (MasterRowId == "{3D4A08E8-2C0A-48BB-B872-055DFA46AD3A}")
            )
              ThisAttribute.SetValueEx("R3.1", true);
            else
              ThisAttribute.SetValueEx("R3.2", true);
          }
          else if ((TermValue == "R6.1") || (TermValue == "R21") || (TermValue == "B27"))
          {
            // These terms are emptied here. After the convert has run, ConvertKeyRatios deletes
            // R6.1 and R21 from the income statement manager and B27 from the balance sheet
            // manager.
            ThisAttribute.SetValueEx(String.Empty, true);
          }
        }
      }
    }


    /// <summary>
    /// Second callback for the same converter. It always answers true, so rows that the template
    /// does not contain still go through KeyRatioRowAttributeConvertEvent instead of being skipped.
    /// </summary>
    internal void KeyRatioRowAttributeRowNotFoundInTemplateEvent(AccountRows.TDataRow Row, ref bool DoConvertAttributes)
    {
      DoConvertAttributes = true;
    }


    /// <summary>
    /// Renames the caption of one head node and adds four fields to its form data: two empty memo
    /// texts and two pm/letter flags that default to false. The true argument to AddModel is the
    /// skip-if-exists switch used throughout, so a rerun leaves existing fields and values alone.
    /// From2013_3_TO_2013_4 calls this just before MoveRoutineDataFrom_Consider_Into_Head, which
    /// writes into fields with these names.
    /// </summary>
    internal void AddConclutionIntoRoutineHeadModel()
    {
      MvNavigationTreeUnit.TItemMd HeadMd;
      // This is an explicit cast. If AppStorageUnit is not an audit storage unit, it throws
      // InvalidCastException and the conversion step stops.
      var _with3 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      // The search runs over the tree model. When no node with this GUID exists, nothing is
      // renamed or added.
      HeadMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{F246568A-C8F4-4662-B8A2-058A6333EEBC}", _with3.GetTreeModel(false));
      if ((object)HeadMd != null)
      {
        HeadMd.Caption = "Rutinbeskrivningar med \"Vad kan gå fel\"";
        MvModelUnit.ModelNode HeadModel;
        // Tree nodes and form data are separate objects. The node only supplies the address under
        // which the model manager keeps its form data. The fields are added only when both lookups
        // succeed.
        HeadModel = _with3.ModelManager.GetModelWithAddress(HeadMd.GetMvAddress());

        if ((object)HeadModel != null)
        {
          HeadModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("conclusion-memo", String.Empty), true);

          HeadModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("conclusion-last-year", String.Empty), true);

          HeadModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-pm-concl", false, true), true);

          HeadModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-letter-concl", false, true), true);
        }
      }
    }

    /// <summary>
    /// Removes one routine node and folds its form data into the node that owned it. Once the node
    /// is found, it is always detached from its parent. The copy and the removal of the old form
    /// data happen only when that data exists. The conclusion-memo text and two flags are copied.
    /// The source flag names end in -conclusion and the target names end in -concl, matching the
    /// fields AddConclutionIntoRoutineHeadModel adds.
    /// </summary>
    internal void MoveRoutineDataFrom_Consider_Into_Head()
    {
      MvNavigationTreeUnit.TItemMd HeadMd;

      var _with4 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      // Nothing at all changes when the node is not in the tree.
      HeadMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{DB819544-6EE1-436F-8359-43BC68E394BB}", _with4.GetTreeModel(false));
      if ((object)HeadMd != null)
      {
        MvModelUnit.ModelNode HeadModel;
        // The form data is resolved while the node is still attached to its parent, before
        // RemoveModel detaches it.
        HeadModel = _with4.ModelManager.GetModelWithAddress(HeadMd.GetMvAddress());

        MvNavigationTreeUnit.TItemMd OldParentMd;
        OldParentMd = (MvNavigationTreeUnit.TItemMd)HeadMd.Owner;
        OldParentMd.GetModelsExtenders(HeadMd);
        // The tree node is removed even when no form data is found for it. Only the data steps
        // below depend on HeadModel.
        OldParentMd.RemoveModel(HeadMd);

        MvNavigationTreeUnit.TItemMd ParentMd;
        if ((object)HeadModel != null)
        {
          // The target is simply the former parent. The data moves one level up, into the node
          // that used to contain the removed one.
          ParentMd = OldParentMd;
          if ((object)ParentMd != null)
          {
            MvModelUnit.ModelNode ParentModel;
            ParentModel = _with4.ModelManager.GetModelWithAddress(ParentMd.GetMvAddress());
            if ((object)ParentModel != null)
            {
              MvModelUnit.ModelNode ModelBuf = null;
              MvModelUnit.ModelNode CheckModel = null;
              MvModelUnit.ModelNode CheckModel2 = null;
              // ModelBuf is reused. It first points at the old memo, whose text is read into
              // ConclusionText. It is then overwritten by the parent's memo before the assignment.
              // The parent text is replaced, not appended to, and it is left untouched when the
              // parent has no conclusion-memo.
              if (HeadModel.FindModel("conclusion-memo", ref ModelBuf, false))
              {
                string ConclusionText = ((MvModelUnit.TStrMd)ModelBuf).Value;
                if (ParentModel.FindModel("conclusion-memo", ref ModelBuf, false))
                  ((MvModelUnit.TStrMd)ModelBuf).Value = ConclusionText;
              }
              // A flag is copied only when both the old field and the renamed target exist. If
              // either lookup fails, the parent flag keeps its current value. CheckModel and
              // CheckModel2 are reused for the letter flag below.
              if (HeadModel.FindModel("add-to-pm-conclusion", ref CheckModel, false)
                && ParentModel.FindModel("add-to-pm-concl", ref CheckModel2, false))
                ((MvModelUnit.TBoolMd)CheckModel2).Value = ((MvModelUnit.TBoolMd)CheckModel).Value;
              if (HeadModel.FindModel("add-to-letter-conclusion", ref CheckModel, false)
                && ParentModel.FindModel("add-to-letter-concl", ref CheckModel2, false))
                ((MvModelUnit.TBoolMd)CheckModel2).Value = ((MvModelUnit.TBoolMd)CheckModel).Value;
            }
          }
          // The old form data is removed from its owner whether or not any value was copied, so
          // fields under other names are dropped with it.
          MvModelUnit.ModelNode Models;
          Models = HeadModel.Owner;
          Models.RemoveModel(HeadModel);
        }
      }
    }

    /// <summary>
    /// Reshapes the bookkeeping principles form into the common layout, one lettered section at a
    /// time. Old memo fields are renamed to the new ids, most renamed fields are cleared, and each
    /// section gets an add-to-pm and an add-to-letter flag that start as false. Text from the old
    /// consolidation and other principles fields is kept: it is appended to the conclusion text
    /// under a heading before those fields are cleared. Nothing happens when the form data is not
    /// found.
    /// </summary>
    internal void BookkeepingPrinciplesSveToCommon()
    {
      MvModelUnit.TStrMd SveConsText;
      MvModelUnit.TStrMd ConclusionText;
      string Buf;
      MvNavigationTreeUnit.TItemMd Md;
      MvModelUnit.ModelNode _BookkeepingPrincipalsFormModel;
      // Only the form data from this lookup is used; the tree node output is ignored.
      FindTreeNodeAndFormMd("{E7D3D0EE-29C1-4F19-BF0B-0D88F78507D2}", out Md, out _BookkeepingPrincipalsFormModel);

      if ((object)_BookkeepingPrincipalsFormModel != null)
      {
        // A. Eqvivalent model Special Bookkeeping Principles in Common:
        Buf = ((MvModelUnit.TStrMd)_BookkeepingPrincipalsFormModel.FindModel("punctualtext-memo", false)).Value;
        // The old punctual text is saved in Buf first, because the renamed field is cleared next
        // and the text comes back as the new accounting-issues field. Example: punctualtext-memo
        // holding X ends as an empty accounting-and-valuation-principles plus accounting-issues
        // holding X.
        _BookkeepingPrincipalsFormModel.RenameChildModelId("punctualtext-memo", "accounting-and-valuation-principles");
        ((MvModelUnit.TStrMd)_BookkeepingPrincipalsFormModel.FindModel("accounting-and-valuation-principles", false)).Value = String.Empty;

        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-pm-accounting-and-valuation-principles", false, true), false);

        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-letter-accounting-and-valuation-principles", false, true), false);

        // B. Eqvivalent model Special Bookkeeping Questions in Common:
        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("accounting-issues", Buf), false);

        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-pm-accounting-issues", false, true), false);

        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-letter-accounting-issues", false, true), false);

        // C. Konsolideringsprinciper (text)
        SveConsText = (MvModelUnit.TStrMd)_BookkeepingPrincipalsFormModel.FindModel("consolidation-principlestext-memo", false);

        // * Summering
        ConclusionText = (MvModelUnit.TStrMd)_BookkeepingPrincipalsFormModel.FindModel("conclusiontext-memo", false);
        // The consolidation text is appended to the conclusion only when it is non-empty, under
        // its own heading and with CRLF breaks. Example: conclusion A and consolidation B give A,
        // CRLF, Koncernredovisningsprinciper:, CRLF, B. ConclusionText holds the model object
        // itself, so it still works after the later rename of its id.
        if (SveConsText.Value != String.Empty)
          ConclusionText.Value = ConclusionText.Value + "\r\n" + "Koncernredovisningsprinciper:" + "\r\n" + SveConsText.Value;

        // * Skapa model
        SveConsText.Value = String.Empty;
        // The field is cleared before it is renamed, so related-parties starts empty. The old
        // consolidation text survives only inside the conclusion.
        _BookkeepingPrincipalsFormModel.RenameChildModelId("consolidation-principlestext-memo", "related-parties");
        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-pm-related-parties", false, true), false);

        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-letter-related-parties", false, true), false);

        // D. Övrigt (text)
        Buf = ((MvModelUnit.TStrMd)_BookkeepingPrincipalsFormModel.FindModel("other-principlestext-memo", false)).Value;

        // * Skapa modell
        _BookkeepingPrincipalsFormModel.RenameChildModelId("other-principlestext-memo", "accounting-estimates");

        //Üres legyen.
        ((MvModelUnit.TStrMd)_BookkeepingPrincipalsFormModel.FindModel("accounting-estimates", false)).Value = String.Empty;

        // * Summering
        if (!String.IsNullOrEmpty(Buf))
          ConclusionText.Value = ConclusionText.Value + "\r\n" + "Övriga principer:" + "\r\n" + Buf;

        // The other principles text was captured in Buf and the renamed accounting-estimates field
        // was cleared, so that text also lives on only in the conclusion. These are the section's
        // flags.
        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-pm-accounting-estimates", false, true), false);

        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-letter-accounting-estimates", false, true), false);

        // E. Ovanliga transaktioner med "närstående"
        _BookkeepingPrincipalsFormModel.DeleteModelIfExists("accounttext-memo", false); // * Om den gamla modellen finns, radera den.
        // The old accounttext-memo is deleted if present, and unusual-transactions is created
        // empty. Whatever the old field held is not carried over.
        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("unusual-transactions", String.Empty), false);

        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-pm-unusual-transactions", false, true), false);

        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-letter-unusual-transactions", false, true), false);

        // F. Skatt
        _BookkeepingPrincipalsFormModel.RenameChildModelId("fiscaltext-memo", "tax-issues");
        // The tax section keeps its text through the rename and then gets its pair of flags.
        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-pm-tax-issues", false, true), false);

        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-letter-tax-issues", false, true), false);

        // G. MervärdesSkatt
        _BookkeepingPrincipalsFormModel.RenameChildModelId("chargetext-memo", "charge-issues");
        // The charge section, like the tax section, keeps its text.
        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-pm-charge-issues", false, true), false);

        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-letter-charge-issues", false, true), false);

        // H. Granskningen
        _BookkeepingPrincipalsFormModel.RenameChildModelId("audittext-memo", "audit-related-challenges");
        // The audit section also keeps its text through the rename.
        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-pm-audit-related-challenges", false, true), false);

        _BookkeepingPrincipalsFormModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-letter-audit-related-challenges", false, true), false);

        // Summering
        _BookkeepingPrincipalsFormModel.RenameChildModelId("conclusiontext-memo", "conclusion");
        _BookkeepingPrincipalsFormModel.RenameChildModelId("add-to-pm-conclusion", "add-to-pm-conclusion");
        _BookkeepingPrincipalsFormModel.RenameChildModelId("add-to-letter-conclusion", "add-to-letter-conclusion");
      }
    }

    /// <summary>
    /// Reorganises the strategy area. Two child nodes move from the node whose form data is
    /// RiskModel to the front of the node that From2013_3_TO_2013_4 builds as AuditStrategy. Text
    /// from two evaluation forms is merged into RiskModel, and the inherred-risk field is folded
    /// into risk. The two evaluation nodes are then removed from the tree. From2013_3_TO_2013_4
    /// calls this after it has rebuilt that node, so the moved nodes land in the new one.
    /// </summary>
    internal void HandleAuditstrategi()
    {
      int Count;
      MvModelUnit.ModelNode Md;
      MvNavigationTreeUnit.TItemMd ParentMd;
      MvNavigationTreeUnit.TItemMd NewMd;
      MvModelUnit.ModelNode TempModel;

      var _with10 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      // This overload searches from the storage itself, not from a tree model.
      ParentMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", _with10);
      NewMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", _with10);
      for (Count = 0; Count <= ParentMd.ModelCount() - 1; Count++)
      {
        Md = (MvNavigationTreeUnit.TItemMd)ParentMd.GetModel(Count);
        if (Md.Id == "{B0DA4CEF-39B3-461C-9EF4-00C3BE63ECEA}")
        {
          // A move is done as a streaming copy: the copy is inserted at index 0 of the target,
          // then the original is deleted. The break is required, because the delete shifts later
          // children down and changes ModelCount. Only the first match moves.
          TempModel = MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.TObjectHelper.ClassType(_with10.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel, Md, String.Empty);

          NewMd.InsertModel(0, TempModel, true);
          ParentMd.DeleteModel(Count, true);
          break;
        }
      }

      // Both nodes are looked up again for the second move. Because each move inserts at index 0,
      // the node moved second ends up first, ahead of the node moved in the first loop.
      ParentMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", _with10);
      NewMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", _with10);

      for (Count = 0; Count <= ParentMd.ModelCount() - 1; Count++)
      {
        Md = (MvNavigationTreeUnit.TItemMd)ParentMd.GetModel(Count);
        if (Md.Id == "{1F8D8DDC-75CA-486B-A282-29B9365AAD6F}")
        {
          TempModel = MvModelUnit.TModelManager.DuplicateByStreaming(Elrevia.Delphi.TObjectHelper.ClassType(_with10.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel, Md, String.Empty);

          NewMd.InsertModel(0, TempModel, true);
          ParentMd.DeleteModel(Count, true);
          break;
        }
      }

      MvModelUnit.ModelNode RiskModel;
      MvModelUnit.ModelNode EvalModel;
      MvNavigationTreeUnit.TItemMd NodeMd;

      // RiskModel is the form data of the node the moves came from. NodeMd is discarded, and
      // EvalModel is reused for a second form below.
      FindTreeNodeAndFormMd("{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", out NodeMd, out RiskModel);
      FindTreeNodeAndFormMd("{9DA805FB-29A8-47E2-83C7-5B894F5D75E8}", out NodeMd, out EvalModel);
      if ((object)EvalModel != null && (object)RiskModel != null)
      {
        // If annotations already has text, the emphasis text is appended after a blank line.
        // Otherwise it replaces the empty value. Example: A plus B gives A, CRLF, CRLF, B; empty
        // plus B gives B.
        if (((MvModelUnit.TStrMd)RiskModel.FindModel("annotations", false)).Value != String.Empty)
          ((MvModelUnit.TStrMd)RiskModel.FindModel("annotations", false)).Value = ((MvModelUnit.TStrMd)RiskModel.FindModel("annotations", false)).Value + "\r\n" + "\r\n" + EvalModel.FindModel("evaluation-emphasis-text", false).ValueAsString();
        else
          ((MvModelUnit.TStrMd)RiskModel.FindModel("annotations", false)).Value = EvalModel.FindModel("evaluation-emphasis-text", false).ValueAsString();
      }

      // Unlike annotations, evaluation is overwritten with the second form's descript value, not
      // appended to. It is skipped when either form data is missing.
      FindTreeNodeAndFormMd("{52DACA35-8497-4F36-9C97-FAACC9A08946}", out NodeMd, out EvalModel);
      if ((object)EvalModel != null && (object)RiskModel != null)
        ((MvModelUnit.TStrMd)RiskModel.FindModel("evaluation", false)).Value = EvalModel.FindModel("descript", false).ValueAsString();

      // The inherred-risk value must be read into risk before its field is removed, because after
      // the removal FindModel no longer finds it.
      if ((object)RiskModel != null)
      {
        ((MvModelUnit.TStrMd)RiskModel.FindModel("risk", false)).Value = RiskModel.FindModel("inherred-risk-on-annual-report", false).ValueAsString();
        RiskModel.RemoveModel(RiskModel.FindModel("inherred-risk-on-annual-report", false));
      }

      // The two evaluation nodes are removed only after their text has been copied above.
      RemoveTreeNodeAndFormMd("{9DA805FB-29A8-47E2-83C7-5B894F5D75E8}");
      RemoveTreeNodeAndFormMd("{52DACA35-8497-4F36-9C97-FAACC9A08946}");
    }

    /// <summary>
    /// When TestOfInternalControls is false, turns show-details off on every routine description
    /// child that is a process but not the IT process. Children of other types, and processes
    /// without a show-details field, are skipped. It is paired with
    /// SetModelOnTestOfInternalControlsOnRoutineDescription, which does the opposite for true.
    /// From2013_3_TO_2013_4 calls both with the same value, so only one of them changes anything.
    /// </summary>
    internal void VerifyTestOfInternalControlsOnRoutineDescription(bool TestOfInternalControls)
    {
      var _with15 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
      MvModelUnit.ModelNode ThisModel2 = null;

      if (TestOfInternalControls == false)
      {
        MvModelUnit.ModelNode RoutineDescriptionModel;

        // The routine descriptions are read from a fixed absolute address. A file without that
        // model is left unchanged.
        RoutineDescriptionModel = _with15.ModelManager.GetModelWithAddress("/root/years[1]/routine-description");
        if ((object)RoutineDescriptionModel != null)
        {
          for (int Count = 0; Count <= RoutineDescriptionModel.ModelCount() - 1; Count++)
          {
            // Only TMvRoutineDescription_Model children are checked. The is and as test the same
            // type, so ThisModel is never null on the next line.
            if (RoutineDescriptionModel.GetModel(Count) is MvRoutineDescriptionUnit.TMvRoutineDescription_Model)
            {
              var ThisModel = RoutineDescriptionModel.GetModel(Count) as MvRoutineDescriptionUnit.TMvRoutineDescription_Model;
              // The && chain short-circuits, so FindModel runs only for process children. When it
              // succeeds, ThisModel2 holds that child's show-details field.
              if ((ThisModel.IsProcess()) && (!ThisModel.IsItProcess()) && ThisModel.FindModel("show-details", ref ThisModel2, false))
                ((MvModelUnit.TBoolMd)ThisModel2).Value = false;
            }
          }
        }
      }
    }

    /// <summary>
    /// Mirror of the method above. When TestOfInternalControls is true, it sets show-details to
    /// true on the same set of process children.
    /// </summary>
    internal void SetModelOnTestOfInternalControlsOnRoutineDescription(bool TestOfInternalControls)
    {
      var _with16 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
      MvModelUnit.ModelNode ThisModel2 = null;

      if (TestOfInternalControls == true)
      {
        MvModelUnit.ModelNode RoutineDescriptionModel;

        RoutineDescriptionModel = _with16.ModelManager.GetModelWithAddress("/root/years[1]/routine-description");
        if ((object)RoutineDescriptionModel != null)
        {
          for (int Count = 0; Count <= RoutineDescriptionModel.ModelCount() - 1; Count++)
          {
            if (RoutineDescriptionModel.GetModel(Count) is MvRoutineDescriptionUnit.TMvRoutineDescription_Model)
            {
              var ThisModel = RoutineDescriptionModel.GetModel(Count) as MvRoutineDescriptionUnit.TMvRoutineDescription_Model;
              // Same conditions as in the false case, so both methods touch exactly the same
              // children.
              if ((ThisModel.IsProcess()) && (!ThisModel.IsItProcess()) && ThisModel.FindModel("show-details", ref ThisModel2, false))
                ((MvModelUnit.TBoolMd)ThisModel2).Value = true;
            }
          }
        }
      }
    }

    /// <summary>
    /// Reloads the documentation guide for the switch from RS rules to ISA. The guide's tree node
    /// is found by its form class. The question list is loaded from the file path derived from the
    /// model's class. The top panel help text is set from the customer override message for the
    /// node's guide text number. ConvertFinancialYear calls this before it stores ISA as the law
    /// type.
    /// </summary>
    internal void UpdateDocumentationGuideFromRsToIsa()
    {
      var _with17 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      MvNavigationTreeUnit.TMvFormItemMd TreeMd;
      // The node is identified by the class name of the guide model rather than by a GUID.
      TreeMd = MvNavigationTreeUnit.TMvFormItemMd.FindFormItemMd(MvNavigationTreeUnit.TMvFormItemMd.FormItemHandle.Instance, MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance), _with17.GetTreeModel(true));
      if ((object)TreeMd != null)
      {
        AuditFormMdUnit.TAuditFormMd FormModel;
        FormModel = (AuditFormMdUnit.TAuditFormMd)TreeMd.GetAuditFormMd();
        if ((object)FormModel != null)
        {
          MvDocumentationGuideUnit.TMvDocumentationGuideModel DocGuideModel;
          // The form data is cast directly to the documentation guide model; a form of another
          // type would throw here.
          DocGuideModel = (MvDocumentationGuideUnit.TMvDocumentationGuideModel)FormModel;
          DocGuideModel.LoadQuestionList(MvDocumentationGuideUnit.TMvDocumentationGuideModel.QuestionFilePath(Elrevia.Delphi.TObjectHelper.ClassType(DocGuideModel) as MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef));
          TopPanelFrameUnit.TTopPanel_Frame.SetHelpText(TopPanelFrameUnit.TTopPanel_Frame.TopPanelKind.Basic, DocGuideModel, CustMsgUnit.TCustomerOverrideMsg.GetMsg(CustMsgUnit.TCustomerOverrideMsg.CustomerOverrideMsgClassRef.GuideTextMessage, TreeMd.GuideTextNumber));
        }
      }
    }

    /// <summary>
    /// Rearranges the analysis area; From2019_1_TO_2019_3 calls this. One node is detached and
    /// reinserted directly after another node within that node's owner. A new analysis head item
    /// with an import control is added under the head node that AddConclutionIntoRoutineHeadModel
    /// also uses. A third node is then moved into that head node at index 1.
    /// </summary>
    internal void CreateNewAnalysisMd()
    {
      var _with18 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
      MvNavigationTreeUnit.TItemMd ModelMd;
      MvNavigationTreeUnit.TItemMd ParentMd;
      MvNavigationTreeUnit.TItemMd HeadMd;
      MvNavigationTreeUnit.TItemMd AnalysisMd;

      ModelMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{470771ED-C640-4FB8-A3CE-0DEFDF94D026}", _with18);
      if ((object)ModelMd != null)
      {
        // ExtractModel detaches the node without deleting it, so the same object can be reinserted
        // below.
        ModelMd.Owner.ExtractModel(ModelMd);
        ParentMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{28E899DD-7883-40D9-BA88-32A768CEE3C3}", _with18);
        if ((object)ParentMd != null)
        {
          // The index is read after the extraction, so it already reflects the removal. Example:
          // if the owner holds the moved node at 2 and the anchor at 5, extraction shifts the
          // anchor to 4, and the node is reinserted at 5, directly after it.
          int ParentPos = ParentMd.Owner.IndexOf(ParentMd);
          ParentMd.Owner.InsertModel(ParentPos + 1, ModelMd, true);
        }
      }

      HeadMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{F246568A-C8F4-4662-B8A2-058A6333EEBC}", _with18);
      if ((object)HeadMd != null)
      {
        // The import control is attached to the item that AddAnalysisHeadItemMd returns.
        AnalysisMd = CountrySpecificSveUnit.TSveCountrySpecific.AddAnalysisHeadItemMd(HeadMd, true);
        CountrySpecificSveUnit.TSveCountrySpecific.AddImportControlToItemMd(AnalysisMd);
      }

      // This search uses GetTreeModel(true), while the other lookups in this method pass the
      // storage. The move needs both this node and the head node found above.
      ModelMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{4EBE44A8-E938-433C-9069-1461104F8648}", _with18.GetTreeModel(true));
      if ((object)ModelMd != null && (object)HeadMd != null)
      {
        ModelMd.Owner.ExtractModel(ModelMd);
        HeadMd.InsertModel(1, ModelMd, true);
      }
    }

    // 2011.2
    internal void From2011_1_TO_2011_2(VersionUnit.TBuildVersion FileVersion)
    {
      // Renames the report-to-workpaper entries under one tree node, and renames the matching
      // workpaper category, to the strategy wording. The workpaper loop sits inside the node
      // check, so categories are renamed only when that node exists.
      var _with19 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{91DE5657-34EC-4FED-B58B-2AD009266CC8}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "From2011_1_TO_2011_2 START");

      int Count;
      MvNavigationTreeUnit.TItemMd ParentMd;
      ParentMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{F041CBAF-0562-4B44-A833-99707A6D053A}", _with19);

      if ((object)ParentMd != null)
      {
        // Only children of type TReportToWp are renamed; other children keep their caption.
        for (Count = 0; Count <= ParentMd.ModelCount() - 1; Count++)
        {
          // Rename caption on "Rapport till arbetspapper" until "Övergripande revisionsstrategi"
          if (ParentMd.GetModel(Count) is MvNavigationTreeUnit.TReportToWp)
            ((MvNavigationTreeUnit.TReportToWp)ParentMd.GetModel(Count)).Caption = "Övergripande revisionsstrategi";
        }

        // The workpaper count comes from the manager cast to TMEPModelManager.
        for (Count = 0; Count <= ((CYVEVIAModelManagerUnit.TMEPModelManager)_with19.WpModelManager).ModelsCount - 1; Count++)
        {
          var WpAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(_with19.WpModelManager.get_Models(Count));

          // SameText ignores case, so any capitalisation of the old category matches.
          if (Elrevia.Vcl.Units.SysUtils.SameText(WpAttribute.Category, "Övergripande revisionsplan")) WpAttribute.Category = "Övergripande revisionsstrategi";
        }
      }

      LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{817BF554-7C75-4598-8991-BD6155B835C6}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "From2011_1_TO_2011_2 END");
    }

    // 2011.3
    internal void From2011_2_TO_2011_3(VersionUnit.TBuildVersion FileVersion)
    {
      // The only work in this range is removing the old materiality and risk planning models
      // through RemoveAllOld_EvalOfMaterialityAndRisk, between a start and an end log line.
      LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{65B7688A-6449-4157-BD60-0634314D3825}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "From2011_2_TO_2011_3 START");

      RemoveAllOld_EvalOfMaterialityAndRisk();

      LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{F862C806-5CA3-4AF4-9B9D-E786D58E3713}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "From2011_2_TO_2011_3 END");
    }

    // 2012.1
    internal void From2011_3_TO_2012_1(VersionUnit.TBuildVersion FileVersion)
    {
      // Adds two flags to the audit report form, with the-board defaulting to true. Then deletes
      // every workpaper tied to a financial year with index 2 or higher.
      LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{9951FDCD-F957-4926-875F-2FAA5647124C}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "From2011_3_TO_2012_1 START");

      int Count;
      WordProcessorModelUnit.TWordProcessorModel WPModel;
      AuditWpAttributeUnit.TAuditWpAttribute WPAttribute;
      var _with23 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      // 1)
      var Model = AuditReportSveDocumentUnit.TMvAuditReportSveModel.GetAuditReportModel(AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup, _with23, CompDataUnit.TCompData.MakeYearsStr(1), AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.HardCodedFormId());
      // The flags are added only when the audit report model for the current year exists. Existing
      // flags keep their values.
      if ((object)Model != null)
      {
        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("the-board", true, true),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("articles-of-association-contain-dividends", false, true),/*Skip If Exists*/ true);
      }

      // Delete WPs connected to next year
      for (Count = ((CYVEVIAModelManagerUnit.TMEPModelManager)_with23.WpModelManager).ModelsCount - 1; Count >= 0; Count--)
      {
        // The loop runs from the last workpaper down because DeleteModel shrinks the list. Going
        // up would skip the entry that slides into a deleted slot.
        WPModel = _with23.WpModelManager.get_Models(Count);
        WPAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(WPModel);
        // Example: workpapers tied to year index 0 or 1 stay, and those at index 2 or more are
        // deleted. Workpapers not tied to a financial year stay whatever their index.
        if ((WPAttribute.IsConnectedToFinancialYear) && (WPAttribute.FinancialYearIndex >= 2))
          _with23.WpModelManager.DeleteModel(WPModel.Identifier);
      }

      LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{8496AA88-D565-4775-A816-AE0302F72E48}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "From2011_3_TO_2012_1 END");
    }

    /// <summary>
    /// Runs for files older than 2012.3. Adds use-apta-dlg and overall-work-materiality to the
    /// materiality model, then renames three tree nodes.
    /// </summary>
    internal void From2012_2_TO_2013_1(VersionUnit.TBuildVersion FileVersion)
    {
      var _with25 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      // 1)
      MvModelUnit.ModelNode TempModel;
      TempModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetMaterialityNumberModel(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.CompanyDescriptionKeys.Instance, _with25, CompDataUnit.TCompData.MakeYearsStr(1));
      if ((object)TempModel != null)
      {
        // Whether the isa-key-on-plan model exists, not its value, decides the branch. If it
        // exists, overall-work-materiality starts from the limit-balance-sheet-item value. If not,
        // the field is created with no value passed in. Skip-if-exists keeps any field already
        // present.
        if ((object)((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress("/root/years[1]/company-description/MaterialityNumber/isa-key-on-plan") != null)
        {
          TempModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("use-apta-dlg", false, true),/*Skip If Exists*/ true);

          TempModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TFloatMd("overall-work-materiality", TempModel.FindModel("limit-balance-sheet-item", false).ValueAsFloat()),/*Skip If Exists*/ true);
        }
        else
        {
          // * ISA-key is not chosen -> do not save old value (limit-balance-sheet-item",  0 );
          TempModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("use-apta-dlg", false, true),/*Skip If Exists*/ true);

          TempModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TFloatMd("overall-work-materiality"),/*Skip If Exists*/ true);
        }
      }

      // 2) Rename
      MvNavigationTreeUnit.TItemMd NodeMd;
      // Each caption change runs only when its node exists; missing nodes are skipped silently.
      NodeMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", _with25);
      if ((object)NodeMd != null)
      {
        NodeMd.Caption = "Förståelse av företaget och dess miljö/Sammanfattning";
      }

      NodeMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{47C89EBB-FB43-4A85-A64D-19DF881451E9}", _with25);
      if ((object)NodeMd != null)
      {
        NodeMd.Caption = "Riskbedömning";
      }

      NodeMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{F0F1C5A9-59CB-4C54-A9EA-7E0C3E7BC686}", _with25);
      if ((object)NodeMd != null)
      {
        NodeMd.Caption = "Riskhantering";
      }
    }

    /// <summary>
    /// The largest step, run for files older than 2013.4. It removes two options and applies the
    /// internal-controls choice to routine descriptions. It corrects a stored option value and
    /// replaces one node with a new form node under another group. It adds fields to several forms,
    /// moves text between fields, calls the routine and strategy helpers, merges IT process texts,
    /// rebuilds the new node's children in a fixed order, and adds qualified opinion blocks. The
    /// order matters: HandleAuditstrategi must see the new node.
    /// </summary>
    internal void From2013_3_TO_2013_4(VersionUnit.TBuildVersion FileVersion)
    {
      var _with26 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      MvModelUnit.ModelNode AnalysisModel;
      Remove_doUseSpecialRisk();

      int Count;
      int i;
      MvNavigationTreeUnit.TItemMd ThisTreeMd;
      string Buf;

      // The removed option value is handed to both routine description methods. One acts on true
      // and the other on false.
      bool lVar83 = Remove_doTestOfInternalControls();
      SetModelOnTestOfInternalControlsOnRoutineDescription(lVar83);
      VerifyTestOfInternalControlsOnRoutineDescription(lVar83);

      // A missing field gives null, and the check below skips the correction.
      var _withFF = (MvModelUnit.TStrMd)MvUtilsUnit.TMvUtil.GetModel(_with26, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc");
      // Only the exact misspelt value is corrected; any other value is kept.
      if ((object)_withFF != null && _withFF.Value == "limeted")
        _withFF.Value = "limited";

      // Lägg ihop "Granskningsstrategi" och "Sammanfattning riskbedömning"
      ThisTreeMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", _with26);
      // The new form node gets the same GUID as the node it replaces. Later lookups by that GUID,
      // in this method and in later steps, therefore find the replacement. The documentation
      // helper's result is what is kept.
      var AuditStrategy = CountrySpecificBaseUnit.TBaseCountrySpecific.SetSmallDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)MvStartPlanningHeadUnit.TMvStartPlanningHeadModel.StartPlanningHeadKind.bzb), "head", "Inledande handlingar", 1463, "{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", true, false, MvNavigationTreeUnit.TItemType.itItemNodes, true, MvNavigationTreeUnit.TVisible.vsNotSet), true); // Tree-Guid

      // The manager's class is read once and reused for every streaming copy in this method.
      var ManagerClass = Elrevia.Delphi.TObjectHelper.ClassType(_with26.ModelManager) as MvModelUnit.TModelManager.DuplicatedModel;

      // The children are copied, not moved. Each one is duplicated by streaming into the new node,
      // and the originals go away with the old node in RemoveForm.
      Count = ThisTreeMd.ModelCount();
      for (i = 0; i < Count; i++)
      {
        AnalysisModel = (MvNavigationTreeUnit.TItemMd)ThisTreeMd.GetModel(i);
        var Model2 = MvModelUnit.TModelManager.DuplicateByStreaming(ManagerClass, AnalysisModel, String.Empty);
        AuditStrategy.AddModel(Model2, true);
      }

      // The old node is removed before the new one is inserted. RemoveForm deletes every child of
      // the group with a matching id, so if the new node, with its shared GUID, were already in
      // the group, it would be deleted too.
      RemoveForm("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", "{47C89EBB-FB43-4A85-A64D-19DF881451E9}");

      MvNavigationTreeUnit.TItemMd RiskMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{47C89EBB-FB43-4A85-A64D-19DF881451E9}", _with26);
      // Index 0 puts the replacement first among the group's children.
      RiskMd.InsertModel(0, (MvModelUnit.ModelNode)AuditStrategy, true);

      ConvertSmallDocToAmountDoc(AppStorageUnit);

      // Update keyRatio Comapny Description
      var CompModel = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetCompanyDescriptionModel(_with26, "/root/years[1]/", "KeyRatio");
      // Four date fields are added to the key ratio company description. Skip-if-exists keeps
      // dates that are already stored.
      if ((object)CompModel != null)
      {
        CompModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TDateMd("date1"),/*Skip If Exists*/ true);
        CompModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TDateMd("date2"),/*Skip If Exists*/ true);
        CompModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TDateMd("date3"),/*Skip If Exists*/ true);
        CompModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TDateMd("date4"),/*Skip If Exists*/ true);
      }

      // Add text model into SummaryReview model
      var SummModel = MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummaryModel(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.Instance, _with26, "/root/years[1]/", "Summary Review");
      // Three of the new summary review texts use the field's default value; the three last-year
      // texts start empty.
      if ((object)SummModel != null)
      {
        SummModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("meeting-notes"),/*Skip If Exists*/ true);
        SummModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("changesandupdates-memo"),/*Skip If Exists*/ true);
        SummModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("changes-memo"),/*Skip If Exists*/ true);

        SummModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("meeting-notes-last-year", String.Empty),/*Skip If Exists*/ true);
        SummModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("summary-last-year", String.Empty),/*Skip If Exists*/ true);
        SummModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("conclusionofrisk-memo-last-year", String.Empty),/*Skip If Exists*/ true);
      }

      // add model into PlanningSummary
      var PlSumModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel((MvPlanningUnit.TMvPlanningModel.PlanningKind)MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.bvo, _with26, "/root/years[1]/", "Summary");
      // Four empty planning summary texts are added, except where a field of that name already
      // exists.
      if ((object)PlSumModel != null)
      {
        PlSumModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("evaluation", String.Empty),/*Skip If Exists*/ true);

        PlSumModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("selection", String.Empty),/*Skip If Exists*/ true);

        PlSumModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("risk", String.Empty),/*Skip If Exists*/ true);

        PlSumModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("budget", String.Empty),/*Skip If Exists*/ true);
      }

      // Convert PlanningEvents'internalControlText
      var EVModel = MvPlanningUnit.TMvPlanningModel.GetPlanningModel((MvPlanningUnit.TMvPlanningModel.PlanningKind)MvPlanningUnit.TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.bvi, _with26, "/root/years[1]/", MvPlanningUnit.TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.bvi.HardCodedFormId());
      // The own-text check makes this a one-time conversion. Once own-text exists, the block is
      // skipped, so a rerun does not touch the moved text.
      if ((object)EVModel != null && (object)EVModel.GetModelWithAddress("own-text") == null)
      {
        // The old text is read before its field is removed and becomes the initial value of
        // own-text. editnotes is added as true.
        Buf = EVModel.GetModelWithAddress("significant-event-text").ValueAsString();
        EVModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("own-text", Buf),/*Skip If Exists*/ true);

        EVModel.RemoveModel(EVModel.GetModelWithAddress("significant-event-text"));
        EVModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("editnotes", true, true),/*Skip If Exists*/ true);
      }

      // * Flytta Bokföringsprinciper Gamla model till Särskilda bokfprinciper
      BookkeepingPrinciplesSveToCommon();

      // * Move BudgetModels
      MoveBudgetIntoAssignment("{BACDD4CF-6423-47AA-BC33-7DA8F431D501}", "{1C502C59-9E13-4772-B21E-6ABC3D5642B6}");

      // * Add Conclusion in RoutineHeaders
      AddConclutionIntoRoutineHeadModel();

      // Move RoutineValue -> Conclusion
      MoveRoutineDataFrom_Consider_Into_Head();
      // The following helpers continue the conversion in this order, after the routine head data
      // has been moved.
      AccountClaimHandle();

      AddAccountClaimInInherentRiskList_2_03();
      AddTextToTreeNode("{0580AE39-CAE4-43B6-95F3-1881D3869481}", " rullande 12 månader");
      // Runs after the strategy node has been rebuilt. The two nodes it moves are inserted at the
      // front of the new node, before the rebuild below reorders everything.
      HandleAuditstrategi();

      // ITProcessText update.
      var ITModel = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionModel(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, _with26, "/root/years[1]/", "IT-PROCESS");
      // IT process texts are merged in two stages. The walk-through text is appended to the
      // description and cleared. Then the test plan and test conclusion texts are appended into
      // the now empty walk-through. Example: description D, walk-through W, test plan T and
      // conclusion C end as description D, blank line, W and walk-through T, blank line, C.
      if ((object)ITModel != null)
      {
        MvModelUnit.ModelNode DescModel;
        MvModelUnit.ModelNode WalkThrModel;
        MvModelUnit.ModelNode TestPlanModel;

        DescModel = ITModel.GetModelWithAddress("descriptiontext-memo");
        WalkThrModel = ITModel.GetModelWithAddress("walk-through-text");
        if ((object)WalkThrModel != null)
        {
          // An empty description is replaced rather than prefixed with blank lines.
          if (DescModel.ValueAsString() != String.Empty)
            ((MvModelUnit.TStrMd)DescModel).Value = DescModel.ValueAsString() + "\r\n" + "\r\n" + WalkThrModel.ValueAsString();
          else
            ((MvModelUnit.TStrMd)DescModel).Value = WalkThrModel.ValueAsString();
          ((MvModelUnit.TStrMd)WalkThrModel).Value = String.Empty;
        }

        // The assignment inside the condition stores the found field in TestPlanModel, which is
        // reused for the conclusion text below.
        if (((TestPlanModel = ITModel.GetModelWithAddress("test-plan-ic")) != null))
        {
          if (WalkThrModel.ValueAsString() != String.Empty)
            ((MvModelUnit.TStrMd)WalkThrModel).Value = WalkThrModel.ValueAsString() + "\r\n" + "\r\n" + TestPlanModel.ValueAsString();
          else
            ((MvModelUnit.TStrMd)WalkThrModel).Value = TestPlanModel.ValueAsString();
        }

        if (((TestPlanModel = ITModel.GetModelWithAddress("conclusion-of-tests")) != null))
        {
          if (WalkThrModel.ValueAsString() != String.Empty)
            ((MvModelUnit.TStrMd)WalkThrModel).Value = WalkThrModel.ValueAsString() + "\r\n" + "\r\n" + TestPlanModel.ValueAsString();
          else
            ((MvModelUnit.TStrMd)WalkThrModel).Value = TestPlanModel.ValueAsString();
        }
      }

      // Final layout of the strategy node. Seven nodes, each found by GUID, are copied first, then
      // placed at indices 0 to 6 after all current children are deleted. The copies must be made
      // before the deletion, because some of them, such as the two moved by HandleAuditstrategi,
      // are children of this node and are removed by DeleteModel.
      ThisTreeMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", _with26);
      var AggModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{BC1CB0A8-9176-4381-8D65-E533C2D0F3BC}", _with26);
      var AggSem = MvModelUnit.TModelManager.DuplicateByStreaming(ManagerClass, (MvModelUnit.ModelNode)AggModel, String.Empty);
      var InNoModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{CF8BFC09-0844-4994-BEE4-6962B0746F80}", _with26);
      var InNoSem = MvModelUnit.TModelManager.DuplicateByStreaming(ManagerClass, (MvModelUnit.ModelNode)InNoModel, String.Empty);
      var BelModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{84B17F1E-6D0A-4957-BECA-D8B5918C9F29}", _with26);
      var BelSem = MvModelUnit.TModelManager.DuplicateByStreaming(ManagerClass, (MvModelUnit.ModelNode)BelModel, String.Empty);
      var SelModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{1F8D8DDC-75CA-486B-A282-29B9365AAD6F}", _with26);
      var SelSem = MvModelUnit.TModelManager.DuplicateByStreaming(ManagerClass, (MvModelUnit.ModelNode)SelModel, String.Empty);
      var KonModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{B0DA4CEF-39B3-461C-9EF4-00C3BE63ECEA}", _with26);
      var KonSem = MvModelUnit.TModelManager.DuplicateByStreaming(ManagerClass, (MvModelUnit.ModelNode)KonModel, String.Empty);
      var OisModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{F7B9D5FA-213C-4AD6-8854-ACAD5C177AE0}", _with26);
      var OisSem = MvModelUnit.TModelManager.DuplicateByStreaming(ManagerClass, (MvModelUnit.ModelNode)OisModel, String.Empty);
      var ProModel = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{96DB7CD1-B733-4A5C-A12A-F240C2ABB34A}", _with26);
      var ProSem = MvModelUnit.TModelManager.DuplicateByStreaming(ManagerClass, (MvModelUnit.ModelNode)ProModel, String.Empty);

      // Count is captured before deleting. Index 0 is deleted each time because every delete
      // shifts the rest down.
      Count = ThisTreeMd.ModelCount();
      for (i = 0; i < Count; i++)
      {
        if ((object)ThisTreeMd.GetModel(0) != null)
          ThisTreeMd.DeleteModel(0, true);
      }
      // Inserting at increasing indices gives exactly the listed order, with the first copy at the
      // top.
      ThisTreeMd.InsertModel(0, AggSem, true);
      ThisTreeMd.InsertModel(1, InNoSem, true);
      ThisTreeMd.InsertModel(2, BelSem, true);
      ThisTreeMd.InsertModel(3, SelSem, true);
      ThisTreeMd.InsertModel(4, KonSem, true);
      ThisTreeMd.InsertModel(5, OisSem, true);
      ThisTreeMd.InsertModel(6, ProSem, true);
      MvModelUnit.ModelNode Md;
      // The address is /root/years[1]/, then the audit report group string, the form id and
      // qualified-opininion. Four pairs of use-block flag and text block, m17 to m20, are added
      // there.
      Md = MvUtilsUnit.TMvUtil.GetModel(_with26, String.Concat(new string[] { "/root/years[1]/", AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.GroupString(), "/", AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.HardCodedFormId(), "/", "qualified-opininion" }));

      if ((object)Md != null)
      {
        Md.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("m17-use-block", false, true),/*Skip If Exists*/ true);

        Md.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("m17-textblock", String.Empty),/*Skip If Exists*/ true);

        Md.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("m18-use-block", false, true),/*Skip If Exists*/ true);

        Md.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("m18-textblock", String.Empty),/*Skip If Exists*/ true);

        Md.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("m19-use-block", false, true),/*Skip If Exists*/ true);

        Md.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("m19-textblock", String.Empty),/*Skip If Exists*/ true);

        Md.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("m20-use-block", false, true),/*Skip If Exists*/ true);

        Md.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("m20-textblock", String.Empty),/*Skip If Exists*/ true);
      }
    }

    /// <summary>
    /// Runs only for files newer than 2013.3 and older than 2013.6. When the key ratio term T51
    /// exists, the default key ratios are reloaded and the engine is flagged to recalculate when an
    /// update is needed. Otherwise nothing changes.
    /// </summary>
    internal void From2013_4_TO_2013_6(VersionUnit.TBuildVersion FileVersion)
    {
      var _with27 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      if ((object)_with27.KeyRatioManager.GetTermModel("T51") != null)
      {
        _with27.KeyRatioManager.LoadDefaultKeyRatio(true, -1);
        _with27.KeyRatioManager.KeyRatioEngineModel().CalculateOn_UpdateNeeded = true;
      }
    }

    /// <summary>
    /// Adds a new item node at index 6 under one parent, marks another node as shown at all three
    /// documentation levels, and adds user-input to the qualified opinion form.
    /// </summary>
    internal void From2013_6_TO_2014_1(VersionUnit.TBuildVersion FileVersion)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)this.AppStorageUnit;

      MvNavigationTreeUnit.TItemMd ThisParentNode = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{0DCC9C22-BDC8-414E-A0D3-A23A77A092BC}", _with1);
      if ((object)ThisParentNode != null)
      {
        // The new node is passed through SetAmountOfDocumentation with the minimal, limited and
        // full levels combined, and that result is what gets inserted.
        ThisParentNode.InsertModel(6, CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation
          , new MvNavigationTreeUnit.TItemMd("Pärmetiketter", "{D3E9DD89-A7C4-421D-A916-44356E984158}", true, false, false, MvNavigationTreeUnit.TVisible.vsNotSet)
          , MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull), true);
      }

      // The node keeps its place; only its documentation set is replaced with all three levels.
      MvNavigationTreeUnit.TItemMd SummaryNode = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{1F8D8DDC-75CA-486B-A282-29B9365AAD6F}", _with1);
      if ((object)SummaryNode != null)
      {
        SummaryNode.AmountOfDocumentation = MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull;
      }

      // add model into AuditReport
      MvModelUnit.ModelNode AuditModel = MvUtilsUnit.TMvUtil.GetModel(_with1, String.Concat(new string[] { "/root/years[1]/", AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.GroupString(), "/", AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.HardCodedFormId(), "/", "qualified-opininion" }));
      if ((object)AuditModel != null)
      {
        AuditModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("user-input", String.Empty),/*Skip If Exists*/ true);
      }
    }

    /// <summary>
    /// Replaces three command nodes with new command node objects and converts the stored import
    /// checksum. Each node is replaced in place: a new command node with the same GUID is built,
    /// the old node's extender list is swapped into it, and the old node is deleted and the new one
    /// inserted at the same index. The non-signable setting and the own report option are applied
    /// last.
    /// </summary>
    internal void FromWIN32_2014_1_TO_NET_2015_1(VersionUnit.TBuildVersion FileVersion)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      // Start
      LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{1846A44C-97AE-44E5-99EE-740F0B3BA7C7}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "FromWIN32_2014_1_TO_NET_2015_1 START");

      MvNavigationTreeUnit.TItemMd ThisItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{0BE86A1B-AD4C-484B-8367-87D37CB92DD9}", _with1);
      MvNavigationTreeUnit.TItemMd ItemMd;
      MvNavigationTreeUnit.TItemMd OwnerNode;
      int ThisNodeIndex;
      if ((object)ThisItemMd != null)
      {
        ItemMd = CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,
          new MvNavigationTreeUnit.TCommandItemMd("ShowAccountBalanceView", "Saldobalans", MvNavigationTreeUnit.TItemType.itCommand, "{0BE86A1B-AD4C-484B-8367-87D37CB92DD9}", false, false, false),
          MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
        // The extender swap happens while the old node still exists, before DeleteModel.
        ThisItemMd.SwapExtenderList(ItemMd);
        OwnerNode = (MvNavigationTreeUnit.TItemMd)ThisItemMd.Owner;
        // Keeping the index preserves sibling order. Example: a node at index 2 is deleted and its
        // replacement is inserted at 2, so the siblings before and after are unchanged.
        ThisNodeIndex = OwnerNode.FindIndex(ThisItemMd.Id);
        OwnerNode.DeleteModel(ThisNodeIndex, true);
        OwnerNode.InsertModel(ThisNodeIndex, ItemMd, true);
      }

      ThisItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C49DA2CE-2719-4155-B19A-8022D9DB08DA}", _with1);
      if ((object)ThisItemMd != null)
      {
        ItemMd = CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,
          new MvNavigationTreeUnit.TCommandItemMd("ShowAccountRowManagerView", "Avsnittsindelning", MvNavigationTreeUnit.TItemType.itCommand, "{C49DA2CE-2719-4155-B19A-8022D9DB08DA}", false, false, true),
          MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
        ThisItemMd.SwapExtenderList(ItemMd);
        OwnerNode = (MvNavigationTreeUnit.TItemMd)ThisItemMd.Owner;
        ThisNodeIndex = OwnerNode.FindIndex(ThisItemMd.Id);
        OwnerNode.DeleteModel(ThisNodeIndex, true);
        OwnerNode.InsertModel(ThisNodeIndex, ItemMd, true);
      }

      ThisItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{1F8F47EE-4F3B-4762-B8E0-6B08EC3698B9}", _with1);
      if ((object)ThisItemMd != null)
      {
        ItemMd = CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,
          new MvNavigationTreeUnit.TCommandItemMd("ShowAuditReportCommand", "Revisionsberättelse", MvNavigationTreeUnit.TItemType.itMeny, "{1F8F47EE-4F3B-4762-B8E0-6B08EC3698B9}", false, false, false),
          MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
        ThisItemMd.SwapExtenderList(ItemMd);
        OwnerNode = (MvNavigationTreeUnit.TItemMd)ThisItemMd.Owner;
        ThisNodeIndex = OwnerNode.FindIndex(ThisItemMd.Id);
        OwnerNode.DeleteModel(ThisNodeIndex, true);
        OwnerNode.InsertModel(ThisNodeIndex, ItemMd, true);
      }

      // The checksum is converted with the Win32 CRC conversion only when one is stored; an empty
      // value stays empty.
      string CheckSum = CompDataUnit.TCompData.GetFileImport_CheckSum(_with1);
      if (!String.IsNullOrEmpty(CheckSum))
      {
        CompDataUnit.TCompData.SetFileImport_CheckSum(_with1, Cyvevia.Security.Crc32.Win32CrcConversion(CheckSum));
      }

      // End
      LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{8D679469-3171-4169-AFB0-27B3A2BA2F53}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "FromWIN32_2014_1_TO_NET_2015_1 END");

      // Upgrade korrigálása
      ThisItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C49DA2CE-2719-4155-B19A-8022D9DB08DA}", _with1);
      // The lookup just before this finds the replacement inserted above, since it has the same
      // GUID, so the setting lands on the new command node.
      ThisItemMd.Signable = false;

      UpdateOwnReportOption();
    }

    /// <summary>
    /// Adds a link label list with one label under the money-laundering model; the label holds a
    /// caption, a link id and a hint. Each level is fetched again by its full address after being
    /// added, and its children are added to the fetched node. Nothing happens when the
    /// money-laundering model is absent.
    /// </summary>
    internal void From2015_2_TO_2015_3(VersionUnit.TBuildVersion FileVersion)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)this.AppStorageUnit;

      MvModelUnit.ModelNode model;
      model = _with1.ModelManager.GetModelWithAddress("/root/years[1]/money-laundering");
      if ((object)model != null)
      {
        model.AddModel(new MvModelUnit.ModelNode("jump-http-label-list"), true);
        MvModelUnit.ModelNode md1;
        MvModelUnit.ModelNode md2;
        md1 = _with1.ModelManager.GetModelWithAddress("/root/years[1]/money-laundering/jump-http-label-list");
        md1.AddModel(new MvModelUnit.ModelNode("jump-http-label"), true);
        md2 = _with1.ModelManager.GetModelWithAddress("/root/years[1]/money-laundering/jump-http-label-list/jump-http-label");
        md2.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("jump-http-label-caption", "Penningtvätt: EtikU 11 och Checklista för kundkännedom enl penningtvättslagen. (Länk till FAR)"), true);
        md2.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("jump-http-label-linkid", "https://www.far.se/du-i-din-yrkesroll/etiska-regler/"), true);
        md2.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("jump-http-label-hint", "https://www.far.se/du-i-din-yrkesroll/etiska-regler/"), true);
      }
    }

    /// <summary>
    /// Three helper calls make up this step: the user control handler model, the password column in
    /// the assignment grid, and bookmark removal on the storage.
    /// </summary>
    internal void From2015_4_TO_2016_1(VersionUnit.TBuildVersion FileVersion)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)this.AppStorageUnit;

      InsertUserControlHandlerModel();

      AddPasswordColumnInAssignmentGrid();

      RemoveBookmarks(_with1);
    }

    /// <summary>
    /// Adds four fields to the audit report form, then removes duplicated account claims. The
    /// year-end flag is true when the end-of-financial-year text sorts before the fixed cutoff
    /// string in ordinal order. That works as a date comparison only when both use the same
    /// zero-padded year-month-day layout. law defaults to K3, and the other-info pair starts off
    /// and empty.
    /// </summary>
    internal void From2016_1_TO_2017_1(VersionUnit.TBuildVersion FileVersion)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)this.AppStorageUnit;

      AuditReportSveDocumentUnit.TMvAuditReportSveModel Model;

      Model = AuditReportSveDocumentUnit.TMvAuditReportSveModel.GetAuditReportModel(AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup, _with1, CompDataUnit.TCompData.MakeYearsStr(1), AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.HardCodedFormId());
      if ((object)Model != null)
      {
        MvModelUnit.TBoolMd BoolModel;
        MvModelUnit.TStrMd StrModel;
        BoolModel = new MvModelUnit.TBoolMd("financial-year-end-before_2016_12_31", String.CompareOrdinal(CompDataUnit.TCompData.GetEndFinancialYear(_with1, 1), "2016-12-31") < 0, true);
        Model.AddModel((MvModelUnit.ModelNode)BoolModel, true);

        StrModel = new MvModelUnit.TStrMd("law", "K3");
        Model.AddModel((MvModelUnit.ModelNode)StrModel, true);

        BoolModel = new MvModelUnit.TBoolMd("use-other-info", false, true);
        Model.AddModel((MvModelUnit.ModelNode)BoolModel, true);

        StrModel = new MvModelUnit.TStrMd("other-info", String.Empty);
        Model.AddModel((MvModelUnit.ModelNode)StrModel, true);
      }

      this.RemoveDuplicatedAccountClaims();
    }

    /// <summary>
    /// Adds the web-reference flag to the audit report form, and six more pairs of use-block flag
    /// and text block, m21 to m26, to the qualified opinion form. These sit next to the m17 to m20
    /// pairs from From2013_3_TO_2013_4.
    /// </summary>
    internal void From2017_1_TO_2017_2(VersionUnit.TBuildVersion FileVersion)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)this.AppStorageUnit;

      AuditReportSveDocumentUnit.TMvAuditReportSveModel AuditReportModel;
      AuditReportModel = AuditReportSveDocumentUnit.TMvAuditReportSveModel.GetAuditReportModel(AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup, _with1, CompDataUnit.TCompData.MakeYearsStr(1), AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.HardCodedFormId());
      if ((object)AuditReportModel != null)
        AuditReportModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("web-reference", false, true), true);

      MvModelUnit.ModelNode Model;
      Model = MvUtilsUnit.TMvUtil.GetModel(_with1, String.Concat(new string[] { "/root/years[1]/", AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.GroupString(), "/", AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.HardCodedFormId(), "/", "qualified-opininion" }));

      if ((object)Model != null)
      {
        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("m21-use-block", false, true),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("m21-textblock", String.Empty),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("m22-use-block", false, true),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("m22-textblock", String.Empty),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("m23-use-block", false, true),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("m23-textblock", String.Empty),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("m24-use-block", false, true),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("m24-textblock", String.Empty),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("m25-use-block", false, true),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("m25-textblock", String.Empty),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("m26-use-block", false, true),/*Skip If Exists*/ true);

        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("m26-textblock", String.Empty),/*Skip If Exists*/ true);
      }
    }

    /// <summary>
    /// Adds the special legal requirements text and its pm/letter flags to the bookkeeping
    /// principles form laid out by BookkeepingPrinciplesSveToCommon. Then sets three node captions.
    /// </summary>
    internal void From2017_2_TO_2017_3(VersionUnit.TBuildVersion FileVersion)
    {
      // Update "Särskilda bokföringsprinciper"
      MvNavigationTreeUnit.TItemMd Node;
      MvModelUnit.ModelNode Model;
      FindTreeNodeAndFormMd("{E7D3D0EE-29C1-4F19-BF0B-0D88F78507D2}", out Node, out Model);
      // The field additions need the form data. The caption changes below need only the tree node
      // from each lookup.
      if ((object)Model != null)
      {
        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("special-legal-requirements", string.Empty), false);
        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-pm-special-legal-requirements", false, true), false);
        Model.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("add-to-letter-special-legal-requirements", false, true), false);
      }

      // Rename caption "Noter Fullversion"
      FindTreeNodeAndFormMd("{CF7EB761-0FE7-4C20-B07E-03087E0F50AF}", out Node, out Model);
      if ((object)Node != null)
      {
        Node.Caption = "Noter";
      }

      // Rename caption "Ställda säkerheter och eventualförpliktelser"
      FindTreeNodeAndFormMd("{C5777221-AC6D-4574-8B53-B9F3E10BC049}", out Node, out Model);
      if ((object)Node != null)
      {
        Node.Caption = "Ställda säkerheter och Eventualförpliktelser";
      }

      // Rename caption "Kassaflödes"
      FindTreeNodeAndFormMd("{8A9D47A1-9A1B-4D02-BAF1-022F106304B5}", out Node, out Model);
      if ((object)Node != null)
      {
        Node.Caption = "Kassaflödesanalys";
      }
    }

    /// <summary>
    /// Adds import tracking fields and a note checklist list, converts key ratios, and re-applies
    /// three captions. It then introduces post 13E as a workpaper node, an audit post with nine
    /// steps and a row manager entry. The storage is carried in a SveAuditStorageRef struct so the
    /// static helpers can take it by ref.
    /// </summary>
    internal void From2017_4_TO_2017_8(VersionUnit.TBuildVersion FileVersion)
    {
      // A default struct filled on the next line; the helpers only read its AuditStorageUnit.
      var Self = default(SveAuditStorageRef);

      Self.AuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      MvAuditStepModelsUnit.TStepMd StepMd;
      MvModelUnit.ModelNode NoteMd;

      // Add decision about closingaccouns-data-file-import
      MvModelUnit.ModelNode FdMd = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(
          MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, Self.AuditStorageUnit, "/root/years[1]/");
      if ((object)FdMd != null)
      {
        // Import tracking fields start unset: a false flag, date values of 0 and an empty file
        // name.
        FdMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("closing-acc_rowmanager-file-import-executedbybk", false, true), /*Skip If Exists*/ true);
        FdMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TDateMd("closing-acc-rowmanager-date-of-file-import-dateedit", 0), true);
        FdMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TDateMd("closing-acc-accmanager-date-of-file-import-dateedit", 0), true);
        FdMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TDateMd("closing-acc-fundamentaldata-date-of-file-import-dateedit", 0), true);
        FdMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("closing-acc-file-name-edit", String.Empty), true);
      }

      // Add list of notes to Note - "MultipleChecklist" for Small
      NoteMd = Self.AuditStorageUnit.ModelManager.GetModelWithAddress("/root/years[1]/note");
      MvModelUnit.ModelNode Model2;
      MvModelUnit.ModelNode ListMd;
      if ((object)NoteMd != null)
      {
        // Each field is added only when FindModel does not find it, in addition to the
        // skip-if-exists argument.
        if ((object)NoteMd.FindModel("use-multiple-checklist", false) == null) NoteMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("use-multiple-checklist", true, true),/*Skip If Exists*/ true);

        if ((object)NoteMd.FindModel("multiplechecklistfilename", false) == null) NoteMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("multiplechecklistfilename", String.Empty),/*Skip If Exists*/ true);

        // An empty checklist file name falls back to Note; a stored name is kept.
        if (String.IsNullOrEmpty(((MvModelUnit.TStrMd)NoteMd.FindModel("multiplechecklistfilename", false)).Value)) ((MvModelUnit.TStrMd)NoteMd.FindModel("multiplechecklistfilename", false)).Value = "Note";

        NoteMd.AddModel(new MvModelUnit.ModelNode("multichecklist-list"),/*Skip If Exists*/ true);

        ListMd = Self.AuditStorageUnit.ModelManager.GetModelWithAddress("/root/years[1]/note/multichecklist-list");
        // Skip-if-exists passes over only the same object, so both new items are added and
        // GetModel(1) finds the second.
        ListMd.AddModel(new MvModelUnit.ModelNode("checklist-item"),/*Skip If Exists*/ true);

        ListMd.AddModel(new MvModelUnit.ModelNode("checklist-item"),/*Skip If Exists*/ true);

        // The first item is set up as selected and the second as not selected.
        Model2 = ListMd.GetModel(0);
        Model2.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("item-caption", "Noter K2-företag"),/*Skip If Exists*/ true);

        Model2.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("xcl-name", "Note-small"),/*Skip If Exists*/ true);

        Model2.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("item-selected", true, true),/*Skip If Exists*/ true);

        Model2 = ListMd.GetModel(1);
        Model2.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("item-caption", "Tilläggsupplysningar (gamla ÅRL)"),/*Skip If Exists*/ true);

        Model2.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("xcl-name", "Note"),/*Skip If Exists*/ true);

        Model2.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("item-selected", false, true),/*Skip If Exists*/ true);
      }

      // ConvertKeyRatios adds the new key ratios, converts every row, splits R5.1 intervals and
      // deletes the old ratios, in that order.
      ConvertKeyRatios(this, ref Self);

      // Rename caption 
      MvNavigationTreeUnit.TItemMd NodeMd;
      MvModelUnit.ModelNode _BookkeepingPrincipalsFormModel;
      FindTreeNodeAndFormMd("{CF7EB761-0FE7-4C20-B07E-03087E0F50AF}", out NodeMd, out _BookkeepingPrincipalsFormModel);
      // These are the same captions as in From2017_2_TO_2017_3, written here only when they
      // differ. Files older than 2017.3 run both steps and get the same result.
      if ((object)NodeMd != null && NodeMd.Caption != "Noter")
      {
        NodeMd.Caption = "Noter";
      }

      // Rename caption 
      FindTreeNodeAndFormMd("{C5777221-AC6D-4574-8B53-B9F3E10BC049}", out NodeMd, out _BookkeepingPrincipalsFormModel);
      if ((object)NodeMd != null && NodeMd.Caption != "Ställda säkerheter och Eventualförpliktelser")
      {
        NodeMd.Caption = "Ställda säkerheter och Eventualförpliktelser";
      }

      // Rename caption 
      FindTreeNodeAndFormMd("{8A9D47A1-9A1B-4D02-BAF1-022F106304B5}", out NodeMd, out _BookkeepingPrincipalsFormModel);
      if ((object)NodeMd != null && NodeMd.Caption != "Kassaflödesanalys")
      {
        NodeMd.Caption = "Kassaflödesanalys";
      }

      FindTreeNodeAndFormMd("{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}", out NodeMd, out _BookkeepingPrincipalsFormModel);

      var ParentNode = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{6C4973A8-ADAE-4FD8-964C-B96B674229D6}", Self.AuditStorageUnit);
      // The new workpaper node for post 13E is inserted at index 5 of the parent, visible at all
      // three documentation levels. It is skipped when the parent is missing.
      if ((object)ParentNode != null)
        ParentNode.InsertModel(5, CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,
      new MvNavigationTreeUnit.TWorkpaperItemMd("13E",
                ReTypes.TMvWorkPaperKind.PermanentFile, -1,
                "{3EA9D4CC-C321-4D6D-A33E-B263D7C11F45}", false, MvNavigationTreeUnit.TItemType.itCommand,
                true), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull), true);

      // The post list for year index 1. The post and its steps are added only when the list
      // exists.
      MvModelUnit.ModelNode AuditProcList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Self.AuditStorageUnit, 1);
      if ((object)AuditProcList != null)
      {
        MvAuditStepModelsUnit.TPostMd Post;
        Post = new MvAuditStepModelsUnit.TPostMd("13E", String.Empty, "p1");
        // InsertAuditPost puts the post at index 5, refreshes its account claim list and makes
        // sure it has an audit-step-list before any step is added.
        InsertAuditPost(ref Self, 5, AuditProcList, Post);

        // Each step is appended to post 13E's step list with one when entry, w1 or w2.
        // AddAuditStep would add both entries for w1w2.
        StepMd = new MvAuditStepModelsUnit.TStepMd("{82095499-8E84-49BB-AEA9-2723F2DDC345}", String.Empty, "Stäm av mot specifikation", "Inhämta specifikation av balansposten. Kontrollsummera och stäm av mot huvudbok och belopp i årsredovisningen.", MvAuditStepModelsUnit.TActiveStages.Stage2, "d1", "t2", "o", false, false, false);
        AddAuditStep(ref Self, "13E", StepMd, "w2");

        StepMd = new MvAuditStepModelsUnit.TStepMd("{054EA273-E6D7-4C3C-966C-210BF9AD4D4E}", String.Empty, "Rimlighetsbedöm mot tidigare år", "Inhämta specifikation av balansposten. Kontrollsummera och stäm av mot huvudbok och belopp i årsredovisningen.", MvAuditStepModelsUnit.TActiveStages.Stage2, "d1", "t2", "o", false, false, false);
        AddAuditStep(ref Self, "13E", StepMd, "w2");

        StepMd = new MvAuditStepModelsUnit.TStepMd("{8AB08110-55EC-4D63-8FDF-504489FE8676}", String.Empty, "Innehav", "Rimlighetsbedöm posten genom jämförelse mot föregående år. Följ upp och kommentera större avvikelser. Vid ovanliga relationer - bedöm om något tyder på att det föreligger oegentligheter.", MvAuditStepModelsUnit.TActiveStages.Stage2, "d4", "t2", "o", false, false, false);
        AddAuditStep(ref Self, "13E", StepMd, "w2");

        StepMd = new MvAuditStepModelsUnit.TStepMd("{B2C054BB-D756-4062-BA0D-BB4258A18FD5}", String.Empty, "Analysera årets förändring", "(Löp) Stäm av och kommentera årets förändring av ägarintressen i övriga företag. Följ upp formalia. OBS! Ev förändrad klassificering.", MvAuditStepModelsUnit.TActiveStages.Stage2, "d1", "t2", "m", false, false, false);
        AddAuditStep(ref Self, "13E", StepMd, "w1");

        StepMd = new MvAuditStepModelsUnit.TStepMd("{FF18513B-8812-45AD-A5E3-34B2995DE99A}", String.Empty, "Aktieinventering", "(Löp) Kontrollinventera aktieinnehavet. Finns fysiska aktiebrev för \"ägarintresseföretag\" och förvaras dessa i så fall på betryggande sätt?", MvAuditStepModelsUnit.TActiveStages.Stage2, "d1,d2", "t2", "m", false, false, false);
        AddAuditStep(ref Self, "13E", StepMd, "w1");

        StepMd = new MvAuditStepModelsUnit.TStepMd("{B6F191F8-DEF4-4D95-890A-AA94F0FBD9E4}", String.Empty, "Beslutade investeringar", "Finns samtliga beslutade investeringar i aktier med i bokslutet? Läs styrelseprotokoll etc.", MvAuditStepModelsUnit.TActiveStages.Stage2, "d4", "t2", "o", false, false, false);
        AddAuditStep(ref Self, "13E", StepMd, "w2");

        StepMd = new MvAuditStepModelsUnit.TStepMd("{B941EF97-CA12-4708-9AAD-B507449B31CD}", String.Empty, "Kontrollera bokfört värde. Nedskrivningsbehov?", "Bedöm värdering och eventuellt nedskrivningsbehov (ÅRL 4 kap 5 § 1 st). Kontrollera att värdering och nedskrivningsprövning skett i enlighet med valt K-regelverk. Nedskrivning av finansiella tillgångar får ske även om värdenedgången ej kan antas vara bestående (ÅRL 4 kap 5 § 2 st).", MvAuditStepModelsUnit.TActiveStages.Stage2, "d5", "t2", "o", false, false, false);
        AddAuditStep(ref Self, "13E", StepMd, "w2");

        StepMd = new MvAuditStepModelsUnit.TStepMd("{9DECBF18-35A1-4C49-BAB0-9E38BFD58E45}", String.Empty, "Återföring av nedskrivning", "Återföring av nedskrivning (ÅRL 4 kap 5 § 3 st). Kontrollera att företaget har bedömt behovet av en eventuell återföring av nedskrivning och att återföring skett i enlighet med valt K-regelverk.", MvAuditStepModelsUnit.TActiveStages.Stage2, "d5", "t2", "m", false, false, false);
        AddAuditStep(ref Self, "13E", StepMd, "w2");

        StepMd = new MvAuditStepModelsUnit.TStepMd("{C2AE9772-DC44-48B4-A9CF-4C1CA52A8DDD}", String.Empty, "Uppskrivning (endast K3)", "Kontrollera eventuella uppskrivningar samt att uppskrivningsfonder redovisas på ett korrekt sätt (ÅRL 4 kap 6-8 §§). Är uppskrivningen rimlig?", MvAuditStepModelsUnit.TActiveStages.Stage2, "d5", "t2", "m", false, false, false);
        AddAuditStep(ref Self, "13E", StepMd, "w2");

        // After the steps are added, every account claim date of post 13E is reset to 0.
        ClearAccountClaimDates(ref Self, "13E");
      }

      // The row manager post is added only when missing, directly after 13D. If 13D is absent,
      // InsertPostInRowmanager adds nothing.
      if (!ExistPostInRowmanager(Self.AuditStorageUnit.BalanceSheetDataRowManager, "13E"))
        InsertPostInRowmanager(Self.AuditStorageUnit, Self.AuditStorageUnit.BalanceSheetDataRowManager, "13E", "Ägarintressen i övriga företag", "13D");
    }

    /// <summary>
    /// Adds the signing date to the audit report form, the import form text to fundamental data,
    /// and a large set of add-to-modified flags to forms found by GUID. AddBoolFieldsByGuid skips
    /// forms whose data is not found, so GUIDs absent from a file change nothing. Groups of forms
    /// that get the same flags are kept in arrays and handled by foreach loops.
    /// </summary>
    internal void From2018_1_TO_2018_2(VersionUnit.TBuildVersion FileVersion)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)this.AppStorageUnit;

      AuditReportSveDocumentUnit.TMvAuditReportSveModel AuditReportModel;

      AuditReportModel = AuditReportSveDocumentUnit.TMvAuditReportSveModel.GetAuditReportModel(AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup, _with1, CompDataUnit.TCompData.MakeYearsStr(1), AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.HardCodedFormId());
      if ((object)AuditReportModel != null)
      {
        // The signing date starts at value 0. From2018_2_TO_2018_3 later turns it into a text
        // field and removes it.
        AuditReportModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TDateMd("sign-date-input", 0), true);
      }

      MvModelUnit.ModelNode FdMd = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(
          MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, _with1, "/root/years[1]/");
      if ((object)FdMd != null)
      {
        FdMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("importform-of-acc-data", String.Empty), true);
      }

      AddBoolFieldsByGuid(this, "{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", "add-to-modified-conclusion");
      AddBoolFieldsByGuid(this, String.Empty, "add-to-modified-conclusion");
      AddBoolFieldsByGuid(this, "{BC1CB0A8-9176-4381-8D65-E533C2D0F3BC}", "add-description-to-modified", "add-note-to-modified");
      AddBoolFieldsByGuid(this, "{CF8BFC09-0844-4994-BEE4-6962B0746F80}", "add-to-modified");
      AddBoolFieldsByGuid(this, "{84B17F1E-6D0A-4957-BECA-D8B5918C9F29}", "add-to-modified-description");
      AddBoolFieldsByGuid(this, "{1F8D8DDC-75CA-486B-A282-29B9365AAD6F}", "add-to-modified", "add-to-modified2");
      AddBoolFieldsByGuid(this, "{B0DA4CEF-39B3-461C-9EF4-00C3BE63ECEA}", "add-to-modified");
      AddBoolFieldsByGuid(this, "{F7B9D5FA-213C-4AD6-8854-ACAD5C177AE0}", "add-to-modified", "add-to-modified2");
      AddBoolFieldsByGuid(this, "{96DB7CD1-B733-4A5C-A12A-F240C2ABB34A}", "add-to-modified");
      AddBoolFieldsByGuid(this, "{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", "add-to-modified-description");
      AddBoolFieldsByGuid(this, "{0FB35BC5-4C43-4266-8D42-7551D61B7961}", "add-to-modified-description", "add-to-modified-business", "add-to-modified-management");
      AddBoolFieldsByGuid(this, "{E1AE7843-CE7F-43B1-B47E-A0FF4DA0B26F}", "add-to-modified-special-interest", "add-to-modified-general-condition");

      // Every form in this list gets add-to-modified-description.
      string[] DescriptionForms = {
        "{28E899DD-7883-40D9-BA88-32A768CEE3C3}", "{04E23631-CF28-4328-890C-38ECE9D30CA4}", "{25346112-F9EC-482B-B59F-C930E9C354E4}",
        "{E6869588-7EA3-4416-97E8-48ED8387A099}", "{EC73C668-2649-45E2-8843-CB82CF6DF507}", "{F3C7C091-140A-4D95-8B42-644F3223C220}",
        "{5ADCA2FA-D9D3-4E04-A1D9-9F2DDF06FDB8}", "{E7F93E40-5F3A-48F9-AF17-6E64E0A85DC9}", "{4185EC06-4AEC-4B73-AD0F-5A582E73ECBA}",
        "{81956062-7436-4F4B-8B5E-0ADF811FB5A5}", "{5675914F-85C4-41E3-98EA-C8CD2D551242}" };
      foreach (string FormGuid in DescriptionForms)
        AddBoolFieldsByGuid(this, FormGuid, "add-to-modified-description");

      AddBoolFieldsByGuid(this, "{E7D3D0EE-29C1-4F19-BF0B-0D88F78507D2}",
        "add-to-modified-accounting-and-valuation-principles", "add-to-modified-special-legal-requirements", "add-to-modified-accounting-issues",
        "add-to-modified-related-parties", "add-to-modified-accounting-estimates", "add-to-modified-unusual-transactions",
        "add-to-modified-tax-issues", "add-to-modified-charge-issues", "add-to-modified-audit-related-challenges", "add-to-modified-conclusion");
      AddBoolFieldsByGuid(this, "{87A46439-2DE1-4F76-A7DD-438A9B53A601}", "add-to-modified-conclusion");
      AddBoolFieldsByGuid(this, "{7B18ABB3-4B8F-4DAB-9D04-852F23D11318}", "add-to-modified-description");
      AddBoolFieldsByGuid(this, "{0FE2733A-CE54-40C3-964C-3049C5222EE2}", "add-to-modified-other", "add-to-modified-conclusion");
      AddBoolFieldsByGuid(this, "{FA24AD49-1F97-4E86-A67C-C3BA173EB432}", "add-to-modified-conclusion");
      AddBoolFieldsByGuid(this, "{0B0012CD-7AA0-4229-BE89-C504D4CC6105}", "add-to-modified-conclusion");
      AddBoolFieldsByGuid(this, "{F246568A-C8F4-4662-B8A2-058A6333EEBC}", "add-to-modified-conclusion", "add-to-modified-concl");

      // Every form in this list gets add-to-modified-conclusion only.
      string[] ConclusionForms = {
        "{B6D95957-1371-4A6E-8EF5-833ADCE33FC9}", "{ACE7BD0C-A098-43BF-AAD9-453706349263}", "{BBFC27C6-7C3E-4AD0-A122-E31A8F46E19B}",
        "{72A5C5C8-4D98-461C-8309-68E74E373FC5}", "{137232C8-A4FF-431A-81B1-7A25F56015E2}", "{C6AA6E19-E639-490D-B8A4-B64568FAFE9C}",
        "{97588A67-7A27-4482-BC74-EEBDE72066C9}", "{B06352EC-82C4-46BB-B079-2904C5A9C494}" };
      foreach (string FormGuid in ConclusionForms)
        AddBoolFieldsByGuid(this, FormGuid, "add-to-modified-conclusion");

      AddBoolFieldsByGuid(this, "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", "add-to-modified-description");
      AddBoolFieldsByGuid(this, "{1C181141-0CB8-4353-AC32-A0C12C1D445D}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-description");

      // Every summary form in this list gets add-to-modified-summary and
      // add-to-modified-conclusion.
      string[] SummaryForms = {
        "{12E4A12E-2CDE-4246-BBD9-419040365A55}", "{5CB79374-9804-43BA-909F-BAE8E87384E9}", "{3B4EEE73-1C26-43BA-89B2-071FE27FEA2C}",
        "{03FA4367-BA01-410C-B166-407BDFBC821F}", "{47BBF228-B319-4014-9248-A97E3FE09D44}", "{3EA9D4CC-C321-4D6D-A33E-B263D7C11F45}",
        "{7B1E14DA-3B34-4122-87D6-982CEB1192DE}", "{A2043F28-2415-45ED-9865-8E9BF0DDE70B}", "{246CA1CB-4489-46C0-B9C5-7603E886D2CA}",
        "{67BA9988-ECD7-4243-9291-412A5E962911}", "{D7316AAC-8590-4A89-927F-31AB2E01392F}", "{AD6C0C15-99DF-4B5E-8C97-07123C0A04ED}",
        "{DEA34D82-12D4-434A-BE24-5493A72125BC}", "{B09B0F24-2326-429B-9427-91709B628458}", "{B06620E5-6B5C-41AC-9414-A5573DCA1035}",
        "{ED434CF7-BDF3-4217-B351-24160D7520A1}", "{1A5D3171-63F4-49E9-AFF7-26AF07C77A62}", "{654D109D-7CF6-4039-9D97-C7E54C434031}",
        "{9A8421FA-A492-458E-AA3D-90EB39AC60C7}", "{D9D72A2B-AF30-4471-BE28-A2A75301AECF}", "{5E583837-BA57-4037-9D31-A1536B46881A}",
        "{46886196-51CA-4715-A38E-1B9C7F22E544}", "{78AD7585-974A-4FD2-9458-C42E7F82F42D}", "{027EDBDC-04E1-400F-8489-8773462D9C30}",
        "{CB501E8E-EF1B-407A-9352-DBF406DC51B4}", "{4D76B59E-9C56-458C-AAF9-15FA13C19555}", "{A8CE38F5-C3BE-4C4A-9CE0-08D685B3E4DC}",
        "{8EECD8D1-0209-4AFC-9B0B-3AE4A0CE145F}", "{6F0B40EF-70D3-4FD7-99B9-F4890EDA3186}", "{C0D2DCF2-31BE-40DB-A689-B3A55E5CC4D9}",
        "{BF5D1892-7CDC-403D-825E-28300A862264}", "{C47F10A8-0BAC-4069-9727-D35B6F04EE14}", "{B7E9D8E4-2ED2-4F0D-9FEF-8F71FCD08694}",
        "{1072ACFA-D85E-4E3E-8677-E738B2D71FF9}", "{AC2A9867-1C6C-409A-AC87-C2C31487FCB5}", "{E0F61766-FBCD-47FD-9E29-C1C0ED62BAE1}",
        "{13C6FD23-15DE-4292-A627-625E8C29FC0E}" };
      foreach (string FormGuid in SummaryForms)
        AddBoolFieldsByGuid(this, FormGuid, "add-to-modified-summary", "add-to-modified-conclusion");

      AddBoolFieldsByGuid(this, "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}", "add-to-modified-description");

      // Every note form in this list gets the pm, letter and modified note flags, plus
      // add-to-modified-conclusion.
      string[] NoteForms = {
        "{62187BBA-D9D5-470A-A979-4405D263CCBA}", "{5CD1BE06-040C-4383-8DAD-689450CB8ABB}", "{A8BEE98D-3BFF-4F21-853E-502086E591C3}",
        "{4D3D1AEB-FFE6-4B0B-BDDE-0783E4ED8504}", "{27E11E41-4685-43A2-9F18-421870EE882B}", "{2AEF1150-8E0B-43DE-BA53-7E99141242DD}",
        "{597CFCA2-3C8C-469B-BE24-29CC16952328}", "{439CFDA2-BE9B-4734-BBC3-C550FAC88A70}", "{EAF239D4-173E-45AC-8F05-166FBA40150E}",
        "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}", "{396D5E57-5C0B-47BD-9D4B-664CCFF2A38B}", "{2D32F5B1-1201-499E-853C-95AA837362C5}",
        "{CF7EB761-0FE7-4C20-B07E-03087E0F50AF}", "{8A9D47A1-9A1B-4D02-BAF1-022F106304B5}", "{30812EDF-4B05-45B5-BE0F-B64EA67DCD80}",
        "{C5777221-AC6D-4574-8B53-B9F3E10BC049}" };
      foreach (string FormGuid in NoteForms)
        AddBoolFieldsByGuid(this, FormGuid, "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");

      AddBoolFieldsByGuid(this, "{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}", "add-to-modified-conclusion");
      AddBoolFieldsByGuid(this, "{15414AD5-3CD9-4C64-8AAF-7F7C43726413}", "add-to-modified-conclusion");
      AddBoolFieldsByGuid(this, "{4A20083F-2D6D-4C67-9AFA-5D7B8A0C850F}", "add-to-modified-description");
      AddBoolFieldsByGuid(this, "{E8E97DB5-22E0-43FA-AE92-185C780FE27B}", "add-to-modified-summary", "add-to-pm-conclusion2", "add-to-letter-conclusion2", "add-to-modified-conclusion2");
      AddBoolFieldsByGuid(this, "{445C7733-B13B-49FC-B6DA-447E7C66E8C3}", "add-to-pm-conclusion", "add-to-letter-conclusion", "add-to-modified-conclusion");
      AddBoolFieldsByGuid(this, "{B3B862F5-11DE-40A2-90F7-6F36BFF090DF}", "add-to-pm-note", "add-to-letter-note", "add-to-modified-note", "add-to-modified-conclusion");
      AddBoolFieldsByGuid(this, "{6115DF3C-361D-4757-8F3D-618AA9BA3209}", "add-to-modified-conclusion");

      // These forms get the conclusion and summary modified flags, the same pair as the last list
      // below.
      string[] ConclusionSummaryForms = {
        "{199A0586-C908-4856-957C-CABD65FBB25F}", "{EA38B791-BDA0-466B-96BD-2107810E512E}", "{1456CEB4-EA0F-4E5D-B630-083786CC7B14}",
        "{0580AE39-CAE4-43B6-95F3-1881D3869481}", "{4EBE44A8-E938-433C-9069-1461104F8648}" };
      foreach (string FormGuid in ConclusionSummaryForms)
        AddBoolFieldsByGuid(this, FormGuid, "add-to-modified-conclusion", "add-to-modified-summary");

      AddBoolFieldsByGuid(this, "{470771ED-C640-4FB8-A3CE-0DEFDF94D026}", "add-to-modified-conclusion");

      string[] LastConclusionSummaryForms = {
        "{FF7E1F28-5AB3-44BB-A0E0-EACAD0E5FC0C}", "{1C24E7D7-43D8-4634-9F1F-4B5F0E0F96AA}", "{7AFE6CCC-A1F2-42B8-AC1D-B4307DCBFB01}",
        "{F85D5605-2E95-47BF-82FE-ED53ACA6E600}" };
      foreach (string FormGuid in LastConclusionSummaryForms)
        AddBoolFieldsByGuid(this, FormGuid, "add-to-modified-conclusion", "add-to-modified-summary");
    }

    /// <summary>
    /// Replaces the stored signing date with a text version of it. sign-date-format is added with
    /// its default. sign-date-input-str is filled from the date when one is set and left empty
    /// otherwise. The old date field is then removed.
    /// </summary>
    internal void From2018_2_TO_2018_3(VersionUnit.TBuildVersion FileVersion)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)this.AppStorageUnit;

      AuditReportSveDocumentUnit.TMvAuditReportSveModel AuditReportModel;
      MvModelUnit.ModelNode TestMd;

      AuditReportModel = AuditReportSveDocumentUnit.TMvAuditReportSveModel.GetAuditReportModel(AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup, _with1, CompDataUnit.TCompData.MakeYearsStr(1), AuditReportSveDocumentUnit.TMvAuditReportSveModel.AuditReportContext.AuditReportLookup.HardCodedFormId());
      if ((object)AuditReportModel != null)
      {
        TestMd = AuditReportModel.FindModel("sign-date-input", false);
        AuditReportModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("sign-date-format", "den 1 januari 20xx"), true);
        if ((object)TestMd != null)
        {
          // The date is formatted with the Swedish long mask before the check, but the result is
          // stored only when the year is after 1900.
          string NewDate = CYVEVIADateUnit.TDateRules.GetInstance().ConvertDateToMask(((MvModelUnit.TDateMd)TestMd).Value, CYVEVIADateUnit.TDateRules.SwedishCharLength.Long);
          // Dates with a year of 1900 or earlier give an empty string instead of the formatted
          // text.
          if (((MvModelUnit.TDateMd)TestMd).Value.Year() > 1900)
            AuditReportModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("sign-date-input-str", NewDate), true);
          else
            AuditReportModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("sign-date-input-str", String.Empty), true);
        }
        else
        {
          AuditReportModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("sign-date-input-str", String.Empty), true);
        }
        // The old date field is removed after its value has been read.
        AuditReportModel.RemoveModel(TestMd);
      }
    }

    /// <summary>
    /// No changes for this range; FileNeedsConversion still calls it for files older than 2019.1.
    /// </summary>
    internal void From2018_3_TO_2019_1(VersionUnit.TBuildVersion FileVersion)
    {
    }

    /// <summary>
    /// Rebuilds the analysis area through CreateNewAnalysisMd, then adds a second street address
    /// field to fundamental data.
    /// </summary>
    internal void From2019_1_TO_2019_3(VersionUnit.TBuildVersion FileVersion)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)this.AppStorageUnit;

      MvModelUnit.ModelNode FdMd;

      // Update "Teman vid riskbedömning"
      CreateNewAnalysisMd();

      FdMd = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, _with1, "/root/years[1]/");
      if ((object)FdMd != null)
        FdMd.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("address-street-2-edit", String.Empty), true);
    }

    /// <summary>
    /// No changes for this range; FileNeedsConversion still calls it for files older than 2019.4.
    /// </summary>
    internal void From2019_3_TO_2019_4(VersionUnit.TBuildVersion FileVersion)
    {
    }

    /// <summary>
    /// Adds two grids to fundamental data: authorized signatories and real owners. It also adds
    /// three fields to the documentation guide, a title column to the assignment staff grid, and
    /// start and end date columns to the owners grid, then renames one tree node. New columns in
    /// existing grids get one empty cell per existing row, so every column keeps the same row
    /// count.
    /// </summary>
    internal void From2019_4_TO_2020_1(VersionUnit.TBuildVersion FileVersion)
    {
      MvModelUnit.TGridMd TempGrid;
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
      MvDocumentationGuideUnit.TMvDocumentationGuideModel DocGuideModel;
      MvModelUnit.ModelNode FundamentalDataModel = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, _with1, "/root/years[1]/");
      MvModelUnit.ModelNode AssignmentModel;
      string TempString;

      if ((object)FundamentalDataModel != null)
      {
        TempGrid = new MvModelUnit.TGridMd("authorizedsignatory");
        ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("name", (MvModelUnit.TFldMd)new MvModelUnit.TStrMd("", "")), true);
        ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("function", (MvModelUnit.TFldMd)new MvModelUnit.TStrMd("", "")), true);
        ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("startdate", (MvModelUnit.TFldMd)new MvModelUnit.TDateMd("startdate", 0)), true);
        ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("enddate", (MvModelUnit.TFldMd)new MvModelUnit.TDateMd("enddate", 0)), true);
        // The new grid gets one empty row before it is attached.
        TempGrid.AddRow();
        FundamentalDataModel.AddModel((MvModelUnit.ModelNode)TempGrid, true);

        // The two old signatory text fields are joined with a line break into one terms text.
        // Example: A and B give A, CRLF, B; if both are empty, the result is just the line break.
        TempString = MvUtilsUnit.TMvUtil.GetStrModelValue(FundamentalDataModel, "authorized-signatory-1-edit") + "\r\n" + MvUtilsUnit.TMvUtil.GetStrModelValue(FundamentalDataModel, "authorized-signatory-2-edit");
        FundamentalDataModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("termsauthorizedsignatory", TempString), /*Skip If Exists*/ true);

        TempGrid = new MvModelUnit.TGridMd("realowners");
        ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("id", (MvModelUnit.TFldMd)new MvModelUnit.TStrMd("", "")), true);
        ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("name", (MvModelUnit.TFldMd)new MvModelUnit.TStrMd("", "")), true);
        ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("ownership", (MvModelUnit.TFldMd)new MvModelUnit.TStrMd("", "")), true);
        ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("votingrights", (MvModelUnit.TFldMd)new MvModelUnit.TStrMd("", "")), true);
        ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("startdate", (MvModelUnit.TFldMd)new MvModelUnit.TDateMd("startdate", 0)), true);
        ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("enddate", (MvModelUnit.TFldMd)new MvModelUnit.TDateMd("enddate", 0)), true);
        // The real owners grid also starts with one empty row.
        TempGrid.AddRow();
        FundamentalDataModel.AddModel((MvModelUnit.ModelNode)TempGrid, true);
      }

      DocGuideModel = MvDocumentationGuideUnit.TMvDocumentationGuideModel.GetDocumentationGuideModel(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, _with1, "/root/years[1]/");
      if ((object)DocGuideModel != null)
      {
        DocGuideModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("assignement-type", ""), true);
        DocGuideModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("clientenvironment", ""), true);
        DocGuideModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("regulatory", ""), true);
      }

      DocGuideModel = MvDocumentationGuideUnit.TMvDocumentationGuideModel.GetDocumentationGuideModel(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, _with1, "/root/years[1]/");
      if ((object)DocGuideModel != null)
      {
        DocGuideModel.AddModel((MvModelUnit.ModelNode)new MvModelUnit.TBoolMd("clientenvironment", ""), true);
      }

      // The assignment form node is found through the assignment entry form info and its fixed
      // form id.
      MvNavigationTreeUnit.TMvFormItemMd AssignmentItemMd = _with1.AuditManager.FindTreeItemMd(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance, MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.HardCodedFormId());
      MvModelUnit.TColMd ColMd;
      MvModelUnit.TColMd EndColMd;
      int RowCount;
      int i;
      if ((object)AssignmentItemMd != null)
      {
        AssignmentModel = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(AssignmentItemMd);
        if ((object)AssignmentModel != null)
        {
          TempGrid = (MvModelUnit.TGridMd)AssignmentModel.GetModelWithAddress("assignmentstaff-model-endless");
          if ((object)TempGrid != null)
          {
            ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("titlevalue-position-strcombo", (MvModelUnit.TFldMd)new MvModelUnit.TStrMd("", "")), true);
            // The row count comes from the first-name-edit column, which holds one child per row,
            // and the new column gets that many empty cells. Example: three staff rows give three
            // empty title cells.
            ColMd = (MvModelUnit.TColMd)((MvModelUnit.ModelNode)TempGrid).GetModelWithAddress("first-name-edit");
            if ((object)ColMd != null)
            {
              RowCount = ((MvModelUnit.ModelNode)ColMd).ModelCount();
              ColMd = (MvModelUnit.TColMd)((MvModelUnit.ModelNode)TempGrid).GetModelWithAddress("titlevalue-position-strcombo");
              if ((object)ColMd != null)
              {
                for (i = 0; i <= RowCount - 1; i++)
                  ((MvModelUnit.ModelNode)ColMd).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TStrMd("titlevalue-position-strcombo", ""), true);
              }
            }
          }
        }
      }

      MvNavigationTreeUnit.TItemMd NodeMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{96DB7CD1-B733-4A5C-A12A-F240C2ABB34A}", _with1);
      if ((object)NodeMd != null)
      {
        NodeMd.Caption = "Væsentlige hændelser";
      }

      MvFundamentalDataUnit.TMvFundamentalDataModel FundamentalModel = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, _with1, "/root/years[1]/");
      if ((object)FundamentalModel != null)
      {
        TempGrid = (MvModelUnit.TGridMd)FundamentalModel.GetModelWithAddress("owners");
        if ((object)TempGrid != null)
        {
          ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("startdate", (MvModelUnit.TFldMd)new MvModelUnit.TDateMd("startdate", 0)), true);
          ((MvModelUnit.ModelNode)TempGrid).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TColMd("enddate", (MvModelUnit.TFldMd)new MvModelUnit.TDateMd("enddate", 0)), true);
          // Same pattern for the owners grid, with the name column giving the row count.
          ColMd = (MvModelUnit.TColMd)((MvModelUnit.ModelNode)TempGrid).GetModelWithAddress("name");
          if ((object)ColMd != null)
          {
            RowCount = ((MvModelUnit.ModelNode)ColMd).ModelCount();
            ColMd = (MvModelUnit.TColMd)((MvModelUnit.ModelNode)TempGrid).GetModelWithAddress("startdate");
            EndColMd = (MvModelUnit.TColMd)((MvModelUnit.ModelNode)TempGrid).GetModelWithAddress("enddate");
            if ((object)ColMd != null)
            {
              // Each row adds one start date cell and one end date cell. EndColMd is not checked
              // for null.
              for (i = 0; i <= RowCount - 1; i++)
              {
                ((MvModelUnit.ModelNode)ColMd).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TDateMd("startdate", 0), true);
                ((MvModelUnit.ModelNode)EndColMd).AddModel((MvModelUnit.ModelNode)new MvModelUnit.TDateMd("enddate", 0), true);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Adds a node for other auditor assignments at index 5 under one parent, with two Covid-19
    /// checklist children. The whole block runs only when no node with that GUID exists yet, so a
    /// rerun adds nothing.
    /// </summary>
    internal void From2020_1_TO_2020_5(VersionUnit.TBuildVersion FileVersion)
    {
      MvNavigationTreeUnit.TItemMd ModelMd;

      var _with19 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      // Covid-19
      ModelMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", _with19);
      if ((object)ModelMd == null)
      {
        MvNavigationTreeUnit.TItemMd ParentMd;
        ParentMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{F0F1C5A9-59CB-4C54-A9EA-7E0C3E7BC686}", _with19);
        ModelMd = CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)MvOtherInformationTopUnit.TMvOtherInformationTopModel.OtherInformationTopModelKeys.OtherInformationTopGroupKeys), "top", "Andra revisorsuppdrag", 1503, "{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", true, false, MvNavigationTreeUnit.TItemType.itItemNodes, true, MvNavigationTreeUnit.TVisible.vsNotSet), MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);
        ParentMd.InsertModel(5, ModelMd, true);

        // The child checklists get an empty documentation set, while their parent node gets all
        // three levels.
        ModelMd.AddModel((MvModelUnit.ModelNode)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.bsr), "covid19-review-adjustmentsupport", "Covid-19: Granskning särsk. ö.k. omställningsstöd", 0, "{B15D17A7-67A3-4C9D-A332-2EE8BD71781E}", false, false, MvNavigationTreeUnit.TItemType.itCommand, true, MvNavigationTreeUnit.TVisible.vsNotSet), default(MvNavigationTreeUnit.TAmountOfDocumentationSet)), true);
        ModelMd.AddModel((MvModelUnit.ModelNode)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.bsr), "covid19-audit-adjustmentsupport", "Covid-19: Revision omställningsstöd", 0, "{C8212870-7E88-47ED-B630-9409D1B79558}", false, false, MvNavigationTreeUnit.TItemType.itCommand, true, MvNavigationTreeUnit.TVisible.vsNotSet), default(MvNavigationTreeUnit.TAmountOfDocumentationSet)), true);
      }
    }

    // 2020.5 -> 2020.6
    internal void From2020_5_TO_2020_6(VersionUnit.TBuildVersion FileVersion)
    {
      // Shortens two checklist captions and, when it exists, adds two more checklists to the node
      // created in From2020_1_TO_2020_5.
      MvNavigationTreeUnit.TItemMd ModelMd;

      var _with19 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      // Covid-19
      ModelMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{B15D17A7-67A3-4C9D-A332-2EE8BD71781E}", _with19);
      if ((object)ModelMd != null)
        ModelMd.Caption = "Covid-19: Granskning särsk. ö.k. omst.stöd, mar-apr";

      ModelMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C8212870-7E88-47ED-B630-9409D1B79558}", _with19);
      if ((object)ModelMd != null)
        ModelMd.Caption = "Covid-19: Revision omst.stöd, mar-apr";

      ModelMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", _with19);
      if ((object)ModelMd != null)
      {
        MvNavigationTreeUnit.TItemMd ParentMd;
        ParentMd = CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.bsr), "covid19-audit-adjustmentsupport-mayjuly20", "Covid-19: Revision omst.stöd, maj", 0, "{CCBB619B-00C0-48BF-9158-183C328E9810}", false, false, MvNavigationTreeUnit.TItemType.itCommand, true, MvNavigationTreeUnit.TVisible.vsNotSet), default(MvNavigationTreeUnit.TAmountOfDocumentationSet));
        // Both new checklists are inserted at index 0, so the one inserted second ends up first,
        // followed by the first, then the existing children.
        ModelMd.InsertModel(0, ParentMd, true);

        ParentMd = CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.bsr), "covid19-review-adjustmentsupport-mayjuly20", "Covid-19: Granskning särsk. ö.k. omst.stöd, maj-juli", 0, "{19F9B03C-E29C-4118-B62F-FB0B09120898}", false, false, MvNavigationTreeUnit.TItemType.itCommand, true, MvNavigationTreeUnit.TVisible.vsNotSet), default(MvNavigationTreeUnit.TAmountOfDocumentationSet));
        ModelMd.InsertModel(0, ParentMd, true);
      }
    }

    /// <summary>
    /// Adds an assignment evaluation form at index 1 under the strategy node. Copies the note,
    /// flags, signatures and approval dates from an older form into it, then deletes the older
    /// node. Finally tidies up workpapers generated from document generator models.
    /// </summary>
    internal void From2020_6_TO_2021_1(VersionUnit.TBuildVersion FileVersion)
    {
      int i;
      int Count;
      WordProcessorModelManagerUnit.TWordProcessorModelManager WpModelManager;
      DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager DgdModelManager;
      DocumentGeneratorModelUnit.TDocumentGeneratorModel DgdModel;
      WordProcessorModelUnit.TWordProcessorModel WPModel;
      WordProcessorAttributes.IWordProcessorAttribute ThisAttribute;
      DocumentGeneratorModelManagerUnit.TDocumentGeneratorWordProcessorAttribute Dgda;
      bool FirstForm;

      var _with19 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;

      MvNavigationTreeUnit.TItemMd FormNode = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", _with19);
      MvNavigationTreeUnit.TMvFormItemMd NewNodeMd = null;
      if ((object)FormNode != null)
      {
        NewNodeMd = new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.bsr), "data-evaluation", "Uppdragsbedömning", 984, "{B676FE9A-B6BA-405B-AE30-208532140E1E}", true, false, MvNavigationTreeUnit.TItemType.itItemNodes, true, MvNavigationTreeUnit.TVisible.vsNotSet);
        MvNavigationTreeUnit.TItemMd FdgMd = CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, NewNodeMd, MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull);

        FormNode.InsertModel(1, FdgMd, /*Skip If Exists*/ true);
      }

      // FormDataNeeded supplies the data model of the new node, which is filled from the old
      // form's data below.
      MvModelUnit.ModelNode NewFormModel = NewNodeMd.FormDataNeeded();

      // Move auditNote 
      MvNavigationTreeUnit.TItemMd OldNodeMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{CF8BFC09-0844-4994-BEE4-6962B0746F80}", _with19);
      MvModelUnit.ModelNode OldModel = _with19.ModelManager.GetModelWithAddress(OldNodeMd.GetMvAddress());
      if (((object)NewFormModel != null) && ((object)OldModel != null))
      {
        // Field mapping: observations-previous-audits-text becomes note. add-to-pm,
        // add-to-letter-description and add-to-modified become the three note flags. The three
        // sign and date pairs keep their names.
        string note = OldModel.GetModelWithAddress("observations-previous-audits-text").ValueAsString();
        ((MvModelUnit.TStrMd)NewFormModel.FindModel("note", false)).Value = note;
        bool orgInsertedToPm = OldModel.GetModelWithAddress("add-to-pm").ValueAsBoolean();
        ((MvModelUnit.TBoolMd)NewFormModel.FindModel("add-to-pm-note", false)).Value = orgInsertedToPm;
        bool orgInsertedToLetter = OldModel.GetModelWithAddress("add-to-letter-description").ValueAsBoolean();
        ((MvModelUnit.TBoolMd)NewFormModel.FindModel("add-to-letter-note", false)).Value = orgInsertedToLetter;
        bool orgInsertedToModified = OldModel.GetModelWithAddress("add-to-modified").ValueAsBoolean();
        ((MvModelUnit.TBoolMd)NewFormModel.FindModel("add-to-modified-note", false)).Value = orgInsertedToModified;

        string signature = OldModel.GetModelWithAddress("approved-by-sign").ValueAsString();
        ((MvModelUnit.TStrMd)NewFormModel.FindModel("approved-by-sign", false)).Value = signature;
        Elrevia.Delphi.TDateTime date = OldModel.GetModelWithAddress("approved-by-date").ValueAsDateTime();
        ((MvModelUnit.TDateMd)NewFormModel.FindModel("approved-by-date", false)).Value = date;

        signature = OldModel.GetModelWithAddress("approved-by-client-sign").ValueAsString();
        ((MvModelUnit.TStrMd)NewFormModel.FindModel("approved-by-client-sign", false)).Value = signature;
        date = OldModel.GetModelWithAddress("approved-by-client-date").ValueAsDateTime();
        ((MvModelUnit.TDateMd)NewFormModel.FindModel("approved-by-client-date", false)).Value = date;

        signature = OldModel.GetModelWithAddress("approved-by-audit-sign").ValueAsString();
        ((MvModelUnit.TStrMd)NewFormModel.FindModel("approved-by-audit-sign", false)).Value = signature;
        date = OldModel.GetModelWithAddress("approved-by-audit-date").ValueAsDateTime();
        ((MvModelUnit.TDateMd)NewFormModel.FindModel("approved-by-audit-date", false)).Value = date;
      }

      // Remove Oldmodel
      FormNode = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{41E3E90E-E9A5-4A26-9D5F-E0CC6F41EA4F}", _with19);
      // Only the first child with the old id is deleted; the break stops the loop once indices
      // have shifted.
      for (Count = 0; Count <= FormNode.ModelCount() - 1; Count++)
      {
        OldModel = (MvNavigationTreeUnit.TItemMd)FormNode.GetModel(Count);
        if (OldModel.Id == "{CF8BFC09-0844-4994-BEE4-6962B0746F80}")
        {
          FormNode.DeleteModel(Count, true);
          break;
        }
      }

      // Dgd_Model cleanup:On MakePureWp Dgds have to remain those Wp counterpart have the IsPureWpConnected set true
      LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditConversionSve.From2020_6_TO_2021_1 BEGIN WpModule cleanup");
      WpModelManager = _with19.WpModelManager;
      if ((object)WpModelManager != null)
      {
        DgdModelManager = _with19.DgdModelManager;
        // Document generator models are visited from the last one down. A workpaper belongs to a
        // model when its attribute with the fixed id resolves to an instance whose Identifier
        // equals the model's Identifier.
        for (i = ((CYVEVIAModelManagerUnit.TMEPModelManager)DgdModelManager).ModelsCount - 1; i >= 0; i--)
        {
          DgdModel = DgdModelManager.get_Models(i);
          // For a model with MakePureWp set, every linked workpaper is deleted. The inner loop
          // runs backwards so deletions do not skip entries.
          if (AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(DgdModel).MakePureWp)
          {
            //if IsPureWpConnected delete bound Wp anyway if exists
            for (Count = ((CYVEVIAModelManagerUnit.TMEPModelManager)WpModelManager).ModelsCount - 1; Count >= 0; Count--)
            {
              ThisAttribute = WpModelManager.get_Models(Count).GetAttribute("{0A30AA8D-7B3A-49BF-977D-266BA1245199}");
              if ((object)ThisAttribute != null)
              {
                Dgda = (DocumentGeneratorModelManagerUnit.TDocumentGeneratorWordProcessorAttribute)ThisAttribute.GetInstance();
                if ((object)Dgda != null && Dgda.Identifier == DgdModel.Identifier)
                {
                  // The workpaper is fetched before the delete so its identifier can still be
                  // logged.
                  WPModel = _with19.WpModelManager.get_Models(Count);
                  WpModelManager.DeleteModel(WPModel.Identifier);
                  LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "MakePureWp, delete, wp id " + Elrevia.Vcl.Units.SysUtils.IntToStr(WPModel.Identifier) + " (Dgd Identifier " + Elrevia.Vcl.Units.SysUtils.IntToStr(Dgda.Identifier) + ")");
                }
              }
            }
          }
          else
          {
            //If IsPureWpConnected OFF delete double attributes first other Wp remains
            FirstForm = true;
            // Otherwise, the first linked workpaper is kept and later ones are deleted. Count is
            // stepped back after a delete so the entry that slides into the freed slot is checked
            // next. Example: with linked workpapers at 2, 5 and 7, 2 is kept and 5 is deleted. The
            // next check is at the new 5, and the former 7, now at 6, is deleted.
            for (Count = 0; Count <= ((CYVEVIAModelManagerUnit.TMEPModelManager)WpModelManager).ModelsCount - 1; Count++)
            {
              ThisAttribute = WpModelManager.get_Models(Count).GetAttribute("{0A30AA8D-7B3A-49BF-977D-266BA1245199}");
              if ((object)ThisAttribute != null)
              {
                Dgda = (DocumentGeneratorModelManagerUnit.TDocumentGeneratorWordProcessorAttribute)ThisAttribute.GetInstance();
                if ((object)Dgda != null && Dgda.Identifier == DgdModel.Identifier)
                {
                  if (!FirstForm)
                  {
                    WPModel = _with19.WpModelManager.get_Models(Count);
                    WpModelManager.DeleteModel(WPModel.Identifier);
                    Count = Count - 1;
                    LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "Not(MakePureWp), delete double, wp id " + Elrevia.Vcl.Units.SysUtils.IntToStr(WPModel.Identifier) + " (Dgd Identifier " + Elrevia.Vcl.Units.SysUtils.IntToStr(Dgda.Identifier) + ")");
                  }
                  FirstForm = false;
                }
              }
            }
          }
        }
      }

      LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{BCD22C11-B179-4801-9C44-3BAC1BE22881}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditConversionSve.From2020_6_TO_2021_1 END WpModule cleanup");
    }

    /// <summary>
    /// Adds nothing to the base behaviour.
    /// </summary>
    protected internal override void SameVersion(VersionUnit.TBuildVersion AppVersion)
    {
      base.SameVersion(AppVersion);
    }

    /// <summary>
    /// Runs the conversion chain for a file older than the application. After the conversion
    /// history is recorded, each step runs when the file version is below its threshold. For
    /// example, a file at 2017.1 skips everything up to From2016_1_TO_2017_1 and runs
    /// From2017_1_TO_2017_2 onward. Status stays Error unless every step returns. Any exception is
    /// logged with its class, message and stack and rethrown, and the finally block always logs the
    /// end line with the status.
    /// </summary>
    protected internal override void FileNeedsConversion(VersionUnit.TBuildVersion FileVersion, VersionUnit.TBuildVersion AppVersion)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
      string Status;

      LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{1EBEC9BD-50DB-420C-9D6A-207215478CF9}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
        Elrevia.Vcl.Units.SysUtils.Format("TAuditConversionSve.FileNeedsConversion START [%S] [%S] [", new object[] { FileVersion.ToString(), AppVersion.ToString() })
        + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, _with1) + "]");

      Status = "Error";
      try
      {
        try
        {
          // The history entry is written before any step runs, so it is recorded even when a step
          // fails.
          InsertConversionHistory(_with1, FileVersion, AppVersion);
          // Workpaper models of files older than 2015.1 are converted before any step, including
          // the 2011 steps.
          if (FileVersion.LessThan("2015.1")) ConvertWpModelsFromWin32IntoNET();
          if (FileVersion.LessThan("2011.2")) From2011_1_TO_2011_2(FileVersion);
          if (FileVersion.LessThan("2011.3")) From2011_2_TO_2011_3(FileVersion);
          if (FileVersion.LessThan("2012.1")) From2011_3_TO_2012_1(FileVersion);
          if (FileVersion.LessThan("2012.3")) From2012_2_TO_2013_1(FileVersion);
          if (FileVersion.LessThan("2013.4")) From2013_3_TO_2013_4(FileVersion);
          // This step runs only strictly between 2013.3 and 2013.6; a file at exactly 2013.3 skips
          // it.
          if (FileVersion.LessThan("2013.6") && FileVersion.GreaterThan("2013.3")) From2013_4_TO_2013_6(FileVersion);
          if (FileVersion.LessThan("2014.1")) From2013_6_TO_2014_1(FileVersion);
          if (FileVersion.LessThan("2015.1")) FromWIN32_2014_1_TO_NET_2015_1(FileVersion);
          if (FileVersion.LessThan("2015.3")) From2015_2_TO_2015_3(FileVersion);
          if (FileVersion.LessThan("2016.1")) From2015_4_TO_2016_1(FileVersion);
          if (FileVersion.LessThan("2017.1")) From2016_1_TO_2017_1(FileVersion);
          if (FileVersion.LessThan("2017.2")) From2017_1_TO_2017_2(FileVersion);
          if (FileVersion.LessThan("2017.3")) From2017_2_TO_2017_3(FileVersion);
          if (FileVersion.LessThan("2017.8")) From2017_4_TO_2017_8(FileVersion);
          if (FileVersion.LessThan("2018.2")) From2018_1_TO_2018_2(FileVersion);
          if (FileVersion.LessThan("2018.3")) From2018_2_TO_2018_3(FileVersion);
          if (FileVersion.LessThan("2019.1")) From2018_3_TO_2019_1(FileVersion);
          if (FileVersion.LessThan("2019.3")) From2019_1_TO_2019_3(FileVersion);
          if (FileVersion.LessThan("2019.4")) From2019_3_TO_2019_4(FileVersion);
          if (FileVersion.LessThan("2020.1")) From2019_4_TO_2020_1(FileVersion);
          if (FileVersion.LessThan("2020.5")) From2020_1_TO_2020_5(FileVersion);
          if (FileVersion.LessThan("2020.6")) From2020_5_TO_2020_6(FileVersion);
          if (FileVersion.LessThan("2021.1")) From2020_6_TO_2021_1(FileVersion);
        }
        catch (System.Exception E)
        {
          LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{5C56B0C1-A4C4-468D-8F29-1C37579C38C7}", LogNetUnit.TLogLevel.llHigh, LogNetUnit.TLogType.ltError,
            Elrevia.Vcl.Units.SysUtils.Format("FileNeedsConversion Exception [Class=%S] \"%S\" \"%S\"", new object[] { Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.TObjectHelper.ClassType(E)), E.Message, E.StackTrace }));
          // A bare throw keeps the original stack trace. Status stays Error for the log line in
          // finally.
          throw;
        }
        Status = "Ok";
      }
      finally
      {
        LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{DD6B4FF5-0C9A-4B90-927E-0220802A5FA5}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo,
          "TAuditConversionSve.FileNeedsConversion END [" + Status + "] [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, _with1) + "]");
      }
    }

    /// <summary>
    /// When a new financial year is created, copies the workpaper connected to the current audit
    /// report template. A copy is made only when the template exists, has a connected workpaper and
    /// is compiled, and a free workpaper id exists. The copy gets a new unique GUID, the category
    /// Dokument, and the source's template and language. It is tied to year index 0 and titled with
    /// the template caption and the financial year text for year index 2. DoNotCompile is reset
    /// whenever the template is compiled, even without a free id.
    /// </summary>
    protected internal override void YearConvertConnectedWp(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
    {
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
      DocumentGeneratorModelUnit.TDocumentGeneratorModel TemplateModel;
      WordProcessorModelUnit.TWordProcessorModel WpModel;
      AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute TemplateAttribute;
      int NewWpId;
      AuditWpAttributeUnit.TAuditWpAttribute WpAttribute;
      AuditWpAttributeUnit.TAuditWpAttribute NewWpAttribute;
      WordProcessorModelUnit.TWordProcessorModel NewWpModel;

      string AuditReportGuid = _with1.CountrySpecific.GetCurrentAuditReportGuid();
      if (!String.IsNullOrEmpty(AuditReportGuid))
      {
        TemplateModel = AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(_with1, AuditReportGuid);
        if ((object)TemplateModel != null)
        {
          TemplateAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(TemplateModel);
          WpModel = AuditWpRoutinesUnit.TWpRoutines.FindWpConnectedToTemplate(_with1, TemplateModel);
          if ((object)WpModel != null)
          {
            WpAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(WpModel);
            if (TemplateModel.DocumentCompiled)
            {
              // A negative result means there is no free id, so no copy is made.
              NewWpId = AuditWpRoutinesUnit.TWpRoutines.FirstEmptyWpId(_with1);
              if (NewWpId >= 0)
              {
                NewWpModel = _with1.WpModelManager.InsertModel(NewWpId);
                NewWpModel.Assign(WpModel);
                if ((object)NewWpModel != null)
                {
                  NewWpAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(NewWpModel);
                  // A fresh GUID keeps the copy distinct from the source workpaper it was assigned
                  // from.
                  NewWpAttribute.UniqueGuid = AuditBasicUnit.TAuditBasic.CreateGUID(false);
                  NewWpAttribute.Category = "Dokument";
                  NewWpAttribute.TemplateDocIdGuid = WpAttribute.TemplateDocIdGuid;
                  NewWpAttribute.LangText = WpAttribute.LangText;
                  NewWpAttribute.Lang = WpAttribute.Lang;
                  NewWpAttribute.IsConnectedToFinancialYear = true;
                  NewWpAttribute.FinancialYearIndex = 0;
                  // This attribute id is the link that From2020_6_TO_2021_1 uses to tie a
                  // workpaper to its document generator model, so the copy is no longer linked to
                  // the template.
                  NewWpModel.DeleteAttribute("{0A30AA8D-7B3A-49BF-977D-266BA1245199}");
                  NewWpModel.Title = TemplateAttribute.TemplateDocCaption + " " + CompDataUnit.TCompData.GetWholeFinancialYear(_with1, 2);
                  // For shared files, the new workpaper is also registered as an access item under
                  // its title and GUID.
                  if (_with1.AccessManager.FileShared()) _with1.AddAccessItem(NewWpModel.Title, NewWpAttribute.UniqueGuid, null);
                }
              }
              TemplateModel.DoNotCompile = false;
            }
          }
        }
      }
    }

    /// <summary>
    /// After the base conversion, a file that still uses the RS law type is switched to ISA. The
    /// documentation guide is reloaded, the metadata value is set, and two forms are marked as
    /// small documentation with their manual check reset. Guide texts in the tree are then
    /// refreshed. For every file, the audit report print pages and last year's report date are
    /// cleared, and risks on account claims are switched on. The balance sheet is updated when
    /// loading its default template succeeds.
    /// </summary>
    public override void ConvertFinancialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime NewStartDate, [Elrevia.Delphi.TDate] Elrevia.Delphi.TDateTime NewEndDate)
    {
      base.ConvertFinancialYear(AppStorageUnit, NewStartDate, NewEndDate);
      var _with1 = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
      MvNavigationTreeUnit.TMvFormItemMd FormItemMd;

      // The comparison is exact and case-sensitive; only the value RS triggers the switch.
      if (String.Equals(_with1.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdUsedLawType), "RS"))
      {
        UpdateDocumentationGuideFromRsToIsa();
        _with1.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdUsedLawType, "ISA");
        FormItemMd = MvNavigationTreeUnit.TMvFormItemMd.FindFormItemMd(MvNavigationTreeUnit.TMvFormItemMd.FormItemHandle.Instance, MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)MvCompanyDescriptionUnit.TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.Instance), _with1.GetTreeModel(true));
        FormItemMd.SmallDocumentation = true;
        FormItemMd.ManuallyChecked = MvNavigationTreeUnit.TVisible.vsNotSet;
        FormItemMd = MvNavigationTreeUnit.TMvFormItemMd.FindFormItemMd(MvNavigationTreeUnit.TMvFormItemMd.FormItemHandle.Instance, MvModelUnit.ModelNode.ClassName((MvModelUnit.ModelNode.ModelClassRef)GenericCheckListDocumentUnit.TGenericCheckListModel.ModelClassRef.bsr), "related-party", _with1.GetTreeModel(true));
        FormItemMd.SmallDocumentation = true;
        FormItemMd.ManuallyChecked = MvNavigationTreeUnit.TVisible.vsNotSet;
        MvNavigationTreeUnit.TMvFormItemMd.ForceUpdateOfGuideTextInModels(_with1.GetTreeModel(true));
      }

      MvDocumentationGuideUnit.TMvDocumentationGuideModel DocGuideModel;
      MvNavigationTreeUnit.TMvFormItemMd AuditReportItemMd = (MvNavigationTreeUnit.TMvFormItemMd)MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{ADC6B2C5-2E49-4834-A0AB-95D39DB235C3}", _with1);
      AuditFormMdUnit.TAuditFormMd FormModel;
      MvModelUnit.ModelNode Md = null;
      if ((object)AuditReportItemMd != null)
      {
        FormModel = (AuditFormMdUnit.TAuditFormMd)AuditReportItemMd.GetAuditFormMd();
        if ((object)FormModel != null)
        {
          // Each field is cleared only when FindModel finds it; a missing field is skipped.
          if (FormModel.FindModel("print-pages", ref Md, false)) ((MvModelUnit.TStrMd)Md).Value = String.Empty;
          if (FormModel.FindModel("date-of-auditors-report-last-year", ref Md, false)) ((MvModelUnit.TStrMd)Md).Value = String.Empty;
        }
      }

      DocGuideModel = MvDocumentationGuideUnit.TMvDocumentationGuideModel.GetDocumentationGuideModel(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, _with1, "/root/years[1]/");
      // The OR adds the risks-on-account-claims option and keeps any options already set.
      DocGuideModel.DocumentationOptions = DocGuideModel.DocumentationOptions | MvDocumentationGuideUnit.TDocumentationOptionSet.doRisksAreSetOnAccountClaims;
      // The 2020.1 balance sheet update runs only when loading the default template into the
      // balance sheet row manager reports success.
      if (DataRowManagerAttributeConvertUnit.TDataRowManagerAttributeConvert.LoadDefaultFromTemplate2(DataRowManagerAttributeConvertUnit.TDataRowManagerAttributeConvert.ConverterClassRef.ckj, _with1, _with1.BalanceSheetDataRowManager, true))
        UpdateBalanceSheet2020_1Unit.TUpdateBalanceSheet2020_1.Execute(_with1, _with1.BalanceSheetDataRowManager);
    }

    /// <summary>
    /// Reports 2011.1 as the oldest converted version, the version that the first step,
    /// From2011_1_TO_2011_2, starts from.
    /// </summary>
    public override VersionUnit.TBuildVersion GetOldestConvertedVersion()
    {
      VersionUnit.TBuildVersion Result = default(VersionUnit.TBuildVersion);
      Result.ParseVersion("2011.1");
      return Result;
    }
  }
}
